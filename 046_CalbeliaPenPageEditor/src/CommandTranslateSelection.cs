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
  }
}
