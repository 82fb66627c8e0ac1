using Microsoft.Win32;

using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;

using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.ApplicationInterfacers
{
	/// <summary>
	/// Summary description for MicrosoftOneNote.
	/// </summary>
	public sealed class MicrosoftOneNote : IApplicationWrapper, IDisposable
	{
		#region Constructor
		public MicrosoftOneNote()
		{
		}
		#endregion

		#region Destructor
		~MicrosoftOneNote()
		{
			Dispose( false );
		}
		#endregion

		#region Fields
		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		/// <summary>
		/// The mere presence of this App Paths key under HKLM is taken to mean OneNote is
		/// installed.
		/// </summary>
		private const string ApplicationRegistryKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\OneNote.exe\";

		private const string SchemaNamespace = "http://schemas.microsoft.com/office/onenote/2004/import";

		/// <summary>
		/// The same ProgID is checked under HKCR in IsServicePackOneInstalled and used by
		/// CreateInstance. A true check therefore means the type can be resolved.
		/// </summary>
		private const string CSimpleImporterProgId = "OneNote.CSimpleImporter";

		private const string NavigateToPageMethodName = "NavigateToPage";
		private const string ImportMethodName = "Import";

		public const string FileExtension = ".one";

		private static IApplicationWrapper m_applicationWrapper;

		/// <summary>
		/// The interface to OneNote's SimpleImporter.  Holds the only link to
		/// the running copy of OneNote, so needs to stay in scope for the life of
		/// the program.
		/// </summary>
		private object m_simpleImporter;
		#endregion

		#region Methods

		#region Static Methods
		/// <summary>
		/// Every call after the first returns the same instance. Disposing it releases the
		/// importer, and the next use creates a fresh one.
		/// </summary>
		public static IApplicationWrapper Create()
		{
			if( m_applicationWrapper == null )
			{
				m_applicationWrapper = new MicrosoftOneNote();
			}

			return m_applicationWrapper;
		}
		#endregion

		#region Instance Methods
		/// <summary>
		/// Loads the COM interface for the SimpleImporter
		/// </summary>
		/// <returns>The loaded COM object, represented as a generic object</returns>
		private object CreateInstance()
		{
			Type type = ComObjects.GetTypeFromProgID( CSimpleImporterProgId );
			// Fails here with a contract error instead of an ArgumentNullException inside
			// CreateInstance.
			Require.IsTrue( type != null );

			return Activator.CreateInstance( type );
		}
		#endregion
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion

		private void Dispose( bool disposing )
		{
			if( m_simpleImporter != null )
			{
				ComObjects.ReleaseComObject( m_simpleImporter );
				m_simpleImporter = null;
			}
		}

		/// <summary>
		/// Create a section
		/// </summary>
		/// <param name="filePath">The file path.</param>
		public static
			MicrosoftOneNoteSection CreateSection( string filePath )
		{
			return new MicrosoftOneNoteSection( filePath );
		}

		/// <summary>
		/// Create a page.
		/// </summary>
		public static MicrosoftOneNotePage CreatePage()
		{
			return new MicrosoftOneNotePage();
		}

		/// <summary>
		/// Create a page with a title
		/// </summary>
		public static MicrosoftOneNotePage CreatePage( string title )
		{
			return new MicrosoftOneNotePage( title );
		}

		/// <summary>
		/// Create an image.
		/// </summary>
		public static MicrosoftOneNoteImage CreateImage( string filePath )
		{
			return new MicrosoftOneNoteImage( filePath );
		}

		/// <summary>
		/// Imports a new note into the section.
		/// </summary>
		/// <param name="section">The section.</param>
		public void Import( MicrosoftOneNoteSection section )
		{
			string xmlString = GetXmlString( section );

			Import( xmlString );

		}

		/// <summary>
		/// Imports a new note into the section and navigates to it.
		/// </summary>
		/// <param name="section">The section.</param>
		public void NavigateToPage( MicrosoftOneNoteSection section )
		{
			// The section must hold at least one page, or Pages[0] throws. This only navigates, so
			// the page must already have been imported.
			MicrosoftOneNotePage page = (
				MicrosoftOneNotePage) section.Pages[0];
			NavigateToPage( section, page.Guid  );
		}

		/// <summary>
		/// Imports a new note into the section and navigates to it.
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="page">The page.</param>
		public void NavigateToPage( MicrosoftOneNoteSection section, MicrosoftOneNotePage page )
		{
			NavigateToPage( section, page.Guid );
		}

		/// <summary>
		/// Imports a new note into the section and navigates to it.
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="guid">The GUID of the page to navigate to.</param>
		public void NavigateToPage( MicrosoftOneNoteSection section, Guid guid )
		{
			// Guid.ToString() gives the form without braces, so they are added here. For example,
			// the result is "{0f8fad5b-d9cb-469f-a165-70867728950e}".
			NavigateToPage(
				section.FilePath,
				"{" + guid.ToString() + "}" );
		}

		/// <summary>
		/// Imports a new note into the section described by xml.
		/// </summary>
		/// <param name="xml">The document.</param>
		public void Import( string xml )
		{
			// The first call creates the importer; later calls reuse it.
			Type simpleImporterType = SimpleImporterObject.GetType();

			simpleImporterType.InvokeMember(
				ImportMethodName,
				BindingFlags.InvokeMethod,
				null,
				SimpleImporterObject,
				new object[] { xml } );
		}

		/// <summary>
		/// Navigate to a page.
		/// </summary>
		/// <param name="path">The section's file path.</param>
		/// <param name="guid">The guid of the page to navigate to.</param>
		public void NavigateToPage( string path, string guid )
		{
			Type simpleImporterType = SimpleImporterObject.GetType();

			simpleImporterType.InvokeMember(
				NavigateToPageMethodName,
				BindingFlags.InvokeMethod,
				null,
				SimpleImporterObject,
				new object[] { path, guid } );
		}

		/// <summary>
		/// Extracts a string describing the section's contents is the OneNote 2004
		/// SchemaV2.xsd format.
		/// </summary>
		/// <param name="section">The section.</param>
		private string GetXmlString( MicrosoftOneNoteSection section )
		{
			// Writing to a MemoryStream with UTF-8 makes the XML declaration say UTF-8. A
			// StringWriter would declare UTF-16. Reading back with UTF-8 turns the bytes into text
			// and drops the byte order mark.
			MemoryStream stream = new MemoryStream();
			XmlTextWriter xmlWriter = new XmlTextWriter(
				stream,
				System.Text.Encoding.UTF8 );
			
			StreamReader reader = null;
			try
			{
				xmlWriter.WriteStartDocument( true );

				// The root element name reuses ImportMethodName, so renaming that constant renames
				// the root element too.
				xmlWriter.WriteStartElement(
					ImportMethodName,
					SchemaNamespace );
                
				section.WriteInXmlStream( xmlWriter );

				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndDocument();
				// Flush before rewinding; otherwise buffered output is missing from what ReadToEnd
				// returns.
				xmlWriter.Flush();

				stream.Position = 0;
				reader = new StreamReader( stream, System.Text.Encoding.UTF8 );

				return reader.ReadToEnd();
			}
			finally
			{
				// Closing the reader also closes the stream. Closing the writer afterwards closes
				// it again, which MemoryStream allows.
				if( reader != null )
				{
					reader.Close();
				}
				if( xmlWriter != null )
				{
					xmlWriter.Close();
				}
			}
		}

		#region IApplicationWrapper Members

		public ApplicationName ApplicationName	{ get { return ApplicationName.MicrosoftOneNote; } }

		#endregion

		/// <summary>
		/// Determines whether SimpleImporting has been installed.
		/// </summary>
		/// <value><c>true</c> if [is installed]; otherwise, <c>false</c>.</value>
		public static bool IsInstalled
		{
			// True only when both the App Paths key and the importer class are registered.
			get
			{
				// is the application installed?
				using( RegistryKey key = Registry.LocalMachine.OpenSubKey(
						   ApplicationRegistryKeyPath ) )
				{
					if ( key == null )
					{
						//No application
						return false;
					}
				}
				// OneNote installed; check for the object.
				return IsServicePackOneInstalled;
			}
		}

		public static bool IsServicePackOneInstalled
		{
			get
			{
				using( RegistryKey key = Registry.ClassesRoot.OpenSubKey(
						   CSimpleImporterProgId ) )
				{
					return key != null ? true : false;
				}
			}
		}

		/// <summary>
		/// Gets SimpleImporter COM object (creating it if necessary).
		/// </summary>
		/// <value>The simple importer object.</value>
		private object SimpleImporterObject
		{
			get
			{
				if( m_simpleImporter == null )
				{
				    // Assigning the field keeps the importer alive for later calls until Dispose.
				    return m_simpleImporter = CreateInstance();
				}

				return m_simpleImporter;
			}
		}
	}
}
