// Stand-in for Microsoft OneNote's import server (ProgID "OneNote.CSimpleImporter"): only Import and
// NavigateToPage, which Calbelia's MicrosoftOneNote calls. Each import adds its pages to the section's text
// file OneNoteStandIn/<section path>.txt under the temp folder: a "Page:" line per page (title, guid,
// the page it follows), then its objects (images, copied beside the section now since the caller
// deletes them afterwards, and HTML text); NavigateToPage adds an "Open at:" line.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using Microsoft.Win32;

namespace Calbelia.Stubs.OneNote
{
	[ComVisible( true ), ProgId( "OneNote.CSimpleImporter" ), Guid( "AC0A9676-9776-489A-81CF-7C72B58E9B41" )]
	public class CSimpleImporter
	{
		private static readonly Hashtable s_titles = new Hashtable();

		public static string Folder
		{
			get
			{
				string folder = Path.Combine( Path.GetTempPath(), "OneNoteStandIn" );
				Directory.CreateDirectory( folder );
				return folder;
			}
		}

		/// <summary>The text file that holds the section at path (relative to the notebook folder).</summary>
		public static string SectionFile( string path )
		{
			string file = Path.Combine( Folder, path.Replace( '\\', Path.DirectorySeparatorChar ) ) + ".txt";
			Directory.CreateDirectory( Path.GetDirectoryName( file ) );
			return file;
		}

		public void Import( string bstrXml )
		{
			XmlDocument xml = new XmlDocument();
			xml.LoadXml( bstrXml );
			Hashtable pages = new Hashtable();
			ArrayList order = new ArrayList();
			foreach( XmlNode node in xml.DocumentElement.ChildNodes )
			{
				XmlElement element = node as XmlElement;
				if( element == null )
				{
					continue;
				}
				if( element.LocalName == "EnsurePage" )
				{
					string guid = element.GetAttribute( "guid" );
					string title = element.GetAttribute( "title" );
					s_titles[guid] = title;
					StringBuilder page = new StringBuilder( "Page: " + title + " " + guid );
					if( element.HasAttribute( "insertAfter" ) )
					{
						page.Append( " after " + element.GetAttribute( "insertAfter" ) );
					}
					page.AppendLine();
					pages[element.GetAttribute( "path" ) + guid] = page;
					order.Add( new string[] { element.GetAttribute( "path" ), guid } );
				}
				else if( element.LocalName == "PlaceObjects" )
				{
					string section = element.GetAttribute( "pagePath" );
					StringBuilder page = (StringBuilder)pages[section + element.GetAttribute( "pageGuid" )];
					if( page == null )
					{
						page = new StringBuilder( "Page: " + element.GetAttribute( "pageGuid" ) + Environment.NewLine );
						pages[section + element.GetAttribute( "pageGuid" )] = page;
						order.Add( new string[] { section, element.GetAttribute( "pageGuid" ) } );
					}
					PlaceObjects( element, section, page );
				}
			}
			foreach( string[] page in order )
			{
				File.AppendAllText( SectionFile( page[0] ), pages[page[0] + page[1]].ToString() );
			}
		}

		public void NavigateToPage( string bstrPath, string bstrGuid )
		{
			File.AppendAllText( SectionFile( bstrPath ), "Open at: " + ( s_titles[bstrGuid] ?? bstrGuid ) + Environment.NewLine );
		}

		private static void PlaceObjects( XmlElement objects, string section, StringBuilder page )
		{
			foreach( XmlElement element in objects.GetElementsByTagName( "*" ) )
			{
				if( element.LocalName == "File" && element.ParentNode.LocalName == "Image" )
				{
					string path = element.GetAttribute( "path" );
					byte[] image = File.ReadAllBytes( path );
					string copy = Path.GetFileNameWithoutExtension( SectionFile( section ) ) + "-" + Path.GetFileName( path );
					File.WriteAllBytes( Path.Combine( Path.GetDirectoryName( SectionFile( section ) ), copy ), image );
					page.AppendLine( "  Image: " + copy + ", " + image.Length + " bytes" );
				}
				else if( element.LocalName == "Data" && element.ParentNode.LocalName == "Html" )
				{
					page.AppendLine( "  Html: " + element.InnerText );
				}
			}
		}
	}

	/// <summary>Registers OneNote the way the interfacer checks that it is installed (HKLM App Paths
	/// OneNote.exe, HKCR\OneNote.CSimpleImporter) and the way a managed COM class is found
	/// (HKCR\CLSID\{clsid}\InprocServer32). Run with installutil.</summary>
	[RunInstaller( true )]
	public class OneNoteInstaller : Installer
	{
		private const string AppPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\OneNote.exe";

		public override void Install( IDictionary stateSaver )
		{
			base.Install( stateSaver );
			string clsid = "{" + typeof( CSimpleImporter ).GUID.ToString().ToUpper() + "}";
			using( RegistryKey key = Registry.LocalMachine.CreateSubKey( AppPath ) )
			{
				key.SetValue( string.Empty, typeof( CSimpleImporter ).Assembly.Location );
			}
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"OneNote.CSimpleImporter\CLSID" ) )
			{
				key.SetValue( string.Empty, clsid );
			}
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"CLSID\" + clsid + @"\InprocServer32" ) )
			{
				key.SetValue( "Class", typeof( CSimpleImporter ).FullName );
				key.SetValue( "Assembly", typeof( CSimpleImporter ).Assembly.FullName );
				key.SetValue( "CodeBase", typeof( CSimpleImporter ).Assembly.Location );
			}
		}

		public override void Uninstall( IDictionary savedState )
		{
			base.Uninstall( savedState );
			Registry.LocalMachine.DeleteSubKeyTree( AppPath, false );
			Registry.ClassesRoot.DeleteSubKeyTree( "OneNote.CSimpleImporter", false );
			Registry.ClassesRoot.DeleteSubKeyTree( @"CLSID\{" + typeof( CSimpleImporter ).GUID.ToString().ToUpper() + "}", false );
		}
	}
}
