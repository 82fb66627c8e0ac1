using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Print preview.
    /// </summary>
    public class CommandPrintPreview : AbstractCommand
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
        public CommandPrintPreview(string commandName, OrganizerController controller) : base(commandName)
        {
            // The controller is stored without a null check, so a null controller only fails
            // later, when Execute runs.
            m_controller = controller;
        }
        /// <summary>
        /// Callback when the command is executed.
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Associated arguments</param>
        public override void Execute(object sender, System.EventArgs e)
        {
            // Preview opens whatever the controller treats as current; the context below enables
            // this command only for one document outside the trash.
            m_controller.PrintPreview();
        }
        /// <summary>
        /// Command Tool Tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The tooltip text is read from the resources on every access, so it follows the
                // current UI culture.
                return Resources.Manager.GetString("CommandPrintPreviewToolTip");
            }
        }
    }
    /// <summary>
    /// Command print preview context.
    /// </summary>
    public class CommandPrintingPreviewContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandPrintingPreviewContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        /// <summary>
        /// Determines if a command is enable.
        /// </summary>
        /// <param name="commandRunnable">Runnable property of the command.</param>
        /// <returns>true if the command should be enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // All three must hold: exactly one document selected, that document not in the trash,
            // and a printer available; with no printer the command stays disabled even with a
            // valid selection.
            return (m_controller.ExactlyOneDocumentIsSelected && m_controller.SelectedDocumentIsNotInTrash && m_controller.PrinterAvailable);
        }
    }
}
