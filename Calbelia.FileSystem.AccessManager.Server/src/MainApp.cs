using System;
using System.Windows.Forms;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime;
using Calbelia.Runtime.Remoting;
using Calbelia.Win32;

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>
	/// The main app.
	/// </summary>
	public class MainApp
	{
		[NonSerialized]
		private static Log Log = new Log();

		[STAThread]
		private static void Main()
		{
			try
			{
				// Application.Run without a form loops until Application.Exit; the engine is
				// disposed afterwards. AlreadyPublishedException from Start ends the process
				// without logging.
				Log.LogMethodEntry();

				// start the engine
				Engine.Start();

				// dispose
				using (Engine.Instance)
				{
					// going down on memory usage
					ActiveMemoryTrimmer.Start();

					// message loop
					Application.Run();
				}
			}
			catch (AlreadyPublishedException)
			{
			}
			catch (Exception exc)
			{
				Log.Error(exc);
			}
			finally
			{
				Log.LogMethodExit();
			}
		}
	}
}
