// Stand-in for the MyScript trainer (MyScriptTrainer.exe) that Pen.Ink.MyScriptTrainerPlugIn starts, which the export plug-ins start: it records each run's arguments,
// one line a run, in MyScriptTrainer.args.txt beside it (a user checks that file).
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Calbelia.Stubs.MyScriptTrainer
{
	public class Program
	{
		public static int Main( string[] args )
		{
			string log = Path.Combine( Path.GetDirectoryName( Assembly.GetEntryAssembly().Location ), "MyScriptTrainer.args.txt" );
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
			using( RegistryKey key = Registry.LocalMachine.CreateSubKey( @"Software\Calbelia\io2Software\CurrentVersion\Paths" ) )
			{
				key.SetValue( "MyScriptTrainerPath", typeof( Program ).Assembly.Location );
			}
		}
	}
}
