/*
 * Connects ScrollBar Scroll events to command execution within this assembly only, since the class
 * is internal. Link and Unlink handle ScrollBarEvents.Scroll themselves and defer every other
 * event type to ControlCommandExecutor. OnScrolled forwards the sender, the ScrollEventArgs and
 * the event value to AttemptCommandExecution.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

#pragma warning disable 1591
namespace Calbelia.CommandManagement.Executors
{

    /// <summary>
    /// Command Executor for ScrollBar controls
    /// </summary>
    internal class ScrollBarCommandExecutor : ControlCommandExecutor
    {
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is ScrollBar);

            if (eventType == ScrollBarEvents.Scroll)
            {
                ScrollBar scrollBar = (ScrollBar)controlInstance;
                ScrollEventHandler cb = new ScrollEventHandler(OnScrolled);
                // Remove-then-add leaves one OnScrolled subscription however often the pair is
                // linked.
                scrollBar.Scroll -= cb;
                scrollBar.Scroll += cb;
            }
            else
            {
                base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is ScrollBar);

            if (eventType == ScrollBarEvents.Scroll)
            {
                ScrollBar scrollBar = (ScrollBar)controlInstance;
                ScrollEventHandler cb = new ScrollEventHandler(OnScrolled);
                scrollBar.Scroll -= cb;
            }
            else
            {
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Unlike the other handlers in these executors, OnScrolled is private, so a subclass
        /// cannot override it to change how Scroll is handled.
        /// </summary>
        private void OnScrolled(object sender, ScrollEventArgs e)
        {
            Require.IsTrue(sender is ScrollBar);
            // Scroll can fire many times during one drag, and each time raises its own command
            // attempt with the ScrollEventArgs describing that step.
            AttemptCommandExecution(sender, e, ScrollBarEvents.Scroll);
        }
    }
}
#pragma warning restore 1591
