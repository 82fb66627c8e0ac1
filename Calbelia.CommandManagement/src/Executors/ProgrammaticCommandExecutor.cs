/*
 * Connects ProgrammaticControl objects to command execution, with the Called notification as the
 * single supported event type, ProgrammaticEvents.Call. Link and Unlink attach or remove OnCall on
 * Called and reject every other event type through a failing Require. OnCall forwards the sender,
 * the NotificationEventArgs and ProgrammaticEvents.Call to AttemptCommandExecution.
 */
using System;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;

#pragma warning disable 1591
namespace Calbelia.CommandManagement.Executors
{

    /// <summary>
    /// Command Executor for ProgrammaticControls
    /// </summary>
    public class ProgrammaticCommandExecutor : AbstractCommandExecutor
    {
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is ProgrammaticControl);

            ProgrammaticControl pci = (ProgrammaticControl)controlInstance;
            NotificationHandler notifyCallback = null;
            if (eventType == ProgrammaticEvents.Call)
            {
                notifyCallback = new NotificationHandler(OnCall);
                // Removing an equal handler before adding keeps Called to one OnCall subscription
                // per executor, however often Link runs.
                pci.Called -= notifyCallback;
                pci.Called += notifyCallback;
            }
            else
            {
                // There is no fallback for other event types, so anything but Call fails the
                // contract check with ArgumentException named.
                Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }
        /// <summary>
        /// Builds a delegate equal to the one Link attached and removes it; if none is attached,
        /// Called is left as it was.
        /// </summary>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is ProgrammaticControl);

            ProgrammaticControl pci = (ProgrammaticControl)controlInstance;
            NotificationHandler notifyCallback = null;
            if (eventType == ProgrammaticEvents.Call)
            {
                notifyCallback = new NotificationHandler(OnCall);
                pci.Called -= notifyCallback;
            }
            else
            {
                // Unlink is equally strict: only Call may be passed.
                Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Handler for Call event, calls AttemptCommandExecution()
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnCall(object sender, NotificationEventArgs e)
        {
            Require.IsTrue(sender is ProgrammaticControl);
            AttemptCommandExecution(sender, e, ProgrammaticEvents.Call);
        }
    }
}
#pragma warning restore 1591
