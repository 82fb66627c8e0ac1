using System;
using Calbelia.CommandManagement;
using System.Drawing;

namespace Calbelia.Pen.PageEditor
{
    // This class is used to pass paramaters using CommandHistory.Execute()
    // TextStyleParam (font and color) is declared once, in CommandSetSelectionTextStyle.cs.

    /// <summary>
    /// Sets the font and comment colour used by the page control. This is a plain command with no
    /// Undo.
    /// </summary>
    public class CommandSetDefaultTextStyle : AbstractCommand
    {
        #region Members
        private PageControl m_pageControl;
        private Font m_font;
        private Color m_color;
        #endregion

        public CommandSetDefaultTextStyle(string tag, PageControl pageControl)
            : base(tag)
        {
            m_pageControl = pageControl;
        }

        #region Overriden methods
        public override bool Runnable
        {
            get
            {
                // For now, always considered as runnable
                return true;
            }
        }

        public override void SetUp(object commandArgs)
        {
            // Test for valid parameter
            if (commandArgs is TextStyleParam)
            {
                m_font = (commandArgs as TextStyleParam).font;
                m_color = (commandArgs as TextStyleParam).color;
            }
        }

        public override void Execute(object sender, EventArgs e)
        {
            // The Font reference is assigned, not copied.
            m_pageControl.Font = m_font;
            m_pageControl.CommentColor = m_color;
            m_pageControl.Invalidate();
        }
        #endregion
    }
}
