/*
 * Starts or stops the program at Configuration.AutoLaunchPath, and uses a named mutex to tell
 * whether it is already running. Start launches it only when that mutex is absent. Exit posts a
 * quit message to every process at that path. Both methods log and swallow any exception.
 */
namespace Calbelia.Pen.TrayIcon
{
	using System;
	using System.Diagnostics;
	using System.Threading;

	using Calbelia.Pen;

	using Calbelia.Diagnostics;
	using Calbelia.Diagnostics.Log;

	public class AutoLaunchProcess
	{
		[NonSerializedAttribute]
		static Log Log = new Log();

		const string AutoLaunchMutexName = "{5FE39F66-0886-470f-89B3-599CA4A195B9}";

		public static void Start()
		{
			try
			{
				if (!IsRunning)
				{
					Process.Start(Configuration.AutoLaunchPath);
				}
			}
			catch(Exception e)
			{
				Log.Error(e);
			}
		}

		public static void Exit()
		{
			try
			{
				if (IsRunning)
				{
					Process[] runningProcs = ProcessServices.GetProcessesByPath(Configuration.AutoLaunchPath);

					foreach (Process proc in runningProcs)
					{
						ProcessServices.PostQuitMessage(proc, -1);
					}
				}
			}
			catch(Exception e)
			{
				Log.Error(e);
			}
		}

		private static bool IsRunning
		{
			get
			{
				bool IsNewCreated;

				// Creating the mutex without ownership and closing it at once only probes for it:
				// IsNewCreated is false when another handle to this name already exists.
				Mutex mt = new Mutex(false, AutoLaunchMutexName, out IsNewCreated);
				mt.Close();

				return !IsNewCreated;
			}
		}
	}
}
