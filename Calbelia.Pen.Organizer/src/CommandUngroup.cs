using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Ungroup command
    /// </summary>
    public class CommandUngroup : AbstractCommand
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
        public CommandUngroup(string commandName, OrganizerController controller) : base(commandName)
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
            // Ungroups the single document selected in the controller.
            m_controller.Ungroup();
        }
        /// <summary>
        /// Command Tool Tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The resource key must exist in the resources, or the tooltip comes back null.
                return Resources.Manager.GetString("CommandUngroupToolTip");
            }
        }
    }

    /// <summary>    
    /// CommandUngroup context.
    /// </summary>
    public class CommandUngroupContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandUngroupContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        /// <summary>
        /// Determines if a command is enable.
        /// </summary>
        /// <param name="commandRunnable">Runnable property of the command.</param>
        /// <returns>true if the command should be enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // Needs no download running and exactly one selected document, outside the trash, with
            // at least two pages; a one-page document has nothing to split.
            return (!m_controller.DownloadProcessing && m_controller.ExactlyOneDocumentIsSelected && m_controller.SelectedDocumentIsNotInTrash && m_controller.SelectedDocumentHasAtLeastTwoPages);
        }
    }
}
