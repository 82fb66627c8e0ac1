/*
 * Command that forwards each execution to the controller's ChangeLocalUserPreference method; it
 * holds only the controller reference passed to its constructor.
 */
using Calbelia.CommandManagement;


namespace Calbelia.Pen.Organizer
{
	public class CommandChangeLocalUserPreference : AbstractCommand
	{
		protected OrganizerController m_controller=null;

		public CommandChangeLocalUserPreference(string commandName, OrganizerController controller) : base (commandName)
		{
			m_controller = controller;
		}
	
		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.ChangeLocalUserPreference();
		}
	}
}
