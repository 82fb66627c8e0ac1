/*
 * Command for closing the grouping document view: it routes the close to the controller and then
 * cancels the event that triggered it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Calbelia;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
	public class CommandClose : AbstractCommand
	{
		#region public methods

		public CommandClose ( string commandName, OrganizerController controller ) : base ( commandName )
		{
			m_controller = controller;
		}

		#endregion

		#region interface implementation

		/// <summary>
		/// The event arguments must be CancelEventArgs, such as from a form's Closing event; any
		/// other type makes the cast throw InvalidCastException after the view has already been
		/// asked to close.
		/// </summary>
		public override void Execute(object sender, EventArgs e)
		{
			// Setting Cancel afterwards stops the source's default close, so only the controller's
			// close handling takes effect.
			m_controller.CloseGroupingDocumentView();
			((CancelEventArgs)e).Cancel = true;
		}

		#endregion

		#region protected member variables

		protected OrganizerController m_controller = null;

		#endregion

	}
}
