/*
 * Binds ApplicationControl to the WinForms Application.Idle event. Linking subscribes OnIdle,
 * unlinking removes it, and each idle tick dispatches through the base AttemptCommandExecution for
 * the Idle pair. Any event type other than Idle fails a Require check.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Manager of commands that can be associated to Application.
	/// </summary>
	public class ApplicationCommandExecutor : AbstractCommandExecutor
	{
		protected override void LinkEventHandlerForControlEventPair( object controlInstance, AbstractEvents eventType )
		{
			Require.IsTrue( controlInstance  != null, "controlInstance", typeof( ArgumentNullException ) );
			Require.IsTrue( controlInstance is ApplicationControl );

			EventHandler eventHandler = null;
			if( eventType == ApplicationEvents.Idle )
			{
				eventHandler = new EventHandler(OnIdle);
				// Removing before adding keeps one subscription when several commands register for
				// Idle; delegates on the same instance and method compare equal.
				Application.Idle -= eventHandler;
				Application.Idle += eventHandler;
				return;
			}

			// Reached only for event types other than Idle.
			Require.IsTrue( false, "eventType:" + eventType.ToString(), typeof( ArgumentException ) );
		}

		protected override void UnlinkEventHandlerForControlEventPair( object controlInstance, AbstractEvents eventType )
		{
			Require.IsTrue( controlInstance != null, "controlInstance", typeof( ArgumentNullException ) );
			Require.IsTrue( controlInstance is ApplicationControl );

			EventHandler eventHandler = null;
			if( eventType == ApplicationEvents.Idle )
			{
				eventHandler = new EventHandler(OnIdle);
				// A fresh delegate equal to the subscribed one is enough to remove it.
				Application.Idle -= eventHandler;
				return;
			}

			Require.IsTrue( false, "eventType:" + eventType.ToString(), typeof( ArgumentException ) );
		}

		/// <summary>
		/// When the Application is Idle.
		/// </summary>
		protected virtual void OnIdle(object sender, System.EventArgs e)
		{
			Require.IsTrue( sender is Thread );

			// The sender here is a Thread, so ApplicationControl.Instance is passed to find the
			// registered pairs.
			AttemptCommandExecution( ApplicationControl.Instance,
									 e,
									 ApplicationEvents.Idle
			                       );
		}
	} // Class
} // NameSpace
