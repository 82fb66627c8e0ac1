/*
 * Command that flips the grouping view's AskMeWhereToGroupTentative flag each time it runs;
 * CommandDontAskContext reads the same flag to set the item's mark.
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
	public class CommandDontAsk : AbstractCommand
	{
		#region public methods

		public CommandDontAsk ( string commandName, OrganizerController controller ) : base ( commandName )
		{
			m_controller = controller;
		}

		#endregion

		#region interface implementation

		public override void Execute(object sender, EventArgs e)
		{
			// The flag is read and written through the view on every run, so repeated executions
			// alternate from whatever value the view currently holds.
			m_controller.DocumentGroupingView.AskMeWhereToGroupTentative = !m_controller.DocumentGroupingView.AskMeWhereToGroupTentative;
		}

		#endregion

		#region protected member variables

		protected OrganizerController m_controller = null;

		#endregion

	}
}
