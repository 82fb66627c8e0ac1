/*
 * Declares the navigation pane contract. The pane shows the documents of one current container,
 * tracks the selection and the next and previous document around it, and exposes its context menu
 * items for the controller to wire up. The unfiled container is held separately from the current
 * one. Events report selection, selection for editing and renaming. OnSearchDisplayResults has the
 * EventHandler shape, so search results can be routed to it directly.
 */
namespace Calbelia.Pen.Organizer
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;


	using Calbelia.Resources;

	using Calbelia.Notifications;

	using Calbelia.Pen;
	using Calbelia.Pen.Ink.HandwrittenData;

	public interface INavigationPane
	{
		#region View/Model Properties

		OrganizerController Controller
		{
			get;
			set;
		}

		bool Visible
		{
			get;
			set;
		}

		#endregion

		#region Other states
		void Clear();

		/// <summary>
		/// This is for ListView
		/// </summary>
		void ClearSelection();

		/// <summary>
		/// Returns a bool, matching the signature of Control.Focus.
		/// </summary>
		bool Focus();

		void BeginUpdate();
		void EndUpdate();

		NavigationPaneStyle Style
		{
			get;
			set;
		}

		StatusBarPanel ContextualHelpPanel
		{
			get;
			set;
		}

		ContextMenu ContextualMenu
		{
			get;
		}

		MenuItem EditFileMenuItem
		{
			get;
		}

		MenuItem PropertiesMenuItem
		{
			get;
		}

		MenuItem AddKeywordsMenuItem
		{
			get;
		}

		MenuItem PrintFileMenuItem
		{
			get;
		}

		MenuItem EmptyTrashMenuItem
		{
			get;
		}

		MenuItem DeleteFilesMenuItem
		{
			get;
		}

		MenuItem RestoreFilesMenuItem
		{
			get;
		}

		MenuItem RenameFileMenuItem
		{
			get;
		}

		MenuItem GroupFilesMenuItem
		{
			get;
		}

		MenuItem UngroupFileMenuItem
		{
			get;
		}

		ListView CurrentListView
		{
			get;
		}
		#endregion

		#region Current document container (trash, search results, inbox, folder, etc.)

		IDocumentContainer UnfiledDocumentContainer
		{
			set;
			get;
		}

		/// <summary>
		/// Settable, so the controller can switch which container the pane lists; AddDocument and
		/// RemoveDocument act on the pane's listing.
		/// </summary>
		IDocumentContainer DocumentContainer
		{
			get;
			set;
		}

		void AddDocument( IDocument document );
		void RemoveDocument( IDocument document );

		void ClearCurrentDocumentContainer();
		#endregion

		#region Document to edit (which might or might not be one of NavigationPane's documents)

		IDocument ActiveDocument
		{
			get;
		}

		#endregion

		#region Selected documents in navigation pane

		/// <summary>
		/// Settable, so the controller can select documents in code as well as read the user's
		/// selection.
		/// </summary>
		IDocument[] SelectedDocuments
		{
			get;
			set;
		}

		IDocument NextDocument
		{
			get;
		}

		IDocument PreviousDocument
		{
			get;
		}

		/// <summary>
		/// Hit-tests a cursor point against the list; pairs with ClearHoverSelection.
		/// </summary>
		IDocument GetHoveredDocument( Point cursorPosition );

		void ClearHoverSelection();
		#endregion

		void BeginRenameDocument();

		bool RenamingDocument
		{
			get;
		}

		bool DropOccured
		{
			get;
			set;
		}

		bool DragDropInitiated
		{
			get;
			set;
		}

		event NotificationHandler DocumentSelected;
		event NotificationHandler DocumentSelectedForEdition;
		event NotificationHandler DocumentRenamed;

		void OnSearchDisplayResults( object sender, EventArgs e );
	}
}
