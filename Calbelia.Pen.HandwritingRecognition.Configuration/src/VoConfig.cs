/*
 * Maps an XML document with a Configuration root onto a character-set file name, several lists of
 * resource paths and an array of field definitions, and looks up one field by its type name.
 * GetField tries each field in array order, accepting either a case-insensitive text match or two
 * names that parse to the same ContentType value, and throws NoVoResourcesException when nothing
 * matches.
 */
namespace Calbelia.Pen.HandwritingRecognition
{
	using System;
	using System.Xml.Serialization;
	
	//------------------------------------------------------------------------
	//- Calbelia.Pen.HandwritingRecognition.VoConfig class
	//------------------------------------------------------------------------
	[XmlRoot( "Configuration" ) ]
	[Serializable]
	public class VoConfig
	{
		#region Public Method(s)

		/// <summary>
		/// Returns the first match, so a duplicated type resolves to the earlier field; for example
		/// "Email" against a field typed "emailAddress" fails the text compare, but both parse to
		/// ContentType value 3.
		/// </summary>
		public Field GetField(string type)
		{
			foreach( Field field in Fields )
			{
				// The plain comparison runs first, so field types that are not ContentType names
				// can still match literally.
				if( string.Compare(field.Type, type, true) == 0 || IsSameContentType(field.Type, type) )
				{
					return field;
				}
			}

			string error = string.Format(
				"Field of type '{0}' is unknown.",
				type
			);
			// A type with no field is reported by this exception, never by a null return.
			throw new NoVoResourcesException(error);
		}

		/// <summary>
		/// Names of one ContentType value match each other ("Email" finds the "emailAddress" field).
		/// </summary>
		private static bool IsSameContentType(string fieldType, string type)
		{
			try
			{
				// Aliases share values, so "Digits", "Numeric" and "number" all parse to 5; a
				// numeric string such as "5" also parses and matches them.
				return Enum.Parse(typeof(ContentType), fieldType, true).Equals(Enum.Parse(typeof(ContentType), type, true));
			}
			catch( ArgumentException )
			{
				// Names that are not ContentType members, or are empty, make Enum.Parse throw and
				// count as no match.
				return false;
			}
		}

		#endregion // Public Method(s)

		#region Public Propert(ies)

		[XmlElement("CharSetFile")]
		public string CharSetFile
		{
			get { return m_charSetFile; }
			set { m_charSetFile = value; }
		}

		[XmlArray("ResourcePaths")]
		[XmlArrayItem("ResourcePath")]
		public ResourcePath[] ResourcePaths
		{
			get { return m_resourcePaths; }
			set { m_resourcePaths = value; }
		}

		[XmlArray("FreeLkResourceFiles")]
		[XmlArrayItem("ResourceFile")]
		public ResourcePath[] FreeLkResourceFiles
		{
			get { return m_freeLkResourceFiles; }
			set { m_freeLkResourceFiles = value; }
		}

		[XmlArray("MyScriptCursiveResourceFiles")]
		[XmlArrayItem("ResourceFile")]
		public ResourcePath[] MyScriptCursiveResourceFiles
		{
			get { return m_myScriptCursiveResourceFiles; }
			set { m_myScriptCursiveResourceFiles = value; }
		}

		[XmlArray("MyScriptIsolatedResourceFiles")]
		[XmlArrayItem("ResourceFile")]
		public ResourcePath[] MyScriptIsolatedResourceFiles
		{
			get { return m_myScriptIsolatedResourceFiles; }
			set { m_myScriptIsolatedResourceFiles = value; }
		}
		
		[XmlArray("MyScriptNotesAdaptationCursiveResourceFiles")]
		[XmlArrayItem("ResourceFile")]
		public ResourcePath[] MyScriptNotesAdaptationCursiveResourceFiles
		{
			get { return m_myScriptNotesAdaptationCursiveResourceFiles; }
			set { m_myScriptNotesAdaptationCursiveResourceFiles = value; }
		}

		[XmlArray("MyScriptNotesAdaptationIsolatedResourceFiles")]
		[XmlArrayItem("ResourceFile")]
		public ResourcePath[] MyScriptNotesAdaptationIsolatedResourceFiles
		{
			get { return m_myScriptNotesAdaptationIsolatedResourceFiles; }
			set { m_myScriptNotesAdaptationIsolatedResourceFiles = value; }
		}

		[XmlArray("Fields")]
		[XmlArrayItem("Field")]
		public Field[] Fields
		{
			get { return m_fields; }
			set { m_fields = value; }
		}

		#endregion // Public Propert(ies)

		#region Private Field(s)
		
		private string m_charSetFile;
		/// <summary>
		/// Lists start empty, so a newly constructed object can be iterated without a null check.
		/// </summary>
		private ResourcePath[] m_resourcePaths = new ResourcePath[0];
		private ResourcePath[] m_freeLkResourceFiles = new ResourcePath[0];
		private ResourcePath[] m_myScriptCursiveResourceFiles = new ResourcePath[0];
		private ResourcePath[] m_myScriptIsolatedResourceFiles = new ResourcePath[0];
		private ResourcePath[] m_myScriptNotesAdaptationCursiveResourceFiles = new ResourcePath[0];
		private ResourcePath[] m_myScriptNotesAdaptationIsolatedResourceFiles = new ResourcePath[0];
		private Field[] m_fields = new Field[0];

		#endregion // Private Field(s)
	};
}
