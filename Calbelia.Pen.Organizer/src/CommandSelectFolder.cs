using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Allows selection of a folder in the file system tree and changing the content of the right view accordingly.
    /// </summary>
    public class CommandSelectFolder : AbstractCommand
    {
        /// <summary>
        /// Organizer controller.
        /// </summary>
        protected OrganizerController m_controller = null;
        /// <summary>
        /// Selected folder.
        /// </summary>
        private IDocumentContainer m_selectedDocumentContainer = null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="controller"></param>
        public CommandSelectFolder(string commandName, OrganizerController controller) : base(commandName)
        {
            // The controller is stored here; the folder arrives later through SetUp.
            m_controller = controller;
        }
        /// <summary>
        /// Callback when the command is executed.
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Associated arguments</param>
        public override void Execute(object sender, System.EventArgs e)
        {
            // Execute uses the folder stored by SetUp, so SetUp must run first; otherwise null is
            // passed.
            m_controller.SelectFolder(m_selectedDocumentContainer);
        }
        /// <summary>
        /// Command Tool Tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The resource key must exist in the resources, or the tooltip comes back null.
                return Resources.Manager.GetString("CommandSelectFolderToolTip");
            }
        }
        /// <summary>
        /// SetUp the CommandArgs.
        /// </summary>
        /// <param name="commandArgs">Command Args</param>
        /// <remarks>See AbstractCommand for a specific description of the parameters.</remarks>
        public override void SetUp(object commandArgs)
        {
            // A null or non-container argument fails the contract check, so a missing folder is
            // never stored.
            Require.IsTrue(commandArgs is IDocumentContainer);
            m_selectedDocumentContainer = (IDocumentContainer)commandArgs;
        }
    }
    /// <summary>
    /// Command Select Folder context.
    /// </summary>
    public class CommandSelectFolderContext : DefaultCommandContext
    {
        /// <summary>
        /// Document container associated.
        /// </summary>
        private IDocumentContainer m_documentContainer = null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandSelectFolderContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        /// <summary>
        /// Determines if a command is activated.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args associated with the sender.</param>
        /// <returns>True if the command is activated</returns>
        public override bool Activated(object sender, System.EventArgs e)
        {
            Require.IsTrue(e is NotificationEventArgs);
            // `as` yields null for payloads that are not containers; such a notification then
            // leaves the command inactive.
            m_documentContainer = ((NotificationEventArgs) e).Data as IDocumentContainer;
            // Must stay in step with the SetUp check, which rejects null: returning false here
            // keeps SetUp from being called with null.
            return (m_documentContainer != null);
        }
        /// <summary>
        /// Command args.
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // Returns the container captured by the last Activated call and passed on to
                // SetUp.
                return m_documentContainer;
            }
        }
    }
}
