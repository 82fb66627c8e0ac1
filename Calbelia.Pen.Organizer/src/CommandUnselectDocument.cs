using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Allows the unselection of the current document.
    /// </summary>    
    public class CommandUnselectDocument : AbstractCommand
    {
        /// <summary>
        /// Organizer controller.
        /// </summary>
        protected OrganizerController m_controller = null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="controller"></param>
        public CommandUnselectDocument(string commandName, OrganizerController controller) : base(commandName)
        {
            // The controller is stored without a null check; Execute relies on it being set.
            m_controller = controller;
        }
        /// <summary>
        /// Callback when the command is executed.
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Associated arguments</param>
        public override void Execute(object sender, System.EventArgs e)
        {
            // Clears the current document selection; the event args are not read.
            m_controller.UnselectDocument();
        }
    }
    /// <summary>
    /// CommandUnselectDocument context.
    /// </summary>
    public class CommandUnselectDocumentContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandUnselectDocumentContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        /// <summary>
        /// Determines if a command is enable.
        /// </summary>
        /// <param name="commandRunnable">Runnable property of the command.</param>
        /// <returns>true if the command should be enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // Always enabled; whether the command fires is decided by Activated instead.
            return true;
        }
        /// <summary>
        /// Determines if a command is activated.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args associated with the sender.</param>
        /// <returns>True if the command is activated</returns>
        public override bool Activated(object sender, System.EventArgs e)
        {
            // The args must be a notification, or the contract check fails.
            Require.IsTrue(e is NotificationEventArgs);
            // Fires only when the notification carries no data; a notification with any payload
            // goes to the select commands.
            return (((NotificationEventArgs) e).Data == null);
        }
    }
}
