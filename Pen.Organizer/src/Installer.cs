namespace Calbelia.Pen.Organizer
{
	using System;
	using System.Diagnostics;
	using System.Collections;
	using System.ComponentModel;
	using System.Configuration.Install;
	using Calbelia.Pen;

	/// <summary>
	/// Install/uninstall Calbelia Organizer.
	/// </summary>
	[RunInstallerAttribute(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		private System.ComponentModel.Container components = null;
		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		public Installer()
		{
			Calbelia.Pen.Settings.Initialize();
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		///<summary>
		/// Registers Organizer with the operating system.
		/// </summary>
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			try
			{
				Log.LogMethodEntry();
				// The installed assembly's location is passed so the registration points at this
				// copy; the true flag differs from the launcher's call.
				Calbelia.Pen.Configuration.RegisterOrganizer(System.Reflection.Assembly.GetExecutingAssembly().Location, true);
			}
			catch(Exception ex)
			{
				Log.Error(ex);
				// Rethrowing makes the installer framework fail the install and run Rollback.
				throw;
			}
		}

		/// <summary>
		/// Completes the installation and starts Organizer if requested and no reboot is pending.
		/// </summary>
		public override void Commit(IDictionary savedState)
		{
			// The base Commit runs first so any child installers finish before Organizer is
			// started.
			base.Commit(savedState); 
			try
			{
				Log.LogMethodEntry();
				// If not rebooting and launch parameter was passed, start Organizer.
				if (!Reboot && Launch)
				{
					// A launch failure is rethrown, which fails Commit even though the files are
					// already in place.
					Process.Start(Calbelia.Pen.Configuration.OrganizerPath);
				}
			}
			catch(Exception ex)
			{
				Log.Error(ex);
				throw;
			}
		}

		/// <summary>
		/// Rolls back the installation by unregistering Organizer.
		/// </summary>
		public override void Rollback(IDictionary savedState)
		{
			base.Rollback(savedState);
			try
			{
				Log.LogMethodEntry();
				// Rollback can run after a partial Install, so unregistering must cope with a
				// registration that never happened.
				Calbelia.Pen.Configuration.UnregisterOrganizer(true);
			}
			catch(Exception ex)
			{
				Log.Error(ex);
				throw;
			}
		}


		/// <summary>
		/// Removes the installation by unregistering Organizer.
		/// </summary>
		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
			try
			{
				Log.LogMethodEntry();
				Calbelia.Pen.Configuration.UnregisterOrganizer(true);
			}
			catch(Exception ex)
			{
				Log.Error(ex);
				throw;
			}
		}

		/// <summary>
		/// True if the computer is about to reboot as a result of installing
		/// the driver.  Can be used to suppress non-essential UI.
		/// </summary>
		private bool Reboot
		{
			get
			{
				// Reboot pending if parameter was passed.
				string reboot = this.Context.Parameters["reboot"];
				// Only the exact string "1" counts; a missing parameter, "true" or "yes" all mean
				// no reboot.
				return reboot != null && reboot == "1";
			}
		}

		/// <summary>
		/// True if the user wants Organizer to launch after install.
		/// </summary>
		private bool Launch
		{
			get
			{
				// Launch Organizer if parameter was passed.
				string reboot = this.Context.Parameters["launch"];
				// As with reboot, only "1" enables launch, and a pending reboot still suppresses
				// it.
				return reboot != null && reboot == "1";
			}
		}
	}
}
