/*
 * Installs and removes the host as a remoting server and as a device engine extension.
 * RunInstaller(true) lets standard install tooling find this class. Install registers the server
 * at this assembly's location first and then the extension. Rollback and Uninstall undo these
 * steps in reverse order: they remove the extension first, then unregister the server. Each action
 * runs the base step first, logs entry, and logs and rethrows any failure so the install action
 * fails.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.Download.Server;
using Calbelia.Pen;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Ink.Download.Host
{
    [RunInstaller( true )]
    public class Installer : System.Configuration.Install.Installer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        public Installer()
        {
            // Pen settings are set up before anything else in the installer runs, just as in
            // MainApp and the Configuration static constructor.
            Calbelia.Pen.Settings.Initialize();
            // This call is required by the Designer.
            InitializeComponent();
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

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        [NonSerialized] private static Log Log = new Log();

        public override void Install( IDictionary stateSaver )
        {
            base.Install( stateSaver );
            try
            {
                Log.LogMethodEntry();

                // The executing assembly is the host executable, so the server is registered at
                // the path of this installed file.
                Calbelia.Pen.Ink.Download.Synchronizer.ServiceType.RegisterServer( Assembly.GetExecutingAssembly().Location );
                Configuration.RegisterAsDeviceEngineExtension();
                string iolocalGUID = Calbelia.Pen.Configuration.IOLocalGUID;
            }
            catch (Exception e)
            {
                Log.Error(e);
                // A plain throw keeps the original stack trace, and the failure still reaches the
                // installer framework; when Install fails, the framework can then run Rollback.
                throw;
            }
        }

        public override void Rollback( IDictionary savedState )
        {
            base.Rollback( savedState );
            try
            {
                Log.LogMethodEntry();
                // Reverse of Install's order, so the extension no longer points at the service Uri
                // once the server is unregistered.
                Configuration.UnregisterAsDeviceEngineExtension();
                Calbelia.Pen.Ink.Download.Synchronizer.ServiceType.Unregister();
            }
            catch (Exception e)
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
                // Same teardown as Rollback, used for a normal removal.
                Configuration.UnregisterAsDeviceEngineExtension();
                Calbelia.Pen.Ink.Download.Synchronizer.ServiceType.Unregister();
            }
            catch (Exception e)
            {
                Log.Error(e);
                throw;
            }
        }

        private bool Reboot
        {
            get {
                // Parameters come from the install context, such as command-line options passed to
                // the installer.
                string reboot = Context.Parameters[ "reboot" ];
                // True only when the value is exactly "1"; a missing value or any other text gives
                // false.
                return reboot != null && reboot == "1";
            }
        }
        private bool Launch
        {
            get {
                string launch = Context.Parameters[ "launch" ];
                // Same rule as Reboot: only "1" counts as true.
                return launch != null && launch == "1";
            }
        }
    }
}
