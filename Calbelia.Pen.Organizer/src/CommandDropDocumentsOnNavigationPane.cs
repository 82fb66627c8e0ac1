/*
 * Runs a drop of documents onto another document in the navigation pane: depending on the grouping
 * view's AskMeWhereToGroup setting, it either opens the grouping view or groups silently through
 * the controller.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Diagnostics.DesignByContract;
using System.Windows.Forms;

namespace Calbelia.Pen.Organizer
{
	public class CommandDropDocumentsOnNavigationPane : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		private IDocument[] m_documents = null;
		private IDocument m_recipientDocument = null;

		public CommandDropDocumentsOnNavigationPane(string commandName, OrganizerController controller) : base (commandName)
		{
			m_controller = controller;
		}

		/// <summary>
		/// Reads the documents and the recipient document from the two-element array built by the
		/// navigation-pane context's CommandArgs.
		/// </summary>
		public override void SetUp(object commandArgs)
		{
			m_documents = (IDocument[])((object[])commandArgs)[0];
			m_recipientDocument = (IDocument)((object[])commandArgs)[1];
		}
		public override void Execute(object sender, System.EventArgs e)
		{
			try
			{
				if (m_controller.DocumentGroupingView.AskMeWhereToGroup)
				{
					m_controller.ShowDocumentGroupingView(m_documents, m_recipientDocument);
				}
				else
				{
					m_controller.GroupSilently(m_documents, m_recipientDocument);
				}
			}
			finally
			{
				// Always clears the hover highlight and flags the drop, even when grouping throws.
				m_controller.View.NavigationPane.ClearHoverSelection();
				m_controller.View.NavigationPane.DropOccured = true;
			}
		}
	}
}
