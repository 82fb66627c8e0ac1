/*
 * Connects folder pane notifications to the command framework. For the DocumentContainerSelected
 * and DocumentContainerRenamed event types, it subscribes or unsubscribes its own handlers on the
 * IFolderPane. Those handlers pass each notification to AttemptCommandExecution, tagged with the
 * matching event type. Any other event type goes to the base user control executor, so ordinary
 * control events still work through the same configuration.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Command executor for the folder pane (user control).
	/// For greater documentation, look at AbstractCommandExecutor
	/// Supported events are :
	///		* DocumentContainerSelected
	///		* DocumentContainerRenamed
	/// </summary>
	public class FolderPaneCommandExecutor : UserControlCommandExecutor
	{
		/// <summary>
		/// Removing the handler before adding it keeps a single subscription: linking the same pane
		/// and event twice leaves one handler, so one notification does not run the command twice.
		/// This works because delegates built from the same instance method and target compare
		/// equal.
		/// </summary>
		protected override void LinkEventHandlerForControlEventPair(object controlInstance, Calbelia.CommandManagement.Events.AbstractEvents eventType)
		{
			// Null is rejected with ArgumentNullException before the type test, and a control that
			// is not an IFolderPane fails the contract even for event types that would go to the
			// base class.
			Require.IsTrue(controlInstance != null, "controlInstance", typeof ( ArgumentNullException ) );
			Require.IsTrue(controlInstance is IFolderPane);

			/* The AbstractCommandExecutor finds out which method to call based on the event type designated in the commands configuration file */ 
			if (eventType == FolderPaneEvents.DocumentContainerSelected)
			{
				IFolderPane pane = controlInstance as IFolderPane;
				Calbelia.Notifications.NotificationHandler notificationHandler=new Calbelia.Notifications.NotificationHandler(OnDocumentContainerSelected);
				pane.DocumentContainerSelected -= notificationHandler;
				pane.DocumentContainerSelected += notificationHandler;
			}
			else if (eventType == FolderPaneEvents.DocumentContainerRenamed)
			{
				IFolderPane pane = controlInstance as IFolderPane;
				Calbelia.Notifications.NotificationHandler notificationHandler=new Calbelia.Notifications.NotificationHandler(OnDocumentContainerRenamed);
				pane.DocumentContainerRenamed -= notificationHandler;
				pane.DocumentContainerRenamed += notificationHandler;
			}
			else
				base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
		}

		/// <summary>
		/// A freshly built delegate can remove the earlier subscription because delegate removal
		/// matches by target and method, not by reference.
		/// </summary>
		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, Calbelia.CommandManagement.Events.AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null, "controlInstance", typeof ( ArgumentNullException ) );
			Require.IsTrue(controlInstance is IFolderPane);

			/* The AbstractCommandExecutor finds out which method to call based on the event type designated in the commands configuration file */ 
			if (eventType == FolderPaneEvents.DocumentContainerSelected)
			{
				IFolderPane pane = controlInstance as IFolderPane;
				Calbelia.Notifications.NotificationHandler notificationHandler=new Calbelia.Notifications.NotificationHandler(OnDocumentContainerSelected);
				pane.DocumentContainerSelected -= notificationHandler;
			}
			else if (eventType == FolderPaneEvents.DocumentContainerRenamed)
			{
				IFolderPane pane = controlInstance as IFolderPane;
				Calbelia.Notifications.NotificationHandler notificationHandler=new Calbelia.Notifications.NotificationHandler(OnDocumentContainerRenamed);
				pane.DocumentContainerRenamed -= notificationHandler;
			}
			else
				base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
		}

		/// <summary>
		/// The sender must be the folder pane itself. The event type is fixed here rather than read
		/// from the arguments, and the executor uses it to find the command configured for this
		/// event.
		/// </summary>
		protected virtual void OnDocumentContainerSelected(object sender, Calbelia.Notifications.NotificationEventArgs e)
		{
			Require.IsTrue(sender is IFolderPane);

			AttemptCommandExecution(sender, e, FolderPaneEvents.DocumentContainerSelected);
		}

		/// <summary>
		/// Same path as the selection handler, tagged with DocumentContainerRenamed instead.
		/// </summary>
		protected virtual void OnDocumentContainerRenamed(object sender, Calbelia.Notifications.NotificationEventArgs e)
		{
			Require.IsTrue(sender is IFolderPane);

			AttemptCommandExecution(sender, e, FolderPaneEvents.DocumentContainerRenamed);
		}
	}
}
