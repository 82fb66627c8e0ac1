using Calbelia.ExtensionInterface;
using Calbelia.Collections;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Container of documents.
	/// </summary>
	public interface IDocumentContainer : IFolderItem, IAdaptable
	{
		/// <summary>
		/// Returns the list of documents immediately nested under this container.
		/// </summary>
		IDocument[]					Documents {get;}

		/// <summary>
		/// Returns the list of all documents nested under this container.
		/// </summary>
		IDocument[]					AllDocuments {get;}

		/// <summary>
		/// Checks whether a document is nested into this container.
		/// </summary>
		/// <param name="documentName">The name of the document</param>
		bool					ContainsDocument(string documentName);

		/// <summary>
		/// Gets a nested document.
		/// </summary>
		/// <param name="documentName">The name of the document</param>
		IDocument				GetDocument(string documentName);

		/// <summary>
		/// Nests a given document. If document already nested somewhere else, nothing happends.
		/// </summary>
		/// <param name="document">The document to be nested</param>
		void					AddDocument(IDocument document);

		/// <summary>
		/// Unnests a given document from this folder. Does nothing if given document is not nested.
		/// </summary>
		/// <param name="document">The document to unnest</param>
		void					RemoveDocument(IDocument document);

		/// <summary>
		/// Unnests all its content; does not remove the container (if the container is a user folder -- "not a predefined folder")
		/// </summary>
		void					Clear();
	}
}
