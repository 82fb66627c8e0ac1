using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Restore document command
    /// </summary>
    public class CommandRestoreFiles : AbstractCommand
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
        public CommandRestoreFiles(string commandName, OrganizerController controller) : base(commandName)
        {
            // The controller is also the source of the selection at run time; nothing is captured
            // at construction.
            m_controller = controller;
        }
        /// <summary>
        /// Callback when the command is executed.
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Associated arguments</param>
        public override void Execute(object sender, System.EventArgs e)
        {
            // The selection is read from the view when the command runs, so it is whatever is
            // selected at that moment.
            m_controller.RestoreDocuments(m_controller.View.SelectedDocuments);
        }
        /// <summary>
        /// Command Tool Tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The resource key must exist in the resources, or the tooltip comes back null.
                return Resources.Manager.GetString("CommandRestoreFilesToolTip");
            }
        }
    }
    /// <summary>
    /// Context associated to the command.
    /// </summary>
    public class CommandRestoreFilesContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandRestoreFilesContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        /// <summary>
        /// Determines if a command is enable.
        /// </summary>
        /// <param name="commandRunnable">Runnable property of the command.</param>
        /// <returns>true if the command should be enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // Restore applies only inside the trash folder and needs at least one selected
            // document; more than one is allowed.
            return (m_controller.SelectedFolderIsTrash && m_controller.OneDocumentAtLeastIsSelected);
        }
    }
}
