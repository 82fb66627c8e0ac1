/*
 * Connects the Elapsed event of System.Timers.Timer instances to command execution, and lets the
 * command's enabled state start or stop the timer itself. Link and Unlink accept only a Timer and
 * only the Elapsed event type. OnElapsed passes the firing timer as the control to
 * AttemptCommandExecution.
 */
using System;

using Calbelia.CommandManagement.Events;
using System.Timers;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Concrete command executor that executes commands in response to .NET System.Timers events
	/// </summary>
	public class SystemTimerCommandExecutor : AbstractCommandExecutor
	{
      protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsNotNull(controlInstance, "controlInstance");
			Require.IsTrue(controlInstance is System.Timers.Timer);

			Timer timer = (Timer) controlInstance;

         ElapsedEventHandler handler = null;
			if (eventType == SystemTimerEvents.Elapsed)
			{
			   handler = new ElapsedEventHandler(OnElapsed);
         }
         
         // The handler stays null for any other event type, which skips to the failing Require
         // below. For Elapsed, removing before adding keeps a single subscription on repeated
         // links.
         if (handler != null)
         {
            timer.Elapsed -= handler;
            timer.Elapsed += handler;
            return;
         }

			Require.IsTrue(false, "EventType:"+eventType.ToString(), typeof(ArgumentException));
		}

      protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsNotNull(controlInstance, "controlInstance");
			Require.IsTrue(controlInstance is System.Timers.Timer);

			Timer timer = (Timer) controlInstance;
			ElapsedEventHandler handler = null;
			if (eventType == SystemTimerEvents.Elapsed)
         {
            handler = new ElapsedEventHandler(OnElapsed);
         } 

         if( handler != null)
         {
            timer.Elapsed -= handler;
            return;
         }

			Require.IsTrue(false, "EventType:"+eventType.ToString(), typeof(ArgumentException));
		}

      public override void Enable(object controlInstance, bool enable)
		{
			Require.IsNotNull(controlInstance, "controlInstance");
			Require.IsTrue(controlInstance is System.Timers.Timer);

         Timer timer = (Timer)controlInstance;
         // Setting Enabled on a System.Timers.Timer starts or stops its Elapsed events, so
         // disabling the command halts the timer.
         timer.Enabled = enable;
		}

		protected virtual void OnElapsed(object sender, ElapsedEventArgs e)
		{
            Require.IsTrue(sender is System.Timers.Timer);
			// Unless its SynchronizingObject is set, a System.Timers.Timer raises Elapsed on a
			// thread-pool thread, so the command run starts off the UI thread.
			AttemptCommandExecution(sender, e, SystemTimerEvents.Elapsed);
		}

	}
}
