/*
 * Builds a WinForms settings page that holds the recognition language, three lexicon-import check
 * boxes and buttons for import, lexicon editing, training and profile management, and keeps all of
 * that state in the controls themselves. The constructor builds the controls and then fills the
 * language combo box through the helper. OnLoad raises LoadConfig, and the host is expected to
 * push values in through the property setters at that point. Selection and check-box changes are
 * sent through the private handlers to SettingsChanged. Each button click goes through its own
 * Notify method to the public event of the same meaning. The availability setters only toggle
 * Enabled, so they never change a Checked value or raise an event.
 */
namespace Calbelia.Pen.SoftwareConfiguration
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Settings page for handwriting recognition. It only shows state and raises events; the host
	/// loads, applies and saves the values through the IHwrSoftwareConfiguration members.
	/// </summary>
	internal class HwrView : System.Windows.Forms.UserControl, IHwrSoftwareConfiguration, IConfigurationModuleView		
	{
		/// <summary>
		/// Container that owns the tooltip, because m_toolTip is created with it; the other
		/// controls are children of this control and are disposed by base.Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region private controls
		/// <summary>
		/// A single tooltip serves every control on the page, and each text is read from the
		/// resources in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox m_languageGroupBox;
		/// <summary>
		/// Set to DropDownList in InitializeComponent, so the user can only pick an entry the
		/// helper added, never type a value.
		/// </summary>
		private System.Windows.Forms.ComboBox m_language;		
		private System.Windows.Forms.GroupBox m_groupBoxRecognitionProfile;
		private System.Windows.Forms.Label m_labelRecognitionProfile;
		private System.Windows.Forms.Button m_buttonStartTraining;
		private System.Windows.Forms.Button m_buttonManageProfiles;
		private System.Windows.Forms.GroupBox m_groupBoxLexiconManagement;
		private System.Windows.Forms.Label m_labelLexiconManagement;
		private System.Windows.Forms.GroupBox m_groupBoxOtherApplication;
		private System.Windows.Forms.CheckBox m_checkBoxMicrosoftWordUserDictionary;
		private System.Windows.Forms.CheckBox m_checkBoxMicrosoftOutlookAddressBooks;
		private System.Windows.Forms.CheckBox m_checkBoxLotusNotesLexiconsAddressBooks;
		private System.Windows.Forms.Button m_buttonImport;
		private System.Windows.Forms.Label m_labelEditSwLexicon;
		private System.Windows.Forms.Button m_buttonEditLexicon;
		/// <summary>
		/// The Outlook and Lotus Notes labels are overwritten at run time by
		/// LexiconsOutlookImportedOn and LexiconsLotusNotesImportedOn, while the Word label keeps
		/// its resource text.
		/// </summary>
		private System.Windows.Forms.Label m_checkBoxMicrosoftWordUserDictionaryLabel;
		private System.Windows.Forms.Label m_checkBoxMicrosoftOutlookAddressBooksLabel;
		private System.Windows.Forms.Label m_checkBoxLotusNotesLexiconsAddressBooksLabel;
		private System.Windows.Forms.Label m_labelLanguageHelp;
		#endregion		

		/// <summary>
		/// The helper is filled from this array, so its order decides the order of the language
		/// list. Values are stored as uint and cast back to LanguageType in Language.
		/// </summary>
		uint[] Languages = { (uint)Calbelia.Pen.Ink.HandwrittenData.LanguageType.French,
							   (uint)Calbelia.Pen.Ink.HandwrittenData.LanguageType.German,
							   (uint)Calbelia.Pen.Ink.HandwrittenData.LanguageType.English,
							   (uint)Calbelia.Pen.Ink.HandwrittenData.LanguageType.EnglishUS,
							   (uint)Calbelia.Pen.Ink.HandwrittenData.LanguageType.Spanish,
							   (uint)Calbelia.Pen.Ink.HandwrittenData.LanguageType.Italian,
							   (uint)Calbelia.Pen.Ink.HandwrittenData.LanguageType.Danish,
							   (uint)Calbelia.Pen.Ink.HandwrittenData.LanguageType.Norway,
							   (uint)Calbelia.Pen.Ink.HandwrittenData.LanguageType.Swedish
						   };

		/// <summary>
		/// Stays null until FillLanguageList runs in the constructor; the Language getter and
		/// setter dereference it without a check.
		/// </summary>
		Calbelia.Pen.HandwritingRecognition.LanguageComboBoxHelper m_languageHelper = null;

		public HwrView()
		{			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The helper is bound to m_language, so this has to run after InitializeComponent has
			// created the combo box. Language relies on m_languageHelper being set here.
			FillLanguageList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is false on the finalizer path, and then the managed container is left
			// alone and only the base class cleans up.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Implementation
		/// <summary>
		/// Runs once, from the constructor; the helper keeps the reference to m_language for later
		/// reads and writes of the selection.
		/// </summary>
		private void FillLanguageList()
		{
			m_languageHelper = new Calbelia.Pen.HandwritingRecognition.LanguageComboBoxHelper(m_language);
			m_languageHelper.Fill(Languages);
		}

		/// <summary>
		/// Raised from OnLoad on each load of the control, and it is the point where the host
		/// should fill the settings.
		/// </summary>
		public event EventHandler LoadConfig;

		private void NotifyLoadConfig()
		{
			// With no subscribers the delegate field is null, and invoking it would throw
			// NullReferenceException, so the check is needed; the same pattern is repeated in
			// every Notify method below.
			if (LoadConfig!= null)
			{
				LoadConfig(this, EventArgs.Empty);
			}
		}
		#region OnLoad
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Raised after base.OnLoad, so ordinary Load handlers have already run when the host
			// fills in the settings.
			NotifyLoadConfig();
		}
		#endregion
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HwrView));
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_language = new System.Windows.Forms.ComboBox();
			this.m_languageGroupBox = new System.Windows.Forms.GroupBox();
			this.m_labelLanguageHelp = new System.Windows.Forms.Label();
			this.m_groupBoxRecognitionProfile = new System.Windows.Forms.GroupBox();
			this.m_buttonManageProfiles = new System.Windows.Forms.Button();
			this.m_buttonStartTraining = new System.Windows.Forms.Button();
			this.m_labelRecognitionProfile = new System.Windows.Forms.Label();
			this.m_groupBoxLexiconManagement = new System.Windows.Forms.GroupBox();
			this.m_checkBoxMicrosoftWordUserDictionaryLabel = new System.Windows.Forms.Label();
			this.m_buttonEditLexicon = new System.Windows.Forms.Button();
			this.m_labelEditSwLexicon = new System.Windows.Forms.Label();
			this.m_checkBoxMicrosoftWordUserDictionary = new System.Windows.Forms.CheckBox();
			this.m_groupBoxOtherApplication = new System.Windows.Forms.GroupBox();
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel = new System.Windows.Forms.Label();
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel = new System.Windows.Forms.Label();
			this.m_buttonImport = new System.Windows.Forms.Button();
			this.m_checkBoxLotusNotesLexiconsAddressBooks = new System.Windows.Forms.CheckBox();
			this.m_checkBoxMicrosoftOutlookAddressBooks = new System.Windows.Forms.CheckBox();
			this.m_labelLexiconManagement = new System.Windows.Forms.Label();
			this.m_languageGroupBox.SuspendLayout();
			this.m_groupBoxRecognitionProfile.SuspendLayout();
			this.m_groupBoxLexiconManagement.SuspendLayout();
			this.m_groupBoxOtherApplication.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.m_toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// m_language
			// 
			this.m_language.AccessibleDescription = resources.GetString("m_language.AccessibleDescription");
			this.m_language.AccessibleName = resources.GetString("m_language.AccessibleName");
			this.m_language.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_language.Anchor")));
			this.m_language.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_language.BackgroundImage")));
			this.m_language.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_language.Dock")));
			this.m_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_language.Enabled = ((bool)(resources.GetObject("m_language.Enabled")));
			this.m_language.Font = ((System.Drawing.Font)(resources.GetObject("m_language.Font")));
			this.m_language.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_language.ImeMode")));
			this.m_language.IntegralHeight = ((bool)(resources.GetObject("m_language.IntegralHeight")));
			this.m_language.ItemHeight = ((int)(resources.GetObject("m_language.ItemHeight")));
			this.m_language.Location = ((System.Drawing.Point)(resources.GetObject("m_language.Location")));
			this.m_language.MaxDropDownItems = ((int)(resources.GetObject("m_language.MaxDropDownItems")));
			this.m_language.MaxLength = ((int)(resources.GetObject("m_language.MaxLength")));
			this.m_language.Name = "m_language";
			this.m_language.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_language.RightToLeft")));
			this.m_language.Size = ((System.Drawing.Size)(resources.GetObject("m_language.Size")));
			this.m_language.TabIndex = ((int)(resources.GetObject("m_language.TabIndex")));
			this.m_language.Text = resources.GetString("m_language.Text");
			this.m_toolTip.SetToolTip(this.m_language, resources.GetString("m_language.ToolTip"));
			this.m_language.Visible = ((bool)(resources.GetObject("m_language.Visible")));
			this.m_language.SelectedIndexChanged += new System.EventHandler(this.OnLanguageSelectedChanged);
			// 
			// m_languageGroupBox
			// 
			this.m_languageGroupBox.AccessibleDescription = resources.GetString("m_languageGroupBox.AccessibleDescription");
			this.m_languageGroupBox.AccessibleName = resources.GetString("m_languageGroupBox.AccessibleName");
			this.m_languageGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_languageGroupBox.Anchor")));
			this.m_languageGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_languageGroupBox.BackgroundImage")));
			this.m_languageGroupBox.Controls.Add(this.m_language);
			this.m_languageGroupBox.Controls.Add(this.m_labelLanguageHelp);
			this.m_languageGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_languageGroupBox.Dock")));
			this.m_languageGroupBox.Enabled = ((bool)(resources.GetObject("m_languageGroupBox.Enabled")));
			this.m_languageGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_languageGroupBox.Font")));
			this.m_languageGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_languageGroupBox.ImeMode")));
			this.m_languageGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_languageGroupBox.Location")));
			this.m_languageGroupBox.Name = "m_languageGroupBox";
			this.m_languageGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_languageGroupBox.RightToLeft")));
			this.m_languageGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_languageGroupBox.Size")));
			this.m_languageGroupBox.TabIndex = ((int)(resources.GetObject("m_languageGroupBox.TabIndex")));
			this.m_languageGroupBox.TabStop = false;
			this.m_languageGroupBox.Text = resources.GetString("m_languageGroupBox.Text");
			this.m_toolTip.SetToolTip(this.m_languageGroupBox, resources.GetString("m_languageGroupBox.ToolTip"));
			this.m_languageGroupBox.Visible = ((bool)(resources.GetObject("m_languageGroupBox.Visible")));
			// 
			// m_labelLanguageHelp
			// 
			this.m_labelLanguageHelp.AccessibleDescription = resources.GetString("m_labelLanguageHelp.AccessibleDescription");
			this.m_labelLanguageHelp.AccessibleName = resources.GetString("m_labelLanguageHelp.AccessibleName");
			this.m_labelLanguageHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelLanguageHelp.Anchor")));
			this.m_labelLanguageHelp.AutoSize = ((bool)(resources.GetObject("m_labelLanguageHelp.AutoSize")));
			this.m_labelLanguageHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelLanguageHelp.Dock")));
			this.m_labelLanguageHelp.Enabled = ((bool)(resources.GetObject("m_labelLanguageHelp.Enabled")));
			this.m_labelLanguageHelp.Font = ((System.Drawing.Font)(resources.GetObject("m_labelLanguageHelp.Font")));
			this.m_labelLanguageHelp.Image = ((System.Drawing.Image)(resources.GetObject("m_labelLanguageHelp.Image")));
			this.m_labelLanguageHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelLanguageHelp.ImageAlign")));
			this.m_labelLanguageHelp.ImageIndex = ((int)(resources.GetObject("m_labelLanguageHelp.ImageIndex")));
			this.m_labelLanguageHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelLanguageHelp.ImeMode")));
			this.m_labelLanguageHelp.Location = ((System.Drawing.Point)(resources.GetObject("m_labelLanguageHelp.Location")));
			this.m_labelLanguageHelp.Name = "m_labelLanguageHelp";
			this.m_labelLanguageHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelLanguageHelp.RightToLeft")));
			this.m_labelLanguageHelp.Size = ((System.Drawing.Size)(resources.GetObject("m_labelLanguageHelp.Size")));
			this.m_labelLanguageHelp.TabIndex = ((int)(resources.GetObject("m_labelLanguageHelp.TabIndex")));
			this.m_labelLanguageHelp.Text = resources.GetString("m_labelLanguageHelp.Text");
			this.m_labelLanguageHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelLanguageHelp.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_labelLanguageHelp, resources.GetString("m_labelLanguageHelp.ToolTip"));
			this.m_labelLanguageHelp.Visible = ((bool)(resources.GetObject("m_labelLanguageHelp.Visible")));
			// 
			// m_groupBoxRecognitionProfile
			// 
			this.m_groupBoxRecognitionProfile.AccessibleDescription = resources.GetString("m_groupBoxRecognitionProfile.AccessibleDescription");
			this.m_groupBoxRecognitionProfile.AccessibleName = resources.GetString("m_groupBoxRecognitionProfile.AccessibleName");
			this.m_groupBoxRecognitionProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxRecognitionProfile.Anchor")));
			this.m_groupBoxRecognitionProfile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxRecognitionProfile.BackgroundImage")));
			this.m_groupBoxRecognitionProfile.Controls.Add(this.m_buttonManageProfiles);
			this.m_groupBoxRecognitionProfile.Controls.Add(this.m_buttonStartTraining);
			this.m_groupBoxRecognitionProfile.Controls.Add(this.m_labelRecognitionProfile);
			this.m_groupBoxRecognitionProfile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxRecognitionProfile.Dock")));
			this.m_groupBoxRecognitionProfile.Enabled = ((bool)(resources.GetObject("m_groupBoxRecognitionProfile.Enabled")));
			this.m_groupBoxRecognitionProfile.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxRecognitionProfile.Font")));
			this.m_groupBoxRecognitionProfile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxRecognitionProfile.ImeMode")));
			this.m_groupBoxRecognitionProfile.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxRecognitionProfile.Location")));
			this.m_groupBoxRecognitionProfile.Name = "m_groupBoxRecognitionProfile";
			this.m_groupBoxRecognitionProfile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxRecognitionProfile.RightToLeft")));
			this.m_groupBoxRecognitionProfile.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxRecognitionProfile.Size")));
			this.m_groupBoxRecognitionProfile.TabIndex = ((int)(resources.GetObject("m_groupBoxRecognitionProfile.TabIndex")));
			this.m_groupBoxRecognitionProfile.TabStop = false;
			this.m_groupBoxRecognitionProfile.Text = resources.GetString("m_groupBoxRecognitionProfile.Text");
			this.m_toolTip.SetToolTip(this.m_groupBoxRecognitionProfile, resources.GetString("m_groupBoxRecognitionProfile.ToolTip"));
			this.m_groupBoxRecognitionProfile.Visible = ((bool)(resources.GetObject("m_groupBoxRecognitionProfile.Visible")));
			// 
			// m_buttonManageProfiles
			// 
			this.m_buttonManageProfiles.AccessibleDescription = resources.GetString("m_buttonManageProfiles.AccessibleDescription");
			this.m_buttonManageProfiles.AccessibleName = resources.GetString("m_buttonManageProfiles.AccessibleName");
			this.m_buttonManageProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonManageProfiles.Anchor")));
			this.m_buttonManageProfiles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonManageProfiles.BackgroundImage")));
			this.m_buttonManageProfiles.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonManageProfiles.Dock")));
			this.m_buttonManageProfiles.Enabled = ((bool)(resources.GetObject("m_buttonManageProfiles.Enabled")));
			this.m_buttonManageProfiles.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonManageProfiles.FlatStyle")));
			this.m_buttonManageProfiles.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonManageProfiles.Font")));
			this.m_buttonManageProfiles.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonManageProfiles.Image")));
			this.m_buttonManageProfiles.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonManageProfiles.ImageAlign")));
			this.m_buttonManageProfiles.ImageIndex = ((int)(resources.GetObject("m_buttonManageProfiles.ImageIndex")));
			this.m_buttonManageProfiles.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonManageProfiles.ImeMode")));
			this.m_buttonManageProfiles.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonManageProfiles.Location")));
			this.m_buttonManageProfiles.Name = "m_buttonManageProfiles";
			this.m_buttonManageProfiles.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonManageProfiles.RightToLeft")));
			this.m_buttonManageProfiles.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonManageProfiles.Size")));
			this.m_buttonManageProfiles.TabIndex = ((int)(resources.GetObject("m_buttonManageProfiles.TabIndex")));
			this.m_buttonManageProfiles.Text = resources.GetString("m_buttonManageProfiles.Text");
			this.m_buttonManageProfiles.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonManageProfiles.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_buttonManageProfiles, resources.GetString("m_buttonManageProfiles.ToolTip"));
			this.m_buttonManageProfiles.Visible = ((bool)(resources.GetObject("m_buttonManageProfiles.Visible")));
			this.m_buttonManageProfiles.Click += new System.EventHandler(this.OnManageProfilesClick);
			// 
			// m_buttonStartTraining
			// 
			this.m_buttonStartTraining.AccessibleDescription = resources.GetString("m_buttonStartTraining.AccessibleDescription");
			this.m_buttonStartTraining.AccessibleName = resources.GetString("m_buttonStartTraining.AccessibleName");
			this.m_buttonStartTraining.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonStartTraining.Anchor")));
			this.m_buttonStartTraining.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonStartTraining.BackgroundImage")));
			this.m_buttonStartTraining.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonStartTraining.Dock")));
			this.m_buttonStartTraining.Enabled = ((bool)(resources.GetObject("m_buttonStartTraining.Enabled")));
			this.m_buttonStartTraining.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonStartTraining.FlatStyle")));
			this.m_buttonStartTraining.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonStartTraining.Font")));
			this.m_buttonStartTraining.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonStartTraining.Image")));
			this.m_buttonStartTraining.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonStartTraining.ImageAlign")));
			this.m_buttonStartTraining.ImageIndex = ((int)(resources.GetObject("m_buttonStartTraining.ImageIndex")));
			this.m_buttonStartTraining.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonStartTraining.ImeMode")));
			this.m_buttonStartTraining.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonStartTraining.Location")));
			this.m_buttonStartTraining.Name = "m_buttonStartTraining";
			this.m_buttonStartTraining.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonStartTraining.RightToLeft")));
			this.m_buttonStartTraining.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonStartTraining.Size")));
			this.m_buttonStartTraining.TabIndex = ((int)(resources.GetObject("m_buttonStartTraining.TabIndex")));
			this.m_buttonStartTraining.Text = resources.GetString("m_buttonStartTraining.Text");
			this.m_buttonStartTraining.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonStartTraining.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_buttonStartTraining, resources.GetString("m_buttonStartTraining.ToolTip"));
			this.m_buttonStartTraining.Visible = ((bool)(resources.GetObject("m_buttonStartTraining.Visible")));
			this.m_buttonStartTraining.Click += new System.EventHandler(this.OnStartTrainingClick);
			// 
			// m_labelRecognitionProfile
			// 
			this.m_labelRecognitionProfile.AccessibleDescription = resources.GetString("m_labelRecognitionProfile.AccessibleDescription");
			this.m_labelRecognitionProfile.AccessibleName = resources.GetString("m_labelRecognitionProfile.AccessibleName");
			this.m_labelRecognitionProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelRecognitionProfile.Anchor")));
			this.m_labelRecognitionProfile.AutoSize = ((bool)(resources.GetObject("m_labelRecognitionProfile.AutoSize")));
			this.m_labelRecognitionProfile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelRecognitionProfile.Dock")));
			this.m_labelRecognitionProfile.Enabled = ((bool)(resources.GetObject("m_labelRecognitionProfile.Enabled")));
			this.m_labelRecognitionProfile.Font = ((System.Drawing.Font)(resources.GetObject("m_labelRecognitionProfile.Font")));
			this.m_labelRecognitionProfile.Image = ((System.Drawing.Image)(resources.GetObject("m_labelRecognitionProfile.Image")));
			this.m_labelRecognitionProfile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelRecognitionProfile.ImageAlign")));
			this.m_labelRecognitionProfile.ImageIndex = ((int)(resources.GetObject("m_labelRecognitionProfile.ImageIndex")));
			this.m_labelRecognitionProfile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelRecognitionProfile.ImeMode")));
			this.m_labelRecognitionProfile.Location = ((System.Drawing.Point)(resources.GetObject("m_labelRecognitionProfile.Location")));
			this.m_labelRecognitionProfile.Name = "m_labelRecognitionProfile";
			this.m_labelRecognitionProfile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelRecognitionProfile.RightToLeft")));
			this.m_labelRecognitionProfile.Size = ((System.Drawing.Size)(resources.GetObject("m_labelRecognitionProfile.Size")));
			this.m_labelRecognitionProfile.TabIndex = ((int)(resources.GetObject("m_labelRecognitionProfile.TabIndex")));
			this.m_labelRecognitionProfile.Text = resources.GetString("m_labelRecognitionProfile.Text");
			this.m_labelRecognitionProfile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelRecognitionProfile.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_labelRecognitionProfile, resources.GetString("m_labelRecognitionProfile.ToolTip"));
			this.m_labelRecognitionProfile.Visible = ((bool)(resources.GetObject("m_labelRecognitionProfile.Visible")));
			// 
			// m_groupBoxLexiconManagement
			// 
			this.m_groupBoxLexiconManagement.AccessibleDescription = resources.GetString("m_groupBoxLexiconManagement.AccessibleDescription");
			this.m_groupBoxLexiconManagement.AccessibleName = resources.GetString("m_groupBoxLexiconManagement.AccessibleName");
			this.m_groupBoxLexiconManagement.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxLexiconManagement.Anchor")));
			this.m_groupBoxLexiconManagement.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxLexiconManagement.BackgroundImage")));
			this.m_groupBoxLexiconManagement.Controls.Add(this.m_checkBoxMicrosoftWordUserDictionaryLabel);
			this.m_groupBoxLexiconManagement.Controls.Add(this.m_buttonEditLexicon);
			this.m_groupBoxLexiconManagement.Controls.Add(this.m_labelEditSwLexicon);
			this.m_groupBoxLexiconManagement.Controls.Add(this.m_checkBoxMicrosoftWordUserDictionary);
			this.m_groupBoxLexiconManagement.Controls.Add(this.m_groupBoxOtherApplication);
			this.m_groupBoxLexiconManagement.Controls.Add(this.m_labelLexiconManagement);
			this.m_groupBoxLexiconManagement.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxLexiconManagement.Dock")));
			this.m_groupBoxLexiconManagement.Enabled = ((bool)(resources.GetObject("m_groupBoxLexiconManagement.Enabled")));
			this.m_groupBoxLexiconManagement.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxLexiconManagement.Font")));
			this.m_groupBoxLexiconManagement.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxLexiconManagement.ImeMode")));
			this.m_groupBoxLexiconManagement.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxLexiconManagement.Location")));
			this.m_groupBoxLexiconManagement.Name = "m_groupBoxLexiconManagement";
			this.m_groupBoxLexiconManagement.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxLexiconManagement.RightToLeft")));
			this.m_groupBoxLexiconManagement.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxLexiconManagement.Size")));
			this.m_groupBoxLexiconManagement.TabIndex = ((int)(resources.GetObject("m_groupBoxLexiconManagement.TabIndex")));
			this.m_groupBoxLexiconManagement.TabStop = false;
			this.m_groupBoxLexiconManagement.Text = resources.GetString("m_groupBoxLexiconManagement.Text");
			this.m_toolTip.SetToolTip(this.m_groupBoxLexiconManagement, resources.GetString("m_groupBoxLexiconManagement.ToolTip"));
			this.m_groupBoxLexiconManagement.Visible = ((bool)(resources.GetObject("m_groupBoxLexiconManagement.Visible")));
			// 
			// m_checkBoxMicrosoftWordUserDictionaryLabel
			// 
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.AccessibleDescription = resources.GetString("m_checkBoxMicrosoftWordUserDictionaryLabel.AccessibleDescription");
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.AccessibleName = resources.GetString("m_checkBoxMicrosoftWordUserDictionaryLabel.AccessibleName");
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.Anchor")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.AutoSize = ((bool)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.AutoSize")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.Dock")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.Enabled = ((bool)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.Enabled")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.Font")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.Image")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.ImageAlign")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.ImageIndex = ((int)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.ImageIndex")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.ImeMode")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.Location")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.Name = "m_checkBoxMicrosoftWordUserDictionaryLabel";
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.RightToLeft")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.Size")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.TabIndex = ((int)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.TabIndex")));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.Text = resources.GetString("m_checkBoxMicrosoftWordUserDictionaryLabel.Text");
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_checkBoxMicrosoftWordUserDictionaryLabel, resources.GetString("m_checkBoxMicrosoftWordUserDictionaryLabel.ToolTip"));
			this.m_checkBoxMicrosoftWordUserDictionaryLabel.Visible = ((bool)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionaryLabel.Visible")));
			// 
			// m_buttonEditLexicon
			// 
			this.m_buttonEditLexicon.AccessibleDescription = resources.GetString("m_buttonEditLexicon.AccessibleDescription");
			this.m_buttonEditLexicon.AccessibleName = resources.GetString("m_buttonEditLexicon.AccessibleName");
			this.m_buttonEditLexicon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonEditLexicon.Anchor")));
			this.m_buttonEditLexicon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonEditLexicon.BackgroundImage")));
			this.m_buttonEditLexicon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonEditLexicon.Dock")));
			this.m_buttonEditLexicon.Enabled = ((bool)(resources.GetObject("m_buttonEditLexicon.Enabled")));
			this.m_buttonEditLexicon.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonEditLexicon.FlatStyle")));
			this.m_buttonEditLexicon.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonEditLexicon.Font")));
			this.m_buttonEditLexicon.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonEditLexicon.Image")));
			this.m_buttonEditLexicon.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonEditLexicon.ImageAlign")));
			this.m_buttonEditLexicon.ImageIndex = ((int)(resources.GetObject("m_buttonEditLexicon.ImageIndex")));
			this.m_buttonEditLexicon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonEditLexicon.ImeMode")));
			this.m_buttonEditLexicon.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonEditLexicon.Location")));
			this.m_buttonEditLexicon.Name = "m_buttonEditLexicon";
			this.m_buttonEditLexicon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonEditLexicon.RightToLeft")));
			this.m_buttonEditLexicon.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonEditLexicon.Size")));
			this.m_buttonEditLexicon.TabIndex = ((int)(resources.GetObject("m_buttonEditLexicon.TabIndex")));
			this.m_buttonEditLexicon.Text = resources.GetString("m_buttonEditLexicon.Text");
			this.m_buttonEditLexicon.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonEditLexicon.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_buttonEditLexicon, resources.GetString("m_buttonEditLexicon.ToolTip"));
			this.m_buttonEditLexicon.Visible = ((bool)(resources.GetObject("m_buttonEditLexicon.Visible")));
			this.m_buttonEditLexicon.Click += new System.EventHandler(this.OnEditIOSoftwareLexiconClick);
			// 
			// m_labelEditSwLexicon
			// 
			this.m_labelEditSwLexicon.AccessibleDescription = resources.GetString("m_labelEditSwLexicon.AccessibleDescription");
			this.m_labelEditSwLexicon.AccessibleName = resources.GetString("m_labelEditSwLexicon.AccessibleName");
			this.m_labelEditSwLexicon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelEditSwLexicon.Anchor")));
			this.m_labelEditSwLexicon.AutoSize = ((bool)(resources.GetObject("m_labelEditSwLexicon.AutoSize")));
			this.m_labelEditSwLexicon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelEditSwLexicon.Dock")));
			this.m_labelEditSwLexicon.Enabled = ((bool)(resources.GetObject("m_labelEditSwLexicon.Enabled")));
			this.m_labelEditSwLexicon.Font = ((System.Drawing.Font)(resources.GetObject("m_labelEditSwLexicon.Font")));
			this.m_labelEditSwLexicon.Image = ((System.Drawing.Image)(resources.GetObject("m_labelEditSwLexicon.Image")));
			this.m_labelEditSwLexicon.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelEditSwLexicon.ImageAlign")));
			this.m_labelEditSwLexicon.ImageIndex = ((int)(resources.GetObject("m_labelEditSwLexicon.ImageIndex")));
			this.m_labelEditSwLexicon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelEditSwLexicon.ImeMode")));
			this.m_labelEditSwLexicon.Location = ((System.Drawing.Point)(resources.GetObject("m_labelEditSwLexicon.Location")));
			this.m_labelEditSwLexicon.Name = "m_labelEditSwLexicon";
			this.m_labelEditSwLexicon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelEditSwLexicon.RightToLeft")));
			this.m_labelEditSwLexicon.Size = ((System.Drawing.Size)(resources.GetObject("m_labelEditSwLexicon.Size")));
			this.m_labelEditSwLexicon.TabIndex = ((int)(resources.GetObject("m_labelEditSwLexicon.TabIndex")));
			this.m_labelEditSwLexicon.Text = resources.GetString("m_labelEditSwLexicon.Text");
			this.m_labelEditSwLexicon.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelEditSwLexicon.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_labelEditSwLexicon, resources.GetString("m_labelEditSwLexicon.ToolTip"));
			this.m_labelEditSwLexicon.Visible = ((bool)(resources.GetObject("m_labelEditSwLexicon.Visible")));
			// 
			// m_checkBoxMicrosoftWordUserDictionary
			// 
			this.m_checkBoxMicrosoftWordUserDictionary.AccessibleDescription = resources.GetString("m_checkBoxMicrosoftWordUserDictionary.AccessibleDescription");
			this.m_checkBoxMicrosoftWordUserDictionary.AccessibleName = resources.GetString("m_checkBoxMicrosoftWordUserDictionary.AccessibleName");
			this.m_checkBoxMicrosoftWordUserDictionary.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.Anchor")));
			this.m_checkBoxMicrosoftWordUserDictionary.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.Appearance")));
			this.m_checkBoxMicrosoftWordUserDictionary.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.BackgroundImage")));
			this.m_checkBoxMicrosoftWordUserDictionary.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.CheckAlign")));
			this.m_checkBoxMicrosoftWordUserDictionary.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.Dock")));
			this.m_checkBoxMicrosoftWordUserDictionary.Enabled = ((bool)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.Enabled")));
			this.m_checkBoxMicrosoftWordUserDictionary.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.FlatStyle")));
			this.m_checkBoxMicrosoftWordUserDictionary.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.Font")));
			this.m_checkBoxMicrosoftWordUserDictionary.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.Image")));
			this.m_checkBoxMicrosoftWordUserDictionary.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.ImageAlign")));
			this.m_checkBoxMicrosoftWordUserDictionary.ImageIndex = ((int)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.ImageIndex")));
			this.m_checkBoxMicrosoftWordUserDictionary.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.ImeMode")));
			this.m_checkBoxMicrosoftWordUserDictionary.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.Location")));
			this.m_checkBoxMicrosoftWordUserDictionary.Name = "m_checkBoxMicrosoftWordUserDictionary";
			this.m_checkBoxMicrosoftWordUserDictionary.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.RightToLeft")));
			this.m_checkBoxMicrosoftWordUserDictionary.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.Size")));
			this.m_checkBoxMicrosoftWordUserDictionary.TabIndex = ((int)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.TabIndex")));
			this.m_checkBoxMicrosoftWordUserDictionary.Text = resources.GetString("m_checkBoxMicrosoftWordUserDictionary.Text");
			this.m_checkBoxMicrosoftWordUserDictionary.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_checkBoxMicrosoftWordUserDictionary, resources.GetString("m_checkBoxMicrosoftWordUserDictionary.ToolTip"));
			this.m_checkBoxMicrosoftWordUserDictionary.Visible = ((bool)(resources.GetObject("m_checkBoxMicrosoftWordUserDictionary.Visible")));
			this.m_checkBoxMicrosoftWordUserDictionary.CheckedChanged += new System.EventHandler(this.OnUseWordLexiconsChanged);
			// 
			// m_groupBoxOtherApplication
			// 
			this.m_groupBoxOtherApplication.AccessibleDescription = resources.GetString("m_groupBoxOtherApplication.AccessibleDescription");
			this.m_groupBoxOtherApplication.AccessibleName = resources.GetString("m_groupBoxOtherApplication.AccessibleName");
			this.m_groupBoxOtherApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxOtherApplication.Anchor")));
			this.m_groupBoxOtherApplication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxOtherApplication.BackgroundImage")));
			this.m_groupBoxOtherApplication.Controls.Add(this.m_checkBoxLotusNotesLexiconsAddressBooksLabel);
			this.m_groupBoxOtherApplication.Controls.Add(this.m_checkBoxMicrosoftOutlookAddressBooksLabel);
			this.m_groupBoxOtherApplication.Controls.Add(this.m_buttonImport);
			this.m_groupBoxOtherApplication.Controls.Add(this.m_checkBoxLotusNotesLexiconsAddressBooks);
			this.m_groupBoxOtherApplication.Controls.Add(this.m_checkBoxMicrosoftOutlookAddressBooks);
			this.m_groupBoxOtherApplication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxOtherApplication.Dock")));
			this.m_groupBoxOtherApplication.Enabled = ((bool)(resources.GetObject("m_groupBoxOtherApplication.Enabled")));
			this.m_groupBoxOtherApplication.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxOtherApplication.Font")));
			this.m_groupBoxOtherApplication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxOtherApplication.ImeMode")));
			this.m_groupBoxOtherApplication.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxOtherApplication.Location")));
			this.m_groupBoxOtherApplication.Name = "m_groupBoxOtherApplication";
			this.m_groupBoxOtherApplication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxOtherApplication.RightToLeft")));
			this.m_groupBoxOtherApplication.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxOtherApplication.Size")));
			this.m_groupBoxOtherApplication.TabIndex = ((int)(resources.GetObject("m_groupBoxOtherApplication.TabIndex")));
			this.m_groupBoxOtherApplication.TabStop = false;
			this.m_groupBoxOtherApplication.Text = resources.GetString("m_groupBoxOtherApplication.Text");
			this.m_toolTip.SetToolTip(this.m_groupBoxOtherApplication, resources.GetString("m_groupBoxOtherApplication.ToolTip"));
			this.m_groupBoxOtherApplication.Visible = ((bool)(resources.GetObject("m_groupBoxOtherApplication.Visible")));
			// 
			// m_checkBoxLotusNotesLexiconsAddressBooksLabel
			// 
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.AccessibleDescription = resources.GetString("m_checkBoxLotusNotesLexiconsAddressBooksLabel.AccessibleDescription");
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.AccessibleName = resources.GetString("m_checkBoxLotusNotesLexiconsAddressBooksLabel.AccessibleName");
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.Anchor")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.AutoSize = ((bool)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.AutoSize")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.Dock")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.Enabled = ((bool)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.Enabled")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.Font")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.Image")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.ImageAlign")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.ImageIndex = ((int)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.ImageIndex")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.ImeMode")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.Location")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.Name = "m_checkBoxLotusNotesLexiconsAddressBooksLabel";
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.RightToLeft")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.Size")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.TabIndex = ((int)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.TabIndex")));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.Text = resources.GetString("m_checkBoxLotusNotesLexiconsAddressBooksLabel.Text");
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_checkBoxLotusNotesLexiconsAddressBooksLabel, resources.GetString("m_checkBoxLotusNotesLexiconsAddressBooksLabel.ToolTip"));
			this.m_checkBoxLotusNotesLexiconsAddressBooksLabel.Visible = ((bool)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooksLabel.Visible")));
			// 
			// m_checkBoxMicrosoftOutlookAddressBooksLabel
			// 
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.AccessibleDescription = resources.GetString("m_checkBoxMicrosoftOutlookAddressBooksLabel.AccessibleDescription");
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.AccessibleName = resources.GetString("m_checkBoxMicrosoftOutlookAddressBooksLabel.AccessibleName");
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.Anchor")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.AutoSize = ((bool)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.AutoSize")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.Dock")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.Enabled = ((bool)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.Enabled")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.Font")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.Image")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.ImageAlign")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.ImageIndex = ((int)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.ImageIndex")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.ImeMode")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.Location")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.Name = "m_checkBoxMicrosoftOutlookAddressBooksLabel";
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.RightToLeft")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.Size")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.TabIndex = ((int)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.TabIndex")));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.Text = resources.GetString("m_checkBoxMicrosoftOutlookAddressBooksLabel.Text");
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_checkBoxMicrosoftOutlookAddressBooksLabel, resources.GetString("m_checkBoxMicrosoftOutlookAddressBooksLabel.ToolTip"));
			this.m_checkBoxMicrosoftOutlookAddressBooksLabel.Visible = ((bool)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooksLabel.Visible")));
			// 
			// m_buttonImport
			// 
			this.m_buttonImport.AccessibleDescription = resources.GetString("m_buttonImport.AccessibleDescription");
			this.m_buttonImport.AccessibleName = resources.GetString("m_buttonImport.AccessibleName");
			this.m_buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonImport.Anchor")));
			this.m_buttonImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonImport.BackgroundImage")));
			this.m_buttonImport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonImport.Dock")));
			this.m_buttonImport.Enabled = ((bool)(resources.GetObject("m_buttonImport.Enabled")));
			this.m_buttonImport.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonImport.FlatStyle")));
			this.m_buttonImport.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonImport.Font")));
			this.m_buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonImport.Image")));
			this.m_buttonImport.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonImport.ImageAlign")));
			this.m_buttonImport.ImageIndex = ((int)(resources.GetObject("m_buttonImport.ImageIndex")));
			this.m_buttonImport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonImport.ImeMode")));
			this.m_buttonImport.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonImport.Location")));
			this.m_buttonImport.Name = "m_buttonImport";
			this.m_buttonImport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonImport.RightToLeft")));
			this.m_buttonImport.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonImport.Size")));
			this.m_buttonImport.TabIndex = ((int)(resources.GetObject("m_buttonImport.TabIndex")));
			this.m_buttonImport.Text = resources.GetString("m_buttonImport.Text");
			this.m_buttonImport.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonImport.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_buttonImport, resources.GetString("m_buttonImport.ToolTip"));
			this.m_buttonImport.Visible = ((bool)(resources.GetObject("m_buttonImport.Visible")));
			this.m_buttonImport.Click += new System.EventHandler(this.OnImportLexiconsClick);
			// 
			// m_checkBoxLotusNotesLexiconsAddressBooks
			// 
			this.m_checkBoxLotusNotesLexiconsAddressBooks.AccessibleDescription = resources.GetString("m_checkBoxLotusNotesLexiconsAddressBooks.AccessibleDescription");
			this.m_checkBoxLotusNotesLexiconsAddressBooks.AccessibleName = resources.GetString("m_checkBoxLotusNotesLexiconsAddressBooks.AccessibleName");
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.Anchor")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.Appearance")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.BackgroundImage")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.CheckAlign")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.Dock")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Enabled = ((bool)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.Enabled")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.FlatStyle")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.Font")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.Image")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.ImageAlign")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.ImageIndex = ((int)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.ImageIndex")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.ImeMode")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.Location")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Name = "m_checkBoxLotusNotesLexiconsAddressBooks";
			this.m_checkBoxLotusNotesLexiconsAddressBooks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.RightToLeft")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.Size")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.TabIndex = ((int)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.TabIndex")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Text = resources.GetString("m_checkBoxLotusNotesLexiconsAddressBooks.Text");
			this.m_checkBoxLotusNotesLexiconsAddressBooks.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_checkBoxLotusNotesLexiconsAddressBooks, resources.GetString("m_checkBoxLotusNotesLexiconsAddressBooks.ToolTip"));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.Visible = ((bool)(resources.GetObject("m_checkBoxLotusNotesLexiconsAddressBooks.Visible")));
			this.m_checkBoxLotusNotesLexiconsAddressBooks.CheckedChanged += new System.EventHandler(this.OnUseLotusNotesLexiconsChanged);
			// 
			// m_checkBoxMicrosoftOutlookAddressBooks
			// 
			this.m_checkBoxMicrosoftOutlookAddressBooks.AccessibleDescription = resources.GetString("m_checkBoxMicrosoftOutlookAddressBooks.AccessibleDescription");
			this.m_checkBoxMicrosoftOutlookAddressBooks.AccessibleName = resources.GetString("m_checkBoxMicrosoftOutlookAddressBooks.AccessibleName");
			this.m_checkBoxMicrosoftOutlookAddressBooks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.Anchor")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.Appearance")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.BackgroundImage")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.CheckAlign")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.Dock")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.Enabled = ((bool)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.Enabled")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.FlatStyle")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.Font")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.Image")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.ImageAlign")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.ImageIndex = ((int)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.ImageIndex")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.ImeMode")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.Location")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.Name = "m_checkBoxMicrosoftOutlookAddressBooks";
			this.m_checkBoxMicrosoftOutlookAddressBooks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.RightToLeft")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.Size")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.TabIndex = ((int)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.TabIndex")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.Text = resources.GetString("m_checkBoxMicrosoftOutlookAddressBooks.Text");
			this.m_checkBoxMicrosoftOutlookAddressBooks.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_checkBoxMicrosoftOutlookAddressBooks, resources.GetString("m_checkBoxMicrosoftOutlookAddressBooks.ToolTip"));
			this.m_checkBoxMicrosoftOutlookAddressBooks.Visible = ((bool)(resources.GetObject("m_checkBoxMicrosoftOutlookAddressBooks.Visible")));
			this.m_checkBoxMicrosoftOutlookAddressBooks.CheckedChanged += new System.EventHandler(this.OnUseOutlookLexiconsChanged);
			// 
			// m_labelLexiconManagement
			// 
			this.m_labelLexiconManagement.AccessibleDescription = resources.GetString("m_labelLexiconManagement.AccessibleDescription");
			this.m_labelLexiconManagement.AccessibleName = resources.GetString("m_labelLexiconManagement.AccessibleName");
			this.m_labelLexiconManagement.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelLexiconManagement.Anchor")));
			this.m_labelLexiconManagement.AutoSize = ((bool)(resources.GetObject("m_labelLexiconManagement.AutoSize")));
			this.m_labelLexiconManagement.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelLexiconManagement.Dock")));
			this.m_labelLexiconManagement.Enabled = ((bool)(resources.GetObject("m_labelLexiconManagement.Enabled")));
			this.m_labelLexiconManagement.Font = ((System.Drawing.Font)(resources.GetObject("m_labelLexiconManagement.Font")));
			this.m_labelLexiconManagement.Image = ((System.Drawing.Image)(resources.GetObject("m_labelLexiconManagement.Image")));
			this.m_labelLexiconManagement.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelLexiconManagement.ImageAlign")));
			this.m_labelLexiconManagement.ImageIndex = ((int)(resources.GetObject("m_labelLexiconManagement.ImageIndex")));
			this.m_labelLexiconManagement.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelLexiconManagement.ImeMode")));
			this.m_labelLexiconManagement.Location = ((System.Drawing.Point)(resources.GetObject("m_labelLexiconManagement.Location")));
			this.m_labelLexiconManagement.Name = "m_labelLexiconManagement";
			this.m_labelLexiconManagement.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelLexiconManagement.RightToLeft")));
			this.m_labelLexiconManagement.Size = ((System.Drawing.Size)(resources.GetObject("m_labelLexiconManagement.Size")));
			this.m_labelLexiconManagement.TabIndex = ((int)(resources.GetObject("m_labelLexiconManagement.TabIndex")));
			this.m_labelLexiconManagement.Text = resources.GetString("m_labelLexiconManagement.Text");
			this.m_labelLexiconManagement.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelLexiconManagement.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_labelLexiconManagement, resources.GetString("m_labelLexiconManagement.ToolTip"));
			this.m_labelLexiconManagement.Visible = ((bool)(resources.GetObject("m_labelLexiconManagement.Visible")));
			// 
			// HwrView
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_groupBoxLexiconManagement);
			this.Controls.Add(this.m_groupBoxRecognitionProfile);
			this.Controls.Add(this.m_languageGroupBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "HwrView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.m_languageGroupBox.ResumeLayout(false);
			this.m_groupBoxRecognitionProfile.ResumeLayout(false);
			this.m_groupBoxLexiconManagement.ResumeLayout(false);
			this.m_groupBoxOtherApplication.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		#region IHwrSoftwareConfiguration Members

		/// <summary>
		/// Only stored here; nothing in this view displays it.
		/// </summary>
		public string Title
		{
			get
			{
				return m_title;
			}
			set
			{
				m_title=value;
			}
		}

		/// <summary>
		/// Returns the instance itself, so anything the host does to Control, such as docking or
		/// disposing it, acts on this view.
		/// </summary>
		public UserControl Control
		{
			get
			{
				// The host embeds this view directly as its page.
				return this;
			}
		}

		/// <summary>
		/// Raised by a language selection change and by CheckedChanged on any of the three import
		/// check boxes; changes to Enabled or to label text never raise it.
		/// </summary>
		public event EventHandler SettingsChanged;

		public Calbelia.Pen.Ink.HandwrittenData.LanguageType Language
		{
			get
			{
				// Reads the selection through the helper and casts it to LanguageType, so only
				// values listed in Languages can be selected.
				return (Calbelia.Pen.Ink.HandwrittenData.LanguageType) m_languageHelper.GetSelectedValue();
			}
			set
			{
				// The enum is cast to uint so it can be compared with the uint values the helper
				// was filled with from Languages.
				m_languageHelper.SetSelectedValue((uint) value);
			}
		}

		public string LexiconsLotusNotesImportedOn
		{
			set
			{
					// Write-only. The text replaces the label next to the check box, and the host
					// formats it.
					m_checkBoxLotusNotesLexiconsAddressBooksLabel.Text = value;
			}
		}

		public string LexiconsOutlookImportedOn
		{
			set
			{
				m_checkBoxMicrosoftOutlookAddressBooksLabel.Text = value;
			}
		}

		/// <summary>
		/// Starts as null, so Title returns null until the host assigns it.
		/// </summary>
		private string m_title;
		/// <summary>
		/// Raised only by a click on m_buttonImport; after SetNoAvailableImport the disabled button
		/// raises no clicks, so this event stops too.
		/// </summary>
		public event EventHandler ImportLexicons;

		/// <summary>
		/// Hidden keeps the designer from writing this value into InitializeComponent; the state
		/// comes from the host at run time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseWordLexicons
		{
			get
			{
				return m_checkBoxMicrosoftWordUserDictionary.Checked;
			}
			set
			{
				// Setting Checked to a different value raises CheckedChanged, so the host gets
				// SettingsChanged while it loads values too, not only on user edits.
				m_checkBoxMicrosoftWordUserDictionary.Checked = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseOutlookLexicons
		{
			get
			{
				return m_checkBoxMicrosoftOutlookAddressBooks.Checked;
			}
			set
			{
				m_checkBoxMicrosoftOutlookAddressBooks.Checked = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseLotusNotesLexicons
		{
			get
			{
				return m_checkBoxLotusNotesLexiconsAddressBooks.Checked;
			}
			set
			{
				m_checkBoxLotusNotesLexiconsAddressBooks.Checked = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsAvailableWordApplication
		{
			get
			{
				return m_checkBoxMicrosoftWordUserDictionary.Enabled;
			}
			set
			{
				// Disabling the check box leaves Checked as it is, so UseWordLexicons can still
				// return true while Word is unavailable.
				m_checkBoxMicrosoftWordUserDictionary.Enabled = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsAvailableOutlookApplication
		{
			get
			{
				return m_checkBoxMicrosoftOutlookAddressBooks.Enabled;
			}
			set
			{
				// Same as the Word case: Checked keeps its value, and the getter reports only
				// whether the box is enabled.
				m_checkBoxMicrosoftOutlookAddressBooks.Enabled = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsAvailableLotusNotesApplication
		{
			get
			{
				return m_checkBoxLotusNotesLexiconsAddressBooks.Enabled;
			}
			set
			{
				m_checkBoxLotusNotesLexiconsAddressBooks.Enabled = value;
			}
		}

		/// <summary>
		/// Nothing in this class enables the button again once this has been called.
		/// </summary>
		public void SetNoAvailableImport()
		{
			m_buttonImport.Enabled = false;
		}
		/// <summary>
		/// Raised by m_buttonEditLexicon, which has no availability property, so the host cannot
		/// disable that button through this view.
		/// </summary>
		public event EventHandler EditIOSoftwareLexicon;
		public event EventHandler StartTraining;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsAvailableMyScriptTrainer
		{
			get
			{
				return m_buttonStartTraining.Enabled;
			}

			set
			{
				// A disabled button raises no Click, so StartTraining cannot fire from the UI
				// while this is false; IsAvailableMyScriptProfilesManager works the same way for
				// ManageProfiles.
				m_buttonStartTraining.Enabled = value;
			}
		}

		public event EventHandler ManageProfiles;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsAvailableMyScriptProfilesManager
		{
			get
			{
				return m_buttonManageProfiles.Enabled;
			}

			set
			{
				m_buttonManageProfiles.Enabled = value;
			}
		}
	
		#endregion


		/// <summary>
		/// The handlers are called synchronously on the thread that raised the control event. Any
		/// change to the language or to one of the three import check boxes ends up here.
		/// </summary>
		private void NotifySettingsChanged()
		{
			if (SettingsChanged != null)
			{
				SettingsChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Selection changes made while the constructor fills the list happen before any handler
		/// can subscribe to SettingsChanged, so they notify no one.
		/// </summary>
		private void OnLanguageSelectedChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();

		}
		/// <summary>
		/// Fires for user clicks and for UseWordLexicons assignments that change the value, so the
		/// two cannot be told apart here.
		/// </summary>
		private void OnUseWordLexiconsChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}
		private void OnUseOutlookLexiconsChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}
		private void OnUseLotusNotesLexiconsChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}
		#region Event Notifications

		/// <summary>
		/// Passes this view as sender and EventArgs.Empty, so handlers must read the check-box
		/// properties themselves to see which sources are selected.
		/// </summary>
		private void NotifyImportLexicons()
		{
			if (ImportLexicons != null)
			{
				ImportLexicons(this,EventArgs.Empty);
			}
		}
		/// <summary>
		/// The click only notifies the host. The import itself and the choice of sources are left
		/// to the handlers.
		/// </summary>
		private void OnImportLexiconsClick(object sender, System.EventArgs e)
		{
			NotifyImportLexicons();
		}

		private void NotifyEditIOSoftwareLexicon()
		{
			if (EditIOSoftwareLexicon != null)
			{
				EditIOSoftwareLexicon(this,EventArgs.Empty);
			}

		}
		/// <summary>
		/// Like the other click handlers, it does no work of its own; nothing happens unless the
		/// host has subscribed to EditIOSoftwareLexicon.
		/// </summary>
		private void OnEditIOSoftwareLexiconClick(object sender, System.EventArgs e)
		{
			NotifyEditIOSoftwareLexicon();
		}

		/// <summary>
		/// Invoked synchronously, so a long-running handler, such as one that opens a training
		/// window, blocks this view until it returns.
		/// </summary>
		private void NotifyStartTraining()
		{
			if (StartTraining != null)
			{
				StartTraining(this,EventArgs.Empty);
			}
		}
		private void OnStartTrainingClick(object sender, System.EventArgs e)
		{
			NotifyStartTraining();
		}

		private void NotifyManageProfiles()
		{
			if (ManageProfiles != null)
			{
				ManageProfiles(this,EventArgs.Empty);
			}
		}
		/// <summary>
		/// The handler is wired to m_buttonManageProfiles in InitializeComponent; if that wiring is
		/// removed, ManageProfiles is never raised.
		/// </summary>
		private void OnManageProfilesClick(object sender, System.EventArgs e)
		{
			NotifyManageProfiles();
		}

		#endregion
	}
}
