/*
 * Moves the editor's current selection by an offset in screen pixels as an undoable command. SetUp
 * takes the offset and saves the page's Synchronizable flag and the drawing area's
 * RecognitionDirty flag. Execute moves the selection, may clear Synchronizable and marks
 * recognition dirty. Undo moves back by the negated offset and puts both saved flags back. Both
 * Execute and Undo end by resizing and repainting the control.
 */
using Calbelia.CommandManagement;
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
  public class CommandTranslateSelection : AbstractReversibleCommand
  {
    #region Member
    PageControl   m_pageControl;
    Point         m_translation;
    /// <summary>
    /// These two hold the flag values from SetUp, so Undo can put them back.
    /// </summary>
    bool          m_previouslySynchronizable;
    bool          m_previouslyDirty;
    #endregion
    
    #region Constructors
    public CommandTranslateSelection(string tag, PageControl pageControl) : base( tag )
    {
      m_pageControl = pageControl;
    }
    #endregion
    
    #region IReversibleCommand Implementation
    /// <summary>
    /// Needs only an editable page and a non-empty selection; the active tool is not checked.
    /// </summary>
    public override bool Runnable
    {
      get
      {
        if(m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
          return false;

        return !m_pageControl.DrawingManager.Selection.IsEmpty; 
      }
    }

    /// <summary>
    /// A non-Point argument keeps the current translation. Synchronizable is stored, and
    /// RecognitionDirty too when there is a drawing area; without one m_previouslyDirty stays
    /// false.
    /// </summary>
    public override void SetUp(object commandArgs)
    {
      if (commandArgs is Point)
      {
        m_translation = (Point)commandArgs;
      }
      m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
      IArea recoArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
      if(recoArea != null)
      {
        m_previouslyDirty = recoArea.RecognitionDirty;
      }
    }
    #endregion    
  
    public override void Execute(object sender, System.EventArgs e)
    {
      // If SetUp never got a Point, the translation stays (0,0) and the command is marked not
      // reversible. An empty selection, where Move returns false, does the same.
      if (m_translation.IsEmpty || !Move(m_translation))
      {
        Reversible = false;
        return;
      }
      // The &= can only clear the flag. A page that was synchronizable stays so only when
      // AllowEditedFileUpdate is true.
      m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
      IArea recoArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
      if (recoArea != null)
      {
        recoArea.RecognitionDirty = true;
      }
      m_pageControl.UpdateSize();
      m_pageControl.Invalidate();
    }

    public override void Undo()
    {
      // Negating both parts reverses the move; for example, (5,-3) is undone by (-5,3). The return
      // value of Move is ignored here.
      Move(new Point(-m_translation.X, -m_translation.Y));
      m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
      IArea recoArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
      if (recoArea != null)
      {
        recoArea.RecognitionDirty = m_previouslyDirty;
      }
      m_pageControl.UpdateSize();
      m_pageControl.Invalidate();
    }

    public override object Clone()
    {
      // The clone gets its own copy of the translation and saved flags, so it can undo on its own;
      // CopyTo handles the base-class state.
      CommandTranslateSelection clone = new CommandTranslateSelection(CommandName, m_pageControl);
      clone.m_translation = m_translation;
      clone.m_previouslySynchronizable = m_previouslySynchronizable;
      clone.m_previouslyDirty = m_previouslyDirty;
      CopyTo(clone);
      return clone;
    }

    /// <summary>Moves the selection by a translation given in screen pixels.</summary>
    protected bool Move(Point translation)
    {
      Selection selection = m_pageControl.DrawingManager.Selection;
      if (selection.IsEmpty)
        return false;
      System.Drawing.Drawing2D.Matrix toPage = m_pageControl.DrawingManager.GetTransformationMatrix();
      // The inverted matrix maps screen to page space. TransformVectors applies only its scale and
      // rotation, not its offset, so at a zoom of 2 a 10-pixel drag becomes 5 page units.
      toPage.Invert();
      PointF[] vector = { new PointF(translation.X, translation.Y) };
      toPage.TransformVectors(vector);
      System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
      matrix.Translate(vector[0].X, vector[0].Y);
      selection.Transform(matrix, 1);
      selection.UpdateBounds();
      return true;
    }
}
}
