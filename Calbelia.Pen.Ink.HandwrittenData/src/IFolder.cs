using Calbelia.Exceptions;
using Calbelia.Pen.Ink.HandwrittenData.Extensions;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// IFolder specification.
	/// </summary>
	public interface IFolder : IVisitable, IDocumentContainer
	{
		/// <summary>Gets whether the folder is read only (through UI) or not.</summary>
		bool				ReadOnly {get;}

		/// <summary>
		/// Gets whether the folder is hidden or not.
		/// </summary>
		bool				Hidden {get;}

		/// <summary>
		/// Returns a locatable container given a path starting from this folder.
		/// </summary>
		/// <param name="path">The container path relative to this folder, as path, or / and \ character can be used.</param>
		IFolderItem	GetFolderItem(string path);

		/// <summary>Gets the list of subfolders nested under this one.</summary>
		IFolder[] Folders{get;}
		
		/// <summary>
		/// Checks whether a subfolder in nested into this container.
		/// </summary>
		/// <param name="folderName">The name of the folder</param>
		bool	ContainsFolder(string folderName);
		
		/// <summary>
		/// Gets a nested sub folder.
		/// </summary>
		/// <param name="folderName">The name of the subfolder</param>
		IFolder	GetFolder(string folderName);

		/// <summary>Gets a new unambiguous folder name from a tentative one.</summary>
		string		NewFolderName(string tentativeFolderName);

		/// <summary>Gets a new unambiguous folder full name from a tentative one.</summary>
		string		NewFolderFullName(string tentativeFolderName);

		/// <returns><paramref name="tentativeDocumentName"/> if the document name is not ambiguous or a new name otherwise.</returns>
		/// <param name="tentativeDocumentName">The tentative name of the document</param>
		string NewDocumentName(string tentativeDocumentName);

		/// <returns><paramref name="tentativeDocumentName"/> if the document full name is not ambiguous or a new full name otherwise.</returns>
		/// <param name="tentativeDocumentName">The tentative name of the document</param>
		string NewDocumentFullName(string tentativeDocumentName);


		/// <summary>Adds an existing folder as subfolder of this one.</summary>
		void		AddFolder(IFolder folder);

		/// <summary>Removes a subfolder from this one.</summary>
		void		RemoveFolder(IFolder folder);

		/// <summary>Checks if it is possible to add a new document to the repository.</summary>
		void		CanBeginAddNewDocument(IDocument document);

		/// <summary>Tells the repository a new document is to be created.</summary>
		void		BeginAddNewDocument(IDocument document);
	}
}
