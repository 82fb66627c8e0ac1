/*
 * Declares the folder pane contract that the organizer controller drives. The pane adds the
 * built-in folder views, repository folders and custom folders, exposes its toolbar buttons and
 * menu items, and reports selection and renaming through notification events. BeginUpdate and
 * EndUpdate bracket batches of changes. Drag-and-drop state is exposed as two settable flags.
 */
namespace Calbelia.Pen.Organizer
{
	using System.Drawing;
	using System.Windows.Forms;


	using Calbelia.Resources;

	using Calbelia.Notifications;

	using Calbelia.Pen.Ink.HandwrittenData;

	public interface IFolderPane
	{
		#region Methods
		void Clear();
		#endregion

		#region Properties
		OrganizerController Controller
		{
			get;
			set;
		}

		string Title
		{
			set;
		}

		bool Visible
		{
			set;
			get;
		}

		StatusBarPanel ContextualHelpPanel
		{
			get;
			set;
		}

		ToolBarButton ViewMainButton
		{
			get;
		}

		ToolBarButton ViewAllButton
		{
			get;
		}

		MenuItem EmptyTrashMenuItem
		{
			get;
		}

		MenuItem SearchMenuItem
		{
			get;
		}

		MenuItem NewFolderMenuItem
		{
			get;
		}

		MenuItem DeleteFolderMenuItem
		{
			get;
		}

		MenuItem RenameFolderMenuItem
		{
			get;
		}

		bool ViewAllFolders
		{
			set;
			get;
		}

		/// <summary>
		/// Pair with EndUpdate around a batch of Add, Remove or Reorder calls.
		/// </summary>
		void BeginUpdate();

		void EndUpdate();

		void AddInboxFolderView();
		void AddAllFolderView();
		void AddFormsFolderView();
		void AddSearchFolderView();
		void AddTrashFolder();
		void AddRepositoryFolder( IRepository folder );
		void AddCustomFolder( IFolder folder );
		void RemoveCustomFolder( IFolder folder );
		void Reorder();

		/// <summary>
		/// This is for TreeView
		/// </summary>
		void ClearSelection();

		/// <summary>
		/// Write-only: the pane receives the current container but does not expose it back.
		/// </summary>
		IDocumentContainer DocumentContainer
		{
			set;
		}

		/// <summary>
		/// Maps a cursor position to the container under it; ClearHoverSelection is its
		/// counterpart.
		/// </summary>
		IDocumentContainer GetHoveredDocumentContainer( Point cursorPosition );

		void ClearHoverSelection();

		void BeginRenameFolder();

		bool RenamingFolder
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
		
		event NotificationHandler DocumentContainerSelected;
		event NotificationHandler DocumentContainerRenamed;
		#endregion
	}
}
