using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Reflection;

using Calbelia.Pen;

namespace Calbelia.Pen.PenSettings
{
    /// <summary>
    /// This class implements an installer which will be called to install and configure this component.
    /// </summary>
    [RunInstallerAttribute(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public Installer() : base()
        {
            Calbelia.Pen.Settings.Initialize();                
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != components)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is called at the very beginning of the installation sequence.
        /// </summary>
        /// <param name="stateSaver">Dictionary which contains information used to rollback and
        /// Uninstall</param>
        public override void Install(IDictionary stateSaver)
        {
            // The base class runs first, so nested installers finish before this component is
            // registered.
            base.Install(stateSaver);
            try
            {
                Log.LogMethodEntry();
                // The path of this assembly is the one registered, so the registration follows
                // wherever setup placed the file.
                Calbelia.Pen.Configuration.RegisterPenSettings(Assembly.GetExecutingAssembly().Location, true);
            }
            catch (Exception e)
            {
                Log.Error(e);
                // Rethrowing after logging lets setup see the failure and start a rollback.
                throw;
            }
        }

        /// <summary>
        /// This method is called after installation is complete.
        /// </summary>
        /// <param name="savedState"></param>
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
            try
            {
                Log.LogMethodEntry();
                // The utility is started only when setup asked for a launch and no restart is
                // pending, since a pending restart would cut it off.
                if (!Reboot && Launch)
                {
                    Process.Start(Calbelia.Pen.Configuration.PenSettingsPath);
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                throw;
            }
        }
        
        /// <summary>
        /// This method is called to rollback a failed installation
        /// </summary>
        /// <param name="savedState"></param>
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
            try
            {
                Log.LogMethodEntry();
                // Rollback undoes the registration made by Install, so both must stay in step.
                Calbelia.Pen.Configuration.UnregisterPenSettings(true);
            }
            catch (Exception e)
            {
                Log.Error(e);
                throw;
            }
        }

        /// <summary>
        /// This method is called to remove an installation
        /// </summary>
        /// <param name="savedState"></param>
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            try
            {
                Log.LogMethodEntry();
                // Removal clears the same registration as rollback.
                Calbelia.Pen.Configuration.UnregisterPenSettings(true);
            }
            catch (Exception e)
            {
                Log.Error(e);
                throw;
            }
        }

        private bool Reboot
        {
            get
            {
                String reboot = Context.Parameters["reboot"];
                // Only the exact value "1" counts as true; a missing, empty or any other value
                // means no restart.
                return ((null != reboot) && (reboot == "1"));
            }
        }

        private bool Launch
        {
            get
            {
                String launch = Context.Parameters["launch"];
                // As with reboot, only "1" requests a launch, so an absent parameter never starts
                // the utility.
                return ((null != launch) && (launch == "1"));
            }
        }

        /// <summary>
        /// Tool used for logging error and other messages.
        /// </summary>
        [NonSerialized]
        static Diagnostics.Log.Log Log = new Diagnostics.Log.Log();

    }
}
