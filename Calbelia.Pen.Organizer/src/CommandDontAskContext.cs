/*
 * Invocation context that keeps the "don't ask" command always visible and enabled, whatever its
 * runnable state, and marks it when the view's ask flag is off.
 */
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Summary description for CommandDontAskContext.
	/// </summary>
	public class CommandDontAskContext : DefaultCommandContext
	{
		public CommandDontAskContext ( object control, AbstractEvents eventType, OrganizerController controller ) : base ( control, eventType, controller )
		{
		}

		public override bool Visible(bool commandRunnable)
		{
			return true;
		}

		public override bool Enabled(bool commandRunnable)
		{
			return true;
		}

		public override bool Marked(bool commandRunnable)
		{
			// Marked is the inverse of AskMeWhereToGroupTentative: with the flag false, the item
			// shows as checked.
			return (! m_controller.DocumentGroupingView.AskMeWhereToGroupTentative);
		}
	}
}
