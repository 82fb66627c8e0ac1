/*
 * A reversible command recording a stretch of the selection on a page control. Execute takes the
 * control's SelectionBackUp as the state before and the current selection as the state after, and
 * saves and updates the page's Synchronizable flag and the drawing area's RecognitionDirty flag.
 * Undo and Redo swap in the saved selections and flags, then resize and repaint the control.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;


namespace Calbelia.Pen.PageEditor
{
  public class CommandStretchSelection : AbstractReversibleCommand
  {
    #region Member
    PageControl m_pageControl;
    Selection   m_previousSelection, m_selection;
    bool        m_previouslySynchronizable, m_previouslyDirty;
    #endregion

    #region Constructors
    public CommandStretchSelection(string tag, PageControl pageControl) : base( tag )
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

        if(m_pageControl.DrawingManager.Selection.IsEmpty)
          return false;

        // Besides a drawing manager and an editable control, needs a non-empty selection and the
        // stretching selection tool.
        return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Stretching;
      }
    }

    public override void Execute(object sender, EventArgs e)
    {
      m_previousSelection = m_pageControl.SelectionBackUp;
      m_selection = m_pageControl.DrawingManager.Selection;
      m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
	  // Cleared unless the configuration allows updating edited files; &= never turns it from
	  // false to true.
	  m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
	  IArea recoArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
	  if(recoArea != null)
	  {
		// The old value is saved for Undo before the area is marked dirty; with no drawing area,
		// m_previouslyDirty keeps its earlier value.
		m_previouslyDirty = recoArea.RecognitionDirty;
		recoArea.RecognitionDirty = true;
	  }
      m_pageControl.UpdateSize();
    }

    /// <summary>
    /// Reapplies the stretched selection and flags without saving them again, so Undo after Redo
    /// restores the values saved by Execute.
    /// </summary>
    public override void Redo()
    {
      m_pageControl.DrawingManager.Selection = m_selection;
      m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
      IArea recoArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
      if(recoArea != null)
      {
        recoArea.RecognitionDirty = true;
      }
      m_pageControl.UpdateSize();
      m_pageControl.Invalidate();
    }

    public override void Undo()
    {
      m_pageControl.DrawingManager.Selection = m_previousSelection;
      m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
      IArea recoArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
      if(recoArea != null)
      {
        recoArea.RecognitionDirty = m_previouslyDirty;
      }
      m_pageControl.UpdateSize();
      m_pageControl.Invalidate();
    }

    public override Object Clone()
    {
      CommandStretchSelection clone = new CommandStretchSelection(this.CommandName, m_pageControl);
      // Both selections are cloned, so the clone does not share Selection objects with this
      // command.
      clone.m_previousSelection = m_previousSelection.Clone();
      clone.m_selection = m_selection.Clone();
      clone.m_previouslySynchronizable = m_previouslySynchronizable;
	  clone.m_previouslyDirty = m_previouslyDirty;
      CopyTo(clone);
      return clone;
    }
    #endregion
  }
}
