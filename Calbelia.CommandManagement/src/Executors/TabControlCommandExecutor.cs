/*
 * Adds the TabControl SelectedIndexChanged event to the general control executor, running the
 * linked command each time the selected tab changes. Other event types go to
 * ControlCommandExecutor's link and unlink after this class has checked that the instance is a
 * TabControl.
 */
using System;

using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Concrete command executor that executes commands in response to Windows.Forms.TabControl events
	/// </summary>
	public class TabControlCommandExecutor : ControlCommandExecutor
	{
		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is TabControl);

			if (eventType == TabControlEvents.SelectedIndexChanged)
			{
				TabControl control = (TabControl) controlInstance;
				EventHandler handler = new EventHandler(OnSelectedIndexChanged);
				control.SelectedIndexChanged -= handler;
				// Remove-then-add means repeated links of the same pair do not stack handlers, so
				// one tab change runs the command once.
				control.SelectedIndexChanged += handler;
				return;
			}

			base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
		}

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is TabControl);

			if (eventType == TabControlEvents.SelectedIndexChanged)
			{
				TabControl control = (TabControl) controlInstance;
				EventHandler handler = new EventHandler(OnSelectedIndexChanged);
				control.SelectedIndexChanged -= handler;
				return;
			}

			// The new delegate above removes the one added at link time because delegates over the
			// same method and target compare equal.
			base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
		}

      public override void Enable(object controlInstance, bool enable)
		{
            // The enable argument is not used and true is passed instead, so the tab control stays
            // enabled whatever the command's state.
            base.Enable(controlInstance, true);
		}

		/// <summary>
		/// Invoked when the selected tab changes. Fires the event
		/// </summary>
		protected virtual void OnSelectedIndexChanged(object sender, EventArgs e)
		{
         Require.IsTrue(sender is TabControl);
			// The TabControl that raised the event is passed as the control for the command run.
			AttemptCommandExecution(sender, e, TabControlEvents.SelectedIndexChanged);
		}

   }
}
