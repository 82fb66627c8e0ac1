using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Search command.
    /// </summary>
    public class CommandSearch : AbstractCommand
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
        public CommandSearch(string commandName, OrganizerController controller) : base(commandName)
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
            // Global search takes no scope from the selection; compare with SearchInFolder.
            m_controller.Search();
        }
        /// <summary>
        /// Command Tool Tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The resource key must exist in the resources, or the tooltip comes back null.
                return Resources.Manager.GetString("CommandSearchToolTip");
            }
        }
    }
}
