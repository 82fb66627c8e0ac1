/*
 * Binds a named command to the organizer controller, so that running it asks the controller to add
 * a document into a group.
 */
using System;
using System.Windows.Forms;

using Calbelia;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
	public class CommandAddDocumentIntoGroup : AbstractCommand
	{
		#region public methods

		public CommandAddDocumentIntoGroup ( string commandName, OrganizerController controller ) : base ( commandName )
		{
			// Execute relies entirely on the controller given here, and the command holds no other
			// state.
			m_controller = controller;
		}

		#endregion

		#region interface implementation

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.AddDocumentIntoGroup();
		}

		#endregion

		#region protected member variables

		protected OrganizerController m_controller = null;

		#endregion

	}
}
