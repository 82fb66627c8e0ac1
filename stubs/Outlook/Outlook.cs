// Stand-in for Microsoft Outlook's automation server (ProgID "Outlook.Application"): only the members
// 010's MicrosoftOutlook interfacer calls. Each item (mail 0, appointment 1, task 3) is written, when
// saved or displayed, to OutlookStandIn/<EntryID>.txt under the temp folder: its kind, fields, body
// and attachments (the attachment files are copied beside it).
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
