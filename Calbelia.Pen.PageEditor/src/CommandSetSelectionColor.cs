/*
 * A reversible command that recolors the selected strokes on a page control. SetUp records the
 * target color and each selected stroke's current color in selection order, Execute applies the
 * new color through the selection, and Undo writes the saved colors back by index and repaints.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
  /// <summary>
  /// Summary description for CommandSetSelectionColor.
  /// </summary>
  public class CommandSetSelectionColor : AbstractReversibleCommand
  {
    #region Member
    PageControl   m_pageControl;
    int[]         m_previousColors;
    int           m_color;
    #endregion
    
    #region Constructors
    public CommandSetSelectionColor(string tag, PageControl pageControl) : base( tag )
    {
      m_pageControl = pageControl;
    }
    #endregion

    #region IReversibleCommand Implementation
    public override bool Runnable
    {
      get
      {
        // Not runnable without a drawing manager, on a read-only control, or when the selection
        // has no strokes.
        if(m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
          return false;

        return m_pageControl.DrawingManager.Selection.ContainsStrokes; 
      }
    }

    public override void SetUp(object commandArgs)
    {
      // A null argument leaves the command's fields as they were.
      if (commandArgs == null)
      {
        return;
      }

      // Colors are kept as ARGB integers, the form IStroke.Color holds.
      m_color = ((Color)commandArgs).ToArgb();
      m_previousColors = new int[m_pageControl.DrawingManager.Selection.Strokes.Count];
      for(int i = 0; i<m_previousColors.Length; i++)
      {
        IStroke stroke = (IStroke)m_pageControl.DrawingManager.Selection.Strokes[i];
        m_previousColors[i] = stroke.Color;
      }
    }

    public override void Execute(object sender, EventArgs e)
    {
      m_pageControl.DrawingManager.Selection.SetStrokesColor(m_color);
      m_pageControl.Invalidate();
    }

    public override String ToolTip
    {
      get
      {
        return Resources.Manager.GetString("CommandSetSelectionStrokesColorToolTip");
      }
    }

    public override String Description
    {
      get
      {
        return Resources.Manager.GetString("CommandSetSelectionStrokesColorDescription");
      }
    }

    /// <summary>
    /// Saved colors are paired with strokes by position, so the selection must still hold the same
    /// strokes in the same order as during SetUp; both the stroke color and its pencil box pen
    /// color are reset.
    /// </summary>
    public override void Undo()
    {
      for(int i = 0; i<m_previousColors.Length; i++)
      {
        IStroke stroke = (IStroke)m_pageControl.DrawingManager.Selection.Strokes[i];
        stroke.Color = m_previousColors[i];
        ((StrokeGraphicsFeatures) stroke.Features).PencilBox.NormalPenColor = m_previousColors[i];
      }
      m_pageControl.Invalidate();
    }

    public override Object Clone()
    {
      CommandSetSelectionColor clone = new CommandSetSelectionColor(this.CommandName, m_pageControl);
      // The array is copied so the clone's undo data is independent of this command's.
      clone.m_previousColors = (int[])m_previousColors.Clone();
      clone.m_color = m_color;
      CopyTo(clone);
      return clone;
    }
    #endregion
  }
}
