/*
 * Binds RadioButton CheckedChanged to command execution and lets the command system set the
 * button's checked state. Link and Unlink handle CheckedChanged themselves and pass every other
 * event type to ControlCommandExecutor; Mark writes the Checked property.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

#pragma warning disable 1591
namespace Calbelia.CommandManagement.Executors
{

    /// <summary>
    /// Command Executor for Radio buttons
    /// </summary>
    public class RadioButtonCommandExecutor : ControlCommandExecutor
    {
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is RadioButton);

            if (eventType == RadioButtonEvents.CheckedChanged)
            {
                RadioButton radioButton = (RadioButton)controlInstance;
                EventHandler cb = new EventHandler(OnCheckedChanged);
                // Remove-then-add keeps a single OnCheckedChanged subscription even when Link is
                // called more than once for the same button.
                radioButton.CheckedChanged -= cb;
                radioButton.CheckedChanged += cb;
            }
            else
            {
                base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is RadioButton);

            if (eventType == RadioButtonEvents.CheckedChanged)
            {
                RadioButton radioButton = (RadioButton)controlInstance;
                EventHandler cb = new EventHandler(OnCheckedChanged);
                radioButton.CheckedChanged -= cb;
            }
            else
            {
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Setting Checked to a different value raises CheckedChanged. When that event is linked,
        /// Mark therefore leads to OnCheckedChanged and a command attempt, and no flag here
        /// suppresses it.
        /// </summary>
        public override void Mark(object controlInstance, bool mark)
        {
            Require.IsTrue(controlInstance is RadioButton);
            RadioButton radioButton = (RadioButton)controlInstance;
            radioButton.Checked = mark;
        }

        /// <summary>
        /// Handler for CheckedChanged event.  Calls AttemptCommandExecution()
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnCheckedChanged(object sender, EventArgs e)
        {
            Require.IsTrue(sender is RadioButton);
            // CheckedChanged fires both when a button becomes checked and when it becomes
            // unchecked, so the command is attempted for each transition. EventArgs carries no new
            // state, so the checked value must be read from the sender.
            AttemptCommandExecution(sender, e, RadioButtonEvents.CheckedChanged);
        }
    }
}
#pragma warning restore 1591
