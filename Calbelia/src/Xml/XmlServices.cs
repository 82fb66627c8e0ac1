using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using XPath = System.Xml.XPath;

namespace Calbelia.Xml
{
	/// <summary>
	/// Static utility methods for the <see cref="System.Xml"/> namespace.
	/// </summary>
	public class XmlServices
	{
		/// <summary>
		/// Load the XSD schema from the specified file path.
		/// Returns a fully compiled XSD schema object.
		/// </summary>
		/// <param name="path">Path of the XSD file</param>
		/// <returns>The schema read from the file.</returns>
		public static XmlSchema LoadSchemaFromFile(string path)
		{
			// close is true so the file opened here is closed once the schema is read.
			return GetSchema( File.OpenRead(path), true );
		}

		/// <summary>
		/// Given a stream, loads and returns a compiled XSD schema file.
		/// </summary>
		/// <param name="stream">XSD Stream</param>
		/// <returns>Compiled XSD schema file.</returns>
		public static XmlSchema GetSchema( Stream stream )
		{
			return GetSchema( stream, false );
		}

		/// <summary>
		/// Given a stream, loads and returns a compiled XSD schema file
		/// with the ability to close the incoming stream.
		/// </summary>
		/// <param name="stream">XSD Stream</param>
		/// <param name="close">close the incoming stream</param>
		/// <returns>Compiled XSD schema file.</returns>
		public static XmlSchema GetSchema( Stream stream, bool close )
		{
			XmlTextReader xsdText   = new XmlTextReader(stream);
			// A null resolver stops includes and imports in the schema from being fetched.
			xsdText.XmlResolver = null;
			// Any schema error throws out of this method through OnValidateSchema, so a returned
			// schema was read without reported errors.
			XmlSchema     fileSchema = XmlSchema.Read(xsdText, new ValidationEventHandler(OnValidateSchema));

			if ( close )
				stream.Close();
			else
				stream.Position = 0;

			return fileSchema;
		}

		// XML Schema validation handler
		private static void OnValidateSchema(object sender, ValidationEventArgs args) { throw args.Exception; }
	}
}
