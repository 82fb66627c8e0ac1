// Stand-in for the Post-it Software Notes automation server (ProgID "PSN2Note.MakeANote"): only
// MakeNote, which Calbelia's PostItNotes calls with -g"image", -i"emf", -t"textfile" or "". Each note is
// written to PostItStandIn/NoteN.txt under the temp folder (its switch, and its text or the name and
// size of its image, which is copied beside it).
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Calbelia.Stubs.PostIt
{
	[ComVisible( true ), ProgId( "PSN2Note.MakeANote" ), Guid( "11944A40-6CE5-11d1-9004-0020AF6DCD1D" )]
	public class MakeANote
	{
		public static string Folder
		{
			get
			{
				string folder = Path.Combine( Path.GetTempPath(), "PostItStandIn" );
				Directory.CreateDirectory( folder );
				return folder;
			}
		}

		public void MakeNote( string args )
		{
			string note = Path.Combine( Folder, "Note" + ( Directory.GetFiles( Folder, "Note*.txt" ).Length + 1 ) + ".txt" );
			if( args.Length == 0 )
			{
				File.WriteAllText( note, "Text:" + Environment.NewLine );
				return;
			}
			string kind = args.Substring( 0, 2 );
			string path = args.Substring( 2 ).Trim( '"' );
			if( kind == "-t" )
			{
				File.WriteAllText( note, "Text:" + Environment.NewLine + File.ReadAllText( path ) );
			}
			else
			{
				byte[] image = File.ReadAllBytes( path );
				string copy = Path.ChangeExtension( note, Path.GetExtension( path ) );
				File.WriteAllBytes( copy, image );
				File.WriteAllText( note, ( kind == "-i" ? "EMF: " : "Image: " ) + Path.GetFileName( copy ) + ", " + image.Length + " bytes" + Environment.NewLine );
			}
		}
	}

	/// <summary>Registers PSN2Note.MakeANote where the interfacer looks (HKCR\PSN2Note.MakeANote\CLSID, and the
	/// server file under HKCR\CLSID\{clsid}\InprocServer32 with the managed class). Run with installutil.</summary>
	[RunInstaller( true )]
	public class PostItInstaller : Installer
	{
		public override void Install( IDictionary stateSaver )
		{
			base.Install( stateSaver );
			// Spelt as the interfacer spells it when it reads the server file.
			string clsid = "{11944A40-6CE5-11d1-9004-0020AF6DCD1D}";
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"PSN2Note.MakeANote\CLSID" ) )
			{
				key.SetValue( string.Empty, clsid );
			}
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"CLSID\" + clsid + @"\InprocServer32" ) )
			{
				key.SetValue( string.Empty, typeof( MakeANote ).Assembly.Location );
				key.SetValue( "Class", typeof( MakeANote ).FullName );
				key.SetValue( "Assembly", typeof( MakeANote ).Assembly.FullName );
				key.SetValue( "CodeBase", typeof( MakeANote ).Assembly.Location );
			}
		}

		public override void Uninstall( IDictionary savedState )
		{
			base.Uninstall( savedState );
			Registry.ClassesRoot.DeleteSubKeyTree( "PSN2Note.MakeANote", false );
		}
	}
}
