/*
 * Counterpart of the pen color command for width: SetUp stores a width and Execute writes it to
 * the page control's DrawingPen; it is always runnable and keeps nothing to undo.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
  public class CommandSetDrawingPenWidth : AbstractCommand
  {
    #region Member
    PageControl   m_pageControl;
    float         m_penWidth;
    #endregion
    
    #region Constructors
    public CommandSetDrawingPenWidth(string tag, PageControl pageControl) : base( tag )
    {
      m_pageControl = pageControl;
    }
    #endregion
    
    #region Properties
    public override bool Runnable
    {
      get
      {
        return true;
      }
    }
    #endregion

    #region Methods   
    public override void SetUp(object commandArgs)
    {
      // Unboxing needs a boxed float exactly; a boxed int or double throws InvalidCastException.
      m_penWidth = (float)commandArgs;
    }

    public override void Execute(object sender, EventArgs e)
    {
      m_pageControl.DrawingPen.Width = m_penWidth;
    }
    #endregion
  }
}
