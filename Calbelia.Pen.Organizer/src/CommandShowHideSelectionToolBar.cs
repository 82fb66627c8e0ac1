using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// ShowHideSelectionToolBar command.
    /// </summary>
    public class CommandShowHideSelectionToolBar : AbstractCommand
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
        public CommandShowHideSelectionToolBar(string commandName, OrganizerController controller) : base(commandName)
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
            // Toggles visibility, so each run flips the current state rather than setting a fixed
            // one.
            m_controller.View.SelectionToolBar.Visible = ! m_controller.View.SelectionToolBar.Visible;
        }
        /// <summary>
        /// Command Tool Tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The tooltip describes the next action: it offers "hide" while the bar is visible
                // and "show" while it is hidden.
                return Resources.Manager.GetString(m_controller.View.SelectionToolBar.Visible ? "CommandHideSelectionToolBarToolTip" : "CommandShowSelectionToolBarToolTip");
            }
        }
    }
    /// <summary>
    /// ShowHideSelectionToolBar context.
    /// </summary>
    public class CommandShowHideSelectionToolBarContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandShowHideSelectionToolBarContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        /// <summary>
        /// Determines if a command is marked.
        /// </summary>
        /// <param name="commandRunnable">Runnable property of the command.</param>
        /// <returns>true if the command should be marked</returns>
        public override bool Marked(bool commandRunnable)
        {
            // The check mark shows the current visibility, not the action the command will take.
            return m_controller.View.SelectionToolBar.Visible;
        }
    }
}
