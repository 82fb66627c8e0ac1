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

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>
	/// The installer.
	/// </summary>
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		#region Private members
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		/// <summary>
		/// The log.
		/// </summary>
		[NonSerialized]
		private static Log Log = new Log();
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public Installer() : base()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			//
			// Installer1
			//
			components = new Container();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Install
		/// <summary>
		/// The install method.
		/// </summary>
		/// <param name="stateSaver"></param>
		public override void Install(IDictionary stateSaver)
		{
			// install
			base.Install(stateSaver);

			// try registering the server
			try
			{
				Log.LogMethodEntry();
				// Registers the executable that holds this installer, by its path on disk.
				ServiceTypes.AccessManagerEngine.RegisterServer(Assembly.GetExecutingAssembly().Location);
			}
			catch (Exception exc)
			{
				Log.Error(exc);
				// Rethrown so the install fails and the installer framework runs Rollback.
				throw;
			}
		}
		#endregion

		#region RollBack
		/// <summary>
		/// The rollback method.
		/// </summary>
		/// <param name="savedState"></param>
		public override void Rollback(IDictionary savedState)
		{
			// rollback
			base.Rollback(savedState);

			// try unregistering the server
			try
			{
				// Undoes the registration that Install made.
				Log.LogMethodEntry();
				ServiceTypes.AccessManagerEngine.Unregister();
			}
			catch (Exception exc)
			{
				Log.Error(exc);
				throw;
			}
		}
		#endregion

		#region Uninstall
		/// <summary>
		/// The Uninstall method.
		/// </summary>
		/// <param name="savedState"></param>
		public override void Uninstall(IDictionary savedState)
		{
			// uninstall
			base.Uninstall(savedState);

			// try unregistering the server
			try
			{
				// The engine is shut down before it is unregistered. ShutDown logs its own errors
				// and does not throw, so Unregister still runs.
				Log.LogMethodEntry();

				// shutdown the service
				ShutDown();

				// unregister the service
				ServiceTypes.AccessManagerEngine.Unregister();
			}
			catch (Exception exc)
			{
				Log.Error(exc);
				throw;
			}
		}
		#endregion

		#region ShutDown
		/// <summary>
		/// Shutsdown this service.
		/// </summary>
		private void ShutDown()
		{
			try
			{
				ProcessShutDown processShutDown = new ProcessShutDown();
				processShutDown.Add(ServiceTypes.AccessManagerEngine.CodeBase,
                    new ProcessShutDown.Handler(ExitEngine), 5000);
				// Blocks until the shutdown handle is signalled; this call sets no timeout.
				processShutDown.ShutDown().WaitOne();
			}
			catch (Exception exc)
			{
				Log.Error(exc);
			}
		}

		/// <summary>
		/// Function to tell the engine to exit.
		/// </summary>
		/// <param name="process">Process.</param>
		private void ExitEngine(Process process)
		{
			try
			{
				// A null engine means there is none to reach, so there is nothing to exit.
				IEngine engine = AccessManagerEngine.Get();
                if (engine != null)
				{
					ClientSponsor.Release(engine);
					engine.Exit();
				}
			}
			catch(SocketException exc)
			{
				// Socket and remoting failures are only warnings here. Any other exception
				// propagates to ShutDown, which logs it.
				Log.Warning(exc);
			}
			catch (RemotingException exc)
			{
				Log.Warning(exc);
			}
		}
		#endregion
	}
}
