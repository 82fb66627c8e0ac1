/*
 * Command that passes the controller's selected document container, cast to IFolder, to
 * DeleteFolders; the cast throws InvalidCastException if that container is some other non-null
 * type. Its tooltip comes from the resources.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
	public class CommandDeleteFolders : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandDeleteFolders(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.DeleteFolders((IFolder)m_controller.SelectedDocumentContainer);
		}

		public override string ToolTip
		{
			get { return Resources.Manager.GetString("CommandDeleteFoldersToolTip");}
		}
	}
}
