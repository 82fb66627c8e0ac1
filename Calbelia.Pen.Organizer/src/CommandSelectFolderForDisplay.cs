using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Allows the selection of a folder in the file system tree and changing the content of the right view accordingly.
    /// </summary>    
    public class CommandSelectFolderForDisplay : AbstractCommand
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
        public CommandSelectFolderForDisplay(string commandName, OrganizerController controller) : base(commandName)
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
            // Only the args type is checked; the payload is not.
            Require.IsTrue(e is NotificationEventArgs);            
            // A payload that is not a container becomes null, and null is passed to the
            // controller.
            IDocumentContainer folder = ((NotificationEventArgs) e).Data as IDocumentContainer;
            // The controller receives whatever the cast produced, including null.
            m_controller.SelectFolder(folder);
        }
    }
}
