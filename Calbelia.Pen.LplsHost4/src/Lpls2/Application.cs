using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Timers;


using Calbelia.Diagnostics;
using Calbelia.Log;
using Calbelia.Pen.Device.Server;
using Calbelia.SmartFolder;

namespace Calbelia.Pen.Lpls2
{
	/// <summary>LPenLS Host application entry point</summary>
	public class Application : IApplication
	{
		/// <summary>
		/// Runs once before first use, so console debug output and memory trimming start before
		/// InitInstance.
		/// </summary>
		static Application()
		{
			Debug.Listeners.Add(new TextWriterTraceListener(Console.Out));
			Debug.AutoFlush = true;//since we do not signal the host app that we are exiting...
			Calbelia.Win32.ActiveMemoryTrimmer.Start();
		}

		public bool InitInstance()
		{
			//<! Attach debuggers to LPenLS if the configuration asks for it.
			AttachDebugger.Attach(Configuration.AttachDebugger,
								  System.Diagnostics.Process.GetCurrentProcess().ProcessName);
			// Returns the engine's start result; false means the host should not proceed.
			return Engine.Start();
		}

		public void ExitInstance(bool exitLpls)
		{
			Engine.Stop(exitLpls);
		}
	}
}
