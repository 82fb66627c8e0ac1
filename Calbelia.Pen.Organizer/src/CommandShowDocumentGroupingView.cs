using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Show document grouping view.
    /// </summary>
    public class CommandShowDocumentGroupingView : AbstractCommand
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
        public CommandShowDocumentGroupingView(string commandName, OrganizerController controller) : base(commandName)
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
            // Opens the grouping view for the current selection held by the controller.
            m_controller.ShowDocumentGroupingView();
        }
        /// <summary>
        /// Command Tool Tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The resource key must exist in the resources, or the tooltip comes back null.
                return Resources.Manager.GetString("CommandShowDocumentGroupingViewToolTip");
            }
        }
    }
    /// <summary>
    /// Show document grouping view context.
    /// </summary>
    public class CommandShowDocumentGroupingViewContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandShowDocumentGroupingViewContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        /// <summary>
        /// Determines if a command is enable.
        /// </summary>
        /// <param name="commandRunnable">Runnable property of the command.</param>
        /// <returns>true if the command should be enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // Enabled only when the grouping view is set to ask where to group, no selected
            // document is in the trash, and none is a form.
            return (m_controller.DocumentGroupingView.AskMeWhereToGroup && m_controller.SelectedDocumentsAreNotInTrash && m_controller.NoSelectedDocumentIsForm);
        }
    }
}
