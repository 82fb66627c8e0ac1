/*
 * Command that, when executed, has the organizer controller browse for the recipient folder,
 * ignoring the sender and event arguments.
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
	public class CommandBrowse : AbstractCommand
	{
		#region public methods

		public CommandBrowse ( string commandName, OrganizerController controller ) : base ( commandName )
		{
			m_controller = controller;
		}

		#endregion

		#region interface implementation

		public override void Execute(object sender, EventArgs e)
		{
			// The command adds nothing of its own, so what browsing does is decided by the
			// controller.
			m_controller.BrowseForRecipientFolder();
		}

		#endregion

		#region protected member variables

		protected OrganizerController m_controller = null;

		#endregion

	}
}
