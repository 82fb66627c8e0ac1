using System;

using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// This class executes the commands that are linked to events that are emitted
	/// by the NavigationPane user control that implements <see cref="INavigationPane"/>
	/// </summary>
	public class NavigationPaneCommandExecutor : UserControlCommandExecutor
	{
		#region Event registration handling
		/// <summary>
		/// Connects the event handler of this class to the object that emits the
		/// event
		/// </summary>
		/// <param name="controlInstance">Instance of the control that emits the event</param>
		/// <param name="eventType">Type of the event</param>
		protected override void LinkEventHandlerForControlEventPair(
			object controlInstance, AbstractEvents eventType)
		{
			// Both checks run before any branch, so a null or non-pane control fails here even for
			// events the base class handles.
			Require.IsTrue(controlInstance != null, "controlInstance", typeof( ArgumentNullException ));
			Require.IsTrue(controlInstance is INavigationPane);

			// Only the three pane events are wired here; every other event type falls through to
			// the base class.
			if( eventType == NavigationPaneEvents.DocumentSelected)
			{
				INavigationPane eventServer = controlInstance as INavigationPane;
				// A fresh delegate is built each time; it still matches an earlier one because
				// delegates are equal when they share the same target and method.
				NotificationHandler eventHandler = new NotificationHandler(OnDocumentSelected);

				// Remove and add to avoid multiple registration
				eventServer.DocumentSelected -= eventHandler;
				// Removing first keeps the handler subscribed at most once, so linking the same
				// pair twice does not run the command twice per event.
				eventServer.DocumentSelected += eventHandler;
			}
			else if( eventType == NavigationPaneEvents.DocumentSelectedForEdition)
			{
				INavigationPane eventServer = controlInstance as INavigationPane;
				NotificationHandler eventHandler = new NotificationHandler(OnDocumentSelectedForEdition);

				// Remove and add to avoid multiple registration
				eventServer.DocumentSelectedForEdition -= eventHandler;
				eventServer.DocumentSelectedForEdition += eventHandler;
			}
			else if( eventType == NavigationPaneEvents.DocumentRenamed)
			{
				INavigationPane eventServer = controlInstance as INavigationPane;
				NotificationHandler eventHandler = new NotificationHandler(OnDocumentRenamed);
				
				// Remove and add to avoid multiple registration
				eventServer.DocumentRenamed -= eventHandler;
				eventServer.DocumentRenamed += eventHandler;
			}
			else
			{
				// Events this class does not know are left to the base executor.
				base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
			}
		}

		/// <summary>
		/// Disconnects the event handler of this class from the object that emits the
		/// event
		/// </summary>
		/// <param name="controlInstance">Instance of the control that emits the event</param>
		/// <param name="eventType">Type of the event</param>
		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			// Same preconditions as linking, so unlinking a non-pane control fails instead of
			// being silently ignored.
			Require.IsTrue(controlInstance != null, "controlInstance", typeof( ArgumentNullException ));
			Require.IsTrue(controlInstance is INavigationPane);

			if( eventType == NavigationPaneEvents.DocumentSelected)
			{
				INavigationPane eventServer = controlInstance as INavigationPane;
				// This new delegate equals the one added when linking, which is what lets the
				// removal below find it; removing one never added does nothing.
				NotificationHandler eventHandler = new NotificationHandler(OnDocumentSelected);
				eventServer.DocumentSelected -= eventHandler;
			}
			else if( eventType == NavigationPaneEvents.DocumentSelectedForEdition)
			{
				INavigationPane eventServer = controlInstance as INavigationPane;
				NotificationHandler eventHandler = new NotificationHandler(OnDocumentSelectedForEdition);
				eventServer.DocumentSelectedForEdition -= eventHandler;
			}
			else if( eventType == NavigationPaneEvents.DocumentRenamed)
			{
				INavigationPane eventServer = controlInstance as INavigationPane;
				NotificationHandler eventHandler = new NotificationHandler(OnDocumentRenamed);
				eventServer.DocumentRenamed -= eventHandler;
			}
			else
			{
				// Events this class does not know are unlinked by the base executor.
				base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
			}
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Event handler that is called when the DocumentSelected event is emitted
		/// by a NavigationPane control
		/// </summary>
		/// <param name="sender">Object that sent the event</param>
		/// <param name="e">Event parameters</param>
		protected virtual void OnDocumentSelected(object sender, NotificationEventArgs e)
		{
			Require.IsTrue(sender is INavigationPane);

			// The event type passed on picks the command to run, so it must match the event this
			// handler was linked to.
			AttemptCommandExecution(sender, e, NavigationPaneEvents.DocumentSelected);
		}
		/// <summary>
		/// Event handler that is called when the DocumentSelectedForEdition event is emitted
		/// by a NavigationPane control
		/// </summary>
		/// <param name="sender">Object that sent the event</param>
		/// <param name="e">Event parameters</param>
		protected virtual void OnDocumentSelectedForEdition(object sender, NotificationEventArgs e)
		{
			Require.IsTrue(sender is INavigationPane);

			// The event type passed on picks the command to run, so it must match the event this
			// handler was linked to.
			AttemptCommandExecution(sender, e, NavigationPaneEvents.DocumentSelectedForEdition);
		}
		/// <summary>
		/// Event handler that is called when the DocumentRenamed event is emitted
		/// by a NavigationPane control
		/// </summary>
		/// <param name="sender">Object that sent the event</param>
		/// <param name="e">Event parameters</param>
		protected virtual void OnDocumentRenamed(object sender, NotificationEventArgs e)
		{
			Require.IsTrue(sender is INavigationPane);

			// The event type passed on picks the command to run, so it must match the event this
			// handler was linked to.
			AttemptCommandExecution(sender, e, NavigationPaneEvents.DocumentRenamed);
		}
		#endregion
	}
}
