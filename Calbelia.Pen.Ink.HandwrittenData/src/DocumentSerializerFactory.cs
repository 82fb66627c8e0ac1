namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Gives the serializer that reads and writes documents as .pen (XML) files.
	/// </summary>
	public sealed class DocumentSerializerFactory
	{
		private DocumentSerializerFactory()
		{
		}

		/// <summary>
		/// Creates a new document serializer.
		/// </summary>
		public static IDocumentSerialization Create()
		{
			return new XmlDocumentSerializer();
		}
	}
}
