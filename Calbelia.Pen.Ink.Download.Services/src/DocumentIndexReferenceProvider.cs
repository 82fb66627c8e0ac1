using Calbelia.Collections;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Download.Services
{
	/// <summary>
	/// A saved page index holds document paths: each one is loaded back as the document it names,
	/// in the storage model the index is built from.
	/// </summary>
	public class DocumentIndexReferenceProvider : IIndexReferenceProvider
	{
		public object GetReferenceObject( string reference )
		{
			return DocumentSerializerFactory.Create().Load( reference, ModelType.StorageModel );
		}
	}
}
