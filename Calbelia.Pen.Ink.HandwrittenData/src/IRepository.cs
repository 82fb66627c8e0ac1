using Calbelia.Exceptions;
using Calbelia.Pen.Ink.HandwrittenData.Extensions;
using Calbelia.ExtensionInterface;
namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This class defines the top directory of a repository tree.
	/// </summary>
	public interface IRepository : IFolder
	{
		/// <summary>Gets the list of folder views nested under this one.</summary>
		IFolderView[]	FolderViews {get;}

		/// <summary>
		/// Checks whether a folder view in nested into this container.
		/// </summary>
		/// <param name="viewName">The name of the folder view</param>
		bool			ContainsFolderView(string viewName);

		/// <summary>
		/// Gets a nested sub folder view.
		/// </summary>
		/// <param name="viewName">The name of the subfolder view</param>
		IFolderView		GetFolderView(string viewName);

		/// <summary>Returns all the documents.</summary>
		IFolderView All{get;}

		/// <summary>Returns recently downloaded documents.</summary>
		IFolderView Inbox{get;}

		/// <summary>Returns all documents which has not been classified.</summary>
		IFolderView Unfiled{get;}
		
		/// <summary>
		/// Returns the results of the last search 'query'
		/// </summary>
		IFolderView Search{get;}

		/// <summary>
		/// Returns all email forms.
		/// </summary>
		IFolderView Forms{get;}


		/// <summary>Gets the trash folder.</summary>
		IFolder			TrashFolder {get;}

		/// <summary>Gets the samples folder.</summary>
		IFolder			SamplesFolder {get;}


		/// <summary>Checks whether the given container is the All folder view.</summary>
		bool		IsAllFolderView(IDocumentContainer documentContainer);

		/// <summary>Checks whether the given container is the Inbox view.</summary>
		bool		IsInboxFolderView(IDocumentContainer documentContainer);

		/// <summary>Checks whether the given container is the Unfiled view.</summary>
		bool		IsUnfiledFolderView(IDocumentContainer documentContainer);

		/// <summary>Checks whether the given container is the Search view.</summary>
		bool		IsSearchFolderView(IDocumentContainer documentContainer);

		/// <summary>Checks whether the given container is the Forms view.</summary>
		bool		IsFormsFolderView(IDocumentContainer documentContainer);

		/// <summary>Checks whether the given container is a folder view.</summary>
		bool		IsFolderView(IDocumentContainer documentContainer);

		/// <summary>Checks whether the given container is a predefined folder.</summary>
		bool		IsPredefinedFolder(IDocumentContainer documentContainer);
		
		/// <summary>Checks whether the given container is the trash folder.</summary>
		bool		IsTrashFolder(IDocumentContainer documentContainer);

		/// <summary>Checks whether the given container is the samples folder.</summary>
		bool		IsSamplesFolder(IDocumentContainer documentContainer);

		/// <summary>Checks whether the given container is a user folder.</summary>
		bool		IsUserFolder(IDocumentContainer documentContainer);


		/// <summary>Adds a folder view to this repository.</summary>
		void		AddFolderView(IFolderView view);

		/// <summary>Removes a folder view from this repository.</summary>
		void		RemoveFolderView(IFolderView view);


		/// <summary>Tells the repository new documents fom last download are given.</summary>
		void		LastDownload(string[] newDocumentPaths, string[] updatedDocumentPaths, string[] failedDocumentPaths);

		/// <summary>Tells the repository a new set of downloaded documents are going to be added.</summary>
		void		NewDownload();

		/// <summary>Notifies the end of the creation phase of a new document in the repository.</summary>
		void		EndAddNewDocument(IDocument document, bool success);

		/// <summary>Notifies the abortion of the creation phase of a new document in the repository.</summary>
		void		AbortAddNewDocument(IDocument document);

		/// <summary>Notifies the start of the update phase of an existing document in the repository.</summary>
		void		BeginUpdateDocument(IDocument document);

		/// <summary>Notifies the end of the update phase of an existing document in the repository.</summary>
		void		EndUpdateDocument(IDocument document, bool success);

		/// <summary>Notifies the abortion of the update phase of an existing document in the repository.</summary>
		void		AbortUpdateDocument(IDocument document);
	}
}
