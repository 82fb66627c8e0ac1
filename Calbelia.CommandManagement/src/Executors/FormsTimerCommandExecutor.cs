using System;
using System.Windows.Forms;
using System.Threading;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement.Executors
{
	//-------------------------------------------------

	/// <summary>
	/// Used for the RepeatingCommand.
	///
	/// Note that this executor needs to be handled in a rather special way in that
	/// a raw Guid should be provided with the (command,context) association so that the
	/// RepeatingCommand can stop the the timer in the future.
	/// </summary>
	public class FormsTimerCommandExecutor:AbstractCommandExecutor
	{
		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			// Only System.Windows.Forms.Timer is accepted; its Tick fires on the UI thread, so
			// commands run there.
			Require.IsNotNull(controlInstance, "controlInstance");
			Require.IsTrue(controlInstance is System.Windows.Forms.Timer);

			System.Windows.Forms.Timer target = (System.Windows.Forms.Timer)controlInstance;
			EventHandler handler = null;

			// Tick is the only supported event; any other raises an ArgumentException.
			if(eventType == FormsTimerEvents.Tick)
			{
				handler = new EventHandler(OnTick);
				target.Tick -= handler;
				// Remove then add so relinking the timer does not double each tick.
				target.Tick += handler;
			}
			else
				Require.IsTrue(false, "EventType:"+eventType.ToString(), typeof(ArgumentException));
		}

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsNotNull(controlInstance, "controlInstance");
			Require.IsTrue(controlInstance is System.Windows.Forms.Timer);

			System.Windows.Forms.Timer target = (System.Windows.Forms.Timer)controlInstance;
			EventHandler handler = null;

			if(eventType == FormsTimerEvents.Tick)
			{
				handler = new EventHandler(OnTick);
				// Unlinking stops the command but leaves the timer running; Enable is what stops
				// it.
				target.Tick -= handler;
			}
			else
				Require.IsTrue(false, "EventType:"+eventType.ToString(), typeof(ArgumentException));
		}
		
		/// <summary>
		/// Enable starts or stops the timer itself rather than a visual state.
		/// </summary>
		public override void Enable(object controlInstance, bool enable)
		{
			Require.IsNotNull(controlInstance, "controlInstance");
			Require.IsTrue(controlInstance is System.Windows.Forms.Timer);

			System.Windows.Forms.Timer target = (System.Windows.Forms.Timer)controlInstance;

			target.Enabled = enable;
		}
		protected virtual void OnTick(object sender, System.EventArgs e)
		{
			Require.IsTrue(sender is System.Windows.Forms.Timer);
			// Runs the command once per tick, at the timer's Interval.
			AttemptCommandExecution(sender, e, FormsTimerEvents.Tick);		
		}
	}
}//end namespace
