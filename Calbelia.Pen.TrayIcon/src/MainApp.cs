/*
 * Entry point of the tray application: it first asks any running auto-launch program to quit, then
 * prepares culture and resources, starts background helpers and runs MainForm until it closes. The
 * finally block starts the auto-launch program again if the run ended with an exception or if
 * AutoLaunch was set to true.
 */
namespace Calbelia.Pen.TrayIcon
{
	using System;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	using Calbelia.Win32;
	using Calbelia.Diagnostics;
	using Calbelia.Diagnostics.Log;
	using Calbelia.Runtime.Remoting;
	using Calbelia.Pen;
	using Calbelia.Pen.Device;
	using System.ComponentModel.Design;

	public class MainApp
	{
		[NonSerializedAttribute]
		static Log Log = new Log();
		
		static bool m_autoLaunch = false;

		public static bool AutoLaunch
		{
			set {m_autoLaunch = value;}
		}

		[STAThread]
		public static void Main(string[] args)
		{
			try
			{
				AutoLaunchProcess.Exit();
				Configuration.RegisterTrayIcon(false);
				Application.EnableVisualStyles();
				Configuration.SetCurrentUICulture();

				Resources.Manager.Add(Assembly.GetExecutingAssembly(), true);
				Resources.Manager.Push(Configuration.Brand);

				CultureSynchronizer.Start();
				ActiveMemoryTrimmer.Start();

				Application.Run(new MainForm());
			}
			catch (Exception e)
			{
				Log.Error(e);
				// A failure always hands control back to the auto-launch program.
				m_autoLaunch = true;
			}
			finally
			{
				if (m_autoLaunch)
				{
					AutoLaunchProcess.Start();
				}
			}
		}

	}
}
