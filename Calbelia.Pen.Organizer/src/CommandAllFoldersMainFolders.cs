/*
 * Command that hands each execution straight to the organizer controller's AllFoldersMainFolders
 * method, using the controller reference stored at construction.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.Organizer
{
	public class CommandAllFoldersMainFolders : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandAllFoldersMainFolders(System.String commandName, OrganizerController controller) : base (commandName)
		{
			m_controller = controller;
		}
		
		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.AllFoldersMainFolders();
		}
	}
}
