/*
 * Installs the extension through COM registration services and can restart Explorer. Every
 * explorer process is killed, then one is started unless one is already running again within about
 * five seconds.
 */
using System;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Runtime.InteropServices;
using System.Configuration.Install;
using System.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime;

namespace Calbelia.Pen.ShellExtension
{
	[RunInstaller(true)]
	public partial class Installer : System.Configuration.Install.Installer
	{
		static private Log m_log = new Log();

		RegistrationServices						m_regServices;

		public Installer()
			: base()
		{
			m_regServices = new ComRegistrationServices();
		}

		private void RestartExplorer()
		{
			KillAllExplorerProcess();
			StartExplorerProcess();
		}

		unsafe void KillAllExplorerProcess()
		{
			Int32 i;
			Process[] explorers = Process.GetProcessesByName("explorer");
			Process lastExplorer = null;

			for(i = 0; i < explorers.Length; i++)
			{
				if(explorers[i] == null)
				{
					break;
				}

				// On NT the managed Kill is used; elsewhere the process is opened through kernel32
				// and terminated with exit code 1.
				if(System.Environment.OSVersion.Platform == PlatformID.Win32NT)
				{
					explorers[i].Kill();
				}
				else
				{
					// PROCESS_ALL_ACCESS
					Module.TerminateProcess(
						Module.OpenProcess(0x1F0FFF, 0, (UInt32)explorers[i].Id),
						1);
				}
				lastExplorer  = explorers[i];
			}

			if(lastExplorer != null)
			{
				// Only the last killed process is awaited, for at most 10 seconds.
				lastExplorer.WaitForExit(10000);
			}
		}

		void StartExplorerProcess()
		{
			Int32 count = 0;

			// Polls up to 10 times at 500 ms intervals, about 5 seconds, before starting explorer
			// itself.
			do
			{
				if(Process.GetProcessesByName("explorer").Length > 0) 
				{ 
					return; 
				}

				System.Threading.Thread.Sleep(500); 
				count++;
			} while(count < 10);

			Process.Start ("explorer");		
		}
	}
}
