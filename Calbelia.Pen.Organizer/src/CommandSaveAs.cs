using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Save as command.
    /// </summary>
    public class CommandSaveAs : AbstractCommand
    {
        /// <summary>
        /// Manager main application.
        /// </summary>
        protected OrganizerController m_controller;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">Command Name</param>
        /// <param name="controller">Controller</param>
        public CommandSaveAs(string commandName, OrganizerController controller) : base(commandName)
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
            // The controller picks the document and the target path; this command passes nothing.
            m_controller.SaveDocumentAs();
        }
        /// <summary>
        /// ToolTip associated to the command.
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The resource key must exist in the resources, or the tooltip comes back null.
                return Resources.Manager.GetString("CommandSaveAsToolTip");
            }
        }        
    }
}
