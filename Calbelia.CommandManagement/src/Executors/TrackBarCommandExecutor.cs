/*
 * Adds the TrackBar Scroll event to the general control executor, running the linked command as
 * the user moves the slider. Other event types are passed to ControlCommandExecutor after the
 * TrackBar type check.
 */
using System;

using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Concrete command executor that executes commands in response to Windows.Forms.TrackBar events
	/// </summary>
	public class TrackBarCommandExecutor : ControlCommandExecutor
	{
		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is TrackBar);

			if (eventType == TrackBarEvents.Scroll)
			{
				TrackBar control = (TrackBar) controlInstance;
				EventHandler handler = new EventHandler(OnScroll);
				control.Scroll -= handler;
				// Remove-then-add stops repeated links from stacking Scroll handlers, which would
				// run the command more than once per move.
				control.Scroll += handler;
				return;
			}

			base.LinkEventHandlerForControlEventPair (controlInstance, eventType);
		}

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is TrackBar);

			if (eventType == TrackBarEvents.Scroll)
			{
				TrackBar control = (TrackBar) controlInstance;
				EventHandler handler = new EventHandler(OnScroll);
				control.Scroll -= handler;
				return;
			}

			base.UnlinkEventHandlerForControlEventPair (controlInstance, eventType);
		}

		/// <summary>
		/// Invoked when a TrackBar control scroll event occurs; fires the event
		/// </summary>
		protected virtual void OnScroll(object sender, EventArgs e)
		{
         Require.IsTrue(sender is TrackBar);
			// The track bar itself is the control for the command; its new Value must be read from
			// it, because plain EventArgs carry nothing.
			AttemptCommandExecution(sender, e, TrackBarEvents.Scroll);
		}
	}
}
