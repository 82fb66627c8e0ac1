/*
 * Command that cancels by asking the organizer controller to close the grouping document view,
 * ignoring its sender and event arguments.
 */
using System;
using System.Windows.Forms;

using Calbelia;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;


namespace Calbelia.Pen.Organizer
{
	public class CommandCancel : AbstractCommand
	{
		#region public methods

		public CommandCancel ( string commandName, OrganizerController controller ) : base ( commandName )
		{
			m_controller = controller;
		}

		#endregion

		#region interface implementation

		/// <summary>
		/// Unlike CommandClose, this never touches the event arguments, so it can be bound to
		/// events whose arguments are not CancelEventArgs.
		/// </summary>
		public override void Execute(object sender, EventArgs e)
		{
			// The Close method of the GroupingDocuemntView will do appropriate actions when closing.
			m_controller.CloseGroupingDocumentView();
		}

		#endregion

		#region protected member variables

		protected OrganizerController m_controller = null;

		#endregion

	}
}
