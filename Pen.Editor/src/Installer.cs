/*
 * Registers, launches and unregisters the editor when installation tooling runs this installer,
 * which RunInstaller(true) marks for discovery. Install registers the location of the executing
 * assembly, Commit may start the editor, and Rollback and Uninstall undo the registration. Each
 * step runs the base step first, logs entry, and logs then rethrows any exception.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;
using Calbelia.Diagnostics.Log;


namespace Calbelia.Pen.Editor
{
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		[NonSerialized]
		private static Log Log = new Log();

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Settings are initialized here, before any install step calls into Configuration.
		/// </summary>
		public Installer():
			base()
		{
			Settings.Initialize();

			InitializeComponent();
		}
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private bool Reboot
		{
			get
			{
				string sReboot = Context.Parameters["reboot"];
				// Only the exact text "1" turns this on; a missing value or "true" yields false.
				return (sReboot != null && sReboot == "1");
			}
		}

		private bool Launch
		{
			get
			{
				string sLaunch = Context.Parameters["launch"];
				return (sLaunch != null && sLaunch == "1");
			}
		}

		public override void Install(System.Collections.IDictionary stateSaver)
		{
			base.Install(stateSaver);
			try
			{
				Log.LogMethodEntry();
				Calbelia.Pen.Configuration.RegisterEditor(Assembly.GetExecutingAssembly().Location, true);
			}
			catch (Exception e)
			{
				Log.Error(e);
				// Rethrowing lets the installer framework see the failure and roll the
				// installation back.
				throw;
			}
		}

		public override void Commit(System.Collections.IDictionary savedState)
		{
			base.Commit(savedState);
			try
			{
				Log.LogMethodEntry();
				// With reboot=1 and launch=1 the editor is not started, since a reboot is pending.
				if (!Reboot && Launch)
				{
					System.Diagnostics.Process.Start(Calbelia.Pen.Configuration.EditorPath);
				}
			}
			catch (Exception e)
			{
				Log.Error(e);
				throw;
			}
		}

		public override void Rollback(System.Collections.IDictionary savedState)
		{
			base.Rollback(savedState);
			try
			{
				Log.LogMethodEntry();
				Calbelia.Pen.Configuration.UnregisterEditor(true);
			}
			catch (Exception e)
			{
				Log.Error(e);
				throw;
			}
		}

		public override void Uninstall(System.Collections.IDictionary savedState)
		{
			base.Uninstall(savedState);
			try
			{
				Log.LogMethodEntry();
				Calbelia.Pen.Configuration.UnregisterEditor(true);
			}
			catch (Exception e)
			{
				Log.Error(e);
				throw;
			}
		}
	}
}
