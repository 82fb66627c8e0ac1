/*
 * Backs the handwriting recognition settings tab. The constructor builds an HwrView and wires its
 * events. When the view raises LoadConfig, OnLoadConfig fills it from the recognition
 * configuration, the lexicons manager and the stored word-list configuration. Later edits in the
 * view set a dirty flag and are passed on through SettingsChanged. ApplyChanges writes the
 * language and the per-application word-list choices back when the tab is dirty or a save is
 * forced. The other handlers run the import wizard on a remote engine, edit the pen software word
 * list, or start external trainer and profile tools through StartProcess, which logs any launch
 * failure instead of throwing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Calbelia.Pen.Lexicons;
using Calbelia.Pen.HandwritingRecognition;

using Calbelia.PlugIns;
using Calbelia.ApplicationInterfacers;
using Calbelia.Diagnostics.Log;
using Calbelia.Lexicons;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Forms;

namespace Calbelia.Pen.SoftwareConfiguration
{
    /// <summary>
    /// Settings tab for handwriting recognition: language, word lists per application, import dates
    /// and training tools.
    /// </summary>
    internal class HwrSoftwareConfigurationController : IConfigurer
    {
        #region attributs
        [NonSerialized] private static Log Log
            = new Log();
        private IHwrSoftwareConfiguration m_view;
        /// <summary>
        /// Set only by OnSettingsChanged and cleared at the start of ApplyChanges, so ApplyChanges
        /// writes at most once per batch of edits unless forceSave is passed.
        /// </summary>
        private bool m_mustBeSaved;
        /// <summary>
        /// Short date pattern used for the import dates.
        /// </summary>
        public const string FORMAT = "d";
        /// <summary>
        /// Loaded once here and shared by OnLoadConfig and ApplyChanges, so values changed by an
        /// apply are still in memory on the next load of the view.
        /// </summary>
        private LexiconsConfig m_lexiconsConfig;
        #endregion // attributs

        #region constructeurs
        /// <summary>
        /// Only subscribes handlers and sets initial values; the full set of view values is filled
        /// later, when the view raises LoadConfig.
        /// </summary>
        public HwrSoftwareConfigurationController()
        {
            m_view = new HwrView();

            m_view.Title = Resources.StringHandwrittenRecognitionTab;
            // Set here and set again in OnLoadConfig, so a language changed elsewhere is picked up
            // when the view reloads.
            m_view.Language = HandwritingRecognition.Configuration.Language;
            m_view.LoadConfig += new EventHandler(OnLoadConfig);
            m_view.ImportLexicons += new EventHandler(OnImportLexicons);
            m_view.EditIOSoftwareLexicon += new EventHandler(OnEditIOSoftwareLexicon);
            m_view.StartTraining += new EventHandler(OnStartTraining);
            m_view.ManageProfiles += new EventHandler(OnManageProfiles);

            m_lexiconsConfig = LexiconsConfiguration.LexiconsConfig;
        }
        #endregion // constructeurs

        #region public methods
        /// <summary>
        /// Also serves as the owner passed to the RemoteForm that shows the import wizard.
        /// </summary>
        public UserControl View
        {
            get { return m_view.Control; }
        }
        #endregion // public methods

        #region IConfigurer members
        /// <summary>
        /// The setter ignores its value, so assigning a root has no effect on this tab.
        /// </summary>
        public string ConfigurationRoot
        {
            set { }
        }

        /// <summary>
        /// Example: with no edits since the last apply, ApplyChanges(false) does nothing and
        /// ApplyChanges(true) still writes the language and saves the word-list configuration.
        /// </summary>
        public void ApplyChanges(bool forceSave)
        {
            if (m_mustBeSaved || forceSave)
            {
                m_mustBeSaved = false;

                HandwritingRecognition.Configuration.Language = m_view.Language;
                LexiconsApplication lexApp;
                // Applications missing from the word-list configuration are skipped, keeping their
                // stored setting.
                lexApp = m_lexiconsConfig[ApplicationName.MicrosoftWord];
                if (lexApp != null)
                    lexApp.UseLexicons = m_view.UseWordLexicons;
                lexApp = m_lexiconsConfig[ApplicationName.MicrosoftOutlook];
                if (lexApp != null)
                    lexApp.UseLexicons = m_view.UseOutlookLexicons;
                lexApp = m_lexiconsConfig[ApplicationName.LotusNotes];
                if (lexApp != null)
                    lexApp.UseLexicons = m_view.UseLotusNotesLexicons;
                // Saved on every apply, including when no application entry was found.
                LexiconsConfiguration.Save(m_lexiconsConfig);
            }
        }
        #endregion // IConfigurer members

        public event EventHandler SettingsChanged;

        void OnLoadConfig(object sender, EventArgs e)
        {
            m_view.Language = HandwritingRecognition.Configuration.Language;

            // Each flag is true if either product provides the tool, which matches the fallback
            // order OnStartTraining and OnManageProfiles use when launching it.
            m_view.IsAvailableMyScriptTrainer = MyScriptConfiguration.MyScriptTrainerIsAvailable || MyScriptNotesConfiguration.MyScriptNotesTrainerIsAvailable;
            m_view.IsAvailableMyScriptProfilesManager = MyScriptConfiguration.MyScriptProfilesManagerIsAvailable ||
                                                        MyScriptNotesConfiguration.MyScriptNotesProfilesManagerIsAvailable;

            // show Import dates
            SetImportedOnTimes();

            // An application counts as installed when the lexicons manager returns an entry for
            // it, whatever the stored word-list configuration says.
            bool wordAvailable = LexiconsManager.GetManager().ApplicationsManager[ApplicationName.MicrosoftWord] != null;
            bool outlookAvailable = LexiconsManager.GetManager().ApplicationsManager[ApplicationName.MicrosoftOutlook] != null;
            bool lotusNotesAvailable = LexiconsManager.GetManager().ApplicationsManager[ApplicationName.LotusNotes] != null;
            // An application with no configuration entry counts as using word lists, so it shows
            // checked when installed.
            bool lexAppWordTrue = (m_lexiconsConfig[ApplicationName.MicrosoftWord] == null || m_lexiconsConfig[ApplicationName.MicrosoftWord].UseLexicons);
            bool lexAppOutlookTrue = (m_lexiconsConfig[ApplicationName.MicrosoftOutlook] == null || m_lexiconsConfig[ApplicationName.MicrosoftOutlook].UseLexicons);
            bool lexAppLotusNotesTrue = (m_lexiconsConfig[ApplicationName.LotusNotes] == null || m_lexiconsConfig[ApplicationName.LotusNotes].UseLexicons);
            // A box is checked only when its application is installed.
            m_view.UseWordLexicons = (wordAvailable && lexAppWordTrue);
            m_view.UseOutlookLexicons = (outlookAvailable && lexAppOutlookTrue);
            m_view.UseLotusNotesLexicons = (lotusNotesAvailable && lexAppLotusNotesTrue);

            // These flags are set after the checkboxes, and the import check below reads the
            // Outlook and Lotus Notes flags back from the view.
            m_view.IsAvailableWordApplication = wordAvailable;
            m_view.IsAvailableOutlookApplication = outlookAvailable;
            m_view.IsAvailableLotusNotesApplication = lotusNotesAvailable;
            // Import applies only to Outlook and Lotus Notes, so Word availability does not count
            // here.
            if (!m_view.IsAvailableOutlookApplication && !m_view.IsAvailableLotusNotesApplication)
            {
                m_view.SetNoAvailableImport();
            }

            // Subscribed after the fields are filled so loading does not mark the tab dirty; each
            // further LoadConfig adds another handler.
            m_view.SettingsChanged += new EventHandler(OnSettingsChanged);
        }
        /// <summary>
        /// The original sender and arguments are passed on unchanged. The null check covers the
        /// case where nothing is subscribed to SettingsChanged.
        /// </summary>
        void OnSettingsChanged(object sender, EventArgs e)
        {
            m_mustBeSaved = true;
            if (SettingsChanged != null)
            {
                SettingsChanged(sender, e);
            }
        }

        /// <summary>
        /// Uses the same steps as the first-launch wizard's LexiconsImport: a configuration engine
        /// is created for each import and released once the modal wizard returns. The import dates
        /// are then read again, because the import can change them.
        /// </summary>
        void OnImportLexicons(object sender, EventArgs e)
        {
            IEngine software = SoftwareConfigurationEngine.Create();
            RemoteForm remoteForm = new RemoteForm(View, software.LexiconsImportWizard);

            remoteForm.ShowDialog();
            Client.ReleaseObject(software);

            // update Import dates
            SetImportedOnTimes();
        }
        void OnEditIOSoftwareLexicon(object sender, EventArgs e)
        {
            // The editor works on a copy of the word list from the pen software lexicon, assigned
            // to and read back from its Dictionary property.
            DictionaryEditorForm dlg = new DictionaryEditorForm(DictionaryType.PenSoftware);
            ILexicon lexIO = LexiconsManager.GetManager().IoSoftwareLexicon;

            dlg.Dictionary = lexIO.Words;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The word list is written back and saved only when the editor is confirmed with
                // OK.
                lexIO.Words = dlg.Dictionary;
                // The file path comes from the lexicon's own id name, so the edited list
                // overwrites that lexicon's file.
                LexiconSerializer.Save(lexIO, LexiconsConfiguration.GetIOLexiconPath(lexIO.Id.Name));
            }
        }
        void OnStartTraining(object sender, EventArgs e)
        {
            // The first trainer available is preferred; if neither is, nothing starts.
            if (MyScriptConfiguration.MyScriptTrainerIsAvailable)
            {
                StartProcess(MyScriptConfiguration.MyScriptTrainerPath);
            }
            else if(MyScriptNotesConfiguration.MyScriptNotesTrainerIsAvailable)
            {
                StartProcess(MyScriptNotesConfiguration.MyScriptNotesTrainerPath);
            }
        }
        void OnManageProfiles(object sender, EventArgs e)
        {
            if (MyScriptConfiguration.MyScriptProfilesManagerIsAvailable)
            {
                // Only this profile manager receives the language id of the language chosen in the
                // view.
                StartProcess(MyScriptConfiguration.MyScriptProfilesManagerPath, MyScriptConfiguration.GetLanguageId(m_view.Language));
            }
            else if (MyScriptNotesConfiguration.MyScriptNotesProfilesManagerIsAvailable)
            {
                StartProcess(MyScriptNotesConfiguration.MyScriptNotesProfilesManagerPath);
            }
        }

        /// <summary>
        /// Passes an empty string, so the overload below takes its branch that starts the process
        /// with no arguments.
        /// </summary>
        private void StartProcess(string processPath)
        {
            StartProcess(processPath, "");
        }

        /// <summary>
        /// Any exception from Process.Start is caught and logged here, so a missing or failing tool
        /// never reaches the view's event handlers.
        /// </summary>
        private void StartProcess(string processPath, string parameters)
        {
            try
            {
                // An empty parameter string starts the process with no arguments.
                if (parameters.Length > 0)
                {
                    System.Diagnostics.Process.Start(processPath, parameters);
                }
                else
                {
                    System.Diagnostics.Process.Start(processPath);
                }
            }
            catch (Exception e)
            {
                if (parameters.Length > 0)
                {
                    // The log entry shows the path with its arguments in brackets, e.g.
                    // "tool.exe[1033]".
                    Log.ErrorId(string.Format("{0}[{1}]", processPath, parameters), e);
                }
                else
                {
                    Log.ErrorId(processPath, e);
                }
            }
        }

        /// <summary>
        /// Builds the two import labels. A date equal to DateTime.MinValue is treated as never
        /// imported and adds nothing after the application name and a space. Any other date is
        /// written with the current culture's short date pattern and inserted into
        /// StringImportedOn.
        /// </summary>
        private void SetImportedOnTimes()
        {
            DateTime lotusNotesImportDate = LexiconsManager.GetManager().GetLastImportDate(ApplicationName.LotusNotes);
            DateTime outlookImportDate = LexiconsManager.GetManager().GetLastImportDate(ApplicationName.MicrosoftOutlook);
            // Example: with no recorded Lotus Notes import, the label is the Lotus Notes name
            // followed by a single trailing space.
            m_view.LexiconsLotusNotesImportedOn = Resources.StringLexiconsLotusNotes + " "
                                         + (lotusNotesImportDate.Equals(DateTime.MinValue) ? "" : 
                                         string.Format(Resources.StringImportedOn, 
                                         lotusNotesImportDate.ToString(FORMAT, CultureInfo.CurrentCulture.DateTimeFormat)));
            m_view.LexiconsOutlookImportedOn = Resources.StringLexiconsMicrosoftOutlook + " "
                                         + (outlookImportDate.Equals(DateTime.MinValue) ? "" :
                                         string.Format(Resources.StringImportedOn, 
                                         outlookImportDate.ToString(FORMAT, CultureInfo.CurrentCulture.DateTimeFormat)));
        }
    }
}
