/*
 * A reversible command that applies one font to every selected comment. SetUp snapshots a clone of
 * each comment's font and the page's Synchronizable flag. Execute assigns the new font to all
 * selected comments and clears Synchronizable unless the configuration allows updating edited
 * files; Undo restores the fonts by index and the saved flag.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Windows.Forms;

namespace Calbelia.Pen.PageEditor
{
  /// <summary>
  /// Summary description for CommandSetSelectionFont.
  /// </summary>
  public class CommandSetSelectionFont : AbstractReversibleCommand
  {
    #region Member
    PageControl   m_pageControl;
    Font[]        m_previousFonts;
    Font          m_font;
    bool          m_previouslySynchronizable;
    #endregion
    
    #region Constructors
    public CommandSetSelectionFont(string tag, PageControl pageControl) : base( tag )
    {
      m_pageControl = pageControl;
    }
    #endregion

    #region Methods   
    #region IReversibleCommand Implementation
    public override bool Runnable
    {
      get
      {
        if(m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
          return false;

        // Runnable only with a drawing manager, an editable control, and text in the selection.
        return m_pageControl.DrawingManager.Selection.ContainsText; 
      }
    }

    public override void SetUp(object commandArgs)
    {
      if (commandArgs == null)
      {
        return;
      }

      m_font = (Font)commandArgs;
      m_previousFonts = new Font[m_pageControl.DrawingManager.Selection.Comments.Count];
      for(int i = 0; i<m_previousFonts.Length; i++)
      {
        // Fonts are cloned so the saved state does not share Font objects with the comments.
        m_previousFonts[i] = (Font)((IComment)m_pageControl.DrawingManager.Selection.Comments[i]).Font.Clone();
      }
      m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
    }

    public override void Execute(object sender, EventArgs e)
    {
      foreach(IComment comment in m_pageControl.DrawingManager.Selection.Comments)
        comment.Font = m_font;

      // With &=, the flag stays true only if it was already true and AllowEditedFileUpdate is
      // true; editing never turns it from false to true.
      m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
      m_pageControl.Invalidate();
    }

    public override String ToolTip
    {
      get
      {
        return Resources.Manager.GetString("CommandSetSelectionFontToolTip");
      }
    }

    public override String Description
    {
      get
      {
        return Resources.Manager.GetString("CommandSetSelectionFontDescription");
      }
    }

    /// <summary>
    /// Restores by position, so the selection must list the same comments in the same order as at
    /// SetUp.
    /// </summary>
    public override void Undo()
    {
      for(int i = 0; i<m_previousFonts.Length; i++)
      {
        ((IComment)m_pageControl.DrawingManager.Selection.Comments[i]).Font = m_previousFonts[i];
      }
      m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
      m_pageControl.Invalidate();
    }

    /// <summary>
    /// Every Font is cloned, so the clone owns its own Font objects rather than sharing them with
    /// this command.
    /// </summary>
    public override Object Clone()
    {
      CommandSetSelectionFont clone = new CommandSetSelectionFont(this.CommandName, m_pageControl);
      clone.m_previousFonts = new Font[m_previousFonts.Length];
      for(int i = 0; i<m_previousFonts.Length; i++)
      {
        clone.m_previousFonts[i] = (Font)m_previousFonts[i].Clone();
      }
      clone.m_font = (Font)m_font.Clone();
      clone.m_previouslySynchronizable = m_previouslySynchronizable;
      CopyTo(clone);
      return clone;
    }
    #endregion
    #endregion
  }
}
