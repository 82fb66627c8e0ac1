/*
 * Starts the tray icon process: settings are initialized, Configuration.AttachDebugger is passed
 * to AttachDebugger.Attach, and the arguments go to the tray icon's Main through
 * SingletonApplication.Run.
 */
using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.TrayIcon.Host
{
	class MainApp
	{
		[NonSerialized]
		static private Log Log = new Log();

		[STAThread]
		static void Main( string[] args)
		{
			try
			{
				Calbelia.Pen.Settings.Initialize();
				Calbelia.Diagnostics.AttachDebugger.Attach(Configuration.AttachDebugger,"TrayIcon");

				Log.LogMethodEntry();

				Windows.Forms.SingletonApplication.Run("{ABADA9BA-6175-49f0-BA7E-693265C783CA}",new Windows.Forms.MainHandler(Calbelia.Pen.TrayIcon.MainApp.Main),args,false);
			}
			catch(Exception e)
			{
				// Errors are logged here and not rethrown.
				Log.Error(e);
			}
			finally
			{
				Log.LogMethodExit();
			}
		}
	}
}
