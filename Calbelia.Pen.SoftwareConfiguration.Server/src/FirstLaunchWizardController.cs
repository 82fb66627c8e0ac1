/*
 * Drives the first-launch wizard, a dialog hosted through a remote form servant for the given
 * engine. On Load, it starts the plug-in platform, then builds export preferences and download
 * rules, preselects the language and fills the three export application lists. A separately
 * created device engine is watched, and if it is disposed the dialog is aborted and closed. On
 * every close, the language and export choices are saved and the plug-ins stopped. Unless the
 * result is Abort, the organizer is then started on the sample document. The remote link and the
 * download rules are exposed publicly, and LexiconsImport opens a lexicon import wizard over the
 * dialog.
 */
using System;
using System.Windows.Forms;

using Calbelia.Pen.Ink.Download;

using Calbelia.Pen.ApplicationsConfiguration.Export;

using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;

using Calbelia.Diagnostics.Log;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Forms;

using Calbelia.Pen.Device;
using Calbelia.Pen.Device.Engine.Client;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.SoftwareConfiguration
{
	public class FirstLaunchWizardController
	{
        #region attributs
		/// <summary>
		/// Shared by all instances. It records errors caught while closing the view, starting the
		/// organizer and starting the plug-ins.
		/// </summary>
		[NonSerialized] private static Log Log
            = new Log();

        /// <summary>
        /// Hosts the dialog. View re-reads its Form on each access and casts it to
        /// FirstLaunchWizardDialog.
        /// </summary>
        private RemoteFormServant m_remoteForm;

        // Export configuration
        private ExportPreferencesManager m_exportPreferenceManager;
        /// <summary>
        /// Created in OnLoad, so DownloadRules returns null until the dialog has loaded.
        /// </summary>
        private IDownloadRules m_downloadRuleComponent;
		#endregion // attributs

		#region constructeurs
		public FirstLaunchWizardController(IEngine engine)
		{
			// remoting
            m_remoteForm = new RemoteFormServant(engine, typeof(FirstLaunchWizardDialog), Configuration.CurrentUICulture);
            m_remoteForm.Load += new EventHandler(OnLoad);
            // This device engine is created only to watch for its Disposed event, which aborts the
            // wizard.
            Calbelia.Pen.Device.IEngine deviceEngine = DeviceEngine.Create();
            EventReceiver eventReceiver = EventReceiver.Get(deviceEngine);
            eventReceiver.AddEvent((int)EventSenderEvent.Disposed, new EventHandler(OnEngineDisposed));
        }

        private void OnEngineDisposed(object sender, EventArgs args)
        {
            // Setting Abort before closing tells OnClosed not to start the organizer.
            View.DialogResult = DialogResult.Abort;
            EventReceiver.Close(this);
            try
            {
                // Any error from Close is logged and not rethrown.
                View.Close();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        #endregion // constructeurs

        #region remoting
        public IRemoteFormLink RemoteForm
        {
            get { return m_remoteForm; }
        }
        private FirstLaunchWizardDialog View
        {
            get { return (FirstLaunchWizardDialog)m_remoteForm.Form; }
        }
        private void OnLoad(object sender, EventArgs ea)
        {
            // Plug-ins are started first, because building preferences and rules reads
            // Platform.Instance.PlugInRepository.
            InitializePlugIns();
            InitializeExportPreferencesAndDownloadRules();

            // The dialog's default language is preselected from the name of the current UI
            // culture.
            View.DefaultLanguage = LanguageConvert.FromIsoToLanguageType(Configuration.CurrentUICulture.ToString());
            // Gives the dialog a reference back to this controller, so it can reach public members
            // such as LexiconsImport and DownloadRules.
            View.FirstLaunchController = this;
            View.Closed += new EventHandler(OnClosed);

            DisplayExportApplications(View);
        }
        private void OnClosed(object sender, EventArgs ea)
        {
            FirstLaunchWizardDialog dlg = (FirstLaunchWizardDialog)sender;

            // fermeture de l'assitant
            SaveSettings();
			// The plug-in platform is stopped only after the export choices have been saved.
			FinalizePlugIns();

            #region OpenArchive

            if (dlg.DialogResult != DialogResult.Abort)
            {
                string appPath = Configuration.OrganizerPath;
                if (appPath != null)
                {
                    try
                    {
                        System.Diagnostics.ProcessStartInfo arg = new System.Diagnostics.ProcessStartInfo(appPath);
                        
                        string folder = System.IO.Path.Combine(Startup.DocumentsDir, Folders.SamplesName);
                        string filename = System.IO.Path.Combine(folder, Calbelia.Pen.Resources.StringSampleFilename);

                            // The sample document name gets the .pen extension. The path is then
                            // quoted, so a folder containing spaces stays one argument.
                            filename += ".pen";
                        
                        arg.Arguments = "\"" + filename + "\"";
                        arg.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;

                        System.Diagnostics.Process.Start(arg);
                    }
                    catch (Exception ex)
                    {
                        // A failed launch is logged with the organizer path and does not stop the
                        // close.
                        Log.ErrorId(appPath, ex);
                    }
                }
            }
	
            #endregion

            // Event delivery to this controller ends once closing is done.
            EventReceiver.Close(this);
        }
        /// <summary>
        /// Stores the chosen language in the handwriting recognition configuration, then the
        /// application chosen in each of the three export lists.
        /// </summary>
        protected void SaveSettings()
        {
            // langue
            HandwritingRecognition.Configuration.Language = View.DefaultLanguage;

            // Export Configuration
            SerializeExportApplications();
        }
        #endregion // remoting

        #region Lexicons import
        public void LexiconsImport()
        {
            // A separate configuration engine hosts the lexicon import wizard. It is shown modally
            // over this dialog and released when the dialog returns.
            IEngine software = SoftwareConfigurationEngine.Create();
            RemoteForm remoteForm = new RemoteForm(View, software.LexiconsImportWizard);

            remoteForm.ShowDialog();
            Client.ReleaseObject(software);
        }
        #endregion // Lexicons import

        #region PlugIns
        private void InitializePlugIns()
        {
			try
			{
				Log.MethodEntry();
				IApplicationPlatform platform = Calbelia.Pen.Ink.PlugIns.Platform.Initialize();
                platform.AddApplicationId("any");
				// The dialog becomes the platform's main control before Scan and Start.
				platform.ApplicationMainControl = View;
                platform.Scan();
                platform.Start();
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
        }
        private void FinalizePlugIns()
        {
            // Stops the platform started in InitializePlugIns.
            Platform.Instance.Stop();
        }
        #endregion // PlugIns

        #region Export configuration
        public IDownloadRules DownloadRules
        {
            get { return m_downloadRuleComponent; }
        }

        private void InitializeExportPreferencesAndDownloadRules()
        {
            m_exportPreferenceManager = new ExportPreferencesManager();

            ExportPreferences exportPreferences = m_exportPreferenceManager.GetExportPreferences
                                                  (new MarketingExportPreferences(), m_exportPreferenceManager.GetMachineConfiguration(), new ExportConfiguration(),
                                                   Platform.Instance.PlugInRepository);

            // Called before the rules are created, so the converter already holds the automation
            // points.
            DemuxExportApplications();

            m_downloadRuleComponent = DownloadRulesComponent.Create(new ExportConfiguration().RulesFilePath, exportPreferences, Platform.Instance.PlugInRepository);
        }

        private void DemuxExportApplications()
        {
            m_exportPreferenceManager.DemuxExportApplications(Platform.Instance);
            // Every enabled automation point is given to the converter, with no filtering by
            // action category.
            AutomationPointConverter.AutomationPoints = Platform.Instance.PlugInRepository.EnabledAutomationPoints(true);
        }

        private void DisplayExportApplications(FirstLaunchWizardDialog view)
        {
            // Preferences are fetched again here rather than reused from
            // InitializeExportPreferencesAndDownloadRules.
            ExportPreferences exportPreferences = m_exportPreferenceManager.GetExportPreferences
                (new MarketingExportPreferences(), m_exportPreferenceManager.GetMachineConfiguration(), new ExportConfiguration(),
                    Platform.Instance.PlugInRepository);

            ExportSettingsHelper exportSettingsHelper = new ExportSettingsHelper(exportPreferences);

            exportSettingsHelper.DisplayEmailApplications(view.EmailApps);
            exportSettingsHelper.DisplayToDoApplications(view.ToDoApps);
            exportSettingsHelper.DisplayCalendarApplications(view.CalendarApps);
        }

        private void SerializeExportApplications()
        {
            ExportSettingsHelper exportSettingsHelper = new ExportSettingsHelper();

            // Reads the selections from the dialog's lists. It is called from SaveSettings while
            // the dialog is closing.
            exportSettingsHelper.SaveEmailApplication(View.EmailApps);
            exportSettingsHelper.SaveToDoApplication(View.ToDoApps);
            exportSettingsHelper.SaveCalendarApplication(View.CalendarApps);
        }
        #endregion // Export configuration
    }
}
