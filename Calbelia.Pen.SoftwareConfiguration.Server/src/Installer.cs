/*
 * Install, Rollback and Uninstall each run the base step first, then log entry and change the
 * engine's server registration; any failure is logged and rethrown so the installer framework sees
 * it. Uninstall first stops a running engine through ProcessShutDown and waits for that to finish,
 * then removes the registration.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.Reflection;
using System.Net.Sockets;
using System.Runtime.Remoting;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Registers this executable as the settings engine's server (installutil), so clients start
	/// it on demand; uninstall shuts a running engine down and removes the registration.
	/// </summary>
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		[NonSerialized]
		private static Log Log = new Log();

		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			try
			{
				Log.LogMethodEntry();
				ServiceTypes.Engine.RegisterServer(Assembly.GetExecutingAssembly().Location);
			}
			catch (Exception exc)
			{
				Log.Error(exc);
				throw;
			}
		}

		public override void Rollback(IDictionary savedState)
		{
			base.Rollback(savedState);
			try
			{
				Log.LogMethodEntry();
				ServiceTypes.Engine.Unregister();
			}
			catch (Exception exc)
			{
				Log.Error(exc);
				throw;
			}
		}

		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
			try
			{
				Log.LogMethodEntry();
				ShutDown();
				ServiceTypes.Engine.Unregister();
			}
			catch (Exception exc)
			{
				Log.Error(exc);
				throw;
			}
		}

		private void ShutDown()
		{
			try
			{
				ProcessShutDown processShutDown = new ProcessShutDown();
				// ExitEngine is the handler for the process running from the engine's registered
				// code base.
				processShutDown.Add(ServiceTypes.Engine.CodeBase, new ProcessShutDown.Handler(ExitEngine), 5000);
				// WaitOne blocks until the shutdown signals, so Unregister in Uninstall runs only
				// after it.
				processShutDown.ShutDown().WaitOne();
			}
			catch (Exception exc)
			{
				// Shutdown errors are logged but not rethrown, so Uninstall still goes on to
				// Unregister.
				Log.Error(exc);
			}
		}

		private void ExitEngine(Process process)
		{
			try
			{
				IEngine engine = SoftwareConfigurationEngine.Get();
				if (engine != null)
				{
					ClientSponsor.Release(engine);
					engine.Exit();
				}
			}
			catch (SocketException exc)
			{
				Log.Warning(exc);
			}
			catch (RemotingException exc)
			{
				Log.Warning(exc);
			}
		}
	}
}
