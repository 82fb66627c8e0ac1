/*
 * Routes three static Windows system events (UserPreferenceChanged, SessionEnding and SessionEnded
 * from Microsoft.Win32.SystemEvents) into command execution. Link and Unlink compare the requested
 * Calbelia event type against each of the three and subscribe or unsubscribe the matching On
 * method of this executor. Because these events are static, the single SystemControl.Instance
 * stands in as the control on both sides. Inside this file, SystemEvents means the Calbelia
 * event-type set, and the Win32 class is always written out in full.
 */
using System;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Microsoft.Win32;
using SystemEvents = Calbelia.CommandManagement.Events.SystemEvents;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Concrete command executor that executes commands in response to .NET system events
	/// </summary>
	public class SystemCommandExecutor : AbstractCommandExecutor
	{
      protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType) 
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));

         // Only the SystemControl marker object is accepted, since a static event has no control
         // of its own to subscribe on.
         Require.IsTrue (controlInstance is SystemControl); // true for simple static system events

			if (eventType == SystemEvents.UserPreferenceChanged)
			{
				UserPreferenceChangedEventHandler handler = new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
				// Unsubscribing first makes linking idempotent: two delegates over the same method
				// and target compare equal, so a repeated link leaves one subscription and the
				// command does not fire twice per event.
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -= handler;
				// A static event holds its handler's target, so this executor stays referenced
				// until the matching unlink runs.
				Microsoft.Win32.SystemEvents.UserPreferenceChanged += handler;
				return;
			}

			if (eventType == SystemEvents.SessionEnding)
			{
				SessionEndingEventHandler handler = new SessionEndingEventHandler(OnSessionEnding);
				Microsoft.Win32.SystemEvents.SessionEnding -= handler;
				Microsoft.Win32.SystemEvents.SessionEnding += handler;
				return;
			}

			if (eventType == SystemEvents.SessionEnded)
			{
				SessionEndedEventHandler handler = new SessionEndedEventHandler(OnSessionEnded);
				Microsoft.Win32.SystemEvents.SessionEnded -= handler;
				Microsoft.Win32.SystemEvents.SessionEnded += handler;
				return;
			}

			// This line is reached only when no branch matched; the event type is reported as
			// unsupported through a Require check given false, with ArgumentException as the
			// exception type.
			Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
		}

      protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType) 
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));

         Require.IsTrue (controlInstance is SystemControl); // true for simple static system events

			if (eventType == SystemEvents.UserPreferenceChanged)
			{
				// This fresh delegate still removes the one added by link, because delegate
				// equality compares method and target, not the delegate instance.
				UserPreferenceChangedEventHandler handler = new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -= handler;
				return;
			}

			if (eventType == SystemEvents.SessionEnding)
			{
				SessionEndingEventHandler handler = new SessionEndingEventHandler(OnSessionEnding);
				Microsoft.Win32.SystemEvents.SessionEnding -= handler;
				return;
			}

			if (eventType == SystemEvents.SessionEnded)
			{
				SessionEndedEventHandler handler = new SessionEndedEventHandler(OnSessionEnded);
				Microsoft.Win32.SystemEvents.SessionEnded -= handler;
				return;
			}

			Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
		}

		/// <summary>
		/// Invoked when a system UserPreferenceChanged event occurs; fires the event
		/// </summary>
      protected virtual void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			try
			{
				// Any exception from the command run is caught here and goes no further, so it
				// never reaches the system event dispatcher.
				AttemptCommandExecution (SystemControl.Instance, e, SystemEvents.UserPreferenceChanged);
			}
			catch
			{
			}
		}

      protected virtual void OnSessionEnding(object sender, SessionEndingEventArgs e)
		{
			try
			{
				AttemptCommandExecution(SystemControl.Instance, e, SystemEvents.SessionEnding);
			}
			catch
			{
			}
		}

		protected virtual void OnSessionEnded(object sender, SessionEndedEventArgs e)
		{
			// The end reason is logged before, and outside, the guarded execution.
			Log.LogMethodEntry(e.Reason);

			try
			{
				AttemptCommandExecution(SystemControl.Instance, e, SystemEvents.SessionEnded);
			}
			catch
			{
			}
		}
	}
}
