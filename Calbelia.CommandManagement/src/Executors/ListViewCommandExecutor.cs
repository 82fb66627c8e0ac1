/*
 * Binds ListView events to command execution. The Link and Unlink overrides subscribe or remove
 * this executor's handlers for SelectedIndexChanged, BeforeLabelEdit and AfterLabelEdit, and pass
 * every other event type to the ControlCommandExecutor base. Each handler checks that the sender
 * is a ListView and forwards the sender, the event arguments and the matching ListViewEvents value
 * to AttemptCommandExecution. A command is therefore attempted only after Link has been called for
 * that control and event.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

#pragma warning disable 1591
namespace Calbelia.CommandManagement.Executors
{

    /// <summary>
    /// Special purpose command executor for ListView that responds to the SelectedIndexChange Event
    /// </summary>
    public class ListViewCommandExecutor : ControlCommandExecutor
    {
        /// <summary>
        /// Requires a non-null ListView. The null check is made first and names
        /// ArgumentNullException, so a null is reported as a null rather than as a type mismatch.
        /// </summary>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is ListView);

            if (eventType == ListViewEvents.SelectedIndexChanged)
            {
                ListView lv = (ListView)controlInstance;
                EventHandler cb = new EventHandler(OnSelectedIndexChanged);
                // Removing before adding keeps the subscription single. The new delegate equals
                // any earlier one with the same target and method, so linking the same pair twice
                // leaves one handler and one command attempt per event.
                lv.SelectedIndexChanged -= cb;
                lv.SelectedIndexChanged += cb;
            }
            else if (eventType == ListViewEvents.BeforeLabelEdit)
            {
                ListView lv = (ListView)controlInstance;
                LabelEditEventHandler cb = new LabelEditEventHandler(OnBeforeLabelEdit);
                lv.BeforeLabelEdit -= cb;
                lv.BeforeLabelEdit += cb;
            }
            else if (eventType == ListViewEvents.AfterLabelEdit)
            {
                ListView lv = (ListView)controlInstance;
                LabelEditEventHandler cb = new LabelEditEventHandler(OnAfterLabelEdit);
                lv.AfterLabelEdit -= cb;
                lv.AfterLabelEdit += cb;
            }
            else
            {
                base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Mirrors Link: each branch builds a delegate equal to the one Link attached and removes
        /// it. Removing a delegate that was never attached leaves the event as it was.
        /// </summary>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is ListView);

            if (eventType == ListViewEvents.SelectedIndexChanged)
            {
                ListView lv = (ListView)controlInstance;
                EventHandler cb = new EventHandler(OnSelectedIndexChanged);
                lv.SelectedIndexChanged -= cb;
            }
            else if (eventType == ListViewEvents.BeforeLabelEdit)
            {
                ListView lv = (ListView)controlInstance;
                LabelEditEventHandler cb = new LabelEditEventHandler(OnBeforeLabelEdit);
                lv.BeforeLabelEdit -= cb;
            }
            else if (eventType == ListViewEvents.AfterLabelEdit)
            {
                ListView lv = (ListView)controlInstance;
                LabelEditEventHandler cb = new LabelEditEventHandler(OnAfterLabelEdit);
                lv.AfterLabelEdit -= cb;
            }
            else
            {
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        protected virtual void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            Require.IsTrue(sender is ListView);
            AttemptCommandExecution(sender, e, ListViewEvents.SelectedIndexChanged);
        }

        /// <summary>
        /// Passes the LabelEditEventArgs on unchanged as e, carrying the edited item's index and
        /// label to AttemptCommandExecution.
        /// </summary>
        protected virtual void OnBeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            Require.IsTrue(sender is ListView);
            AttemptCommandExecution(sender, e, ListViewEvents.BeforeLabelEdit);
        }

        protected virtual void OnAfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            Require.IsTrue(sender is ListView);
            AttemptCommandExecution(sender, e, ListViewEvents.AfterLabelEdit);
        }
    }
}
#pragma warning restore 1591
