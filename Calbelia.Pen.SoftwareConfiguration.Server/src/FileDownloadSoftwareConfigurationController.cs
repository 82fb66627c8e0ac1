/*
 * Lets the user edit download and file options: the default document folder, naming of downloaded
 * and of ungrouped files, blank page size, and the subfolder, organizer-launch, tag-search and
 * handwriting-recognition switches. The constructor creates the view and fills its choice lists
 * once, from enumeration values paired with patterns and sample paths. Each LoadConfig copies
 * stored values into the view and then listens for edits. ApplyChanges writes them back when an
 * edit occurred or a save is forced. Values live in two stores, Configuration and
 * Settings.Download, and loading and saving use the same store for each value.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Calbelia.Pen.Editor;
using Calbelia.Pen.Ink.Download;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Organizer;

using Calbelia.PlugIns;

namespace Calbelia.Pen.SoftwareConfiguration
{
    public class FileDownloadSoftwareConfigurationController : IConfigurer
	{
		#region attributs
		private IFileDownloadSoftwareConfiguration m_view;
        private bool m_mustBeSaved;
		#endregion // attributs

		#region constructeurs
		public FileDownloadSoftwareConfigurationController()
        {
            m_view = new FileDownloadView();

            m_view.Title		= Resources.StringFileDownloadTab;
            m_view.LoadConfig	+= new EventHandler(OnLoadConfig);

            // The choice lists are filled once here, not on every LoadConfig, so repeated loads
            // add no duplicate entries.
            FillComboBox();
        }

        private void FillComboBox()
        {
            // Adds one entry per download naming mode. Each entry holds the mode's pattern and a
            // sample path prefixed by the localized sample label.
            foreach (Ink.Download.FileNamingMode fileNamingMode in Enum.GetValues(typeof(Ink.Download.FileNamingMode)))
	            m_view.AddCreationFileNamingPattern(fileNamingMode, FileNameBuilder.GetDownloadFileNamePattern(fileNamingMode),
                    Resources.StringSample + FileNameBuilder.BuildDownloadFilePathExample(fileNamingMode));
            // The organizer has its own FileNamingMode enumeration for ungrouped files. The
            // qualified names keep the two enumerations apart.
            foreach (Organizer.FileNamingMode fileNamingMode in Enum.GetValues(typeof(Organizer.FileNamingMode)))
                m_view.AddUngroupingFileNamingPattern(fileNamingMode, FileNameBuilder.GetUngroupFileNamePattern(fileNamingMode),
                    Resources.StringSample + FileNameBuilder.BuildUngroupedFilePathExample(fileNamingMode));
            // The enum member's name is the resource key for both the page size label and its
            // dimensions. The dimensions use the metric or the inch resource, depending on whether
            // the current region is metric.
            foreach (PageSize pageSize in Enum.GetValues(typeof(PageSize)))
                m_view.AddBlankPageSize(pageSize, Resources.GetPageSizeName(Enum.GetName(typeof(PageSize), pageSize)),
                    RegionInfo.CurrentRegion.IsMetric ? Resources.GetPageSizeMetric(Enum.GetName(typeof(PageSize), pageSize)) : Resources.GetPageSizeInch(Enum.GetName(typeof(PageSize), pageSize)));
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
            // Skipped when nothing changed, unless forceSave is true.
            if (m_mustBeSaved || forceSave)
            {
                m_mustBeSaved = false;
                // The folder, ungroup naming and page size go to Configuration, and the download
                // options go to Settings.Download, matching where OnLoadConfig reads them.
                Configuration.DocumentsDir                              = m_view.DefaultPenDocumentFolder;
                Settings.Download.FileNaming                            = m_view.CreationFileNaming;
                Configuration.Organizer.FileNaming                      = m_view.UngroupFileNaming;
                Configuration.PageEditor.PageSize						= m_view.PageSize;
                Settings.Download.UpdatePenFilesInSubfolders            = m_view.UpdatePenFilesInSubfolders;
				Settings.Download.LaunchOrganizerAfterDownload			= m_view.LaunchOrganizerAfterDownload;
                Settings.Download.SearchForIoTags                       = m_view.SearchForIoTags;
                Settings.Download.EnableHandwrittingRecognitionAtDownload = m_view.EnableHandwrittingRecognitionAtDownload;
            }
        }
        public event EventHandler SettingsChanged;

        #endregion // IConfigurer members

        void OnLoadConfig(object sender, EventArgs e)
        {
            m_view.DefaultPenDocumentFolder						        = Configuration.DocumentsDir;
            m_view.CreationFileNaming								    = Settings.Download.FileNaming;
            m_view.UngroupFileNaming								    = Configuration.Organizer.FileNaming;
            m_view.PageSize										        = Configuration.PageEditor.PageSize;
            m_view.UpdatePenFilesInSubfolders						    = Settings.Download.UpdatePenFilesInSubfolders;
            m_view.LaunchOrganizerAfterDownload						    = Settings.Download.LaunchOrganizerAfterDownload;
            m_view.SearchForIoTags								        = Settings.Download.SearchForIoTags;
            m_view.EnableHandwrittingRecognitionAtDownload              = Settings.Download.EnableHandwrittingRecognitionAtDownload;
            
            // Attached after the fill, so loading the stored values does not itself set the dirty
            // flag.
            m_view.SettingsChanged += new EventHandler(OnSettingsChanged);
        }
        void OnSettingsChanged(object sender, EventArgs e)
        {
            // Marks the page as needing a save and then passes the event on, with the view's
            // sender, to this controller's subscribers.
            m_mustBeSaved = true;
            if (SettingsChanged != null)
            {
                SettingsChanged(sender, e);
            }
        }
    }
}
