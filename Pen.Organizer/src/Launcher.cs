/*
 * Process entry point: initializes settings, optionally attaches a debugger, registers the
 * organizer, then runs Organizer.Main with the arguments. Returns 0 when that returns normally;
 * any exception is logged and yields -1, and the finally block logs method end.
 */
namespace Calbelia.Pen.Organizer
{
	using System;
	using System.Windows.Forms;
	using Calbelia.Diagnostics;
	using Calbelia.Pen;

	/// <summary>
	/// Tasks that need to run before the organizer launches.
	/// </summary>
	internal class Launcher
	{
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		[STAThread]
		static int Main(string[] args)
		{
			try
			{
				Calbelia.Pen.Settings.Initialize();
				Calbelia.Diagnostics.AttachDebugger.Attach(Configuration.AttachDebugger, "Organizer");
				Log.LogMethodEntry(args);
				// Register organizer.
				Calbelia.Pen.Configuration.RegisterOrganizer(false);
				// Run organizer.
				Organizer.Main(args);
				return 0;
			}
			catch (Exception ex)
			{
				Log.Error(ex);
				return -1;
			}
			finally
			{
				Log.LogMethodEnd();
			}
		}
	}
}
