/*
 * Pairs a command that hands the status bar toggle to the organizer controller with a context that
 * marks the command while the view reports the status bar as visible.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
    public class CommandShowHideStatusBar : AbstractCommand
    {
        protected OrganizerController m_controller = null;
        public CommandShowHideStatusBar(string commandName, OrganizerController controller) : base(commandName)
        {
            m_controller = controller;
        }
        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.ShowHideStatusBar();
        }
        public override string ToolTip
        {
            get
            {
                // Re-read on each request, so the text follows the view: the hide text while the
                // bar is visible, the show text otherwise.
                return Resources.Manager.GetString(m_controller.View.StatusBarVisible ? "CommandHideStatusBarToolTip" : "CommandShowStatusBarToolTip");
            }
        }
    }
    public class CommandShowHideStatusBarContext : DefaultCommandContext
    {
        public CommandShowHideStatusBarContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        public override bool Marked(bool commandRunnable)
        {
            // The mark follows the view's state alone; commandRunnable is ignored.
            return m_controller.View.StatusBarVisible;
        }
    }
}
