// Stand-in for Windows Journal (Journal.exe), which the Journal plug-in (Pen.Ink.JournalPlugIn) starts with the file of a
// note's ink: it records each run in Journal.args.txt beside it, one line a run: the quoted arguments,
// then for each file given the number of strokes of its ink and their bounds in ink space (HIMETRIC).
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Win32;

namespace Calbelia.Stubs.Journal
{
	public class Program
	{
		public static int Main( string[] args )
		{
			string log = Path.Combine( Path.GetDirectoryName( Assembly.GetEntryAssembly().Location ), "Journal.args.txt" );
			StringBuilder line = new StringBuilder();
			foreach( string arg in args )
			{
				line.Append( line.Length == 0 ? "\"" : " \"" ).Append( arg ).Append( '"' );
			}
			foreach( string arg in args )
			{
				if( File.Exists( arg ) )
				{
					line.Append( " | " ).Append( Describe( File.ReadAllBytes( arg ) ) );
				}
			}
			File.AppendAllText( log, line.ToString() + Environment.NewLine );
			return 0;
		}

		/// <summary>"N strokes, bounds X,Y,W,H" of the saved ink.</summary>
		private static string Describe( byte[] data )
		{
			Microsoft.Ink.Ink ink = new Microsoft.Ink.Ink();
			ink.Load( data );
			Rectangle bounds = Rectangle.Empty;
			foreach( Microsoft.Ink.Stroke stroke in ink.Strokes )
			{
				foreach( Point point in stroke.GetPoints() )
				{
					Rectangle dot = new Rectangle( point, new Size( 1, 1 ) );
					bounds = bounds.IsEmpty ? dot : Rectangle.Union( bounds, dot );
				}
			}
			return string.Format( "{0} strokes, bounds {1},{2},{3},{4}", ink.Strokes.Count, bounds.X, bounds.Y, bounds.Width, bounds.Height );
		}
	}

	/// <summary>Registers the program where the plug-in reads its path, HKLM App Paths\Journal.exe (run with installutil).</summary>
	[RunInstaller( true )]
	public class JournalInstaller : Installer
	{
		public override void Install( System.Collections.IDictionary stateSaver )
		{
			base.Install( stateSaver );
			using( RegistryKey key = Registry.LocalMachine.CreateSubKey( @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Journal.exe" ) )
			{
				key.SetValue( "", typeof( Program ).Assembly.Location );
			}
		}
	}
}
