/*
 * Edits export settings: the email, to-do and calendar applications, image format and resolution,
 * named shortcuts, text export and the download rules. The constructor builds the rules component
 * first and passes it into the view. Each LoadConfig clears the three application lists, then
 * refills them and the other controls from Configuration and fresh export preferences, and only
 * then listens for edits. ApplyChanges rebuilds the automation point list and saves the
 * applications, the image settings, the shortcuts, the rules and the text option, in that order.
 * It does this only after an edit or when a save is forced.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

using Calbelia.Pen.Ink.Download;

using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;

using Calbelia.Pen.ApplicationsConfiguration.Export;

namespace Calbelia.Pen.SoftwareConfiguration
{
	public class ExportRulesSoftwareConfigurationController : IConfigurer
    {
        #region attributs
		/// <summary>
		/// Initialized at declaration, so it already exists when the constructor calls
		/// CreateDownloadRules, which reads export preferences through it.
		/// </summary>
		private ExportPreferencesManager	m_exportPreferenceManager = new ExportPreferencesManager();
		private IExportRulesSoftwareConfiguration m_view;
        /// <summary>
        /// Built once, in the constructor, from the rules file path. The view is created with it,
        /// and ApplyChanges persists it through SaveRules.
        /// </summary>
        private IDownloadRules m_downloadRules;
        private bool m_mustBeSaved;
		#endregion // attributs

		#region constructeurs
		public ExportRulesSoftwareConfigurationController()
        {
            // Has to run before the view is created, because the view is constructed with these
            // rules.
            m_downloadRules = CreateDownloadRules();
            m_view = new ExportRulesView(m_downloadRules);

			m_view.Title		= Resources.StringExportRulesTab;
			m_view.LoadConfig += new EventHandler(OnLoadConfig);
			
		}
		#endregion // constructeurs

		#region public methods
		public UserControl View
		{
			get { return m_view.Control; }
		}
        #endregion // public methods

        #region IConfigurer members
        public string ConfigurationRoot
        {
            set { }
        }

        public void ApplyChanges(bool forceSave)
        {
            if (m_mustBeSaved || forceSave)
            {
                m_mustBeSaved = false;
                // DemuxExportApplications runs again before saving, so the converter's automation
                // point list reflects the plug-ins enabled at this moment.
                DemuxExportApplications();
                SerializeExportApplications();
                SerializeExportImage();
				SerializeShortcuts();
                m_downloadRules.SaveRules();

                Configuration.Export.ExportAsText = m_view.ExportAsText;
            }
        }
        #endregion // IConfigurer members

        public event EventHandler SettingsChanged;

        private void SerializeExportApplications()
        {
            ExportSettingsHelper exportSettingsHelper = new ExportSettingsHelper();

            exportSettingsHelper.SaveEmailApplication(m_view.EmailComboBox);
            exportSettingsHelper.SaveToDoApplication(m_view.ToDoComboBox);
            exportSettingsHelper.SaveCalendarApplication(m_view.CalendarComboBox);
        }
        private void SerializeExportImage()
        {
            Configuration.Export.ImageFormat = m_view.ImageFormat;
            Configuration.Export.ImageResolution = m_view.ImageResolution;
        }
        private void SerializeShortcuts()
        {
            // Every stored shortcut is removed first, so a shortcut deleted in the view does not
            // linger in the configuration.
            Configuration.SoftwareConfiguration.RemoveAllShortcuts();
            foreach (StringCollection stringCollection in m_view.Shortcuts)
            {
                // Each entry is a pair built like those in DisplayShortcuts: index 0 is the
                // shortcut name and index 1 its value. Every collection therefore needs at least
                // two items.
                Configuration.SoftwareConfiguration.AddShortcut(stringCollection[0], stringCollection[1]);
            }
        }
        void OnLoadConfig(object sender, EventArgs e)
        {
			// The lists are emptied first, so after this load they hold only what
			// DisplayExportApplications puts in them.
			ClearExportConfiguration();

            DisplayExportApplications();
            DisplayExportImage();
			DisplayShortcuts();

            m_view.ExportAsText = Configuration.Export.ExportAsText;

            // Subscribing after the fill keeps the values loaded above from setting the dirty
            // flag.
            m_view.SettingsChanged += new EventHandler(OnSettingsChanged);
        }
        void OnSettingsChanged(object sender, EventArgs e)
        {
            m_mustBeSaved = true;
            if (SettingsChanged != null)
            {
                SettingsChanged(sender, e);
            }
        }

		private void ClearExportConfiguration()
		{
            m_view.EmailComboBox.Items.Clear();
            m_view.ToDoComboBox.Items.Clear();
            m_view.CalendarComboBox.Items.Clear();
		}
        private void DisplayExportApplications()
        {
            // Preferences are rebuilt on each load from new MarketingExportPreferences and
            // ExportConfiguration objects, the machine configuration and the plug-in repository.
            ExportPreferences exportPreferences = m_exportPreferenceManager.GetExportPreferences
                (new MarketingExportPreferences(), m_exportPreferenceManager.GetMachineConfiguration(), new ExportConfiguration(),
                    Platform.Instance.PlugInRepository);

            ExportSettingsHelper exportSettingsHelper = new ExportSettingsHelper(exportPreferences);

            exportSettingsHelper.DisplayEmailApplications(m_view.EmailComboBox);
            exportSettingsHelper.DisplayToDoApplications(m_view.ToDoComboBox);
            exportSettingsHelper.DisplayCalendarApplications(m_view.CalendarComboBox);
        }
        private void DisplayExportImage()
        {
            m_view.ImageFormat = Configuration.Export.ImageFormat;
            m_view.ImageResolution = Configuration.Export.ImageResolution;
        }
        private void DisplayShortcuts()
        {
			string[] shortcutnames = Configuration.SoftwareConfiguration.Shortcuts;
			// There is one pair per stored name. For example, two names give two collections, each
			// holding a name followed by GetShortcut's value for it. With no names, the view gets
			// an empty array.
			StringCollection[] shortcuts = new StringCollection[shortcutnames.Length];
			for (int i=0; i<shortcutnames.Length; i++)
			{
				StringCollection sc = new StringCollection();
				sc.Add(shortcutnames[i]);
				sc.Add(Configuration.SoftwareConfiguration.GetShortcut(shortcutnames[i]));
				shortcuts[i] = sc;
			}
			m_view.Shortcuts = shortcuts;
        }

        private IDownloadRules CreateDownloadRules()
        {
            ExportPreferences exportPreferences = m_exportPreferenceManager.GetExportPreferences
                (new MarketingExportPreferences(), m_exportPreferenceManager.GetMachineConfiguration(), new ExportConfiguration(),
                    Platform.Instance.PlugInRepository);

            // Called before the rules are created, so AutomationPointConverter already holds the
            // current list when the component is built.
            DemuxExportApplications();

            return DownloadRulesComponent.Create(new ExportConfiguration().RulesFilePath, exportPreferences, Platform.Instance.PlugInRepository);
        }
        private void DemuxExportApplications()
        {
            m_exportPreferenceManager.DemuxExportApplications(Platform.Instance);

            AutomationPointCollection collection = AutomationPointCollection.Empty;
            // Only enabled automation points whose action has a null category are kept. Those with
            // a category are left out of the converter's list.
            foreach (AutomationPoint automationPoint in Platform.Instance.PlugInRepository.EnabledAutomationPoints(true))
            {
                if (automationPoint.Action.Category == null)
                    collection.Add(automationPoint);
            }

            // This replaces the static list on AutomationPointConverter, so every reader of the
            // converter sees the new set.
            AutomationPointConverter.AutomationPoints = collection;
        }
    }
}
