/*
 * Wraps the organizer controller's Stop call as a command; executing it ignores sender and
 * arguments and always calls Stop with true.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
    public class CommandSessionEnded : AbstractCommand
    {
        protected OrganizerController m_controller = null;
        public CommandSessionEnded(string commandName, OrganizerController controller) : base(commandName)
        {
            m_controller = controller;
        }
        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.Stop(true);
        }
    }
}
