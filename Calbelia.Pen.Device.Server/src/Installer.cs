using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using Calbelia.Diagnostics;

using NonSerialized = System.NonSerializedAttribute;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// Installer class used to register and unregister the device engine server
	/// </summary>
	[RunInstaller(true)]
	public class Installer: System.Configuration.Install.Installer
	{
		#region Public members
		public Installer()
		{
			// Settings must be initialized before the installer touches configuration or
			// registration.
			Calbelia.Pen.Settings.Initialize();
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion Public members

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#endregion Component Designer generated code

		#region Remoted members
		public override void Install(IDictionary stateSaver)
		{
			// The base installer runs first so its own steps happen before the server is
			// registered.
			base.Install(stateSaver);
			
			try
			{
				Log.LogMethodEntry();
				string targetPath = Core.Environment.CurrentAssemblyDirectory + Calbelia.Pen.Configuration.LplsHostFileName;
				
				ServiceTypes.DeviceEngine.RegisterServer(targetPath);
			}
			catch (Exception e)
			{
				Log.Error(e);
				// Rethrown after logging so the install framework sees the failure and can roll
				// back.
				throw;
			}
		}

		public override void Rollback(IDictionary savedState)
		{
			// Unregisters even if registration never completed; a failure here is rethrown.
			base.Rollback(savedState);
			
			try
			{
				Log.LogMethodEntry();
				ServiceTypes.DeviceEngine.Unregister();
			}
			catch (Exception e)
			{
				Log.Error(e);
				throw;
			}
		}

		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);

			try
			{
				Log.LogMethodEntry();
				// The notification servers are stopped before unregistering; ShutDown logs and
				// swallows its own errors, so uninstall still proceeds.
				ShutDown();

				ServiceTypes.DeviceEngine.Unregister();
			}
			catch (Exception e)
			{
				Log.Error(e);
				throw;
			}
		}
		#endregion Remoted members
		
		#region private members

		/// <summary>
		/// Shuts down the notification com servers
		/// </summary>
		private void ShutDown()
		{
			// Errors are only logged, so a shutdown failure never blocks uninstall.
			try
			{
				Diagnostics.ProcessShutDown		process				= new Diagnostics.ProcessShutDown();

				// Build a list of processes to shutdown, independantly from the notification mode
				//
				string[]	notificationProgIds	= Calbelia.Pen.Configuration.LplsNotificationProgIds;
				foreach (string progId in notificationProgIds)
					process.Add(Calbelia.IO.PathServices.GetComServerPath(progId), new Diagnostics.ProcessShutDown.Handler(Diagnostics.ProcessShutDown.PostQuitMessage));

				// Run and wait, for five seconds at most, so a server that does not quit cannot
				// hold the uninstall up
				//
				process.ShutDown().WaitOne(5000, false);
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}
		[@NonSerialized] private static Calbelia.Diagnostics.Log.Log		Log	= new Calbelia.Diagnostics.Log.Log();
		#endregion

	}
}
