/*
 * Command that moves the view's currently selected documents to the trash through the controller,
 * with the second argument set to true, and reads its tooltip from the CommandDeleteFilesToolTip
 * resource.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.Organizer
{
	public class CommandDeleteFiles : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandDeleteFiles(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.MoveDocumentsToTrash(m_controller.View.SelectedDocuments, true);
		
		}

		public override string ToolTip
		{
			get { return Resources.Manager.GetString("CommandDeleteFilesToolTip");}
		}
	}
}
