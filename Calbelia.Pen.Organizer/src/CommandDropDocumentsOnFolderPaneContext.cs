/*
 * Drag-and-drop context for the folder pane. DragEnter captures the dragged document array,
 * DragOver picks the hovered container and the allowed effect, and CommandArgs hands both to the
 * drop command. Activated reports true only when the last effect stored was not None.
 */
using System;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Windows.Forms;

namespace Calbelia.Pen.Organizer
{
	public class CommandDropDocumentsOnFolderPaneContext : DefaultCommandContext
	{
		private IDocument[] m_documents = null;
		private IDocumentContainer m_recipientDocumentContainer = null;
		private DragDropEffects m_dragEffects = DragDropEffects.None;

		public CommandDropDocumentsOnFolderPaneContext(object control, AbstractEvents eventType, OrganizerController controller) : base (control, eventType, controller )
		{}

		public override bool Activated(object sender, System.EventArgs args)
		{
			return (m_dragEffects != DragDropEffects.None);
		}
	
		public override DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			m_controller.View.FolderPane.DropOccured = false;	// Start with a drop unoccured
			if (!e.Data.GetDataPresent(typeof(IDocument[])))
			{
				return DragDropEffects.None;
			}
			m_documents = (IDocument[])e.Data.GetData(typeof(IDocument[]));
			m_dragEffects = EffectiveDragDropEffect;
			return m_dragEffects;
		}

		public override DragDropEffects DragOver(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(typeof(IDocument[])))
			{
				return DragDropEffects.None;
			}

			// The effect is recomputed on each move, so a change of modifier keys during the drag
			// takes effect.
			m_dragEffects = EffectiveDragDropEffect;
			m_recipientDocumentContainer = m_controller.View.FolderPane.GetHoveredDocumentContainer(new System.Drawing.Point(e.X, e.Y));
			// Only user folders and the trash accept drops; any other container, and any drop made
			// while a download is running, gets None.
			bool recipientFolderIsNotUserFolderNorTrashFolder = !m_controller.Repository.IsUserFolder(m_recipientDocumentContainer) && !m_controller.Repository.IsTrashFolder(m_recipientDocumentContainer);
			if (m_controller.DownloadProcessing || recipientFolderIsNotUserFolderNorTrashFolder)
			{
				return DragDropEffects.None;
			}
			bool recipientFolderIsStillTheSelectedFolder = (m_recipientDocumentContainer == m_controller.SelectedDocumentContainer);
			// Moving documents onto the container they are already shown from is refused, but
			// copying them there is still allowed.
			if (recipientFolderIsStillTheSelectedFolder && ( m_dragEffects == DragDropEffects.Move ))
			{
				return DragDropEffects.None;
			}
			// Over the trash, a Copy becomes a Move, so dropping there always moves.
			if (m_controller.Repository.IsTrashFolder(m_recipientDocumentContainer) && ( m_dragEffects != DragDropEffects.None ))
			{
				return DragDropEffects.Move;
			}
			return m_dragEffects;
		}

		public override void DragLeave(object sender, System.EventArgs e)
		{
			m_controller.View.FolderPane.ClearHoverSelection();
		}

		/// <summary>
		/// Packs the documents from DragEnter and the container last hovered in DragOver, in the
		/// order the drop command's SetUp reads them.
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				object[] result = new object[2];
				result[0] = m_documents;
				result[1] = m_recipientDocumentContainer;
				return result;
			}
		}

		/// <summary>
		/// Inside the organizer's own drag (the flag is set by the document drag command), a plain
		/// drag moves and Control alone copies; for other drags, a plain drag copies and Shift
		/// alone moves. Keys are compared for equality, so Control+Shift gives Move in the first
		/// case.
		/// </summary>
		protected DragDropEffects EffectiveDragDropEffect
		{
			get
			{
				if (m_controller.View.NavigationPane.DragDropInitiated)
				{
					if (Control.ModifierKeys == Keys.Control)
					{
						return DragDropEffects.Copy;
					}
					return DragDropEffects.Move;
				}
				else
				{
					if (Control.ModifierKeys == Keys.Shift)
					{
						return DragDropEffects.Move;
					}
					return DragDropEffects.Copy;
				}
			}
		}
	}
}
