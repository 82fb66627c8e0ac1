/*
 * Routes the Scroll event of an ITimeSpanSelector control to the command engine, and hands every
 * other event type to the base executor. Linking subscribes OnScroll to the control, unlinking
 * removes it, and OnScroll passes each notification on as a Scroll command attempt.
 */
using System;

using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// TimeSpanSelectorCommandExecutor defines which commands to execute on the command engine
	/// when the events are fired.
	/// </summary>
	public class TimeSpanSelectorCommandExecutor : UserControlCommandExecutor
	{

		#region Overriden methods

		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is ITimeSpanSelector);

			if(eventType == TimeSpanSelectorEvents.Scroll)
			{
				ITimeSpanSelector timeSpanSelector = controlInstance as ITimeSpanSelector;

				NotificationHandler handler = new NotificationHandler(this.OnScroll);
				// Removing first means linking twice still leaves one subscription, because a new
				// delegate for the same method and target equals the earlier one.
				timeSpanSelector.Scroll -= handler;
				timeSpanSelector.Scroll += handler;
			}
			else
			{
				// Events other than Scroll keep the base class's linking.
				base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
			}
		}


		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is ITimeSpanSelector);

			if(eventType == TimeSpanSelectorEvents.Scroll)
			{
				ITimeSpanSelector timeSpanSelector = controlInstance as ITimeSpanSelector;

				NotificationHandler handler = new NotificationHandler(this.OnScroll);
				// Removing a delegate that is not attached has no effect.
				timeSpanSelector.Scroll -= handler;
			}
			else
			{
				base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
			}
		}

		#endregion Overriden methods


		#region Event handlers

		/// <summary>
		/// Attempts to execute the command linked to the scroll event
		/// </summary>
		/// <param name="sender">The sender who sends the notify event</param>
		/// <param name="e">EventArgs</param>
		protected virtual void OnScroll(object sender, NotificationEventArgs e)
		{
			Require.IsTrue(sender is ITimeSpanSelector);

			// Tags the attempt with Scroll so the engine can find the command registered for that
			// event.
			base.AttemptCommandExecution(sender, e, TimeSpanSelectorEvents.Scroll);
		}

		#endregion
	}
}
