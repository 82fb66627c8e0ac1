/*
 * Command that calls the controller's Closed method on each execution, ignoring the sender and
 * event arguments it receives.
 */
using System;
using Calbelia.CommandManagement;


namespace Calbelia.Pen.Organizer
{
	public class CommandClosed : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandClosed(System.String commandName, OrganizerController controller) : base (commandName)
		{
			m_controller = controller;
		}
	
		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.Closed();
		}
	}
}
