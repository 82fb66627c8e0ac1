// Stand-in for Microsoft Outlook's automation server (ProgID "Outlook.Application"): only the members
// Calbelia's MicrosoftOutlook interfacer calls. Each item (mail 0, appointment 1, task 3) is written, when
// saved or displayed, to OutlookStandIn/<EntryID>.txt under the temp folder: its kind, fields, body
// and attachments (the attachment files are copied beside it). The address lists (MAPI AddressLists) are the
// files in OutlookStandIn/AddressLists: one list a file, named by the file, one entry a line
// ("Display name; address", lines starting with # are comments).
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace Calbelia.Stubs.Outlook
{
	[ComVisible( true ), ProgId( "Outlook.Application" ), Guid( "0006F03A-0000-0000-C000-00000000A046" )]
	public class Application
	{
		private readonly NameSpace m_namespace = new NameSpace();

		public NameSpace GetNamespace( string Type )
		{
			return m_namespace;
		}

		public Item CreateItem( int ItemType )
		{
			return new Item( ItemType == 0 ? "Mail" : ItemType == 1 ? "Appointment" : ItemType == 3 ? "Task" : "Item" + ItemType );
		}
	}

	public class NameSpace
	{
		public string CurrentProfile { get; private set; }

		public void Logon( object Profile = null, object Password = null, object ShowDialog = null, object NewSession = null )
		{
			CurrentProfile = Profile as string;
		}

		public void Logoff()
		{
			CurrentProfile = null;
		}

		public Item GetItemFromID( string EntryIDItem, object EntryIDStore = null )
		{
			return Item.Find( EntryIDItem );
		}

		public AddressLists AddressLists
		{
			get
			{
				string folder = Path.Combine( Item.Folder, "AddressLists" );
				Directory.CreateDirectory( folder );
				string[] paths = Directory.GetFileSystemEntries( folder );
				Array.Sort( paths );
				return new AddressLists( paths );
			}
		}
	}

	/// <summary>The address lists, one a file (an entry of the folder that is not a readable file, such as a
	/// folder or a broken link, is a list that cannot be opened).</summary>
	public class AddressLists : IEnumerable
	{
		private readonly ArrayList m_lists = new ArrayList();

		internal AddressLists( string[] paths )
		{
			foreach( string path in paths )
			{
				m_lists.Add( new AddressList( path ) );
			}
		}

		public int Count { get { return m_lists.Count; } }

		public IEnumerator GetEnumerator()
		{
			return m_lists.GetEnumerator();
		}
	}

	public class AddressList
	{
		private readonly string m_path;

		internal AddressList( string path )
		{
			m_path = path;
		}

		public string Name { get { return Path.GetFileNameWithoutExtension( m_path ); } }

		/// <summary>Reads the list's file now: a file that cannot be read throws.</summary>
		public AddressEntries AddressEntries
		{
			get
			{
				ArrayList lines = new ArrayList();
				foreach( string line in File.ReadAllLines( m_path ) )
				{
					if( line.Trim().Length > 0 && !line.TrimStart().StartsWith( "#" ) )
					{
						lines.Add( line );
					}
				}
				return new AddressEntries( lines );
			}
		}
	}

	public class AddressEntries : IEnumerable
	{
		private readonly ArrayList m_lines;

		internal AddressEntries( ArrayList lines )
		{
			m_lines = lines;
		}

		public int Count { get { return m_lines.Count; } }

		/// <summary>The entry of the 1-based index; a line without a name is an entry that cannot be read.</summary>
		public AddressEntry Item( int Index )
		{
			string line = (string)m_lines[Index - 1];
			int separator = line.IndexOf( ';' );
			string name = ( separator < 0 ? line : line.Substring( 0, separator ) ).Trim();
			if( name.Length == 0 )
			{
				throw new InvalidDataException( "Address entry " + Index + " has no name: " + line );
			}
			return new AddressEntry( name, separator < 0 ? string.Empty : line.Substring( separator + 1 ).Trim() );
		}

		public IEnumerator GetEnumerator()
		{
			for( int i = 1; i <= Count; i++ )
			{
				yield return Item( i );
			}
		}
	}

	public class AddressEntry
	{
		internal AddressEntry( string name, string address )
		{
			Name = name;
			Address = address;
		}

		public string Name { get; private set; }

		public string Address { get; private set; }
	}

	public class Item
	{
		private static readonly Hashtable s_items = new Hashtable();
		private readonly string m_kind;
		private readonly Attachments m_attachments;

		internal Item( string kind )
		{
			m_kind = kind;
			EntryID = Guid.NewGuid().ToString( "N" ).ToUpper();
			m_attachments = new Attachments( this );
			s_items[EntryID] = this;
		}

		internal static Item Find( string entryId )
		{
			return (Item)s_items[entryId];
		}

		public static string Folder
		{
			get
			{
				string folder = Path.Combine( Path.GetTempPath(), "OutlookStandIn" );
				Directory.CreateDirectory( folder );
				return folder;
			}
		}

		public string EntryID { get; private set; }
		public string Subject { get; set; }
		public string To { get; set; }
		public string CC { get; set; }
		public string BCC { get; set; }
		public object DueDate { get; set; }
		public object Start { get; set; }
		public object End { get; set; }
		public bool NoAging { get; set; }
		public bool ReminderSet { get; set; }
		public string Body { get; set; }
		public string HTMLBody { get; set; }
		public Attachments Attachments { get { return m_attachments; } }

		public void Save()
		{
			StringBuilder text = new StringBuilder();
			text.AppendLine( "Kind: " + m_kind );
			Line( text, "Subject", Subject );
			Line( text, "To", To );
			Line( text, "CC", CC );
			Line( text, "BCC", BCC );
			Line( text, "DueDate", DueDate );
			Line( text, "Start", Start );
			Line( text, "End", End );
			foreach( string attachment in m_attachments.Names )
			{
				text.AppendLine( "Attachment: " + attachment );
			}
			Line( text, "HTMLBody", HTMLBody );
			if( Body != null )
			{
				text.AppendLine();
				text.Append( Body );
			}
			File.WriteAllText( Path.Combine( Folder, EntryID + ".txt" ), text.ToString() );
		}

		public void Close( int SaveMode )
		{
			if( SaveMode == 0 )
			{
				Save();
			}
		}

		public void Display( object Modal = null )
		{
			Save();
		}

		private static void Line( StringBuilder text, string name, object value )
		{
			if( value != null )
			{
				text.AppendLine( name + ": " + value );
			}
		}
	}

	public class Attachments
	{
		private readonly Item m_item;
		private readonly ArrayList m_names = new ArrayList();

		internal Attachments( Item item )
		{
			m_item = item;
		}

		internal ArrayList Names { get { return m_names; } }

		public int Count { get { return m_names.Count; } }

		/// <summary>The file is read (copied) now: the caller deletes it once it has been read.</summary>
		public object Add( object Source, object Type = null, object Position = null, object DisplayName = null )
		{
			string source = (string)Source;
			string name = m_item.EntryID + "-" + ( m_names.Count + 1 ) + "-" + Path.GetFileName( source );
			File.WriteAllBytes( Path.Combine( Item.Folder, name ), File.ReadAllBytes( source ) );
			m_names.Add( name );
			return name;
		}
	}

	/// <summary>Registers Outlook.Application where the interfacer checks for it (HKCR\Outlook.Application\CLSID)
	/// and as a managed COM class (HKCR\CLSID\{clsid}\InprocServer32). Run with installutil.</summary>
	[RunInstaller( true )]
	public class OutlookInstaller : Installer
	{
		public override void Install( IDictionary stateSaver )
		{
			base.Install( stateSaver );
			string clsid = "{" + typeof( Application ).GUID.ToString().ToUpper() + "}";
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"Outlook.Application\CLSID" ) )
			{
				key.SetValue( string.Empty, clsid );
			}
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"Outlook.Application\CurVer" ) )
			{
				key.SetValue( string.Empty, "Outlook.Application.11" );
			}
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"CLSID\" + clsid + @"\InprocServer32" ) )
			{
				key.SetValue( "Class", typeof( Application ).FullName );
				key.SetValue( "Assembly", typeof( Application ).Assembly.FullName );
				key.SetValue( "CodeBase", typeof( Application ).Assembly.Location );
			}
		}

		public override void Uninstall( IDictionary savedState )
		{
			base.Uninstall( savedState );
			Registry.ClassesRoot.DeleteSubKeyTree( "Outlook.Application", false );
		}
	}
}
