/*
 * Runs a drop of documents onto the folder pane; the drag effect decides whether the documents are
 * copied, moved, or sent to the trash.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Windows.Forms;

namespace Calbelia.Pen.Organizer
{
		public class CommandDropDocumentsOnFolderPane : AbstractCommand
		{
			protected OrganizerController m_controller = null;

			private IDocument[] m_documents = null;
			private IFolder m_recipientFolder = null;

			public CommandDropDocumentsOnFolderPane(string commandName, OrganizerController controller) : base (commandName)
			{
				m_controller = controller;
			}

			/// <summary>
			/// Expects a two-element object array, documents first and then the recipient, as built
			/// by the folder-pane context's CommandArgs; the recipient is cast to IFolder.
			/// </summary>
			public override void SetUp(object commandArgs)
			{
				m_documents = (IDocument[])((object[])commandArgs)[0];
				m_recipientFolder = (IFolder)((object[])commandArgs)[1];
			}
		
			public override void Execute(object sender, System.EventArgs e)
			{
				Require.IsTrue (e is DragEventArgs);
				DragEventArgs dea = e as DragEventArgs;
				try
				{
					switch(dea.Effect)
					{
						case DragDropEffects.Copy:
							m_controller.CopyDocuments(m_documents, m_recipientFolder); 
							break;
						case DragDropEffects.Move:
							// A move onto the repository's trash folder goes through
							// MoveDocumentsToTrash instead of an ordinary move.
							if (m_recipientFolder == m_controller.Repository.TrashFolder)
								m_controller.MoveDocumentsToTrash(m_documents, true);
							else
								m_controller.MoveDocuments(m_documents, m_recipientFolder);
							break;
						default:
							Require.IsTrue(false, string.Format("DragDropEffects unforcast '{0}'", dea.Effect));
							break;
					}
				}
				finally
				{
					// Runs even if the copy or move throws, so the hover highlight is always
					// cleared and the pane records that a drop happened.
					m_controller.View.FolderPane.ClearHoverSelection();
					m_controller.View.FolderPane.DropOccured = true;
				}
			}
		}
	}
