/*
 * Applies a font and a color together to the selected comments, reversibly. TextStyleParam bundles
 * the two values passed to SetUp, which snapshots each comment's color and a clone of its font,
 * plus the page's Synchronizable flag. Execute sets both values on every selected comment and
 * clears Synchronizable unless the configuration allows updating edited files; Undo restores
 * fonts, colors and the flag by index.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Windows.Forms;

namespace Calbelia.Pen.PageEditor
{
  /// <summary>
  /// Argument object for CommandSetSelectionTextStyle.SetUp; font starts as null and color as the
  /// default Color until the caller fills them.
  /// </summary>
  public class TextStyleParam
  {
    public Font font;
    public Color color;
    public TextStyleParam(){}
  }
  public class CommandSetSelectionTextStyle : AbstractReversibleCommand
  {
    #region Member
    PageControl   m_pageControl;
    Font[]        m_previousFonts;
    int[]         m_previousColors;
    Font          m_font;
    int           m_color;
    bool          m_previouslySynchronizable;
    #endregion

    #region Constructors
    public CommandSetSelectionTextStyle(string tag, PageControl pageControl) : base( tag )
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

        return m_pageControl.DrawingManager.Selection.ContainsText; 
      }
    }

    public override void SetUp(object commandArgs)
    {
      // Any argument that is not a TextStyleParam, null included, is ignored and leaves the fields
      // as they were.
      if (!(commandArgs is TextStyleParam))
      {
        return;
      }

      m_font = ((TextStyleParam)commandArgs).font;
      // Stored as an ARGB integer, matching the int IComment.Color.
      m_color = ((TextStyleParam)commandArgs).color.ToArgb();
      int len = m_pageControl.DrawingManager.Selection.Comments.Count;

      m_previousColors = new int[len];
      m_previousFonts = new Font[len];

      // Both arrays share one length and index, so entry i of each describes the same comment.
      for(int i = 0; i<m_previousColors.Length; i++)
      {
        m_previousColors[i] = ((IComment)m_pageControl.DrawingManager.Selection.Comments[i]).Color;
        m_previousFonts[i] = (Font)((IComment)m_pageControl.DrawingManager.Selection.Comments[i]).Font.Clone();
      }
      m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
    }

    public override void Execute(object sender, EventArgs e)
    {
      foreach(IComment comment in m_pageControl.DrawingManager.Selection.Comments)
      {
        comment.Font = m_font;
        comment.Color = m_color;
      }
      // Synchronizable ends true only if it was true and AllowEditedFileUpdate is true.
      m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
      m_pageControl.Invalidate();
    }

    public override String ToolTip
    {
      get
      {
        return Resources.Manager.GetString("CommandSetSelectionTextStyleToolTip");
      }
    }

    public override String Description
    {
      get
      {
        return Resources.Manager.GetString("CommandSetSelectionTextStyleDescription");
      }
    }

    public override void Undo()
    {
      // Assumes the selection still holds the same comments in the same order as at SetUp.
      for(int i = 0; i<m_previousFonts.Length; i++)
      {
        ((IComment)m_pageControl.DrawingManager.Selection.Comments[i]).Font = m_previousFonts[i];
        ((IComment)m_pageControl.DrawingManager.Selection.Comments[i]).Color = m_previousColors[i];
      }
      m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
      m_pageControl.Invalidate();
    }

    public override Object Clone()
    {
      CommandSetSelectionTextStyle clone = new CommandSetSelectionTextStyle(this.CommandName, m_pageControl);

      clone.m_previousFonts = new Font[m_previousFonts.Length];
      for(int i = 0; i<m_previousFonts.Length; i++)
      {
        clone.m_previousFonts[i] = (Font)m_previousFonts[i].Clone();
      }

      clone.m_previousColors = (int[]) m_previousColors.Clone();

      // The clone gets its own copy of every Font; colors and flags are values and copy directly.
      clone.m_font = (Font)m_font.Clone();
      clone.m_color = m_color;
      clone.m_previouslySynchronizable = m_previouslySynchronizable;
      CopyTo(clone);
      return clone;
    }
    #endregion
  }
}
