/*
 * Turns file paths into documents. Each path is first looked up among the repository's items, and
 * only if that fails is it loaded from disk with a new serializer.
 */
namespace Calbelia.Pen.Organizer
{
	using Calbelia.Diagnostics.DesignByContract;

	using Calbelia.Pen;
	using Calbelia.Pen.Ink.HandwrittenData;

	public class Functions
	{
		public static IDocument[] DocumentsWithPaths( string[] paths, IRepository repository )
		{
			// One slot per path, in input order; any path that cannot be resolved stops the whole
			// batch at the Require check.
			IDocument[] documents = new IDocument[paths.Length];

			for( int idocs = 0; idocs < paths.Length; ++idocs )
			{
				documents[idocs] = DocumentWithPath( paths[idocs], repository );
			}
			return( documents );
		}

		public static IDocument DocumentWithPath( string path, IRepository repository )
		{
			// A folder item that is not an IDocument counts as not found and falls through to
			// loading from disk.
			IDocument document = repository.GetFolderItem( path ) as IDocument;

			if ( document == null )
			{
				IDocumentSerialization serialization = DocumentSerializerFactory.Create( );
				document = serialization.Load( path );
			}
			
			Require.IsNotNull( document, "Could not opent document " + path );

			return document;
		}
	}
}
