/*
 * Supplies the text converter program's entry point and an installer component that installation
 * tools run. Main initializes settings, may attach a debugger, registers the converter with false,
 * and hands the arguments to TextConverterComponent.Main. The installer registers the converter at
 * the executing assembly's location on install and unregisters it on rollback and uninstall. On
 * commit it may start the converter, depending on the reboot and launch parameters. Each class
 * logs method entry and errors through its own static log.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Windows.Forms;
using Diag = Calbelia.Diagnostics;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Main class.
	/// </summary>
	internal class Host
	{
		[NonSerialized] // Member marked "NonSerialized" to avoid possible security exploit.
		static Diag.Log.Log Log = new Diag.Log.Log();

		[STAThread]
		static int Main(string[] args)
		{
			try
			{
				Settings.Initialize();

				Diag.AttachDebugger.Attach(Pen.TextConverter.Configuration.AttachDebugger, "TextConverter");
				Log.LogMethodEntry(args);

				Pen.Configuration.RegisterTextConverter(false);
				// The component's return value becomes the process exit code.
				return TextConverterComponent.Main(args);
			}
			catch (Exception exc)
			{
				Log.Error(exc);
				// Any exception is logged and turned into exit code -1 instead of leaving Main.
				return -1;
			}
			finally 
			{  
				// Runs on success and on failure, so every logged entry gets a matching end.
				Log.LogMethodEnd();
			}			
		}
	}//class Host


    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
		[NonSerialized] // Member marked "NonSerialized" to avoid possible security exploit.
		static Diag.Log.Log Log = new Diag.Log.Log();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Installer()
        {
			// Settings are initialized in the constructor, so they are set before any install
			// action runs.
			Settings.Initialize();
            // This call is required by the designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
        public override void Install(IDictionary stateSaver)
        {
            // The base install runs before registration; a registration failure is logged and
            // rethrown so the installer sees the failure.
            base.Install (stateSaver);
            try
            {
                Log.LogMethodEntry();
                Pen.Configuration.RegisterTextConverter(System.Reflection.Assembly.GetExecutingAssembly().Location,true);
            }
            catch(Exception e)
            {
                Log.Error(e);
                throw;
            }
        }
        public override void Commit(IDictionary savedState)
        {
            base.Commit (savedState);
            try
            {
                Log.LogMethodEntry();
                // The converter starts only when "reboot" is not "1" and "launch" is "1". For
                // example, reboot=0 with launch=1 starts it, while reboot=1 with launch=1 does
                // not.
                if (!Reboot && Launch)
                {
                    System.Diagnostics.Process.Start(Pen.Configuration.TextConverterPath);
                }
            }
            catch(Exception e)
            {
                Log.Error(e);
                throw;
            }
        }
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback (savedState);
            try
            {
                Log.LogMethodEntry();
                // Undoes the registration made in Install, with the same call that Uninstall
                // makes.
                Pen.Configuration.UnregisterTextConverter(true);
            }
            catch(Exception e)
            {
                Log.Error(e);
                throw;
            }
        }
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall (savedState);
            try
            {
                Log.LogMethodEntry();
                Pen.Configuration.UnregisterTextConverter(true);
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
                string reboot = Context.Parameters["reboot"];
                // Only the exact string "1" counts as true, so a missing parameter, "0" or "true"
                // all give false.
                return (reboot!=null && reboot=="1");
            }
        }
        private bool Launch
        {
            get
            {
                string launch = Context.Parameters["launch"];
                return launch!=null && launch=="1";
            }
        }
    }
}//ns
