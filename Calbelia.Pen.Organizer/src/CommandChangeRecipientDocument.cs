/*
 * Command that forwards to the organizer controller's ChangeRecipientDocument, so the recipient
 * document follows what the user has entered.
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
	public class CommandChangeRecipientDocument : AbstractCommand
	{
		#region public methods

		public CommandChangeRecipientDocument ( string commandName, OrganizerController controller ) : base ( commandName )
		{
			m_controller = controller;
		}

		#endregion

		#region interface implementation

		public override void Execute(object sender, EventArgs e)
		{
			// CommandGroup calls this same controller method before grouping, so a change here
			// also affects that path.
			m_controller.ChangeRecipientDocument();
		}

		#endregion

		#region protected member variables

		protected OrganizerController m_controller = null;

		#endregion

	}
}
