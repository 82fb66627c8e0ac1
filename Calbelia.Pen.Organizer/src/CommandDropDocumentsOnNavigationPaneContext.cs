/*
 * Drag-and-drop context that lets documents be dropped onto one other document in the navigation
 * pane as a link. DragEnter captures the dragged array, DragOver finds and checks the hovered
 * document, and CommandArgs passes both to the drop command.
 */
using System;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Windows.Forms;

using System.Collections;

namespace Calbelia.Pen.Organizer
{
	public class CommandDropDocumentsOnNavigationPaneContext : DefaultCommandContext
	{
		private IDocument[] m_documents = null;
		private IDocument m_recipientDocument = null;
		private DragDropEffects m_dragEffects = DragDropEffects.None;

		public CommandDropDocumentsOnNavigationPaneContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
		{}

		public override DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			m_controller.View.NavigationPane.DropOccured = false;
			if (!e.Data.GetDataPresent(typeof(IDocument[])))
			{
				return DragDropEffects.None;
			}
			m_documents =  (IDocument[])e.Data.GetData(typeof(IDocument[]));
		
			m_dragEffects = EffectiveDragDropEffect;
			return m_dragEffects;
		}

		public override DragDropEffects DragOver(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(typeof(IDocument[])))
			{
				return DragDropEffects.None;
			}

			IDocument[] documents = (IDocument[]) e.Data.GetData (typeof (IDocument[]));
			// Wrapped in an ArrayList so that Contains can test whether the hovered document is
			// itself being dragged.
			ArrayList docList = new ArrayList (documents);

			m_dragEffects = EffectiveDragDropEffect;
			m_recipientDocument = m_controller.View.NavigationPane.GetHoveredDocument(new System.Drawing.Point (e.X , e.Y));

			// Example: dragging documents A and B over B gives None, because B is in the dragged
			// set; having no hovered document, hovering a form or a trashed document, or dragging
			// during a download also gives None.
			bool state = (!m_controller.DownloadProcessing &&
				m_recipientDocument != null &&									// there is a recipient document 
				!m_recipientDocument.Properties.IsForm &&								// recipient document is not a hardware form 
				!docList.Contains (m_recipientDocument) &&							// recipient document does not belong to the recipient set 
				!m_recipientDocument.NestedInTrash);							// recipient document does not belong to the trash hierarchy


	
			if (!state)
				return DragDropEffects.None;
			else
				return m_dragEffects;
		}	
		public override void DragLeave(object sender, EventArgs e)
		{
			m_controller.View.NavigationPane.ClearHoverSelection();
		}

		public override object CommandArgs
		{
			get
			{
				object[] result = new object[2];
				result[0] = m_documents;
				result[1] = m_recipientDocument;
				return result;
			}
		}

		/// <summary>
		/// Only drags started inside the organizer can link; any other drag yields None, so such
		/// drops are never accepted here.
		/// </summary>
		protected DragDropEffects EffectiveDragDropEffect
		{
			get
			{
				if (m_controller.View.NavigationPane.DragDropInitiated)
					return DragDropEffects.Link;
				return DragDropEffects.None;
			}
		}
	}
}
