/*
 * Command that starts renaming a document by calling the controller's BeginRenameDocument, with
 * tooltip text read from the CommandRenameDocumentToolTip resource; the matching context class
 * decides when it is enabled.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.Organizer
{
	public class CommandBeginRenameDocument : AbstractCommand
	{
		protected OrganizerController m_controller = null;
	
		public CommandBeginRenameDocument(string commandName, OrganizerController controller) : base (commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.BeginRenameDocument();
		}

		public override string ToolTip
		{
			get { return Resources.Manager.GetString("CommandRenameDocumentToolTip");}
		}
	}
}
