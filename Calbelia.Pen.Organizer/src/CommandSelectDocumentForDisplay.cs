using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Allows the selection of a document in the file system tree and pops the associated file on the screen.
    /// </summary>    
    public class CommandSelectDocumentForDisplay : AbstractCommand
    {
        /// <summary>
        /// Organizer controller
        /// </summary>
        protected OrganizerController m_controller = null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="controller"></param>
        public CommandSelectDocumentForDisplay(string commandName, OrganizerController controller) : base(commandName)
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
            // Both checks must hold: the args must be a notification whose payload is a document,
            // not null.
            Require.IsTrue(e is NotificationEventArgs);
            Require.IsTrue(((NotificationEventArgs)e).Data is IDocument);
            // The `as` cannot give null here, because the check above has already confirmed the
            // type.
            IDocument folder = ((NotificationEventArgs)e).Data as IDocument;
            // Displays the document carried by the event, not the one stored by the context.
            m_controller.SelectDocumentForDisplay(folder);
        }
    }
    /// <summary>
    /// CommandSelectDocumentForDisplay context.
    /// </summary>
    public class CommandSelectDocumentForDisplayContext : DefaultCommandContext
    {
        /// <summary>
        /// Selected document.
        /// </summary>
        private IDocument m_document = null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandSelectDocumentForDisplayContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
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
            // Activated stores the document as a side effect, so CommandArgs is valid only after
            // Activated has run for the same event.
            Require.IsTrue(e is NotificationEventArgs);
            m_document = ((NotificationEventArgs)e).Data as IDocument;
            // A notification with no document, or with a non-document payload, does not activate
            // the command.
            return (m_document != null);
        }
        /// <summary>
        /// Command args.
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // Returns the document captured by the last Activated call, or null if none was
                // captured.
                return m_document;
            }
        }
    }
}
