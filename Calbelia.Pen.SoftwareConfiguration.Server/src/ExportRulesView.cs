/*
 * A WinForms control for editing export settings: the image format and resolution, the action
 * assigned to each activity by the download rules, and the advanced shortcut and text-export
 * options. Every combo box selection change, confirmed rule edit, restore and confirmed
 * advanced-dialog change goes through NotifySettingsChanged, which raises SettingsChanged for the
 * host. OnLoad raises LoadConfig so the host can push stored values back in through the public
 * properties. The activity list is rebuilt from the rules object's ValidatedRules whenever the
 * candidate rules are replaced.
 */
using System;
using System.Resources;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using Calbelia.Pen.Export;
using Calbelia.Pen.Ink.Download;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Serves both as the configuration view shown by the host and as the settings surface it reads
	/// and writes. The image combo boxes hold ComboBoxItem entries whose Value is the enum cast to
	/// uint.
	/// </summary>
	public class ExportRulesView : UserControl, IExportRulesSoftwareConfiguration, IConfigurationModuleView
	{
		private System.Windows.Forms.ComboBox m_imageResolutionComboBox;
		private System.Windows.Forms.Label m_imageResolutionLabel;
		private System.Windows.Forms.ComboBox m_imageFormatComboBox;
		private System.Windows.Forms.Label m_imageFormatLabel;
		private System.Windows.Forms.ComboBox m_calendarComboBox;
		private System.Windows.Forms.Label m_calendarLabel;
		private System.Windows.Forms.ComboBox m_toDoComboBox;
		private System.Windows.Forms.Label m_toDoLabel;
		private System.Windows.Forms.ComboBox m_emailComboBox;
		private System.Windows.Forms.Label m_emailLabel;
		private System.Windows.Forms.GroupBox m_groupBoxExportingImage;
		private System.Windows.Forms.Panel m_panelExportView;
		private System.Windows.Forms.GroupBox m_groupBoxExportApplication;
		private System.Windows.Forms.Button m_buttonAdvanced;
		private System.Windows.Forms.GroupBox m_groupBoxExport;
		private System.Windows.Forms.Button m_buttonRestoreDefaultImages;
		private System.Windows.Forms.Label m_labelAction;
		private System.Windows.Forms.Button m_buttonRestoreDefaultActions;
		private System.Windows.Forms.Button m_buttonEditActivity;
		private System.Windows.Forms.ColumnHeader m_columnHeaderActivities;
		private System.Windows.Forms.ColumnHeader m_columnHeaderActions;
		private System.Windows.Forms.ListView m_listViewActivities;

		// Variables members
		private IDownloadRules m_downloadRules;
		/// <summary>
		/// Held only to pass into AdvancedSettingsDialog and to take back from it; this control
		/// never reads its contents.
		/// </summary>
		private StringCollection[] m_shortcuts;
		private bool m_exportAsText;

		// Title
		string m_title;

		// Events members
		private System.EventHandler m_loadConfig;
		private System.EventHandler m_settingsChanged;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		#region Constructors

		/// <summary>
		/// downloadRules must not be null, because UpdateListViewActivities dereferences it right
		/// away. The items marked IsDefaultItem are the ones the restore-images button selects
		/// later.
		/// </summary>
		public ExportRulesView( IDownloadRules downloadRules)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Initialisations
			//
			m_downloadRules = downloadRules;
			// This must run after m_downloadRules is assigned, since it reads the validated rules
			// to fill the list.
			UpdateListViewActivities();

			m_imageResolutionComboBox.Items.Add( new Calbelia.UI.Extensions.ComboBoxItem( (uint)ImageResolutionEnum.Resolution72, Resources.StringImageResolution72));
			// Set default item
			Calbelia.UI.Extensions.ComboBoxItem itemResolution = new Calbelia.UI.Extensions.ComboBoxItem( (uint)ImageResolutionEnum.Resolution100, Resources.StringImageResolution100);
			// 100 is the default resolution that the restore button brings back.
			itemResolution.IsDefaultItem = true;
			m_imageResolutionComboBox.Items.Add( itemResolution);
			m_imageResolutionComboBox.Items.Add( new Calbelia.UI.Extensions.ComboBoxItem( (uint)ImageResolutionEnum.Resolution150, Resources.StringImageResolution150));
			m_imageResolutionComboBox.Items.Add( new Calbelia.UI.Extensions.ComboBoxItem( (uint)ImageResolutionEnum.Resolution300, Resources.StringImageResolution300));
			
			m_imageFormatComboBox.Items.Add( new Calbelia.UI.Extensions.ComboBoxItem( (uint)ImageExportFormats.Bmp, Resources.StringImageFormatBmp));
			m_imageFormatComboBox.Items.Add( new Calbelia.UI.Extensions.ComboBoxItem( (uint)ImageExportFormats.Emf, Resources.StringImageFormatEmf));
			// Set default item
			Calbelia.UI.Extensions.ComboBoxItem itemFormat = new Calbelia.UI.Extensions.ComboBoxItem( (uint)ImageExportFormats.Gif, Resources.StringImageFormatGif);
			// Gif is the default format that the restore button brings back.
			itemFormat.IsDefaultItem = true;
			m_imageFormatComboBox.Items.Add( itemFormat);
			m_imageFormatComboBox.Items.Add( new Calbelia.UI.Extensions.ComboBoxItem( (uint)ImageExportFormats.Jpeg, Resources.StringImageFormatJpeg));
			m_imageFormatComboBox.Items.Add( new Calbelia.UI.Extensions.ComboBoxItem( (uint)ImageExportFormats.Png, Resources.StringImageFormatPng));
			m_imageFormatComboBox.Items.Add( new Calbelia.UI.Extensions.ComboBoxItem( (uint)ImageExportFormats.Tiff, Resources.StringImageFormatTiff));
		}

		#endregion Constructors

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExportRulesView));
			this.m_panelExportView = new System.Windows.Forms.Panel();
			this.m_groupBoxExport = new System.Windows.Forms.GroupBox();
			this.m_buttonEditActivity = new System.Windows.Forms.Button();
			this.m_listViewActivities = new System.Windows.Forms.ListView();
			this.m_columnHeaderActivities = new System.Windows.Forms.ColumnHeader();
			this.m_columnHeaderActions = new System.Windows.Forms.ColumnHeader();
			this.m_labelAction = new System.Windows.Forms.Label();
			this.m_buttonRestoreDefaultActions = new System.Windows.Forms.Button();
			this.m_groupBoxExportingImage = new System.Windows.Forms.GroupBox();
			this.m_imageFormatLabel = new System.Windows.Forms.Label();
			this.m_imageResolutionComboBox = new System.Windows.Forms.ComboBox();
			this.m_imageResolutionLabel = new System.Windows.Forms.Label();
			this.m_imageFormatComboBox = new System.Windows.Forms.ComboBox();
			this.m_buttonRestoreDefaultImages = new System.Windows.Forms.Button();
			this.m_groupBoxExportApplication = new System.Windows.Forms.GroupBox();
			this.m_buttonAdvanced = new System.Windows.Forms.Button();
			this.m_emailLabel = new System.Windows.Forms.Label();
			this.m_toDoLabel = new System.Windows.Forms.Label();
			this.m_calendarLabel = new System.Windows.Forms.Label();
			this.m_emailComboBox = new System.Windows.Forms.ComboBox();
			this.m_toDoComboBox = new System.Windows.Forms.ComboBox();
			this.m_calendarComboBox = new System.Windows.Forms.ComboBox();
			this.m_panelExportView.SuspendLayout();
			this.m_groupBoxExport.SuspendLayout();
			this.m_groupBoxExportingImage.SuspendLayout();
			this.m_groupBoxExportApplication.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_panelExportView
			// 
			this.m_panelExportView.AccessibleDescription = resources.GetString("m_panelExportView.AccessibleDescription");
			this.m_panelExportView.AccessibleName = resources.GetString("m_panelExportView.AccessibleName");
			this.m_panelExportView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelExportView.Anchor")));
			this.m_panelExportView.AutoScroll = ((bool)(resources.GetObject("m_panelExportView.AutoScroll")));
			this.m_panelExportView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelExportView.AutoScrollMargin")));
			this.m_panelExportView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelExportView.AutoScrollMinSize")));
			this.m_panelExportView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelExportView.BackgroundImage")));
			this.m_panelExportView.Controls.Add(this.m_groupBoxExport);
			this.m_panelExportView.Controls.Add(this.m_groupBoxExportingImage);
			this.m_panelExportView.Controls.Add(this.m_groupBoxExportApplication);
			this.m_panelExportView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelExportView.Dock")));
			this.m_panelExportView.Enabled = ((bool)(resources.GetObject("m_panelExportView.Enabled")));
			this.m_panelExportView.Font = ((System.Drawing.Font)(resources.GetObject("m_panelExportView.Font")));
			this.m_panelExportView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelExportView.ImeMode")));
			this.m_panelExportView.Location = ((System.Drawing.Point)(resources.GetObject("m_panelExportView.Location")));
			this.m_panelExportView.Name = "m_panelExportView";
			this.m_panelExportView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelExportView.RightToLeft")));
			this.m_panelExportView.Size = ((System.Drawing.Size)(resources.GetObject("m_panelExportView.Size")));
			this.m_panelExportView.TabIndex = ((int)(resources.GetObject("m_panelExportView.TabIndex")));
			this.m_panelExportView.Text = resources.GetString("m_panelExportView.Text");
			this.m_panelExportView.Visible = ((bool)(resources.GetObject("m_panelExportView.Visible")));
			// 
			// m_groupBoxExport
			// 
			this.m_groupBoxExport.AccessibleDescription = resources.GetString("m_groupBoxExport.AccessibleDescription");
			this.m_groupBoxExport.AccessibleName = resources.GetString("m_groupBoxExport.AccessibleName");
			this.m_groupBoxExport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxExport.Anchor")));
			this.m_groupBoxExport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxExport.BackgroundImage")));
			this.m_groupBoxExport.Controls.Add(this.m_buttonEditActivity);
			this.m_groupBoxExport.Controls.Add(this.m_listViewActivities);
			this.m_groupBoxExport.Controls.Add(this.m_labelAction);
			this.m_groupBoxExport.Controls.Add(this.m_buttonRestoreDefaultActions);
			this.m_groupBoxExport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxExport.Dock")));
			this.m_groupBoxExport.Enabled = ((bool)(resources.GetObject("m_groupBoxExport.Enabled")));
			this.m_groupBoxExport.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxExport.Font")));
			this.m_groupBoxExport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxExport.ImeMode")));
			this.m_groupBoxExport.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxExport.Location")));
			this.m_groupBoxExport.Name = "m_groupBoxExport";
			this.m_groupBoxExport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxExport.RightToLeft")));
			this.m_groupBoxExport.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxExport.Size")));
			this.m_groupBoxExport.TabIndex = ((int)(resources.GetObject("m_groupBoxExport.TabIndex")));
			this.m_groupBoxExport.TabStop = false;
			this.m_groupBoxExport.Text = resources.GetString("m_groupBoxExport.Text");
			this.m_groupBoxExport.Visible = ((bool)(resources.GetObject("m_groupBoxExport.Visible")));
			// 
			// m_buttonEditActivity
			// 
			this.m_buttonEditActivity.AccessibleDescription = resources.GetString("m_buttonEditActivity.AccessibleDescription");
			this.m_buttonEditActivity.AccessibleName = resources.GetString("m_buttonEditActivity.AccessibleName");
			this.m_buttonEditActivity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonEditActivity.Anchor")));
			this.m_buttonEditActivity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonEditActivity.BackgroundImage")));
			this.m_buttonEditActivity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonEditActivity.Dock")));
			this.m_buttonEditActivity.Enabled = ((bool)(resources.GetObject("m_buttonEditActivity.Enabled")));
			this.m_buttonEditActivity.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonEditActivity.FlatStyle")));
			this.m_buttonEditActivity.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonEditActivity.Font")));
			this.m_buttonEditActivity.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonEditActivity.Image")));
			this.m_buttonEditActivity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonEditActivity.ImageAlign")));
			this.m_buttonEditActivity.ImageIndex = ((int)(resources.GetObject("m_buttonEditActivity.ImageIndex")));
			this.m_buttonEditActivity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonEditActivity.ImeMode")));
			this.m_buttonEditActivity.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonEditActivity.Location")));
			this.m_buttonEditActivity.Name = "m_buttonEditActivity";
			this.m_buttonEditActivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonEditActivity.RightToLeft")));
			this.m_buttonEditActivity.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonEditActivity.Size")));
			this.m_buttonEditActivity.TabIndex = ((int)(resources.GetObject("m_buttonEditActivity.TabIndex")));
			this.m_buttonEditActivity.Text = resources.GetString("m_buttonEditActivity.Text");
			this.m_buttonEditActivity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonEditActivity.TextAlign")));
			this.m_buttonEditActivity.Visible = ((bool)(resources.GetObject("m_buttonEditActivity.Visible")));
			this.m_buttonEditActivity.Click += new System.EventHandler(this.OnButtonEditActivityClick);
			// 
			// m_listViewActivities
			// 
			this.m_listViewActivities.AccessibleDescription = resources.GetString("m_listViewActivities.AccessibleDescription");
			this.m_listViewActivities.AccessibleName = resources.GetString("m_listViewActivities.AccessibleName");
			this.m_listViewActivities.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_listViewActivities.Alignment")));
			this.m_listViewActivities.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_listViewActivities.Anchor")));
			this.m_listViewActivities.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_listViewActivities.BackgroundImage")));
			this.m_listViewActivities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									this.m_columnHeaderActivities,
																									this.m_columnHeaderActions});
			this.m_listViewActivities.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_listViewActivities.Dock")));
			this.m_listViewActivities.Enabled = ((bool)(resources.GetObject("m_listViewActivities.Enabled")));
			this.m_listViewActivities.Font = ((System.Drawing.Font)(resources.GetObject("m_listViewActivities.Font")));
			this.m_listViewActivities.FullRowSelect = true;
			this.m_listViewActivities.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_listViewActivities.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_listViewActivities.ImeMode")));
			this.m_listViewActivities.LabelWrap = ((bool)(resources.GetObject("m_listViewActivities.LabelWrap")));
			this.m_listViewActivities.Location = ((System.Drawing.Point)(resources.GetObject("m_listViewActivities.Location")));
			this.m_listViewActivities.Name = "m_listViewActivities";
			this.m_listViewActivities.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_listViewActivities.RightToLeft")));
			this.m_listViewActivities.Size = ((System.Drawing.Size)(resources.GetObject("m_listViewActivities.Size")));
			this.m_listViewActivities.TabIndex = ((int)(resources.GetObject("m_listViewActivities.TabIndex")));
			this.m_listViewActivities.Text = resources.GetString("m_listViewActivities.Text");
			this.m_listViewActivities.View = System.Windows.Forms.View.Details;
			this.m_listViewActivities.Visible = ((bool)(resources.GetObject("m_listViewActivities.Visible")));
			// 
			// m_columnHeaderActivities
			// 
			this.m_columnHeaderActivities.Text = resources.GetString("m_columnHeaderActivities.Text");
			this.m_columnHeaderActivities.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnHeaderActivities.TextAlign")));
			this.m_columnHeaderActivities.Width = ((int)(resources.GetObject("m_columnHeaderActivities.Width")));
			// 
			// m_columnHeaderActions
			// 
			this.m_columnHeaderActions.Text = resources.GetString("m_columnHeaderActions.Text");
			this.m_columnHeaderActions.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnHeaderActions.TextAlign")));
			this.m_columnHeaderActions.Width = ((int)(resources.GetObject("m_columnHeaderActions.Width")));
			// 
			// m_labelAction
			// 
			this.m_labelAction.AccessibleDescription = resources.GetString("m_labelAction.AccessibleDescription");
			this.m_labelAction.AccessibleName = resources.GetString("m_labelAction.AccessibleName");
			this.m_labelAction.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelAction.Anchor")));
			this.m_labelAction.AutoSize = ((bool)(resources.GetObject("m_labelAction.AutoSize")));
			this.m_labelAction.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelAction.Dock")));
			this.m_labelAction.Enabled = ((bool)(resources.GetObject("m_labelAction.Enabled")));
			this.m_labelAction.Font = ((System.Drawing.Font)(resources.GetObject("m_labelAction.Font")));
			this.m_labelAction.Image = ((System.Drawing.Image)(resources.GetObject("m_labelAction.Image")));
			this.m_labelAction.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelAction.ImageAlign")));
			this.m_labelAction.ImageIndex = ((int)(resources.GetObject("m_labelAction.ImageIndex")));
			this.m_labelAction.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelAction.ImeMode")));
			this.m_labelAction.Location = ((System.Drawing.Point)(resources.GetObject("m_labelAction.Location")));
			this.m_labelAction.Name = "m_labelAction";
			this.m_labelAction.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelAction.RightToLeft")));
			this.m_labelAction.Size = ((System.Drawing.Size)(resources.GetObject("m_labelAction.Size")));
			this.m_labelAction.TabIndex = ((int)(resources.GetObject("m_labelAction.TabIndex")));
			this.m_labelAction.Text = resources.GetString("m_labelAction.Text");
			this.m_labelAction.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelAction.TextAlign")));
			this.m_labelAction.Visible = ((bool)(resources.GetObject("m_labelAction.Visible")));
			// 
			// m_buttonRestoreDefaultActions
			// 
			this.m_buttonRestoreDefaultActions.AccessibleDescription = resources.GetString("m_buttonRestoreDefaultActions.AccessibleDescription");
			this.m_buttonRestoreDefaultActions.AccessibleName = resources.GetString("m_buttonRestoreDefaultActions.AccessibleName");
			this.m_buttonRestoreDefaultActions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonRestoreDefaultActions.Anchor")));
			this.m_buttonRestoreDefaultActions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonRestoreDefaultActions.BackgroundImage")));
			this.m_buttonRestoreDefaultActions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonRestoreDefaultActions.Dock")));
			this.m_buttonRestoreDefaultActions.Enabled = ((bool)(resources.GetObject("m_buttonRestoreDefaultActions.Enabled")));
			this.m_buttonRestoreDefaultActions.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonRestoreDefaultActions.FlatStyle")));
			this.m_buttonRestoreDefaultActions.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonRestoreDefaultActions.Font")));
			this.m_buttonRestoreDefaultActions.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonRestoreDefaultActions.Image")));
			this.m_buttonRestoreDefaultActions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonRestoreDefaultActions.ImageAlign")));
			this.m_buttonRestoreDefaultActions.ImageIndex = ((int)(resources.GetObject("m_buttonRestoreDefaultActions.ImageIndex")));
			this.m_buttonRestoreDefaultActions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonRestoreDefaultActions.ImeMode")));
			this.m_buttonRestoreDefaultActions.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonRestoreDefaultActions.Location")));
			this.m_buttonRestoreDefaultActions.Name = "m_buttonRestoreDefaultActions";
			this.m_buttonRestoreDefaultActions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonRestoreDefaultActions.RightToLeft")));
			this.m_buttonRestoreDefaultActions.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonRestoreDefaultActions.Size")));
			this.m_buttonRestoreDefaultActions.TabIndex = ((int)(resources.GetObject("m_buttonRestoreDefaultActions.TabIndex")));
			this.m_buttonRestoreDefaultActions.Text = resources.GetString("m_buttonRestoreDefaultActions.Text");
			this.m_buttonRestoreDefaultActions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonRestoreDefaultActions.TextAlign")));
			this.m_buttonRestoreDefaultActions.Visible = ((bool)(resources.GetObject("m_buttonRestoreDefaultActions.Visible")));
			this.m_buttonRestoreDefaultActions.Click += new System.EventHandler(this.OnButtonRestoreDefaultActionsClick);
			// 
			// m_groupBoxExportingImage
			// 
			this.m_groupBoxExportingImage.AccessibleDescription = resources.GetString("m_groupBoxExportingImage.AccessibleDescription");
			this.m_groupBoxExportingImage.AccessibleName = resources.GetString("m_groupBoxExportingImage.AccessibleName");
			this.m_groupBoxExportingImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxExportingImage.Anchor")));
			this.m_groupBoxExportingImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxExportingImage.BackgroundImage")));
			this.m_groupBoxExportingImage.Controls.Add(this.m_imageFormatLabel);
			this.m_groupBoxExportingImage.Controls.Add(this.m_imageResolutionComboBox);
			this.m_groupBoxExportingImage.Controls.Add(this.m_imageResolutionLabel);
			this.m_groupBoxExportingImage.Controls.Add(this.m_imageFormatComboBox);
			this.m_groupBoxExportingImage.Controls.Add(this.m_buttonRestoreDefaultImages);
			this.m_groupBoxExportingImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxExportingImage.Dock")));
			this.m_groupBoxExportingImage.Enabled = ((bool)(resources.GetObject("m_groupBoxExportingImage.Enabled")));
			this.m_groupBoxExportingImage.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxExportingImage.Font")));
			this.m_groupBoxExportingImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxExportingImage.ImeMode")));
			this.m_groupBoxExportingImage.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxExportingImage.Location")));
			this.m_groupBoxExportingImage.Name = "m_groupBoxExportingImage";
			this.m_groupBoxExportingImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxExportingImage.RightToLeft")));
			this.m_groupBoxExportingImage.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxExportingImage.Size")));
			this.m_groupBoxExportingImage.TabIndex = ((int)(resources.GetObject("m_groupBoxExportingImage.TabIndex")));
			this.m_groupBoxExportingImage.TabStop = false;
			this.m_groupBoxExportingImage.Text = resources.GetString("m_groupBoxExportingImage.Text");
			this.m_groupBoxExportingImage.Visible = ((bool)(resources.GetObject("m_groupBoxExportingImage.Visible")));
			// 
			// m_imageFormatLabel
			// 
			this.m_imageFormatLabel.AccessibleDescription = resources.GetString("m_imageFormatLabel.AccessibleDescription");
			this.m_imageFormatLabel.AccessibleName = resources.GetString("m_imageFormatLabel.AccessibleName");
			this.m_imageFormatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_imageFormatLabel.Anchor")));
			this.m_imageFormatLabel.AutoSize = ((bool)(resources.GetObject("m_imageFormatLabel.AutoSize")));
			this.m_imageFormatLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_imageFormatLabel.Dock")));
			this.m_imageFormatLabel.Enabled = ((bool)(resources.GetObject("m_imageFormatLabel.Enabled")));
			this.m_imageFormatLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_imageFormatLabel.Font")));
			this.m_imageFormatLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_imageFormatLabel.Image")));
			this.m_imageFormatLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_imageFormatLabel.ImageAlign")));
			this.m_imageFormatLabel.ImageIndex = ((int)(resources.GetObject("m_imageFormatLabel.ImageIndex")));
			this.m_imageFormatLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_imageFormatLabel.ImeMode")));
			this.m_imageFormatLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_imageFormatLabel.Location")));
			this.m_imageFormatLabel.Name = "m_imageFormatLabel";
			this.m_imageFormatLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_imageFormatLabel.RightToLeft")));
			this.m_imageFormatLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_imageFormatLabel.Size")));
			this.m_imageFormatLabel.TabIndex = ((int)(resources.GetObject("m_imageFormatLabel.TabIndex")));
			this.m_imageFormatLabel.Text = resources.GetString("m_imageFormatLabel.Text");
			this.m_imageFormatLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_imageFormatLabel.TextAlign")));
			this.m_imageFormatLabel.Visible = ((bool)(resources.GetObject("m_imageFormatLabel.Visible")));
			// 
			// m_imageResolutionComboBox
			// 
			this.m_imageResolutionComboBox.AccessibleDescription = resources.GetString("m_imageResolutionComboBox.AccessibleDescription");
			this.m_imageResolutionComboBox.AccessibleName = resources.GetString("m_imageResolutionComboBox.AccessibleName");
			this.m_imageResolutionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_imageResolutionComboBox.Anchor")));
			this.m_imageResolutionComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_imageResolutionComboBox.BackgroundImage")));
			this.m_imageResolutionComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_imageResolutionComboBox.Dock")));
			this.m_imageResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_imageResolutionComboBox.Enabled = ((bool)(resources.GetObject("m_imageResolutionComboBox.Enabled")));
			this.m_imageResolutionComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_imageResolutionComboBox.Font")));
			this.m_imageResolutionComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_imageResolutionComboBox.ImeMode")));
			this.m_imageResolutionComboBox.IntegralHeight = ((bool)(resources.GetObject("m_imageResolutionComboBox.IntegralHeight")));
			this.m_imageResolutionComboBox.ItemHeight = ((int)(resources.GetObject("m_imageResolutionComboBox.ItemHeight")));
			this.m_imageResolutionComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_imageResolutionComboBox.Location")));
			this.m_imageResolutionComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_imageResolutionComboBox.MaxDropDownItems")));
			this.m_imageResolutionComboBox.MaxLength = ((int)(resources.GetObject("m_imageResolutionComboBox.MaxLength")));
			this.m_imageResolutionComboBox.Name = "m_imageResolutionComboBox";
			this.m_imageResolutionComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_imageResolutionComboBox.RightToLeft")));
			this.m_imageResolutionComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_imageResolutionComboBox.Size")));
			this.m_imageResolutionComboBox.TabIndex = ((int)(resources.GetObject("m_imageResolutionComboBox.TabIndex")));
			this.m_imageResolutionComboBox.Text = resources.GetString("m_imageResolutionComboBox.Text");
			this.m_imageResolutionComboBox.Visible = ((bool)(resources.GetObject("m_imageResolutionComboBox.Visible")));
			this.m_imageResolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnImageResolutionComboBoxSelectedIndexChanged);
			// 
			// m_imageResolutionLabel
			// 
			this.m_imageResolutionLabel.AccessibleDescription = resources.GetString("m_imageResolutionLabel.AccessibleDescription");
			this.m_imageResolutionLabel.AccessibleName = resources.GetString("m_imageResolutionLabel.AccessibleName");
			this.m_imageResolutionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_imageResolutionLabel.Anchor")));
			this.m_imageResolutionLabel.AutoSize = ((bool)(resources.GetObject("m_imageResolutionLabel.AutoSize")));
			this.m_imageResolutionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_imageResolutionLabel.Dock")));
			this.m_imageResolutionLabel.Enabled = ((bool)(resources.GetObject("m_imageResolutionLabel.Enabled")));
			this.m_imageResolutionLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_imageResolutionLabel.Font")));
			this.m_imageResolutionLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_imageResolutionLabel.Image")));
			this.m_imageResolutionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_imageResolutionLabel.ImageAlign")));
			this.m_imageResolutionLabel.ImageIndex = ((int)(resources.GetObject("m_imageResolutionLabel.ImageIndex")));
			this.m_imageResolutionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_imageResolutionLabel.ImeMode")));
			this.m_imageResolutionLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_imageResolutionLabel.Location")));
			this.m_imageResolutionLabel.Name = "m_imageResolutionLabel";
			this.m_imageResolutionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_imageResolutionLabel.RightToLeft")));
			this.m_imageResolutionLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_imageResolutionLabel.Size")));
			this.m_imageResolutionLabel.TabIndex = ((int)(resources.GetObject("m_imageResolutionLabel.TabIndex")));
			this.m_imageResolutionLabel.Text = resources.GetString("m_imageResolutionLabel.Text");
			this.m_imageResolutionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_imageResolutionLabel.TextAlign")));
			this.m_imageResolutionLabel.Visible = ((bool)(resources.GetObject("m_imageResolutionLabel.Visible")));
			// 
			// m_imageFormatComboBox
			// 
			this.m_imageFormatComboBox.AccessibleDescription = resources.GetString("m_imageFormatComboBox.AccessibleDescription");
			this.m_imageFormatComboBox.AccessibleName = resources.GetString("m_imageFormatComboBox.AccessibleName");
			this.m_imageFormatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_imageFormatComboBox.Anchor")));
			this.m_imageFormatComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_imageFormatComboBox.BackgroundImage")));
			this.m_imageFormatComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_imageFormatComboBox.Dock")));
			this.m_imageFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_imageFormatComboBox.Enabled = ((bool)(resources.GetObject("m_imageFormatComboBox.Enabled")));
			this.m_imageFormatComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_imageFormatComboBox.Font")));
			this.m_imageFormatComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_imageFormatComboBox.ImeMode")));
			this.m_imageFormatComboBox.IntegralHeight = ((bool)(resources.GetObject("m_imageFormatComboBox.IntegralHeight")));
			this.m_imageFormatComboBox.ItemHeight = ((int)(resources.GetObject("m_imageFormatComboBox.ItemHeight")));
			this.m_imageFormatComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_imageFormatComboBox.Location")));
			this.m_imageFormatComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_imageFormatComboBox.MaxDropDownItems")));
			this.m_imageFormatComboBox.MaxLength = ((int)(resources.GetObject("m_imageFormatComboBox.MaxLength")));
			this.m_imageFormatComboBox.Name = "m_imageFormatComboBox";
			this.m_imageFormatComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_imageFormatComboBox.RightToLeft")));
			this.m_imageFormatComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_imageFormatComboBox.Size")));
			this.m_imageFormatComboBox.TabIndex = ((int)(resources.GetObject("m_imageFormatComboBox.TabIndex")));
			this.m_imageFormatComboBox.Text = resources.GetString("m_imageFormatComboBox.Text");
			this.m_imageFormatComboBox.Visible = ((bool)(resources.GetObject("m_imageFormatComboBox.Visible")));
			this.m_imageFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.OnImageFormatComboBoxSelectedIndexChanged);
			// 
			// m_buttonRestoreDefaultImages
			// 
			this.m_buttonRestoreDefaultImages.AccessibleDescription = resources.GetString("m_buttonRestoreDefaultImages.AccessibleDescription");
			this.m_buttonRestoreDefaultImages.AccessibleName = resources.GetString("m_buttonRestoreDefaultImages.AccessibleName");
			this.m_buttonRestoreDefaultImages.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonRestoreDefaultImages.Anchor")));
			this.m_buttonRestoreDefaultImages.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonRestoreDefaultImages.BackgroundImage")));
			this.m_buttonRestoreDefaultImages.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonRestoreDefaultImages.Dock")));
			this.m_buttonRestoreDefaultImages.Enabled = ((bool)(resources.GetObject("m_buttonRestoreDefaultImages.Enabled")));
			this.m_buttonRestoreDefaultImages.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonRestoreDefaultImages.FlatStyle")));
			this.m_buttonRestoreDefaultImages.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonRestoreDefaultImages.Font")));
			this.m_buttonRestoreDefaultImages.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonRestoreDefaultImages.Image")));
			this.m_buttonRestoreDefaultImages.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonRestoreDefaultImages.ImageAlign")));
			this.m_buttonRestoreDefaultImages.ImageIndex = ((int)(resources.GetObject("m_buttonRestoreDefaultImages.ImageIndex")));
			this.m_buttonRestoreDefaultImages.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonRestoreDefaultImages.ImeMode")));
			this.m_buttonRestoreDefaultImages.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonRestoreDefaultImages.Location")));
			this.m_buttonRestoreDefaultImages.Name = "m_buttonRestoreDefaultImages";
			this.m_buttonRestoreDefaultImages.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonRestoreDefaultImages.RightToLeft")));
			this.m_buttonRestoreDefaultImages.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonRestoreDefaultImages.Size")));
			this.m_buttonRestoreDefaultImages.TabIndex = ((int)(resources.GetObject("m_buttonRestoreDefaultImages.TabIndex")));
			this.m_buttonRestoreDefaultImages.Text = resources.GetString("m_buttonRestoreDefaultImages.Text");
			this.m_buttonRestoreDefaultImages.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonRestoreDefaultImages.TextAlign")));
			this.m_buttonRestoreDefaultImages.Visible = ((bool)(resources.GetObject("m_buttonRestoreDefaultImages.Visible")));
			this.m_buttonRestoreDefaultImages.Click += new System.EventHandler(this.OnButtonRestoreDefaultImagesClick);
			// 
			// m_groupBoxExportApplication
			// 
			this.m_groupBoxExportApplication.AccessibleDescription = resources.GetString("m_groupBoxExportApplication.AccessibleDescription");
			this.m_groupBoxExportApplication.AccessibleName = resources.GetString("m_groupBoxExportApplication.AccessibleName");
			this.m_groupBoxExportApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxExportApplication.Anchor")));
			this.m_groupBoxExportApplication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxExportApplication.BackgroundImage")));
			this.m_groupBoxExportApplication.Controls.Add(this.m_buttonAdvanced);
			this.m_groupBoxExportApplication.Controls.Add(this.m_emailLabel);
			this.m_groupBoxExportApplication.Controls.Add(this.m_toDoLabel);
			this.m_groupBoxExportApplication.Controls.Add(this.m_calendarLabel);
			this.m_groupBoxExportApplication.Controls.Add(this.m_emailComboBox);
			this.m_groupBoxExportApplication.Controls.Add(this.m_toDoComboBox);
			this.m_groupBoxExportApplication.Controls.Add(this.m_calendarComboBox);
			this.m_groupBoxExportApplication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxExportApplication.Dock")));
			this.m_groupBoxExportApplication.Enabled = ((bool)(resources.GetObject("m_groupBoxExportApplication.Enabled")));
			this.m_groupBoxExportApplication.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxExportApplication.Font")));
			this.m_groupBoxExportApplication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxExportApplication.ImeMode")));
			this.m_groupBoxExportApplication.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxExportApplication.Location")));
			this.m_groupBoxExportApplication.Name = "m_groupBoxExportApplication";
			this.m_groupBoxExportApplication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxExportApplication.RightToLeft")));
			this.m_groupBoxExportApplication.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxExportApplication.Size")));
			this.m_groupBoxExportApplication.TabIndex = ((int)(resources.GetObject("m_groupBoxExportApplication.TabIndex")));
			this.m_groupBoxExportApplication.TabStop = false;
			this.m_groupBoxExportApplication.Text = resources.GetString("m_groupBoxExportApplication.Text");
			this.m_groupBoxExportApplication.Visible = ((bool)(resources.GetObject("m_groupBoxExportApplication.Visible")));
			// 
			// m_buttonAdvanced
			// 
			this.m_buttonAdvanced.AccessibleDescription = resources.GetString("m_buttonAdvanced.AccessibleDescription");
			this.m_buttonAdvanced.AccessibleName = resources.GetString("m_buttonAdvanced.AccessibleName");
			this.m_buttonAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonAdvanced.Anchor")));
			this.m_buttonAdvanced.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonAdvanced.BackgroundImage")));
			this.m_buttonAdvanced.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonAdvanced.Dock")));
			this.m_buttonAdvanced.Enabled = ((bool)(resources.GetObject("m_buttonAdvanced.Enabled")));
			this.m_buttonAdvanced.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonAdvanced.FlatStyle")));
			this.m_buttonAdvanced.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonAdvanced.Font")));
			this.m_buttonAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonAdvanced.Image")));
			this.m_buttonAdvanced.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonAdvanced.ImageAlign")));
			this.m_buttonAdvanced.ImageIndex = ((int)(resources.GetObject("m_buttonAdvanced.ImageIndex")));
			this.m_buttonAdvanced.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonAdvanced.ImeMode")));
			this.m_buttonAdvanced.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonAdvanced.Location")));
			this.m_buttonAdvanced.Name = "m_buttonAdvanced";
			this.m_buttonAdvanced.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonAdvanced.RightToLeft")));
			this.m_buttonAdvanced.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonAdvanced.Size")));
			this.m_buttonAdvanced.TabIndex = ((int)(resources.GetObject("m_buttonAdvanced.TabIndex")));
			this.m_buttonAdvanced.Text = resources.GetString("m_buttonAdvanced.Text");
			this.m_buttonAdvanced.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonAdvanced.TextAlign")));
			this.m_buttonAdvanced.Visible = ((bool)(resources.GetObject("m_buttonAdvanced.Visible")));
			this.m_buttonAdvanced.Click += new System.EventHandler(this.OnButtonAdvancedClick);
			// 
			// m_emailLabel
			// 
			this.m_emailLabel.AccessibleDescription = resources.GetString("m_emailLabel.AccessibleDescription");
			this.m_emailLabel.AccessibleName = resources.GetString("m_emailLabel.AccessibleName");
			this.m_emailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_emailLabel.Anchor")));
			this.m_emailLabel.AutoSize = ((bool)(resources.GetObject("m_emailLabel.AutoSize")));
			this.m_emailLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_emailLabel.Dock")));
			this.m_emailLabel.Enabled = ((bool)(resources.GetObject("m_emailLabel.Enabled")));
			this.m_emailLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_emailLabel.Font")));
			this.m_emailLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_emailLabel.Image")));
			this.m_emailLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_emailLabel.ImageAlign")));
			this.m_emailLabel.ImageIndex = ((int)(resources.GetObject("m_emailLabel.ImageIndex")));
			this.m_emailLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_emailLabel.ImeMode")));
			this.m_emailLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_emailLabel.Location")));
			this.m_emailLabel.Name = "m_emailLabel";
			this.m_emailLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_emailLabel.RightToLeft")));
			this.m_emailLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_emailLabel.Size")));
			this.m_emailLabel.TabIndex = ((int)(resources.GetObject("m_emailLabel.TabIndex")));
			this.m_emailLabel.Text = resources.GetString("m_emailLabel.Text");
			this.m_emailLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_emailLabel.TextAlign")));
			this.m_emailLabel.Visible = ((bool)(resources.GetObject("m_emailLabel.Visible")));
			// 
			// m_toDoLabel
			// 
			this.m_toDoLabel.AccessibleDescription = resources.GetString("m_toDoLabel.AccessibleDescription");
			this.m_toDoLabel.AccessibleName = resources.GetString("m_toDoLabel.AccessibleName");
			this.m_toDoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toDoLabel.Anchor")));
			this.m_toDoLabel.AutoSize = ((bool)(resources.GetObject("m_toDoLabel.AutoSize")));
			this.m_toDoLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toDoLabel.Dock")));
			this.m_toDoLabel.Enabled = ((bool)(resources.GetObject("m_toDoLabel.Enabled")));
			this.m_toDoLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_toDoLabel.Font")));
			this.m_toDoLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_toDoLabel.Image")));
			this.m_toDoLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_toDoLabel.ImageAlign")));
			this.m_toDoLabel.ImageIndex = ((int)(resources.GetObject("m_toDoLabel.ImageIndex")));
			this.m_toDoLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toDoLabel.ImeMode")));
			this.m_toDoLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_toDoLabel.Location")));
			this.m_toDoLabel.Name = "m_toDoLabel";
			this.m_toDoLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toDoLabel.RightToLeft")));
			this.m_toDoLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_toDoLabel.Size")));
			this.m_toDoLabel.TabIndex = ((int)(resources.GetObject("m_toDoLabel.TabIndex")));
			this.m_toDoLabel.Text = resources.GetString("m_toDoLabel.Text");
			this.m_toDoLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_toDoLabel.TextAlign")));
			this.m_toDoLabel.Visible = ((bool)(resources.GetObject("m_toDoLabel.Visible")));
			// 
			// m_calendarLabel
			// 
			this.m_calendarLabel.AccessibleDescription = resources.GetString("m_calendarLabel.AccessibleDescription");
			this.m_calendarLabel.AccessibleName = resources.GetString("m_calendarLabel.AccessibleName");
			this.m_calendarLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_calendarLabel.Anchor")));
			this.m_calendarLabel.AutoSize = ((bool)(resources.GetObject("m_calendarLabel.AutoSize")));
			this.m_calendarLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_calendarLabel.Dock")));
			this.m_calendarLabel.Enabled = ((bool)(resources.GetObject("m_calendarLabel.Enabled")));
			this.m_calendarLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_calendarLabel.Font")));
			this.m_calendarLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_calendarLabel.Image")));
			this.m_calendarLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_calendarLabel.ImageAlign")));
			this.m_calendarLabel.ImageIndex = ((int)(resources.GetObject("m_calendarLabel.ImageIndex")));
			this.m_calendarLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_calendarLabel.ImeMode")));
			this.m_calendarLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_calendarLabel.Location")));
			this.m_calendarLabel.Name = "m_calendarLabel";
			this.m_calendarLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_calendarLabel.RightToLeft")));
			this.m_calendarLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_calendarLabel.Size")));
			this.m_calendarLabel.TabIndex = ((int)(resources.GetObject("m_calendarLabel.TabIndex")));
			this.m_calendarLabel.Text = resources.GetString("m_calendarLabel.Text");
			this.m_calendarLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_calendarLabel.TextAlign")));
			this.m_calendarLabel.Visible = ((bool)(resources.GetObject("m_calendarLabel.Visible")));
			// 
			// m_emailComboBox
			// 
			this.m_emailComboBox.AccessibleDescription = resources.GetString("m_emailComboBox.AccessibleDescription");
			this.m_emailComboBox.AccessibleName = resources.GetString("m_emailComboBox.AccessibleName");
			this.m_emailComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_emailComboBox.Anchor")));
			this.m_emailComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_emailComboBox.BackgroundImage")));
			this.m_emailComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_emailComboBox.Dock")));
			this.m_emailComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_emailComboBox.Enabled = ((bool)(resources.GetObject("m_emailComboBox.Enabled")));
			this.m_emailComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_emailComboBox.Font")));
			this.m_emailComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_emailComboBox.ImeMode")));
			this.m_emailComboBox.IntegralHeight = ((bool)(resources.GetObject("m_emailComboBox.IntegralHeight")));
			this.m_emailComboBox.ItemHeight = ((int)(resources.GetObject("m_emailComboBox.ItemHeight")));
			this.m_emailComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_emailComboBox.Location")));
			this.m_emailComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_emailComboBox.MaxDropDownItems")));
			this.m_emailComboBox.MaxLength = ((int)(resources.GetObject("m_emailComboBox.MaxLength")));
			this.m_emailComboBox.Name = "m_emailComboBox";
			this.m_emailComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_emailComboBox.RightToLeft")));
			this.m_emailComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_emailComboBox.Size")));
			this.m_emailComboBox.TabIndex = ((int)(resources.GetObject("m_emailComboBox.TabIndex")));
			this.m_emailComboBox.Text = resources.GetString("m_emailComboBox.Text");
			this.m_emailComboBox.Visible = ((bool)(resources.GetObject("m_emailComboBox.Visible")));
			this.m_emailComboBox.SelectedIndexChanged += new System.EventHandler(this.OnEmailComboBoxSelectedIndexChanged);
			// 
			// m_toDoComboBox
			// 
			this.m_toDoComboBox.AccessibleDescription = resources.GetString("m_toDoComboBox.AccessibleDescription");
			this.m_toDoComboBox.AccessibleName = resources.GetString("m_toDoComboBox.AccessibleName");
			this.m_toDoComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toDoComboBox.Anchor")));
			this.m_toDoComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toDoComboBox.BackgroundImage")));
			this.m_toDoComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toDoComboBox.Dock")));
			this.m_toDoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_toDoComboBox.Enabled = ((bool)(resources.GetObject("m_toDoComboBox.Enabled")));
			this.m_toDoComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_toDoComboBox.Font")));
			this.m_toDoComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toDoComboBox.ImeMode")));
			this.m_toDoComboBox.IntegralHeight = ((bool)(resources.GetObject("m_toDoComboBox.IntegralHeight")));
			this.m_toDoComboBox.ItemHeight = ((int)(resources.GetObject("m_toDoComboBox.ItemHeight")));
			this.m_toDoComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_toDoComboBox.Location")));
			this.m_toDoComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_toDoComboBox.MaxDropDownItems")));
			this.m_toDoComboBox.MaxLength = ((int)(resources.GetObject("m_toDoComboBox.MaxLength")));
			this.m_toDoComboBox.Name = "m_toDoComboBox";
			this.m_toDoComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toDoComboBox.RightToLeft")));
			this.m_toDoComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_toDoComboBox.Size")));
			this.m_toDoComboBox.TabIndex = ((int)(resources.GetObject("m_toDoComboBox.TabIndex")));
			this.m_toDoComboBox.Text = resources.GetString("m_toDoComboBox.Text");
			this.m_toDoComboBox.Visible = ((bool)(resources.GetObject("m_toDoComboBox.Visible")));
			this.m_toDoComboBox.SelectedIndexChanged += new System.EventHandler(this.OnToDoComboBoxSelectedIndexChanged);
			// 
			// m_calendarComboBox
			// 
			this.m_calendarComboBox.AccessibleDescription = resources.GetString("m_calendarComboBox.AccessibleDescription");
			this.m_calendarComboBox.AccessibleName = resources.GetString("m_calendarComboBox.AccessibleName");
			this.m_calendarComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_calendarComboBox.Anchor")));
			this.m_calendarComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_calendarComboBox.BackgroundImage")));
			this.m_calendarComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_calendarComboBox.Dock")));
			this.m_calendarComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_calendarComboBox.Enabled = ((bool)(resources.GetObject("m_calendarComboBox.Enabled")));
			this.m_calendarComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_calendarComboBox.Font")));
			this.m_calendarComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_calendarComboBox.ImeMode")));
			this.m_calendarComboBox.IntegralHeight = ((bool)(resources.GetObject("m_calendarComboBox.IntegralHeight")));
			this.m_calendarComboBox.ItemHeight = ((int)(resources.GetObject("m_calendarComboBox.ItemHeight")));
			this.m_calendarComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_calendarComboBox.Location")));
			this.m_calendarComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_calendarComboBox.MaxDropDownItems")));
			this.m_calendarComboBox.MaxLength = ((int)(resources.GetObject("m_calendarComboBox.MaxLength")));
			this.m_calendarComboBox.Name = "m_calendarComboBox";
			this.m_calendarComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_calendarComboBox.RightToLeft")));
			this.m_calendarComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_calendarComboBox.Size")));
			this.m_calendarComboBox.TabIndex = ((int)(resources.GetObject("m_calendarComboBox.TabIndex")));
			this.m_calendarComboBox.Text = resources.GetString("m_calendarComboBox.Text");
			this.m_calendarComboBox.Visible = ((bool)(resources.GetObject("m_calendarComboBox.Visible")));
			this.m_calendarComboBox.SelectedIndexChanged += new System.EventHandler(this.OnCalendarComboBoxSelectedIndexChanged);
			// 
			// ExportRulesView
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_panelExportView);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ExportRulesView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_panelExportView.ResumeLayout(false);
			this.m_groupBoxExport.ResumeLayout(false);
			this.m_groupBoxExportingImage.ResumeLayout(false);
			this.m_groupBoxExportApplication.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Properties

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
		public UserControl Control 	{ get { return this; } }

		public event System.EventHandler LoadConfig
		{
			add { m_loadConfig += value; }
			remove { m_loadConfig -= value; }
		}
		public event EventHandler SettingsChanged
		{
			add { m_settingsChanged += value; }
			remove { m_settingsChanged -= value; }
		}
		public ComboBox EmailComboBox { get { return m_emailComboBox; } }
		public ComboBox ToDoComboBox { get { return m_toDoComboBox; } }
		public ComboBox CalendarComboBox { get { return m_calendarComboBox; } }
		/// <summary>
		/// The getter expects an item to be selected. With none selected, SelectedItem is null and
		/// reading Value throws.
		/// </summary>
		public ImageExportFormats	ImageFormat
		{
			get
			{
				return (ImageExportFormats)((Calbelia.UI.Extensions.ComboBoxItem)m_imageFormatComboBox.SelectedItem).Value;
			}
			set
			{
				// Linear search for the matching value. For example, Jpeg sits at index 3 in the
				// order Bmp, Emf, Gif, Jpeg, so i ends at 3. An unknown value falls back to index
				// 0, Bmp. If the index changes, SelectedIndexChanged raises SettingsChanged, so
				// loading values through this setter can notify listeners.
				int i = 0;
				bool itemFound = false;
				foreach( Calbelia.UI.Extensions.ComboBoxItem item in m_imageFormatComboBox.Items)
				{
					if( item.Value == (uint)value)
					{
						itemFound = true;
						break;
					}
					i++;
				}
				if( itemFound)
				{
					m_imageFormatComboBox.SelectedIndex = i;
				}
				else
				{
					m_imageFormatComboBox.SelectedIndex = 0;
				}
			}
		}
		/// <summary>
		/// Same lookup as ImageFormat. Resolution300 resolves to index 3, and an unknown value
		/// falls back to index 0, Resolution72.
		/// </summary>
		public ImageResolutionEnum	ImageResolution
		{
			get
			{
				return (ImageResolutionEnum)((Calbelia.UI.Extensions.ComboBoxItem)m_imageResolutionComboBox.SelectedItem).Value;
			}
			set
			{
				int i = 0;
				bool itemFound = false;
				foreach( Calbelia.UI.Extensions.ComboBoxItem item in m_imageResolutionComboBox.Items)
				{
					if( item.Value == (uint)value)
					{
						itemFound = true;
						break;
					}
					i++;
				}
				if( itemFound)
				{
					m_imageResolutionComboBox.SelectedIndex = i;
				}
				else
				{
					m_imageResolutionComboBox.SelectedIndex = 0;
				}
			}
		}
		public StringCollection[] Shortcuts
		{
			get
			{
				return m_shortcuts;
			}
			set
			{
				m_shortcuts = value;
			}
		}
		public bool ExportAsText
		{
			get
			{
				return m_exportAsText;
			}
			set
			{
				m_exportAsText = value;
			}
		}

		#endregion Properties

		#region Events
		/// <summary>
		/// LoadConfig fires after base.OnLoad, which gives handlers the moment to fill the controls
		/// through the properties.
		/// </summary>
		protected override void OnLoad( EventArgs e)
		{
			base.OnLoad( e);

			// Notify
			NotifyLoadConfig();
		}

		/// <summary>
		/// Raised synchronously. It does nothing when there are no subscribers.
		/// </summary>
		private void NotifyLoadConfig()
		{
			if( m_loadConfig != null)
			{
				m_loadConfig( this, EventArgs.Empty);
			}
		}

		private void OnEmailComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnToDoComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnCalendarComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnImageFormatComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnImageResolutionComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		/// <summary>
		/// The dialog works on the shared rules object. Its result is applied only when the dialog
		/// closes with OK and reports a change.
		/// </summary>
		private void OnButtonEditActivityClick(object sender, System.EventArgs e)
		{
			using( EditActivity dlg = new EditActivity( m_downloadRules))
			{
				// Show
				if( dlg.ShowDialog( this) == DialogResult.OK)
				{
					// The ValidatedRules read that follows is discarded. UpdateListViewActivities
					// reads it again for display.
					if( dlg.IsSettingsChanged)
					{
						// Set rules
						m_downloadRules.CandidateRules = dlg.Rules;
						// Validate output (strings)
						RuleCollection temp = m_downloadRules.ValidatedRules;
						// Notify settings change
						NotifySettingsChanged();

						// Update
						UpdateListViewActivities();
					}
				}
			}
		}

		private void OnButtonRestoreDefaultImagesClick(object sender, System.EventArgs e)
		{
			// No is the default button, so pressing Enter keeps the current values.
			// SettingsChanged is raised before the selections move, and each selection that
			// actually changes raises it again through its handler.
			if( MessageBox.Show( this, Resources.StringExportImageResetConfirmation, Resources.StringConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// Notify settings change
				NotifySettingsChanged();
				
				// Select default items
				foreach( Calbelia.UI.Extensions.ComboBoxItem item in m_imageFormatComboBox.Items)
				{
					// Takes the first item flagged as default: Gif for format and 100 for
					// resolution, as set up in the constructor.
					if( item.IsDefaultItem)
					{
						m_imageFormatComboBox.SelectedItem = item;
						break;
					}
				}
				foreach( Calbelia.UI.Extensions.ComboBoxItem item in m_imageResolutionComboBox.Items)
				{
					if( item.IsDefaultItem)
					{
						m_imageResolutionComboBox.SelectedItem = item;
						break;
					}
				}
			}
		}

		private void OnButtonRestoreDefaultActionsClick(object sender, System.EventArgs e)
		{
			// Replaces the candidate rules with DefaultRules, then notifies and refreshes the list
			// the same way an accepted edit does.
			if( MessageBox.Show( this, Resources.StringRulesResetConfirmation, Resources.StringConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// Set default rules
				m_downloadRules.CandidateRules = m_downloadRules.DefaultRules;
				// Do validation
				RuleCollection temp = m_downloadRules.ValidatedRules;
				// Notify settings change
				NotifySettingsChanged();

				// Update
				UpdateListViewActivities();
			}
		}

		private void OnButtonAdvancedClick(object sender, System.EventArgs e)
		{
			// The dialog receives the current shortcuts and text flag. Both are overwritten only
			// on OK with a reported change, so Cancel leaves them untouched.
			using( AdvancedSettingsDialog advSettings = new AdvancedSettingsDialog( m_shortcuts, m_exportAsText))
			{
				// Show
				if( advSettings.ShowDialog( this) == DialogResult.OK)
				{
					if( advSettings.IsSettingsChanged)
					{
						// Set
						m_shortcuts = advSettings.Shortcuts;
						m_exportAsText = advSettings.ExportAsText;

						// Notify settings change
						NotifySettingsChanged();
					}
				}
			}
		}
		#endregion Events

		#region Methods
		/// <summary>
		/// The single path every change notification takes. It is a no-op when nothing has
		/// subscribed.
		/// </summary>
		private void NotifySettingsChanged()
		{
			if( m_settingsChanged != null)
			{
				m_settingsChanged( this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Clears and rebuilds the list rather than updating rows, so the displayed order always
		/// matches rules.Rules.
		/// </summary>
		private void UpdateListViewActivities()
		{
			m_listViewActivities.Items.Clear();

			// Get validated rules
			RuleCollection rules = m_downloadRules.ValidatedRules;

			foreach( Rule rule in rules.Rules)
			{
				// The first column shows the resource string looked up by the rule's Activity key,
				// and the second column shows ActionDescription as text.
				string groupTitle = Calbelia.Pen.Ink.HandwrittenData.Resources.GetString( rule.Activity);
				ListViewItem listItem = m_listViewActivities.Items.Add( groupTitle);
				listItem.SubItems.Add( rule.ActionDescription.ToString());
			}
		}
		#endregion Methods

	} // ExportRulesView
} // Calbelia.Pen.SoftwareConfiguration
