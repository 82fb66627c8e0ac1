/*
 * Hooks the Pen settings program into the setup install lifecycle, which the installer tooling
 * finds through RunInstaller(true). Install registers the settings with this assembly's file path
 * before the base step runs, and Rollback and Uninstall both remove that registration. Commit
 * starts the settings program only when the setup context passed launch=1 and did not pass
 * reboot=1. Each step logs its own name to the setup context first.
 */
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.Reflection;

namespace Calbelia.Pen.Settings
{
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		private System.ComponentModel.Container components = null;
	
		public Installer()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			#region Logging
			Context.LogMessage("Information: "+ToString()+string.Format(".Install()"));
            #endregion
			Configuration.RegisterPenSettings(Assembly.GetExecutingAssembly().Location);
			base.Install(stateSaver);
		}
		public override void Commit(IDictionary savedState)
		{
			#region Logging
			Context.LogMessage("Information: "+ToString()+string.Format(".Commit()"));
			#endregion
			// Both switches come from Context.Parameters: for example, reboot absent and launch
			// "1" starts the program, while reboot "1" blocks it whatever launch is.
			if(!Reboot && Launch)
				Process.Start(Configuration.PenSettingsPath);
            base.Commit(savedState);
		}
		public override void Rollback(IDictionary savedState)
		{
			#region Logging
			Context.LogMessage("Information: "+ToString()+string.Format(".Rollback()"));
			#endregion
			Configuration.UnregisterPenSettings();
			base.Rollback (savedState);
		}
		public override void Uninstall(IDictionary savedState)
		{
			#region Logging
			Context.LogMessage("Information: "+ToString()+string.Format(".Uninstall()"));
			#endregion
			Configuration.UnregisterPenSettings();
			base.Uninstall(savedState);
		}
		#endregion
		
		#region Properties
		private bool Reboot
		{
			get
			{
				string parameter = Context.Parameters["reboot"];
				// A missing parameter gives false, and so does any value other than exactly "1",
				// such as "true" or "yes".
				return (parameter != null) && parameter == "1";
			}
		}
		private bool Launch
		{
			get
			{
				string parameter = Context.Parameters["launch"];
				return (parameter != null) && parameter == "1";
			}
		}
		#endregion
	}
}
