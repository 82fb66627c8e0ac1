using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using Calbelia.Pen;
namespace Calbelia.Pen
{
	/// <summary>
	/// Summary description for Installer.
	/// </summary>
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Runs as a setup custom action because of RunInstaller(true); the base class supplies
		/// Context, which the overrides below use for logging.
		/// </summary>
		public Installer()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Overrides
		public override void Install(IDictionary stateSaver)
		{
			Context.LogMessage("Information: " + this.ToString() + String.Format(".Install()"));
			Context.LogMessage("Information:   Configuration.RegisterVersion()");
			// Registration happens before base.Install so the version is recorded even if later
			// installers in the chain fail; Rollback then undoes it.
			Configuration.RegisterVersion();
			// Access the property so that it gets lazy loaded
			string dummyGuid = Configuration.IOLocalGUID;
			base.Install( stateSaver );
		}

		public override void Commit(IDictionary savedState)
		{
			Context.LogMessage("Information: " + this.ToString() + String.Format(".Commit()"));
			base.Commit( savedState );
		}

		public override void Rollback(IDictionary savedState)
		{
			Context.LogMessage("Information: " + this.ToString() + String.Format(".Rollback()"));
			Context.LogMessage("Information:   Configuration.UnregisterVersion()");
			// Rollback and Uninstall both call UnregisterVersion, so it must cope with the version
			// already being absent.
			Configuration.UnregisterVersion();
			base.Rollback( savedState );
		}

		public override void Uninstall(IDictionary savedState)
		{
			Context.LogMessage("Information: " + this.ToString() + String.Format(".Uninstall()"));
			Context.LogMessage("Information:   Configuration.UnregisterVersion()");
			Configuration.UnregisterVersion();
			base.Uninstall( savedState );
		}
		#endregion
	}
}
