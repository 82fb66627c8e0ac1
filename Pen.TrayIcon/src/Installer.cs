/*
 * Performs the product's own install steps when an installer tool runs it, as RunInstaller(true)
 * marks. Install registers the product id, auto-launch and tray icon. Rollback and Uninstall
 * remove them in reverse order, and Uninstall first asks running auto-launch and tray icon
 * processes to quit. Commit starts the tray icon only when the installer context asks for it. Each
 * step logs its exceptions and rethrows them.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.Reflection;
using System.Diagnostics;

using Calbelia;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.TrayIcon
{
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		[NonSerialized]
		private Log Log = new Log();

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Settings are initialized in the constructor, so this is done before any of the install
		/// steps below run.
		/// </summary>
		public Installer()
		{
			Calbelia.Pen.Settings.Initialize();
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public override void Install( IDictionary stateSaver)
		{
			base.Install( stateSaver );

			try
			{
				Log.LogMethodEntry();

				Calbelia.Profile.ProductId.Install();

				// Auto-launch is registered with the assembly's directory, and the tray icon with
				// the assembly file's full path.
				Calbelia.Pen.Configuration.RegisterAutoLaunch( Core.Environment.CurrentAssemblyDirectory, true );

				Calbelia.Pen.Configuration.RegisterTrayIcon( Assembly.GetExecutingAssembly().Location, true );
			}
			catch(Exception e)
			{
				Log.Error(e);
				// Rethrowing lets the install framework see the failure and roll back.
				throw;
			}
		}

		public override void Commit( IDictionary savedState )
		{
			base.Commit( savedState );

			try
			{
				Log.LogMethodEntry();

				// Both context values count only when they are exactly "1". With launch=1 and no
				// reboot parameter the tray icon starts, but adding reboot=1 skips it.
				if(!Reboot && Launch)
				{
					Process.Start(Configuration.TrayIconPath);
				}
			}
			catch(Exception e)
			{
				Log.Error(e);
				throw;
			}
		}

		public override void Rollback( IDictionary savedState )
		{
			base.Rollback( savedState );

			try
			{
				Log.LogMethodEntry();

				Calbelia.Pen.Configuration.UnregisterTrayIcon(true);
				Calbelia.Pen.Configuration.UnregisterAutoLaunch(true);
				Calbelia.Profile.ProductId.Uninstall();
			}
			catch(Exception e)
			{
				Log.Error(e);
				throw;
			}
		}

		public override void Uninstall( IDictionary savedState )
		{
			base.Uninstall( savedState );
			
			try
			{
				Log.LogMethodEntry();

				// Running copies are asked to quit before their registrations are removed.
				// ShutDown logs its own errors, so a failed quit does not stop the uninstall.
				ShutDown();

				Calbelia.Pen.Configuration.UnregisterTrayIcon(true);
				Calbelia.Pen.Configuration.UnregisterAutoLaunch(true);
				Calbelia.Profile.ProductId.Uninstall();
			}
			catch(Exception e)
			{
				Log.Error(e);
				throw;
			}
		}

		private bool Reboot
		{
			get 
			{
				String reboot_context = Context.Parameters["reboot"];

				return reboot_context != null && reboot_context == "1";
			}
		}

		private bool Launch
		{
			get 
			{
				String launch_context = Context.Parameters["launch"];

				return launch_context != null && launch_context == "1";
			}
		}

		private void ShutDown()
		{
			try
			{
				Diagnostics.ProcessShutDown shutdown = new Diagnostics.ProcessShutDown();
				shutdown.Add(Configuration.AutoLaunchPath,new Diagnostics.ProcessShutDown.Handler(Diagnostics.ProcessShutDown.PostQuitMessage));
				shutdown.Add(Configuration.TrayIconPath,new Diagnostics.ProcessShutDown.Handler(Diagnostics.ProcessShutDown.PostQuitMessage));
				// Blocks until the posted quit completes, so removal does not start while the
				// process is still exiting, or for five seconds at most, so a process that does not
				// quit cannot hold the uninstall up.
				shutdown.ShutDown().WaitOne(5000, false);
			}
			catch(Exception e)
			{
				Log.Error(e);
			}
		}
	}
}
