/*
 * Command that calls the organizer controller's AllFolders method on each execution and keeps no
 * state beyond the controller reference.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.Organizer
{
	public class CommandAllFolders : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandAllFolders(System.String commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}
	
		
		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.AllFolders();
		}
	}
}
