/*
 * Presents the pen-document download settings (target folder, naming patterns for new and
 * ungrouped files, default blank page size, and four on/off options) as typed properties backed by
 * child controls. A host fills the three combo boxes through the Add methods, then reads and
 * writes values through the properties. When the control loads it raises LoadConfig so a listener
 * can push stored values in. Every user edit is funnelled into SettingsChanged, and the folder box
 * is validated so that a missing or inaccessible folder is rejected and reverted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Xml.Serialization;
using System.IO;
using Calbelia.Pen.Ink.Download;
using Calbelia.Pen.Editor;
using Calbelia.Pen.Ink.Database;
using Calbelia.Pen.Organizer;
using Calbelia.UI.Extensions;
using PathSelection;
using Calbelia.IO;
using Calbelia.Pen;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Serves both as the settings surface and as a configuration module view; the host embeds the
	/// instance returned by Control.
	/// </summary>
	public class FileDownloadView : System.Windows.Forms.UserControl, IFileDownloadSoftwareConfiguration, IConfigurationModuleView
	{

        public FileDownloadView()
		{
			InitializeComponent();
            // Runs after InitializeComponent so this label replaces the one InitializeComponent
            // loads from the form resources; reversing the order would lose it.
            m_folderSelection.LabelText = Calbelia.Pen.SoftwareConfiguration.Resources.StringStorePenDocumentFolderSelectionLabel;
		}

        private Calbelia.UI.Extensions.FolderSelectionControl m_folderSelection;
        public ComboBoxWithText m_creationFileNamingComboBoxWithSample;
        private System.Windows.Forms.Panel m_panelBase;
        private ComboBoxWithText m_ungroupingFileNamingComboBoxWithSample;
        private ComboBoxWithText m_pageSizeComboBox;
        private System.Windows.Forms.Label m_labelNewFileNameFormat;
        private System.Windows.Forms.Label m_labelUngroupFileNameFormat;
        private System.Windows.Forms.Label m_labelDefaultBlankPageSize;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private Calbelia.UI.Extensions.CheckBoxWithLink m_checkBoxUpdatePenFilesInSubfolders;
        private Calbelia.UI.Extensions.CheckBoxWithLink m_checkBoxLaunchOrganizerAfterDownload;
        private Calbelia.UI.Extensions.CheckBoxWithLink m_checkBoxSearchForIoTags;
        private Calbelia.UI.Extensions.CheckBoxWithLink m_checkBoxEnableHwrAtDownload;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Overridden methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
         protected override void OnLoad(System.EventArgs e)
         {
            base.OnLoad( e );
            // Raised after base.OnLoad, so the child controls exist and Load subscribers have
            // already run when listeners fill in stored values.
            NotifyLoadConfig();
         }

		#endregion Overridden methods

		private void NotifyLoadConfig()
		{
			// An event with no subscribers is null, so raising it unchecked would throw.
			if(LoadConfig!= null)
			{
				this.LoadConfig(this, System.EventArgs.Empty);
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileDownloadView));
			this.m_panelBase = new System.Windows.Forms.Panel();
			this.m_checkBoxUpdatePenFilesInSubfolders = new Calbelia.UI.Extensions.CheckBoxWithLink();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_checkBoxEnableHwrAtDownload = new Calbelia.UI.Extensions.CheckBoxWithLink();
			this.m_checkBoxSearchForIoTags = new Calbelia.UI.Extensions.CheckBoxWithLink();
			this.m_checkBoxLaunchOrganizerAfterDownload = new Calbelia.UI.Extensions.CheckBoxWithLink();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_labelUngroupFileNameFormat = new System.Windows.Forms.Label();
			this.m_labelNewFileNameFormat = new System.Windows.Forms.Label();
			this.m_ungroupingFileNamingComboBoxWithSample = new Calbelia.Pen.SoftwareConfiguration.ComboBoxWithText();
			this.m_labelDefaultBlankPageSize = new System.Windows.Forms.Label();
			this.m_pageSizeComboBox = new Calbelia.Pen.SoftwareConfiguration.ComboBoxWithText();
			this.m_creationFileNamingComboBoxWithSample = new Calbelia.Pen.SoftwareConfiguration.ComboBoxWithText();
			this.m_folderSelection = new Calbelia.UI.Extensions.FolderSelectionControl();
			this.m_panelBase.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_panelBase
			// 
			resources.ApplyResources(this.m_panelBase, "m_panelBase");
			this.m_panelBase.CausesValidation = false;
			this.m_panelBase.Controls.Add(this.m_checkBoxUpdatePenFilesInSubfolders);
			this.m_panelBase.Controls.Add(this.groupBox2);
			this.m_panelBase.Controls.Add(this.groupBox1);
			this.m_panelBase.Controls.Add(this.m_folderSelection);
			this.m_panelBase.Name = "m_panelBase";
			// 
			// m_checkBoxUpdatePenFilesInSubfolders
			// 
			resources.ApplyResources(this.m_checkBoxUpdatePenFilesInSubfolders, "m_checkBoxUpdatePenFilesInSubfolders");
			this.m_checkBoxUpdatePenFilesInSubfolders.Name = "m_checkBoxUpdatePenFilesInSubfolders";
			this.m_checkBoxUpdatePenFilesInSubfolders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelUpdatePenFilesInSubfoldersLinkClicked);
			this.m_checkBoxUpdatePenFilesInSubfolders.CheckedChanged += new System.EventHandler(this.OnCheckBoxUpdatePenFilesInSubfoldersChanged);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.CausesValidation = false;
			this.groupBox2.Controls.Add(this.m_checkBoxEnableHwrAtDownload);
			this.groupBox2.Controls.Add(this.m_checkBoxSearchForIoTags);
			this.groupBox2.Controls.Add(this.m_checkBoxLaunchOrganizerAfterDownload);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// m_checkBoxEnableHwrAtDownload
			// 
			resources.ApplyResources(this.m_checkBoxEnableHwrAtDownload, "m_checkBoxEnableHwrAtDownload");
			this.m_checkBoxEnableHwrAtDownload.Name = "m_checkBoxEnableHwrAtDownload";
			this.m_checkBoxEnableHwrAtDownload.CheckedChanged += new System.EventHandler(this.OnCheckBoxDisableHwrChanged);
			// 
			// m_checkBoxSearchForIoTags
			// 
			resources.ApplyResources(this.m_checkBoxSearchForIoTags, "m_checkBoxSearchForIoTags");
			this.m_checkBoxSearchForIoTags.Name = "m_checkBoxSearchForIoTags";
			this.m_checkBoxSearchForIoTags.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelSearchForIoTagsLinkClicked);
			this.m_checkBoxSearchForIoTags.CheckedChanged += new System.EventHandler(this.OnCheckBoxSearchForIoTagsChanged);
			// 
			// m_checkBoxLaunchOrganizerAfterDownload
			// 
			resources.ApplyResources(this.m_checkBoxLaunchOrganizerAfterDownload, "m_checkBoxLaunchOrganizerAfterDownload");
			this.m_checkBoxLaunchOrganizerAfterDownload.Name = "m_checkBoxLaunchOrganizerAfterDownload";
			this.m_checkBoxLaunchOrganizerAfterDownload.CheckedChanged += new System.EventHandler(this.OnCheckBoxPreventOrganizerFromLaunchingChanged);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.CausesValidation = false;
			this.groupBox1.Controls.Add(this.m_labelUngroupFileNameFormat);
			this.groupBox1.Controls.Add(this.m_labelNewFileNameFormat);
			this.groupBox1.Controls.Add(this.m_ungroupingFileNamingComboBoxWithSample);
			this.groupBox1.Controls.Add(this.m_labelDefaultBlankPageSize);
			this.groupBox1.Controls.Add(this.m_pageSizeComboBox);
			this.groupBox1.Controls.Add(this.m_creationFileNamingComboBoxWithSample);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// m_labelUngroupFileNameFormat
			// 
			resources.ApplyResources(this.m_labelUngroupFileNameFormat, "m_labelUngroupFileNameFormat");
			this.m_labelUngroupFileNameFormat.CausesValidation = false;
			this.m_labelUngroupFileNameFormat.Name = "m_labelUngroupFileNameFormat";
			// 
			// m_labelNewFileNameFormat
			// 
			resources.ApplyResources(this.m_labelNewFileNameFormat, "m_labelNewFileNameFormat");
			this.m_labelNewFileNameFormat.CausesValidation = false;
			this.m_labelNewFileNameFormat.Name = "m_labelNewFileNameFormat";
			// 
			// m_ungroupingFileNamingComboBoxWithSample
			// 
			resources.ApplyResources(this.m_ungroupingFileNamingComboBoxWithSample, "m_ungroupingFileNamingComboBoxWithSample");
			this.m_ungroupingFileNamingComboBoxWithSample.CausesValidation = false;
			this.m_ungroupingFileNamingComboBoxWithSample.Name = "m_ungroupingFileNamingComboBoxWithSample";
			this.m_ungroupingFileNamingComboBoxWithSample.SelectionChanged += new System.EventHandler(this.OnUngroupingFileNamingComboBoxSelectionChanged);
			// 
			// m_labelDefaultBlankPageSize
			// 
			resources.ApplyResources(this.m_labelDefaultBlankPageSize, "m_labelDefaultBlankPageSize");
			this.m_labelDefaultBlankPageSize.CausesValidation = false;
			this.m_labelDefaultBlankPageSize.Name = "m_labelDefaultBlankPageSize";
			// 
			// m_pageSizeComboBox
			// 
			resources.ApplyResources(this.m_pageSizeComboBox, "m_pageSizeComboBox");
			this.m_pageSizeComboBox.CausesValidation = false;
			this.m_pageSizeComboBox.Name = "m_pageSizeComboBox";
			this.m_pageSizeComboBox.SelectionChanged += new System.EventHandler(this.OnDefaultPageSizeComboBoxSelectionChanged);
			// 
			// m_creationFileNamingComboBoxWithSample
			// 
			resources.ApplyResources(this.m_creationFileNamingComboBoxWithSample, "m_creationFileNamingComboBoxWithSample");
			this.m_creationFileNamingComboBoxWithSample.CausesValidation = false;
			this.m_creationFileNamingComboBoxWithSample.Name = "m_creationFileNamingComboBoxWithSample";
			this.m_creationFileNamingComboBoxWithSample.SelectionChanged += new System.EventHandler(this.OnCreationFileNamingComboBoxSelectionChanged);
			// 
			// m_folderSelection
			// 
			resources.ApplyResources(this.m_folderSelection, "m_folderSelection");
			this.m_folderSelection.LabelText = resources.GetString("m_folderSelection.LabelText");
			this.m_folderSelection.Name = "m_folderSelection";
			this.m_folderSelection.ReadOnly = false;
			this.m_folderSelection.Validating += new System.ComponentModel.CancelEventHandler(this.OnFolderSelectionValidating);
			this.m_folderSelection.FolderChanged += new System.EventHandler(this.OnFolderSelectionFolderChanged);
			// 
			// FileDownloadView
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_panelBase);
			this.Name = "FileDownloadView";
			this.m_panelBase.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code

		#region IConfigurationModuleView Members
		/// <summary>
		/// Only stored and returned; stays null until a host assigns it.
		/// </summary>
		private string m_title = null;

		public string Title
		{
			get
			{
				return m_title;
			}
			set
			{
				m_title = value;
			}
		}

		public UserControl Control
		{
			get
			{
				// The view is its own control, so the host places this instance directly.
				return this;	}
		}

		public event EventHandler SettingsChanged;

		public event EventHandler LoadConfig;

		#endregion IConfigurationModuleView Members

		#region IFileDownloadSoftwareConfiguration Members

		public string DefaultPenDocumentFolder
		{
			set
			{
				// The folder is stored twice: InitialFolder is the value the Validating handler
				// falls back to when the user types a bad path.
				m_folderSelection.Folder = value;
                m_folderSelection.InitialFolder = value;
			}
			get
			{
				return m_folderSelection.Folder;
			}
		}

		public Calbelia.Pen.Ink.Download.FileNamingMode CreationFileNaming
		{
			set
			{
				// Combo items carry their value as uint, so enums are cast to uint going in and
				// cast back coming out of SelectedValue.
				m_creationFileNamingComboBoxWithSample.SelectedValue = (uint)value;
			}
			get
			{
				return (Calbelia.Pen.Ink.Download.FileNamingMode)m_creationFileNamingComboBoxWithSample.SelectedValue;
			}
		}

        public int UngroupFileNaming
        {
            set
            {
                m_ungroupingFileNamingComboBoxWithSample.SelectedValue = (uint)value;
            }
            get
            {
                // The items are built from Organizer.FileNamingMode values, but this property
                // exposes them as int, converting through uint both ways.
                return (int)m_ungroupingFileNamingComboBoxWithSample.SelectedValue;
            }
        }

		public int PageSize
		{
			set
			{
				// Same uint round trip as the naming combos; the values come from Editor.PageSize
				// through AddBlankPageSize.
				m_pageSizeComboBox.SelectedValue = (uint)value;
			}
			get
			{
				return (int)m_pageSizeComboBox.SelectedValue;
			}
		}

		public bool UpdatePenFilesInSubfolders
		{
			set
			{
				m_checkBoxUpdatePenFilesInSubfolders.Checked = value;
			}
			get
			{
				return m_checkBoxUpdatePenFilesInSubfolders.Checked;
			}
		}

        public bool LaunchOrganizerAfterDownload
        {
            set
            {
                m_checkBoxLaunchOrganizerAfterDownload.Checked = value;
            }
            get
            {
                return m_checkBoxLaunchOrganizerAfterDownload.Checked;
            }
        }

		public bool SearchForIoTags
		{
			set
			{
				m_checkBoxSearchForIoTags.Checked = value;
			}
			get
			{
				return m_checkBoxSearchForIoTags.Checked;
			}
		}

		public bool EnableHandwrittingRecognitionAtDownload
		{
			set
			{
				m_checkBoxEnableHwrAtDownload.Checked = value;
			}
			get
			{
				return m_checkBoxEnableHwrAtDownload.Checked;
			}
		}

		public void AddCreationFileNamingPattern(Calbelia.Pen.Ink.Download.FileNamingMode patternValue, string pattern, string sample)
		{
			// Each item pairs the enum value, cast to uint, with the pattern text and a sample
			// shown beside it; the property getters read that uint back.
			ComboBoxWithSampleItem item = new ComboBoxWithSampleItem((uint)patternValue, pattern, sample);
			m_creationFileNamingComboBoxWithSample.Add(item);

		}

         public void AddUngroupingFileNamingPattern(Calbelia.Pen.Organizer.FileNamingMode patternValue, string pattern, string sample)
		{
			ComboBoxWithSampleItem item = new ComboBoxWithSampleItem((uint)patternValue, pattern, sample);
			m_ungroupingFileNamingComboBoxWithSample.Add(item);
		}


		public void AddBlankPageSize(Calbelia.Pen.Editor.PageSize patternValue, string pattern, string sample)
		{
			ComboBoxWithSampleItem item = new ComboBoxWithSampleItem((uint)patternValue, pattern, sample);
			m_pageSizeComboBox.Add(item);
		}

		#endregion IFileDownloadSoftwareConfiguration Members


		#region Events Handling

		/// <summary>
		/// Each edit handler in this region does nothing except raise SettingsChanged, so the host
		/// learns of any change without knowing which control changed.
		/// </summary>
		private void OnCreationFileNamingComboBoxSelectionChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnUngroupingFileNamingComboBoxSelectionChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnDefaultPageSizeComboBoxSelectionChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnFolderSelectionFolderChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnCheckBoxUpdatePenFilesInSubfoldersChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		/// <summary>
		/// Wired to the launch-organizer checkbox's CheckedChanged.
		/// </summary>
		private void OnCheckBoxPreventOrganizerFromLaunchingChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnCheckBoxSearchForIoTagsChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		/// <summary>
		/// Wired to the enable-recognition checkbox's CheckedChanged.
		/// </summary>
		private void OnCheckBoxDisableHwrChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnLinkLabelUpdatePenFilesInSubfoldersLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            // Opens the configured help file at the topic page for file settings, with this
            // control as the dialog parent.
            System.Windows.Forms.Help.ShowHelp(this, Calbelia.Pen.Configuration.HelpFilePath, "/html/config_file_settings.htm");
        }

		private void OnLinkLabelSearchForIoTagsLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            System.Windows.Forms.Help.ShowHelp(this, Calbelia.Pen.Configuration.HelpFilePath, "/html/iotags_overview.htm");
		}

		/// <summary>
		/// Runs when focus leaves the folder control. A rejected path shows an error, restores the
		/// initial folder and cancels validation so focus stays in the folder control.
		/// </summary>
		private void OnFolderSelectionValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            string folderName = m_folderSelection.Folder;
            // Existence is checked before access rights, so a missing folder always gets the
            // not-found message rather than the access message.
            if (!System.IO.Directory.Exists(folderName)) 
            {
                // The dialog title is taken from the fourth ancestor's Text, so the control must
                // sit at least four levels deep in its host or this line throws.
                string messageBoxTitle = this.Parent.Parent.Parent.Parent.Text;
                // The framework's path-not-found wording, kept under the framework's key in this
                // project's strings (Mono's core library has no such resources).
                System.Windows.Forms.MessageBox.Show(this, String.Format(Calbelia.Pen.SoftwareConfiguration.Resources.Base.GetString("IO.PathNotFound_Path"), m_folderSelection.Folder), messageBoxTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                // Reverts to the last value set through DefaultPenDocumentFolder rather than
                // leaving the bad path in the box.
                m_folderSelection.Folder = m_folderSelection.InitialFolder;
                // Cancelling keeps focus in the folder control until the value is valid.
                e.Cancel = true;
                return;
            }

            // Reached only for an existing folder; it catches folders that exist but cannot be
            // accessed, and the failure path mirrors the one above.
            if(Calbelia.IO.FileServices.IsAccessRefused(folderName))
            {
                string messageBoxTitle = this.Parent.Parent.Parent.Parent.Text;
                System.Windows.Forms.MessageBox.Show(this, String.Format(Calbelia.Pen.SoftwareConfiguration.Resources.Base.GetString("UnauthorizedAccess_IODenied_Path"), m_folderSelection.Folder), messageBoxTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                 m_folderSelection.Folder = m_folderSelection.InitialFolder;
                 e.Cancel = true;
                 return;
             }
           
		}

		#endregion Events Handling


		/// <summary>
		/// Shared by every edit handler; it sends this control as sender and empty event args.
		/// </summary>
		private void NotifySettingsChanged()
		{
			if(SettingsChanged != null)
			{
				this.SettingsChanged(this, System.EventArgs.Empty);
			}
		}
	}
}
