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
	/// <summary>
	/// Groups the selected documents into the recipient document chosen in the grouping view.
	/// </summary>
	public class CommandGroup : AbstractCommand
	{
		#region public methods

		public CommandGroup ( string commandName, OrganizerController controller ) : base ( commandName )
		{
			m_controller = controller;
		}

		#endregion

		#region interface implementation

		public override void Execute(object sender, EventArgs e)
		{
			// first make sure that the recipient document is fine.
			// this is to guard against the user typing the document name,
			// but not pressing tab, thus not get a chance to update the recipient document path.
			m_controller.ChangeRecipientDocument();			
			// Runs after the recipient path is refreshed from the typed name; reversing the two
			// calls would group into the stale path.
			m_controller.GroupFromGroupingDocumentView();
		}

		#endregion

		#region protected member variables

		protected OrganizerController m_controller = null;

		#endregion
    }
}
