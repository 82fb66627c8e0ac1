/*
 * A command that sets the color of the page control's DrawingPen, the pen used for new drawing;
 * SetUp stores the color and Execute applies it. It is always runnable and keeps no previous
 * color, so it cannot be undone.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
  /// <summary>
  /// Summary description for CommandSetDrawingPenColor.
  /// </summary>
  public class CommandSetDrawingPenColor : AbstractCommand
  {
    #region Member
    PageControl   m_pageControl;
    Color         m_penColor;
    #endregion
    
    #region Constructors
    public CommandSetDrawingPenColor(string tag, PageControl pageControl) : base( tag )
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
      // Unboxing requires commandArgs to be a boxed Color.
      m_penColor = (Color)commandArgs;
    }

    public override void Execute(object sender, EventArgs e)
    {
      m_pageControl.DrawingPen.Color = m_penColor;
    }
    #endregion
  }
}
