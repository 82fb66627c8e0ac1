using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Save the document that has been modified in the given view.   
    /// </summary>
    public class CommandSaveModifiedDocument : AbstractCommand
    {
        /// <summary>
        /// Organizer controller.
        /// </summary>
        protected OrganizerController m_controller = null;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandName">Command name.</param>
        /// <param name="controller">Organizer controller.</param>
        public CommandSaveModifiedDocument(string commandName, OrganizerController controller) : base(commandName)
        {
            // The controller is stored without a null check; Execute relies on it being set.
            m_controller = controller;
        }
        /// <summary>
        /// Specific action when a command is executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Message containing information associated with the command.</param>
        /// <remarks>See AbstractCommand for a specific description of the parameters</remarks>
        public override void Execute(object sender, System.EventArgs e)
        {            
            // Only a notification carrying the modified document can trigger this command; any
            // other args fail the contract check.
            Require.IsTrue(e is NotificationEventArgs);
            NotificationEventArgs notificationArgs = (NotificationEventArgs)e;
            // The payload must be an IDocument; a null payload also fails, because `is` is false
            // for null.
            Require.IsTrue(notificationArgs.Data is IDocument);
            IDocument modifiedDocument = (IDocument)notificationArgs.Data;

            // Saves exactly the document named in the notification, which need not be the one
            // selected in the view.
            m_controller.SaveModifiedDocument(modifiedDocument);
        }
    }
}
