using System;
using System.Windows.Forms;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime;
using Calbelia.Runtime.Remoting;
using Calbelia.Win32;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// The settings engine's server program: publishes the engine and runs until it exits (when its
	/// clients are gone, or on IEngine.Exit). Client.CreateObject(ServiceTypes.Engine) starts it
	/// from the code base its installer registered.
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
