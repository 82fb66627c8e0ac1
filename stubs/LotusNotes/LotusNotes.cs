// Stand-in for the Lotus Notes automation servers (ProgIDs "Notes.NotesSession" and
// "Notes.NotesUIWorkspace"): only the members Calbelia's LotusNotes interfacer calls for the Lotus Notes
// plug-in. The session reads its environment strings (MailServer, MailFile, Location) from
// LotusNotesStandIn/notes.ini under the temp folder. Each composed document (Memo, To Do, Calendar
// Entry) is written, at every change, to LotusNotesStandIn/<Form>N.txt: its form, server, database,
// location, fields and Body (imported JPEG images are copied beside it). The session's address books
// (ADDRESSBOOKS, all local) are the files in LotusNotesStandIn/AddressBooks: one book a file, one document a
// line, "Person: first name; last name; internet address" in the People view and "Group: name" in the
// Groups view (lines starting with # are comments).
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace Calbelia.Stubs.LotusNotes
{
	[ComVisible( true ), ProgId( "Notes.NotesSession" ), Guid( "D83E9C6B-2DB8-451B-A23A-A3B7FAE57F1E" )]
	public class NotesSession
	{
		public static string Folder
		{
			get
			{
				string folder = Path.Combine( Path.GetTempPath(), "LotusNotesStandIn" );
				Directory.CreateDirectory( folder );
				return folder;
			}
		}

		public static string IniPath
		{
			get { return Path.Combine( Folder, "notes.ini" ); }
		}

		/// <summary>The value of Name=value in notes.ini (system variables are read as named, others
		/// with the "$" prefix Notes gives user variables), or "" when it is not set.</summary>
		public string GetEnvironmentString( string Name, bool System = false )
		{
			string name = System ? Name : "$" + Name;
			if( File.Exists( IniPath ) )
			{
				foreach( string line in File.ReadAllLines( IniPath ) )
				{
					int equal = line.IndexOf( '=' );
					if( equal > 0 && string.Compare( line.Substring( 0, equal ).Trim(), name, true ) == 0 )
					{
						return line.Substring( equal + 1 ).Trim();
					}
				}
			}
			return string.Empty;
		}

		/// <summary>The address books, one a file (an entry of the folder that is not a readable file, such as
		/// a folder or a broken link, is a book that cannot be opened).</summary>
		public object[] ADDRESSBOOKS
		{
			get
			{
				string folder = Path.Combine( Folder, "AddressBooks" );
				Directory.CreateDirectory( folder );
				string[] paths = Directory.GetFileSystemEntries( folder );
				Array.Sort( paths );
				ArrayList books = new ArrayList();
				foreach( string path in paths )
				{
					books.Add( new NotesDatabase( path ) );
				}
				return books.ToArray();
			}
		}
	}

	/// <summary>A local address book: its file is read when it is opened.</summary>
	public class NotesDatabase
	{
		private readonly string m_path;
		private ArrayList m_lines;

		internal NotesDatabase( string path )
		{
			m_path = path;
		}

		public string SERVER { get { return string.Empty; } }

		public string FILEPATH { get { return Path.GetFileName( m_path ); } }

		public string FILENAME { get { return Path.GetFileName( m_path ); } }

		public bool ISOPEN { get { return m_lines != null; } }

		/// <summary>Reads the book's file: a file that cannot be read throws.</summary>
		public bool OPEN( string Server, string DbFile )
		{
			ArrayList lines = new ArrayList();
			foreach( string line in File.ReadAllLines( m_path ) )
			{
				if( line.Trim().Length > 0 && !line.TrimStart().StartsWith( "#" ) )
				{
					lines.Add( line.Trim() );
				}
			}
			m_lines = lines;
			return true;
		}

		/// <summary>People holds the "Person:" lines, Groups the "Group:" lines; any other view is missing (null).</summary>
		public NotesView GETVIEW( string ViewName )
		{
			string prefix = ViewName == "People" ? "Person:" : ViewName == "Groups" ? "Group:" : null;
			if( prefix == null )
			{
				return null;
			}
			ArrayList documents = new ArrayList();
			foreach( string line in m_lines )
			{
				if( line.StartsWith( prefix, StringComparison.OrdinalIgnoreCase ) )
				{
					documents.Add( line.Substring( prefix.Length ) );
				}
			}
			return new NotesView( ViewName, documents );
		}
	}

	public class NotesView
	{
		private readonly string m_name;
		private readonly ArrayList m_documents;

		internal NotesView( string name, ArrayList documents )
		{
			m_name = name;
			m_documents = documents;
		}

		public int ENTRYCOUNT { get { return m_documents.Count; } }

		/// <summary>The document of the 1-based position: a person's FirstName, LastName and InternetAddress, or a
		/// group's ListName; a line without them is a document that cannot be read.</summary>
		public NotesDocument GETNTHDOCUMENT( int Position )
		{
			string[] values = ( (string)m_documents[Position - 1] ).Split( ';' );
			string[] names = m_name == "People" ? new string[] { "FirstName", "LastName", "InternetAddress" } : new string[] { "ListName" };
			Hashtable items = new Hashtable();
			for( int i = 0; i < names.Length && i < values.Length; i++ )
			{
				if( values[i].Trim().Length > 0 )
				{
					items[names[i]] = new NotesItem( values[i].Trim() );
				}
			}
			if( items.Count == 0 )
			{
				throw new InvalidDataException( m_name + " document " + Position + " is empty" );
			}
			return new NotesDocument( items );
		}
	}

	public class NotesDocument
	{
		private readonly Hashtable m_items;

		internal NotesDocument( Hashtable items )
		{
			m_items = items;
		}

		/// <summary>The item of that name, or null when the document has none.</summary>
		public NotesItem GETFIRSTITEM( string Name )
		{
			return (NotesItem)m_items[Name];
		}
	}

	public class NotesItem
	{
		internal NotesItem( string text )
		{
			TEXT = text;
		}

		public string TEXT { get; private set; }
	}

	[ComVisible( true ), ProgId( "Notes.NotesUIWorkspace" ), Guid( "8CAD50FF-2007-43B3-8F95-51DC6FA8C06C" )]
	public class NotesUIWorkspace
	{
		private string m_location = string.Empty;

		public void SetCurrentLocation( string Location )
		{
			m_location = Location;
		}

		public NotesUIDatabase OpenDatabase( string Server, string File, string View = "", string Key = "", bool NewInstance = false, bool Temp = false )
		{
			return new NotesUIDatabase( Server, File );
		}

		[IndexerName( "ComposeDocument" )]
		public NotesUIDocument this[string Server, string File, string Form]
		{
			get { return new NotesUIDocument( Server, File, Form, m_location ); }
		}

		[IndexerName( "ComposeDocument" )]
		public NotesUIDocument this[string Server, string File, string Form, int WindowWidth, int WindowHeight]
		{
			get { return new NotesUIDocument( Server, File, Form, m_location ); }
		}
	}

	public class NotesUIDatabase
	{
		internal NotesUIDatabase( string server, string filePath )
		{
			Server = server;
			FilePath = filePath;
		}

		public string Server { get; private set; }

		public string FilePath { get; private set; }
	}

	public class NotesUIDocument
	{
		private const string BodyField = "Body";
		private readonly string m_header;
		private readonly string m_path;
		private readonly ArrayList m_fieldNames = new ArrayList();
		private readonly Hashtable m_fields = new Hashtable();
		private string m_currentField = BodyField;

		internal NotesUIDocument( string server, string file, string form, string location )
		{
			string name = form.Replace( " ", string.Empty );
			m_path = Path.Combine( NotesSession.Folder, name + ( Directory.GetFiles( NotesSession.Folder, name + "*.txt" ).Length + 1 ) + ".txt" );
			m_header = "Form: " + form + Environment.NewLine + "Server: " + server + Environment.NewLine +
				"Database: " + file + Environment.NewLine + "Location: " + location + Environment.NewLine;
			Write();
		}

		public void GotoField( string FieldName )
		{
			m_currentField = FieldName;
		}

		/// <summary>Replaces the text of the field.</summary>
		public void FieldSetText( string FieldName, string Text )
		{
			Field( FieldName ).Length = 0;
			Field( FieldName ).Append( Text );
			Write();
		}

		/// <summary>Imports the file into the current field; the image is copied now (the caller
		/// deletes its file afterwards).</summary>
		public void Import( string Filter, string FileName )
		{
			byte[] image = File.ReadAllBytes( FileName );
			string copy = Path.ChangeExtension( m_path, null ) + "-" + Path.GetFileName( FileName );
			File.WriteAllBytes( copy, image );
			Field( m_currentField ).Append( string.Format( "[{0}: {1}, {2} bytes]", Filter, Path.GetFileName( copy ), image.Length ) + Environment.NewLine );
			Write();
		}

		private StringBuilder Field( string name )
		{
			if( !m_fields.ContainsKey( name ) )
			{
				m_fieldNames.Add( name );
				m_fields[name] = new StringBuilder();
			}
			return (StringBuilder)m_fields[name];
		}

		private void Write()
		{
			StringBuilder text = new StringBuilder( m_header );
			foreach( string name in m_fieldNames )
			{
				if( name != BodyField )
				{
					text.AppendLine( name + ": " + m_fields[name] );
				}
			}
			if( m_fields.ContainsKey( BodyField ) )
			{
				text.AppendLine();
				text.Append( m_fields[BodyField] );
			}
			File.WriteAllText( m_path, text.ToString() );
		}
	}

	/// <summary>Registers Notes.NotesSession and Notes.NotesUIWorkspace the way the interfacer checks for
	/// them (HKCR\Notes.NotesSession\CLSID) and the way a managed COM class is found
	/// (HKCR\CLSID\{clsid}\InprocServer32), Lotus Notes as a mail client (HKLM\SOFTWARE\Clients\Mail\Lotus
	/// Notes, which the plug-in makes the default while it composes a memo), and writes notes.ini when it
	/// is missing. Run with installutil.</summary>
	[RunInstaller( true )]
	public class LotusNotesInstaller : Installer
	{
		public override void Install( IDictionary stateSaver )
		{
			base.Install( stateSaver );
			Register( typeof( NotesSession ), "Notes.NotesSession" );
			Register( typeof( NotesUIWorkspace ), "Notes.NotesUIWorkspace" );
			using( RegistryKey key = Registry.LocalMachine.CreateSubKey( @"SOFTWARE\Clients\Mail\Lotus Notes" ) )
			{
				key.SetValue( string.Empty, "Lotus Notes" );
			}
			if( !File.Exists( NotesSession.IniPath ) )
			{
				File.WriteAllText( NotesSession.IniPath, "[Notes]" + Environment.NewLine + "MailServer=" + Environment.NewLine +
					@"MailFile=mail\" + Environment.UserName + ".nsf" + Environment.NewLine + "Location=Office" + Environment.NewLine );
			}
		}

		public override void Uninstall( IDictionary savedState )
		{
			base.Uninstall( savedState );
			foreach( Type type in new Type[] { typeof( NotesSession ), typeof( NotesUIWorkspace ) } )
			{
				Registry.ClassesRoot.DeleteSubKeyTree( ( (ProgIdAttribute)type.GetCustomAttributes( typeof( ProgIdAttribute ), false )[0] ).Value, false );
				Registry.ClassesRoot.DeleteSubKeyTree( @"CLSID\{" + type.GUID.ToString().ToUpper() + "}", false );
			}
			Registry.LocalMachine.DeleteSubKeyTree( @"SOFTWARE\Clients\Mail\Lotus Notes", false );
		}

		private static void Register( Type type, string progId )
		{
			string clsid = "{" + type.GUID.ToString().ToUpper() + "}";
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( progId + @"\CLSID" ) )
			{
				key.SetValue( string.Empty, clsid );
			}
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"CLSID\" + clsid + @"\InprocServer32" ) )
			{
				key.SetValue( "Class", type.FullName );
				key.SetValue( "Assembly", type.Assembly.FullName );
				key.SetValue( "CodeBase", type.Assembly.Location );
			}
		}
	}
}
