using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Print Setup command
    /// </summary>
    public class CommandPrintSetup : AbstractCommand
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
        public CommandPrintSetup(string commandName, OrganizerController controller) : base(commandName)
        {
            // The controller is kept for Execute; no context class is shown for this command, so
            // its enabled state comes from whatever context it is registered with.
            m_controller = controller;
        }
        /// <summary>
        /// Callback when the command is executed.
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Associated arguments</param>
        public override void Execute(object sender, System.EventArgs e)
        {
            // Print setup does not depend on the selection, so Execute passes nothing to the
            // controller.
            m_controller.PrintSetup();
        }
        /// <summary>
        /// Command Tool Tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The resource key must exist in the resources, or the tooltip comes back null.
                return Resources.Manager.GetString("CommandPrintSetupToolTip");
            }
        }
    }
}
