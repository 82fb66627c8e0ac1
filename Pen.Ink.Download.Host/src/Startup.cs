/*
 * Host-specific launch handling built on StartupProtocol and bound to the host's profile section.
 * A regular launch only logs. A first launch after install, reinstall or bad install prepares the
 * documents directory, turns on the download advertisement and shows the first-launch wizard. A
 * bad install with limited rights only prepares the documents directory. The wizard helper creates
 * a software configuration engine, shows its wizard modally, releases the engine, and throws if
 * the wizard was aborted.
 */
using System;
using System.Windows.Forms;

using Calbelia.Configuration;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Device;
using Calbelia.Pen.Ink.Download.Server;
using Calbelia.Pen.SoftwareConfiguration;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Forms;

namespace Calbelia.Pen.Ink.Download.Host
{
    public class Startup : StartupProtocol
    {
        public Startup()
            : base(Configuration.Profile)
        {
        }

        /// <summary>
        /// Lets a derived class supply its own profile section instead of Configuration.Profile.
        /// </summary>
        protected Startup(Calbelia.Profile.ISingleSectionProfile profile)
            : base(profile)
        {
        }

        [NonSerialized] private static Log Log = new Log();

        protected override void OnRegularLaunch()
        {
            Log.MethodEntry();
        }

        protected override void OnFirstLaunchAfterReinstall()
        {
            Log.LogMethodEntry();
            Calbelia.Pen.Configuration.InitializeDocumentsDir();
            Pen.Ink.Download.Server.Configuration.ShowDownloadAdvertisement = true;
            StartConfigurationWizard();
        }

        protected override void OnFirstLaunchAfterInstall()
        {
            Log.LogMethodEntry();
            Calbelia.Pen.Configuration.InitializeDocumentsDir();
            Pen.Ink.Download.Server.Configuration.ShowDownloadAdvertisement = true;
            StartConfigurationWizard();
        }

        protected override void OnFirstLaunchAfterBadInstall()
        {
            Log.LogMethodEntry();
            Calbelia.Pen.Configuration.InitializeDocumentsDir();
            Pen.Ink.Download.Server.Configuration.ShowDownloadAdvertisement = true;
            StartConfigurationWizard();
        }

        /// <summary>
        /// With limited rights, neither the advertisement flag nor the wizard is set up.
        /// </summary>
        protected override void OnFirstLaunchAfterBadInstallLimitedRights()
        {
            Log.LogMethodEntry();
            Calbelia.Pen.Configuration.InitializeDocumentsDir();
        }
        private void StartConfigurationWizard()
        {
            Calbelia.Pen.SoftwareConfiguration.IEngine engine = SoftwareConfigurationEngine.Create();
            // No owner form is passed, so the wizard is shown on its own.
            RemoteForm wizard = new RemoteForm(null, engine.FirstLaunchWizard);
            DialogResult result = wizard.ShowDialog();
            // Released before the result check, so the remote engine is freed even when the wizard
            // aborted.
            Calbelia.Runtime.Remoting.Client.ReleaseObject((IRemoteObject)engine);
            if (result == DialogResult.Abort)
            {
                // Thrown out of the launch hook that called this method, so that hook does not
                // finish normally.
                throw new Exception("First Launch Wizard aborted, due to an external reason : Exit of trayIcon...");
            }
        }
    }
}
