using System;
using System.Windows.Forms;

using Log = Calbelia.Diagnostics.Log.Log;
using Refl = System.Reflection;
using ProcessServices = Calbelia.Diagnostics.ProcessServices;
using NativeWindowHandle = Calbelia.Win32.NativeWindowHandle;

namespace Calbelia.Windows.Forms
{
	/// <summary>
	/// Static utility class for application initialization
	/// </summary>
	public class SingletonApplication
	{
		/// <summary>Reference to the internal diagnostics log</summary>
		[NonSerialized]
		private static Log Log = new Log();

		/// <summary>
		/// Checks if the specified application is running and invokes an entry point if not
		/// </summary>
		/// <param name="appGuid">The application GUID</param>
		/// <param name="main">The application main entry point</param>
		/// <param name="args">The command line arguments for the currently executing process</param>
		public static void Run ( string appGuid, MainHandler main, string[] args )
		{
			Run(appGuid, main, args, true);
		}

		/// <summary>
		/// Checks if the specified application is running and invokes an entry point if not
		/// </summary>
		/// <param name="appGuid">The application GUID</param>
		/// <param name="main">The application main entry point</param>
		/// <param name="args">The command line arguments for the currently executing process</param>
		/// <param name="bringToForeground">If the application is already as instance running, and
		/// this parameter is <c>true</c>, the previous application will be set to the foreground.</param>
		public static void Run ( string appGuid, MainHandler main, string[] args, bool bringToForeground )
		{
			// check if already running...
			bool createdNew;
			// The named mutex is the single-instance test: only the first process to create the
			// name gets createdNew true. It is not acquired, only held open.
			System.Threading.Mutex mutex = new System.Threading.Mutex(false, appGuid, out createdNew);

			// create, and run
			if ( createdNew )
			{
				// main runs inside this call, so the mutex stays open for the whole life of the
				// application.
				main(args);
			}
			else
			{
				if ( bringToForeground )
				{
					// Only processes with the same name in the same session are searched, and the
					// first with a main window wins.
					NativeWindowHandle mainWindow = new NativeWindowHandle(FirstMainWindow);
					if ( mainWindow != NativeWindowHandle.NullWindow )
						mainWindow.SetForeground(true);
				}

				// make the instance behave like multi-instance applications
				// eg. if the app is started twice, return exit code 0
				Log.LogInfo("Application already running, exiting...");
			}
			// Keeps the mutex from being collected while main is running; once collected, the name
			// would be released and a second copy could start.
			GC.KeepAlive(mutex);
		}

		static IntPtr FirstMainWindow
		{
			get
			{
				System.Diagnostics.Process[] processes = ProcessServices.GetSessionProcesses(System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName));
				foreach ( System.Diagnostics.Process process in processes )
				{
					IntPtr hWnd = process.MainWindowHandle;
					if ( hWnd != IntPtr.Zero ) return hWnd;
				}

				return IntPtr.Zero;
			}
		}
	}
}
