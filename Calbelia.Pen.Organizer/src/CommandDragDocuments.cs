using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Windows.Forms;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Starts a drag of the selected documents and marks it as started from the navigation pane.
	/// </summary>
	public class CommandDragDocuments : AbstractCommand
	{
		protected OrganizerController m_controller =null;

		public CommandDragDocuments(string commandName, OrganizerController controller) : base (commandName)
		{
			m_controller = controller;
		}
	
		public override bool Runnable
		{
			get
			{return (m_controller.View.SelectedDocuments.Length>0);}
		}
	
		public override void Execute(object sender, System.EventArgs e)
		{
			// The drag starts once the list view's mouse move has returned: Mono's list view reads its
			// dragged item again after the mouse-move handlers, and by then the drop has moved it out of
			// the list. The flag, set until the drag ends, keeps the moves queued meanwhile from
			// starting another drag.
			if (m_controller.View.NavigationPane.DragDropInitiated)
				return;
			m_controller.View.NavigationPane.DragDropInitiated = true;
			(sender as Control).BeginInvoke(new EventHandler(Drag), new object[] { sender, e });
		}

		private void Drag(object sender, System.EventArgs e)
		{
			// The flags are reset before the drag, because DoDragDrop blocks until the drop or
			// cancel.
			m_controller.View.FolderPane.DropOccured = false;
			m_controller.View.NavigationPane.DropOccured = false;
			m_controller.View.NavigationPane.DragDropInitiated = true;
			IDocument[] documents = m_controller.View.SelectedDocuments;
			(sender as Control).DoDragDrop(documents, DragDropEffects.Move|DragDropEffects.Copy|DragDropEffects.Link|DragDropEffects.Scroll);

			// Reset again afterwards, so later drags from outside are not taken as navigation pane
			// drags.
			m_controller.View.FolderPane.DropOccured = false;
			m_controller.View.NavigationPane.DropOccured = false;
			m_controller.View.NavigationPane.DragDropInitiated = false;
		}
	}
}
