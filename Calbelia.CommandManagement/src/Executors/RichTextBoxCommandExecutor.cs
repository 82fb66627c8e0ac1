/*
 * Provides two executors for text controls. TextBoxBaseCommandExecutor only narrows the accepted
 * instance to a TextBoxBase and defers every event type to ControlCommandExecutor.
 * RichTextBoxCommandExecutor adds SelectionChanged, VScroll and HScroll for RichTextBox and passes
 * anything else down through TextBoxBaseCommandExecutor. Its three handlers share the
 * m_programmaticChange flag, which SetVisible raises for the duration of its property write so
 * that events fired during it do not reach AttemptCommandExecution.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;


#pragma warning disable 1591

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// Requires a non-null TextBoxBase in both overrides, then leaves every event type to the base
    /// class.
    /// </summary>
    public class TextBoxBaseCommandExecutor : ControlCommandExecutor
    {
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is TextBoxBase);

            base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
        }

        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is TextBoxBase);

            base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
        }
    }

    public class RichTextBoxCommandExecutor : TextBoxBaseCommandExecutor
    {
        /// <summary>
        /// Shared by the three handlers below. It is true only while SetVisible runs, and while it
        /// is true each handler returns before attempting a command.
        /// </summary>
        bool m_programmaticChange = false;

        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            // There is no separate null check: a null fails this type test. Event types passed
            // down reach TextBoxBaseCommandExecutor, which checks for null and TextBoxBase again.
            Require.IsTrue(controlInstance is RichTextBox);

            RichTextBox rtb = (RichTextBox)controlInstance;
            if (eventType == RichTextBoxEvents.SelectionChanged)
            {
                EventHandler cb = new EventHandler(OnSelectionChanged);
                // Removing the equal delegate before adding keeps one subscription per event,
                // however many times Link is called.
                rtb.SelectionChanged -= cb;
                rtb.SelectionChanged += cb;
            }
            else if (eventType == RichTextBoxEvents.VScroll)
            {
                EventHandler cb = new EventHandler(OnVScroll);
                rtb.VScroll -= cb;
                rtb.VScroll += cb;
            }
            else if (eventType == RichTextBoxEvents.HScroll)
            {
                EventHandler cb = new EventHandler(OnHScroll);
                rtb.HScroll -= cb;
                rtb.HScroll += cb;
            }

            else
            {
                base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance is RichTextBox);

            RichTextBox rtb = (RichTextBox)controlInstance;
            if (eventType == RichTextBoxEvents.SelectionChanged)
            {
                EventHandler cb = new EventHandler(OnSelectionChanged);
                rtb.SelectionChanged -= cb;
            }
            else if (eventType == RichTextBoxEvents.VScroll)
            {
                EventHandler cb = new EventHandler(OnVScroll);
                rtb.VScroll -= cb;
            }
            else if (eventType == RichTextBoxEvents.HScroll)
            {
                EventHandler cb = new EventHandler(OnHScroll);
                rtb.HScroll -= cb;
            }
            else
            {
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// The flag is set before Visible is written and cleared after, so any SelectionChanged,
        /// VScroll or HScroll raised synchronously by that write is ignored; events raised later
        /// are handled normally.
        /// </summary>
        public override void SetVisible(object controlInstance, bool visible)
        {
            Require.IsTrue(controlInstance is RichTextBox);
            RichTextBox richTextBox = (RichTextBox)controlInstance;

            // m_programmaticChange is used to prevent event handling during this method since the following
            //  method calls may raise events.
            m_programmaticChange = true;
            richTextBox.Visible = visible;

            m_programmaticChange = false;
        }

        protected virtual void OnSelectionChanged(object sender, EventArgs e)
        {
            Require.IsTrue(sender is RichTextBox);
            // This early return is the flag's only effect, and the same check appears in OnVScroll
            // and OnHScroll.
            if (m_programmaticChange)
            {
                return;
            }
            AttemptCommandExecution(sender, e, RichTextBoxEvents.SelectionChanged);
        }

        protected virtual void OnVScroll(object sender, EventArgs e)
        {
            Require.IsTrue(sender is RichTextBox);
            if (m_programmaticChange)
            {
                return;
            }
            AttemptCommandExecution(sender, e, RichTextBoxEvents.VScroll);
        }

        protected virtual void OnHScroll(object sender, EventArgs e)
        {
            Require.IsTrue(sender is RichTextBox);
            if (m_programmaticChange)
            {
                return;
            }
            AttemptCommandExecution(sender, e, RichTextBoxEvents.HScroll);
        }
    }
}
#pragma warning restore 1591
