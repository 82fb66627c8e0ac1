// Stand-in for the form processor (Lfpa) that Pen.Ink.LfpaPlugIn starts, which the export plug-ins start: it records each run's arguments,
// one line a run, in FormProcessor.args.txt beside it (a user checks that file).
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Calbelia.Stubs.FormProcessor
{
	public class Program
	{
		public static int Main( string[] args )
		{
			string log = Path.Combine( Path.GetDirectoryName( Assembly.GetEntryAssembly().Location ), "FormProcessor.args.txt" );
			string[] quoted = new string[args.Length];
			for( int i = 0; i < args.Length; i++ )
			{
				quoted[i] = "\"" + args[i] + "\"";
			}
			File.AppendAllText( log, string.Join( " ", quoted ) + Environment.NewLine );
			return 0;
		}
	}

	/// <summary>Registers the program where the plug-in reads its path (run with installutil).</summary>
	[RunInstaller( true )]
	public class ProgramInstaller : Installer
	{
		public override void Install( System.Collections.IDictionary stateSaver )
		{
			base.Install( stateSaver );
			using( RegistryKey key = Registry.LocalMachine.CreateSubKey( @"SOFTWARE\Calbelia\WriteSync\1.0\Paths" ) )
			{
				key.SetValue( "FormProcessorPath", typeof( Program ).Assembly.Location );
			}
		}
	}
}
