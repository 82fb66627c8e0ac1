using System;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Command context activated in response to a page key or a mouse wheel scroll.
    /// </summary>
    public class CommandVLargeScrollPageContext : DefaultCommandInvocationContext
    {
        /// <summary>
        /// Scroll amount in pages: negative moves up, positive moves down. It holds the value from
        /// the last successful activation.
        /// </summary>
        private float m_vScroll;
        public CommandVLargeScrollPageContext(object control, ControlEvents eventType)
            : base(control, eventType)
        {
        }
        public override bool Activated(object control, EventArgs e)
        {
            if (e is KeyEventArgs)
            {
                // Verify if the pressed keys are PageUp or PageDown...
                KeyEventArgs ke = e as KeyEventArgs;
                switch (ke.KeyCode)
                {
                    case Keys.PageUp:
                        m_vScroll = -1;
                        return true;
                    case Keys.PageDown:
                        m_vScroll = 1;
                        return true;
                }
            }
            else if (e is MouseEventArgs)
            {
                MouseEventArgs me = e as MouseEventArgs;
                // has to be a scroll event...
                if (me.Delta != 0)
                {
                    // a wheel delta of 360 counts as one page
                    m_vScroll = -(float)me.Delta / 360f;
                    // One standard wheel notch (Delta 120) gives -0.333, a third of a page up. The
                    // sign is flipped because rolling the wheel away from the user gives a
                    // positive Delta.
                    return true;
                }
            }
            // Other keys and mouse events without wheel movement leave the previous amount
            // unchanged.
            return false;

        }

        public override object CommandArgs
        {
            get
            {
                return m_vScroll;
            }
        }
    }
}
