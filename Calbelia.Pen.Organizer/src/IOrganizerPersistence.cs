/*
 * Extends the editor persistence contract with loading a repository under a filtering criterion,
 * saving folders, removing read-only state, and loading a document as a chosen model type.
 */
namespace Calbelia.Pen.Organizer
{
	using Calbelia.FileSystem.Persistence;
	
	using Calbelia.Pen.DocumentEditor;
	
	using Calbelia.Pen.Ink.HandwrittenData;

	public interface IOrganizerPersistence : IDocumentEditorPersistence, IPersistence
	{
		IRepository LoadRepository( ICriterion filteringCriterion, string repositoryPath );

		void RemoveReadOnly( IFolder folder );

		void SaveFolder( IFolder folder );

		IDocument LoadDocument( string path, ModelType modelType );
	}
}
