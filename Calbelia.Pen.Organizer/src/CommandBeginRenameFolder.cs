/*
 * Command that starts a folder rename through the controller's BeginRenameFolder method and reads
 * its tooltip from the CommandRenameFolderToolTip resource; the matching context decides when it
 * is enabled.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.Organizer
{
	public class CommandBeginRenameFolder : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandBeginRenameFolder(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}
	
		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.BeginRenameFolder();
		}

		public override string ToolTip
		{
			get { return Resources.Manager.GetString("CommandRenameFolderToolTip");}
		}
	}
}
