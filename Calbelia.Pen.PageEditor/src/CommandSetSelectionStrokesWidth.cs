/*
 * Changes the width of every selected stroke and can undo it. SetUp saves each selected stroke's
 * width in selection order before Execute sets the new width through the selection. Undo writes
 * each saved width back to the stroke and its pencil box, then recomputes the selection bounds and
 * repaints.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
  public class CommandSetSelectionStrokesWidth : AbstractReversibleCommand
  {
    #region Member
    PageControl   m_pageControl;
    float[]       m_previousWidths;
    float         m_width;
    #endregion
    
    #region Constructors
    public CommandSetSelectionStrokesWidth(string tag, PageControl pageControl) : base( tag )
    {
      m_pageControl = pageControl;
    }
    #endregion

    #region IReversibleCommand Implementation
    public override bool Runnable
    {
      get
      {
        if(m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
          return false;

        // Requires a drawing manager, an editable control and at least one stroke in the
        // selection.
        return m_pageControl.DrawingManager.Selection.ContainsStrokes; 
      } 
    }

    public override void SetUp(object commandArgs)
    {
      if (commandArgs == null)
      {
        return;
      }

      // Unboxing accepts only a boxed float.
      m_width = (float)commandArgs;
      m_previousWidths = new float[m_pageControl.DrawingManager.Selection.Strokes.Count];
      for(int i = 0; i<m_previousWidths.Length; i++)
      {
        IStroke stroke = (IStroke)m_pageControl.DrawingManager.Selection.Strokes[i];
        m_previousWidths[i] = stroke.Width;
      }
    }

    public override void Execute(object sender, EventArgs e)
    {
      m_pageControl.DrawingManager.Selection.SetStrokesWidth(m_width);
      m_pageControl.Invalidate();
    }

    public override String ToolTip
    {
      get
      {
        return Resources.Manager.GetString("CommandSetSelectionStrokesWidthToolTip");
      }
    }

    public override String Description
    {
      get
      {
        return Resources.Manager.GetString("CommandSetSelectionStrokesWidthDescription");
      }
    }

    public override void Undo()
    {
      for(int i = 0; i<m_previousWidths.Length; i++)
      {
        // Strokes are matched to saved widths by index, so the selection must be unchanged since
        // SetUp.
        IStroke stroke = (IStroke)m_pageControl.DrawingManager.Selection.Strokes[i];
        stroke.Width = m_previousWidths[i];
        ((StrokeGraphicsFeatures) stroke.Features).PencilBox.NormalPenWidth = m_previousWidths[i];
      }
      // Run after every width is restored, so the bounds reflect the restored strokes before the
      // repaint.
      m_pageControl.DrawingManager.Selection.UpdateBounds();
      m_pageControl.Invalidate();
    }

    public override Object Clone()
    {
      CommandSetSelectionStrokesWidth clone = new CommandSetSelectionStrokesWidth(this.CommandName, m_pageControl);
      clone.m_previousWidths = (float[])m_previousWidths.Clone();
      clone.m_width = m_width;
      CopyTo(clone);
      return clone;
    }
    #endregion
  }
}
