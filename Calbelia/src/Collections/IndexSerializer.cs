/*
 * Save turns the index table into its array form and writes it as XML. Load reads the XML and
 * rebuilds the table with the default reference provider. LoadOnly fills only Entries, so a caller
 * can set ReferenceProvider before calling ArrayToHashtable.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Calbelia.Collections
{
	/// <summary>
	/// Saves and loads indexes as XML files.
	/// </summary>
	public class IndexSerializer
	{
		private static XmlSerializer m_serializer = new XmlSerializer( typeof( Index ) );
		protected IndexSerializer()
		{}

		public static void Save( Index index, string fileName )
		{
			// Must run before Serialize, or stale or empty Entries are written.
			index.HashtableToArray();
			StreamWriter streamWriter = new StreamWriter( fileName );
			m_serializer.Serialize( streamWriter, index );
			streamWriter.Close();
		}

		public static Index Load( string fileName )
		{
			Index index = LoadOnly( fileName );
			index.ArrayToHashtable();
			return index;
		}


		public static Index LoadOnly( string fileName )
		{
			Index index;
			FileStream fileStream = new FileStream( fileName, FileMode.Open );
			index = ( Index )m_serializer.Deserialize( fileStream );
			fileStream.Close();
			return index;
		}
	}
}
