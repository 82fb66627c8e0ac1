using Calbelia.FileSystem.Persistence;
using Calbelia.IO;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// The persistence layer of the document editor: the file operations of IPersistence plus
	/// the loading and saving of a pen document (DocumentEditorPersistence implements it).
	/// </summary>
	public interface IDocumentEditorPersistence : IPersistence
	{
		void SaveDocument(IDocument document);
		void SaveDocument(IDocument document, FileVersion version);
		void LoadDocument(IDocument document, ModelType modelType);
	}
}
