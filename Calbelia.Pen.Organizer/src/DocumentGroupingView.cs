/*
 * Collects several ink documents and merges their pages into one recipient document. Callers run
 * Clear and then AddDocument or AddPage, which feed the film strip, the file combo box, a parallel
 * document list and a keyword set. User actions on the controls reach the controller, or this
 * view, through commands registered in the shared command manager. Setting RecipientDocumentPath
 * keeps the combo selection, the folder text box and the name length limit in step with the path.
 * Reading RecipientDocument finds or creates the target in the controller's repository and
 * replaces its pages with the strip's pages, keywords and language.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Collections;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.IO;
using Calbelia.Pen;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.Ink.HandwrittenData;

using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;

namespace Calbelia.Pen.Organizer {

    /// <summary>
    /// Implements IDocumentGroupingView on top of IoDialog; the explicit interface members at the
    /// end forward Show, ShowDialog and Hide to the base form.
    /// </summary>
    public class DocumentGroupingView : IoDialog, IDocumentGroupingView {

        #region Private fields
		#region UI
		/// <summary>
		/// The tooltip is created with this container, so disposing the container also releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private FilmStrip m_filmStrip;
		private System.Windows.Forms.CheckBox m_nextTimeCheckBox;
		private System.Windows.Forms.Button m_browseButton;
		private System.Windows.Forms.TextBox m_browseTextBox;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.Label m_saveInLabel;
		private System.Windows.Forms.Button m_addFileButton;
		private System.Windows.Forms.ComboBox m_fileComboBox;
		private System.Windows.Forms.Label m_recipientFileNameLabel;
		private System.Windows.Forms.Panel panel3;
		#endregion
		/// <summary>
		/// Set once by the constructor. Commands, repository lookups and error dialogs all go
		/// through it.
		/// </summary>
		private OrganizerController m_controller;
        /// <summary>
        /// Keywords from every document passed to AddDocument, emptied by Clear.
        /// </summary>
        private StringSet m_keywords;
        /// <summary>
        /// Added documents in insertion order, kept parallel to the combo box items. The selection
        /// handler, NonRecipientDocuments and RecipientDocument read it.
        /// </summary>
        private ArrayList m_groupedDocumentList;
        /// <summary>
        /// Committed flag; Clear copies it into the tentative flag.
        /// </summary>
        private bool m_askMeWhereToGroup;
        /// <summary>
        /// Working copy of the flag, reset from the committed value on each Clear.
        /// </summary>
        private bool m_askMeWhereToGroupTentative;
        /// <summary>
        /// Full path of the target document. It is null until set, which RecipientFolderPath
        /// returns as null and RecipientDocument rejects through Require.
        /// </summary>
        private string m_recipientDocumentPath;
        #endregion

        #region Ctor
        public DocumentGroupingView(OrganizerController controller) {
            // Stored before InitializeCommands because each controller-bound command is
            // constructed with Controller.
            m_controller = controller;
            // This must run before InitializeCommands and InitializeUI, which use the controls it
            // creates.
            InitializeComponent();

            // User painting, all painting in WM_PAINT and double buffering together cut flicker
            // when the form redraws.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            InitializeCommands();
            InitializeUI();
            // Gives the combo box focus now; OnLoad focuses it again once the form loads.
            FileComboBox.Select();
            m_keywords = new StringSet();
            m_groupedDocumentList = new ArrayList();
            // Both flags start true, so they agree until one of the setters is called.
            AskMeWhereToGroup = true;
            AskMeWhereToGroupTentative = true;
            // No recipient yet; RecipientDocument requires a path before it can be read.
            m_recipientDocumentPath = null;
        }
        #endregion

        #region Initialize
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {

			// Managed components are released only on explicit disposal, not on the finalizer
			// path.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}

			// The base form is disposed in both cases.
			base.Dispose( disposing );
        }
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DocumentGroupingView));
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_nextTimeCheckBox = new System.Windows.Forms.CheckBox();
			this.m_browseButton = new System.Windows.Forms.Button();
			this.m_browseTextBox = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_recipientFileNameLabel = new System.Windows.Forms.Label();
			this.m_fileComboBox = new System.Windows.Forms.ComboBox();
			this.m_saveInLabel = new System.Windows.Forms.Label();
			this.m_addFileButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.m_filmStrip = new Calbelia.Pen.DocumentEditor.FilmStrip(this.CommandManager);
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.AccessibleDescription = resources.GetString("m_cancelButton.AccessibleDescription");
			this.m_cancelButton.AccessibleName = resources.GetString("m_cancelButton.AccessibleName");
			this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancelButton.Anchor")));
			this.m_cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.BackgroundImage")));
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cancelButton.Dock")));
			this.m_cancelButton.Enabled = ((bool)(resources.GetObject("m_cancelButton.Enabled")));
			this.m_cancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cancelButton.FlatStyle")));
			this.m_cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("m_cancelButton.Font")));
			this.m_cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.Image")));
			this.m_cancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancelButton.ImageAlign")));
			this.m_cancelButton.ImageIndex = ((int)(resources.GetObject("m_cancelButton.ImageIndex")));
			this.m_cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cancelButton.ImeMode")));
			this.m_cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("m_cancelButton.Location")));
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cancelButton.RightToLeft")));
			this.m_cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("m_cancelButton.Size")));
			this.m_cancelButton.TabIndex = ((int)(resources.GetObject("m_cancelButton.TabIndex")));
			this.m_cancelButton.Text = resources.GetString("m_cancelButton.Text");
			this.m_cancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancelButton.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_cancelButton, resources.GetString("m_cancelButton.ToolTip"));
			this.m_cancelButton.Visible = ((bool)(resources.GetObject("m_cancelButton.Visible")));
			// 
			// m_okButton
			// 
			this.m_okButton.AccessibleDescription = resources.GetString("m_okButton.AccessibleDescription");
			this.m_okButton.AccessibleName = resources.GetString("m_okButton.AccessibleName");
			this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_okButton.Anchor")));
			this.m_okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_okButton.BackgroundImage")));
			this.m_okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_okButton.Dock")));
			this.m_okButton.Enabled = ((bool)(resources.GetObject("m_okButton.Enabled")));
			this.m_okButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_okButton.FlatStyle")));
			this.m_okButton.Font = ((System.Drawing.Font)(resources.GetObject("m_okButton.Font")));
			this.m_okButton.Image = ((System.Drawing.Image)(resources.GetObject("m_okButton.Image")));
			this.m_okButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_okButton.ImageAlign")));
			this.m_okButton.ImageIndex = ((int)(resources.GetObject("m_okButton.ImageIndex")));
			this.m_okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_okButton.ImeMode")));
			this.m_okButton.Location = ((System.Drawing.Point)(resources.GetObject("m_okButton.Location")));
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_okButton.RightToLeft")));
			this.m_okButton.Size = ((System.Drawing.Size)(resources.GetObject("m_okButton.Size")));
			this.m_okButton.TabIndex = ((int)(resources.GetObject("m_okButton.TabIndex")));
			this.m_okButton.Text = resources.GetString("m_okButton.Text");
			this.m_okButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_okButton.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_okButton, resources.GetString("m_okButton.ToolTip"));
			this.m_okButton.Visible = ((bool)(resources.GetObject("m_okButton.Visible")));
			// 
			// m_nextTimeCheckBox
			// 
			this.m_nextTimeCheckBox.AccessibleDescription = resources.GetString("m_nextTimeCheckBox.AccessibleDescription");
			this.m_nextTimeCheckBox.AccessibleName = resources.GetString("m_nextTimeCheckBox.AccessibleName");
			this.m_nextTimeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_nextTimeCheckBox.Anchor")));
			this.m_nextTimeCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_nextTimeCheckBox.Appearance")));
			this.m_nextTimeCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_nextTimeCheckBox.BackgroundImage")));
			this.m_nextTimeCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_nextTimeCheckBox.CheckAlign")));
			this.m_nextTimeCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_nextTimeCheckBox.Dock")));
			this.m_nextTimeCheckBox.Enabled = ((bool)(resources.GetObject("m_nextTimeCheckBox.Enabled")));
			this.m_nextTimeCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_nextTimeCheckBox.FlatStyle")));
			this.m_nextTimeCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_nextTimeCheckBox.Font")));
			this.m_nextTimeCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_nextTimeCheckBox.Image")));
			this.m_nextTimeCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_nextTimeCheckBox.ImageAlign")));
			this.m_nextTimeCheckBox.ImageIndex = ((int)(resources.GetObject("m_nextTimeCheckBox.ImageIndex")));
			this.m_nextTimeCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_nextTimeCheckBox.ImeMode")));
			this.m_nextTimeCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_nextTimeCheckBox.Location")));
			this.m_nextTimeCheckBox.Name = "m_nextTimeCheckBox";
			this.m_nextTimeCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_nextTimeCheckBox.RightToLeft")));
			this.m_nextTimeCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_nextTimeCheckBox.Size")));
			this.m_nextTimeCheckBox.TabIndex = ((int)(resources.GetObject("m_nextTimeCheckBox.TabIndex")));
			this.m_nextTimeCheckBox.Text = resources.GetString("m_nextTimeCheckBox.Text");
			this.m_nextTimeCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_nextTimeCheckBox.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_nextTimeCheckBox, resources.GetString("m_nextTimeCheckBox.ToolTip"));
			this.m_nextTimeCheckBox.Visible = ((bool)(resources.GetObject("m_nextTimeCheckBox.Visible")));
			// 
			// m_browseButton
			// 
			this.m_browseButton.AccessibleDescription = resources.GetString("m_browseButton.AccessibleDescription");
			this.m_browseButton.AccessibleName = resources.GetString("m_browseButton.AccessibleName");
			this.m_browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_browseButton.Anchor")));
			this.m_browseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_browseButton.BackgroundImage")));
			this.m_browseButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_browseButton.Dock")));
			this.m_browseButton.Enabled = ((bool)(resources.GetObject("m_browseButton.Enabled")));
			this.m_browseButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_browseButton.FlatStyle")));
			this.m_browseButton.Font = ((System.Drawing.Font)(resources.GetObject("m_browseButton.Font")));
			this.m_browseButton.Image = ((System.Drawing.Image)(resources.GetObject("m_browseButton.Image")));
			this.m_browseButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_browseButton.ImageAlign")));
			this.m_browseButton.ImageIndex = ((int)(resources.GetObject("m_browseButton.ImageIndex")));
			this.m_browseButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_browseButton.ImeMode")));
			this.m_browseButton.Location = ((System.Drawing.Point)(resources.GetObject("m_browseButton.Location")));
			this.m_browseButton.Name = "m_browseButton";
			this.m_browseButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_browseButton.RightToLeft")));
			this.m_browseButton.Size = ((System.Drawing.Size)(resources.GetObject("m_browseButton.Size")));
			this.m_browseButton.TabIndex = ((int)(resources.GetObject("m_browseButton.TabIndex")));
			this.m_browseButton.Text = resources.GetString("m_browseButton.Text");
			this.m_browseButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_browseButton.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_browseButton, resources.GetString("m_browseButton.ToolTip"));
			this.m_browseButton.Visible = ((bool)(resources.GetObject("m_browseButton.Visible")));
			// 
			// m_browseTextBox
			// 
			this.m_browseTextBox.AccessibleDescription = resources.GetString("m_browseTextBox.AccessibleDescription");
			this.m_browseTextBox.AccessibleName = resources.GetString("m_browseTextBox.AccessibleName");
			this.m_browseTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_browseTextBox.Anchor")));
			this.m_browseTextBox.AutoSize = ((bool)(resources.GetObject("m_browseTextBox.AutoSize")));
			this.m_browseTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_browseTextBox.BackgroundImage")));
			this.m_browseTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_browseTextBox.Dock")));
			this.m_browseTextBox.Enabled = ((bool)(resources.GetObject("m_browseTextBox.Enabled")));
			this.m_browseTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_browseTextBox.Font")));
			this.m_browseTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_browseTextBox.ImeMode")));
			this.m_browseTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_browseTextBox.Location")));
			this.m_browseTextBox.MaxLength = ((int)(resources.GetObject("m_browseTextBox.MaxLength")));
			this.m_browseTextBox.Multiline = ((bool)(resources.GetObject("m_browseTextBox.Multiline")));
			this.m_browseTextBox.Name = "m_browseTextBox";
			this.m_browseTextBox.PasswordChar = ((char)(resources.GetObject("m_browseTextBox.PasswordChar")));
			this.m_browseTextBox.ReadOnly = true;
			this.m_browseTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_browseTextBox.RightToLeft")));
			this.m_browseTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_browseTextBox.ScrollBars")));
			this.m_browseTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_browseTextBox.Size")));
			this.m_browseTextBox.TabIndex = ((int)(resources.GetObject("m_browseTextBox.TabIndex")));
			this.m_browseTextBox.Text = resources.GetString("m_browseTextBox.Text");
			this.m_browseTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_browseTextBox.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_browseTextBox, resources.GetString("m_browseTextBox.ToolTip"));
			this.m_browseTextBox.Visible = ((bool)(resources.GetObject("m_browseTextBox.Visible")));
			this.m_browseTextBox.WordWrap = ((bool)(resources.GetObject("m_browseTextBox.WordWrap")));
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
			this.panel1.Controls.Add(this.m_recipientFileNameLabel);
			this.panel1.Controls.Add(this.m_fileComboBox);
			this.panel1.Controls.Add(this.m_saveInLabel);
			this.panel1.Controls.Add(this.m_browseTextBox);
			this.panel1.Controls.Add(this.m_browseButton);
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
			// m_recipientFileNameLabel
			// 
			this.m_recipientFileNameLabel.AccessibleDescription = resources.GetString("m_recipientFileNameLabel.AccessibleDescription");
			this.m_recipientFileNameLabel.AccessibleName = resources.GetString("m_recipientFileNameLabel.AccessibleName");
			this.m_recipientFileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_recipientFileNameLabel.Anchor")));
			this.m_recipientFileNameLabel.AutoSize = ((bool)(resources.GetObject("m_recipientFileNameLabel.AutoSize")));
			this.m_recipientFileNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_recipientFileNameLabel.Dock")));
			this.m_recipientFileNameLabel.Enabled = ((bool)(resources.GetObject("m_recipientFileNameLabel.Enabled")));
			this.m_recipientFileNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_recipientFileNameLabel.Font")));
			this.m_recipientFileNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_recipientFileNameLabel.Image")));
			this.m_recipientFileNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_recipientFileNameLabel.ImageAlign")));
			this.m_recipientFileNameLabel.ImageIndex = ((int)(resources.GetObject("m_recipientFileNameLabel.ImageIndex")));
			this.m_recipientFileNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_recipientFileNameLabel.ImeMode")));
			this.m_recipientFileNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_recipientFileNameLabel.Location")));
			this.m_recipientFileNameLabel.Name = "m_recipientFileNameLabel";
			this.m_recipientFileNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_recipientFileNameLabel.RightToLeft")));
			this.m_recipientFileNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_recipientFileNameLabel.Size")));
			this.m_recipientFileNameLabel.TabIndex = ((int)(resources.GetObject("m_recipientFileNameLabel.TabIndex")));
			this.m_recipientFileNameLabel.Text = resources.GetString("m_recipientFileNameLabel.Text");
			this.m_recipientFileNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_recipientFileNameLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_recipientFileNameLabel, resources.GetString("m_recipientFileNameLabel.ToolTip"));
			this.m_recipientFileNameLabel.Visible = ((bool)(resources.GetObject("m_recipientFileNameLabel.Visible")));
			// 
			// m_fileComboBox
			// 
			this.m_fileComboBox.AccessibleDescription = resources.GetString("m_fileComboBox.AccessibleDescription");
			this.m_fileComboBox.AccessibleName = resources.GetString("m_fileComboBox.AccessibleName");
			this.m_fileComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_fileComboBox.Anchor")));
			this.m_fileComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_fileComboBox.BackgroundImage")));
			this.m_fileComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_fileComboBox.Dock")));
			this.m_fileComboBox.Enabled = ((bool)(resources.GetObject("m_fileComboBox.Enabled")));
			this.m_fileComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_fileComboBox.Font")));
			this.m_fileComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_fileComboBox.ImeMode")));
			this.m_fileComboBox.IntegralHeight = ((bool)(resources.GetObject("m_fileComboBox.IntegralHeight")));
			this.m_fileComboBox.ItemHeight = ((int)(resources.GetObject("m_fileComboBox.ItemHeight")));
			this.m_fileComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_fileComboBox.Location")));
			this.m_fileComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_fileComboBox.MaxDropDownItems")));
			this.m_fileComboBox.MaxLength = ((int)(resources.GetObject("m_fileComboBox.MaxLength")));
			this.m_fileComboBox.Name = "m_fileComboBox";
			this.m_fileComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_fileComboBox.RightToLeft")));
			this.m_fileComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_fileComboBox.Size")));
			this.m_fileComboBox.TabIndex = ((int)(resources.GetObject("m_fileComboBox.TabIndex")));
			this.m_fileComboBox.Text = resources.GetString("m_fileComboBox.Text");
			this.m_toolTip.SetToolTip(this.m_fileComboBox, resources.GetString("m_fileComboBox.ToolTip"));
			this.m_fileComboBox.Visible = ((bool)(resources.GetObject("m_fileComboBox.Visible")));
			this.m_fileComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFileComboBoxSelectedIndexChanged);
			// 
			// m_saveInLabel
			// 
			this.m_saveInLabel.AccessibleDescription = resources.GetString("m_saveInLabel.AccessibleDescription");
			this.m_saveInLabel.AccessibleName = resources.GetString("m_saveInLabel.AccessibleName");
			this.m_saveInLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_saveInLabel.Anchor")));
			this.m_saveInLabel.AutoSize = ((bool)(resources.GetObject("m_saveInLabel.AutoSize")));
			this.m_saveInLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_saveInLabel.Dock")));
			this.m_saveInLabel.Enabled = ((bool)(resources.GetObject("m_saveInLabel.Enabled")));
			this.m_saveInLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_saveInLabel.Font")));
			this.m_saveInLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_saveInLabel.Image")));
			this.m_saveInLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_saveInLabel.ImageAlign")));
			this.m_saveInLabel.ImageIndex = ((int)(resources.GetObject("m_saveInLabel.ImageIndex")));
			this.m_saveInLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_saveInLabel.ImeMode")));
			this.m_saveInLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_saveInLabel.Location")));
			this.m_saveInLabel.Name = "m_saveInLabel";
			this.m_saveInLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_saveInLabel.RightToLeft")));
			this.m_saveInLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_saveInLabel.Size")));
			this.m_saveInLabel.TabIndex = ((int)(resources.GetObject("m_saveInLabel.TabIndex")));
			this.m_saveInLabel.Text = resources.GetString("m_saveInLabel.Text");
			this.m_saveInLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_saveInLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_saveInLabel, resources.GetString("m_saveInLabel.ToolTip"));
			this.m_saveInLabel.Visible = ((bool)(resources.GetObject("m_saveInLabel.Visible")));
			// 
			// m_addFileButton
			// 
			this.m_addFileButton.AccessibleDescription = resources.GetString("m_addFileButton.AccessibleDescription");
			this.m_addFileButton.AccessibleName = resources.GetString("m_addFileButton.AccessibleName");
			this.m_addFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_addFileButton.Anchor")));
			this.m_addFileButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_addFileButton.BackgroundImage")));
			this.m_addFileButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_addFileButton.Dock")));
			this.m_addFileButton.Enabled = ((bool)(resources.GetObject("m_addFileButton.Enabled")));
			this.m_addFileButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_addFileButton.FlatStyle")));
			this.m_addFileButton.Font = ((System.Drawing.Font)(resources.GetObject("m_addFileButton.Font")));
			this.m_addFileButton.Image = ((System.Drawing.Image)(resources.GetObject("m_addFileButton.Image")));
			this.m_addFileButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_addFileButton.ImageAlign")));
			this.m_addFileButton.ImageIndex = ((int)(resources.GetObject("m_addFileButton.ImageIndex")));
			this.m_addFileButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_addFileButton.ImeMode")));
			this.m_addFileButton.Location = ((System.Drawing.Point)(resources.GetObject("m_addFileButton.Location")));
			this.m_addFileButton.Name = "m_addFileButton";
			this.m_addFileButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_addFileButton.RightToLeft")));
			this.m_addFileButton.Size = ((System.Drawing.Size)(resources.GetObject("m_addFileButton.Size")));
			this.m_addFileButton.TabIndex = ((int)(resources.GetObject("m_addFileButton.TabIndex")));
			this.m_addFileButton.Text = resources.GetString("m_addFileButton.Text");
			this.m_addFileButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_addFileButton.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_addFileButton, resources.GetString("m_addFileButton.ToolTip"));
			this.m_addFileButton.Visible = ((bool)(resources.GetObject("m_addFileButton.Visible")));
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = resources.GetString("panel2.AccessibleDescription");
			this.panel2.AccessibleName = resources.GetString("panel2.AccessibleName");
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel2.Anchor")));
			this.panel2.AutoScroll = ((bool)(resources.GetObject("panel2.AutoScroll")));
			this.panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMargin")));
			this.panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMinSize")));
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.m_cancelButton);
			this.panel2.Controls.Add(this.m_okButton);
			this.panel2.Controls.Add(this.m_nextTimeCheckBox);
			this.panel2.Controls.Add(this.m_addFileButton);
			this.panel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel2.Dock")));
			this.panel2.Enabled = ((bool)(resources.GetObject("panel2.Enabled")));
			this.panel2.Font = ((System.Drawing.Font)(resources.GetObject("panel2.Font")));
			this.panel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel2.ImeMode")));
			this.panel2.Location = ((System.Drawing.Point)(resources.GetObject("panel2.Location")));
			this.panel2.Name = "panel2";
			this.panel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel2.RightToLeft")));
			this.panel2.Size = ((System.Drawing.Size)(resources.GetObject("panel2.Size")));
			this.panel2.TabIndex = ((int)(resources.GetObject("panel2.TabIndex")));
			this.panel2.Text = resources.GetString("panel2.Text");
			this.m_toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			this.panel2.Visible = ((bool)(resources.GetObject("panel2.Visible")));
			// 
			// panel3
			// 
			this.panel3.AccessibleDescription = resources.GetString("panel3.AccessibleDescription");
			this.panel3.AccessibleName = resources.GetString("panel3.AccessibleName");
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel3.Anchor")));
			this.panel3.AutoScroll = ((bool)(resources.GetObject("panel3.AutoScroll")));
			this.panel3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel3.AutoScrollMargin")));
			this.panel3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel3.AutoScrollMinSize")));
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.Controls.Add(this.m_filmStrip);
			this.panel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel3.Dock")));
			this.panel3.Enabled = ((bool)(resources.GetObject("panel3.Enabled")));
			this.panel3.Font = ((System.Drawing.Font)(resources.GetObject("panel3.Font")));
			this.panel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel3.ImeMode")));
			this.panel3.Location = ((System.Drawing.Point)(resources.GetObject("panel3.Location")));
			this.panel3.Name = "panel3";
			this.panel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel3.RightToLeft")));
			this.panel3.Size = ((System.Drawing.Size)(resources.GetObject("panel3.Size")));
			this.panel3.TabIndex = ((int)(resources.GetObject("panel3.TabIndex")));
			this.panel3.Text = resources.GetString("panel3.Text");
			this.m_toolTip.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
			this.panel3.Visible = ((bool)(resources.GetObject("panel3.Visible")));
			// 
			// m_filmStrip
			// 
			this.m_filmStrip.AccessibleDescription = resources.GetString("m_filmStrip.AccessibleDescription");
			this.m_filmStrip.AccessibleName = resources.GetString("m_filmStrip.AccessibleName");
			this.m_filmStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_filmStrip.Anchor")));
			this.m_filmStrip.AutoScroll = ((bool)(resources.GetObject("m_filmStrip.AutoScroll")));
			this.m_filmStrip.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_filmStrip.AutoScrollMargin")));
			this.m_filmStrip.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_filmStrip.AutoScrollMinSize")));
			this.m_filmStrip.BackColor = System.Drawing.SystemColors.Control;
			this.m_filmStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_filmStrip.BackgroundImage")));
			this.m_filmStrip.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_filmStrip.Dock")));
			this.m_filmStrip.DragDropInitiated = false;
			this.m_filmStrip.DropOccured = false;
			this.m_filmStrip.Enabled = ((bool)(resources.GetObject("m_filmStrip.Enabled")));
			this.m_filmStrip.Font = ((System.Drawing.Font)(resources.GetObject("m_filmStrip.Font")));
			this.m_filmStrip.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_filmStrip.ImeMode")));
			this.m_filmStrip.Location = ((System.Drawing.Point)(resources.GetObject("m_filmStrip.Location")));
			this.m_filmStrip.Name = "m_filmStrip";
			this.m_filmStrip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_filmStrip.RightToLeft")));
			this.m_filmStrip.SelectedPageIndexes = new int[0];
			this.m_filmStrip.Size = ((System.Drawing.Size)(resources.GetObject("m_filmStrip.Size")));
			this.m_filmStrip.TabIndex = ((int)(resources.GetObject("m_filmStrip.TabIndex")));
			this.m_filmStrip.TabStop = false;
			this.m_filmStrip.Title = "";
			this.m_toolTip.SetToolTip(this.m_filmStrip, resources.GetString("m_filmStrip.ToolTip"));
			this.m_filmStrip.Visible = ((bool)(resources.GetObject("m_filmStrip.Visible")));
			// 
			// DocumentGroupingView
			// 
			this.AcceptButton = this.m_okButton;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DocumentGroupingView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.OnLoad);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        #endregion

        #region Properties
        protected ICommandManager CommandManager {
            // Returns the process-wide singleton, the same instance the film strip receives in
            // InitializeComponent, so command names must be unique across every view.
            get { return Calbelia.CommandManagement.CommandManager.Instance; }
        }

        protected AbstractCommand GetCommand(string command) {
            // Looks up a command by name, so the command must already have been added in
            // InitializeCommands.
            return CommandManager.Commands[command];
        }

        /// <summary>
        /// Binds each command to a control event, so the controls must already exist.
        /// </summary>
        protected void InitializeCommands() {

            // Each block adds a command and then fetches it by name to attach an invocation
            // context that links a control event to it. Adding must come first or the lookup has
            // nothing to return.
            CommandManager.Commands.Add(
                new CommandClose(Commands.Close, Controller));
            // Closing the form, by any means, runs the Close command.
            GetCommand(Commands.Close).InvocationContexts.Add(
                this, FormEvents.Closing);

            CommandManager.Commands.Add(
                new CommandCancel(Commands.Cancel, Controller));
            GetCommand(Commands.Cancel).InvocationContexts.Add(
                m_cancelButton, ControlEvents.Click);

            CommandManager.Commands.Add(
                new CommandGroup(Commands.Group, Controller));
            // The Group context is given the folder text box together with the OK button's Click
            // event.
            GetCommand(Commands.Group).InvocationContexts.Add(
                new CommandGroupContext(m_okButton, ControlEvents.Click, m_browseTextBox));

            CommandManager.Commands.Add(
                new CommandDontAsk(Commands.DontAsk, Controller));
            // The check box context receives the controller along with the CheckedChanged event.
            GetCommand(Commands.DontAsk).InvocationContexts.Add(
                new CommandDontAskContext(m_nextTimeCheckBox, CheckBoxEvents.CheckedChanged, Controller));

            CommandManager.Commands.Add(
                new CommandAddDocumentIntoGroup(Commands.AddDocument, Controller));
            GetCommand(Commands.AddDocument).InvocationContexts.Add(
                m_addFileButton, ControlEvents.Click);

            CommandManager.Commands.Add(
                new CommandChangeRecipientDocument(Commands.ChangeRecipientDocument, Controller));
            // The recipient changes when focus leaves the combo box, not on each keystroke.
            GetCommand(Commands.ChangeRecipientDocument).InvocationContexts.Add(
                FileComboBox, ControlEvents.Leave);

            CommandManager.Commands.Add(
                new CommandBrowse(Commands.Browse, Controller));
            GetCommand(Commands.Browse).InvocationContexts.Add(
                m_browseButton, ControlEvents.Click);

            // The drag, drop and remove commands are built with this view instead of the
            // controller, and all listen on the film strip.
            CommandManager.Commands.Add(
                new CommandDragPage(Commands.DragPage, this));
            GetCommand(Commands.DragPage).InvocationContexts.Add(
                FilmStrip, DragDropEvents.Drag);

            CommandManager.Commands.Add(
                new CommandDropPage(Commands.DropPage, this));
            GetCommand(Commands.DropPage).InvocationContexts.Add(
                new CommandDropPageContext(FilmStrip, DragDropEvents.Drop, FilmStrip));

            CommandManager.Commands.Add(
                new CommandRemovePage(Commands.RemovePage, this));
            // Deletion is bound to KeyUp on the strip through the default delete context.
            GetCommand(Commands.RemovePage).InvocationContexts.Add(
                new DefaultDeleteCommandInvocationContext(FilmStrip, ControlEvents.KeyUp));
        }
        #endregion

        #region Commands
        /// <summary>
        /// The names are prefixed with the full type name so they stay distinct in the shared
        /// command manager.
        /// </summary>
        protected class Commands {
            /// <summary>
            /// For example, this yields the view's full type name followed by ".Close". Each field
            /// is computed once when the type is initialized.
            /// </summary>
            public static string Close = typeof(DocumentGroupingView).FullName + ".Close";
            public static string Cancel = typeof(DocumentGroupingView).FullName + ".Cancel";
            public static string Group = typeof(DocumentGroupingView).FullName + ".Group";
            public static string DontAsk = typeof(DocumentGroupingView).FullName + ".DontAsk";
            public static string Browse = typeof(DocumentGroupingView).FullName + ".Browse";
            public static string AddDocument = typeof(DocumentGroupingView).FullName + ".AddDocument";
            public static string ChangeRecipientDocument = typeof(DocumentGroupingView).FullName + ".ChangeRecipientDocument";
            public static string DragPage = typeof(DocumentGroupingView).FullName + ".DragPage";
            public static string DropPage = typeof(DocumentGroupingView).FullName + ".DropPage";
            public static string RemovePage = typeof(DocumentGroupingView).FullName + ".RemovePage";
        }
        #endregion

        #region Public interface
        /// <summary>
        /// Read when each command is created and by the recipient properties for repository access
        /// and messages.
        /// </summary>
        public OrganizerController Controller {
            get { return m_controller; }
        }

        /// <summary>
        /// Drops any unconfirmed choice by resetting the tentative flag to the committed one.
        /// </summary>
        public void Clear() {
            // Empties every store AddDocument fills, so the next round starts fresh. The recipient
            // path is left as it was.
            FilmStrip.Clear();
            FileComboBox.Items.Clear();
            m_groupedDocumentList.Clear();
            m_keywords.Clear();
            AskMeWhereToGroupTentative = AskMeWhereToGroup;
        }

        public FilmStrip FilmStrip {
            get { return m_filmStrip; }
        }

        public ComboBox FileComboBox {
            get { return m_fileComboBox; }
        }

        public bool AskMeWhereToGroup {
            get { return m_askMeWhereToGroup; }
            // Setting it does not touch the tentative flag until the next Clear.
            set {
                m_askMeWhereToGroup = value;
            }
        }

        public bool AskMeWhereToGroupTentative {
            get { return m_askMeWhereToGroupTentative; }
            set { m_askMeWhereToGroupTentative = value; }
        }

        /// <summary>
        /// The grouped list and the combo box items are filled in the same order. The selection
        /// handler relies on their indexes matching.
        /// </summary>
        public void AddDocument(IDocument document) {
            // After adding A and then B, combo item 1 is B's name and list entry 1 is B.
            m_groupedDocumentList.Add(document);
            FilmStrip.AddDocument(document);
            FileComboBox.Items.Add(document.Name);
            // Keywords accumulate as a set, so a keyword shared by two documents is kept once.
            m_keywords.Add(document.Properties.Keywords);
        }

        public void AddPage(IPage page) {
            // Adds only to the strip. The page gets no combo entry, list entry or keywords.
            FilmStrip.AddPage(page);
        }

        /// <summary>
        /// An index equal to the page count appends the page at the end.
        /// </summary>
        public void InsertPage(IPage page, int pageIndex) {
            // With 3 pages in the strip, indexes 0 through 3 pass and 4 fails the precondition.
            Require.IsTrue(
                pageIndex >= 0 && pageIndex <= FilmStrip.AllPages.Length,
                string.Format(
                    "Failed to add a page at the index {0}",
                    pageIndex));
            FilmStrip.InsertPage(page, pageIndex);
            // The inserted page becomes the only selection.
            FilmStrip.SelectedPageIndexes = new int[] { pageIndex };
        }

        /// <summary>
        /// A page can be removed only while at least two remain, so the strip never becomes empty.
        /// </summary>
        public void RemovePage(int pageIndex) {
            Require.IsTrue(
                FilmStrip.AllPages.Length > 1,
                string.Format(
                    "Failed to remove a page from a one page document"));
            Require.IsTrue(
                pageIndex >= 0 && pageIndex < FilmStrip.AllPages.Length,
                string.Format(
                    "Failed to remove a page at the index {0}",
                    pageIndex));
            // The strip removes pages by selection, so the target page is made the sole selection
            // first.
            FilmStrip.SelectedPageIndexes = new int[] { pageIndex };
            FilmStrip.RemoveSelectedPages();
            // Removing index 3 selects index 2. Removing index 0 selects the page that moves into
            // index 0.
            FilmStrip.SelectedPageIndexes =
                    pageIndex <= 0 ? new int[] { pageIndex } : new int[] { pageIndex-1 };
        }

        public string SelectedDocumentName {
            // Returns the combo text, which can be typed text that matches no grouped document.
            get { return FileComboBox.Text; }
        }

        public string RecipientDocumentPath {
            get { return m_recipientDocumentPath; }
            set {
                m_recipientDocumentPath = value;
                // For C:\Docs\Ink\a.ink the name is a.ink.
                string documentName = Path.GetFileName(m_recipientDocumentPath);
                // Only the last folder segment is shown. For example, C:\Docs\Ink\a.ink shows
                // "Ink".
                string directoryName = Path.GetFileName(Path.GetDirectoryName(m_recipientDocumentPath));
                // Matches only when a grouped document's Name equals the file name exactly, since
                // the combo holds the names added by AddDocument.
                int index = FileComboBox.Items.IndexOf(documentName);
                if (index != -1) {
                    // The handler is detached while the index changes. Otherwise it would set
                    // RecipientDocumentPath again from inside this setter.
                    FileComboBox.SelectedIndexChanged -= new EventHandler(OnFileComboBoxSelectedIndexChanged);
                    FileComboBox.SelectedIndex = index;
                    FileComboBox.SelectedIndexChanged += new EventHandler(OnFileComboBoxSelectedIndexChanged);
                } else {
                    // A name that is not among the grouped documents is shown as typed text,
                    // naming a file that is not in the group.
                    FileComboBox.Text = documentName;
                }
                m_browseTextBox.Text = directoryName;
                // Limits the typed name to 259 characters minus the length of the forced path. If
                // that forced path is 40 characters long, the name may be up to 219.
                m_fileComboBox.MaxLength = 259 - PathServices.ForceDirectory(Path.GetDirectoryName(value)).Length;
            }
        }

        public string RecipientFolderPath {
            get {
                // Stays null until a recipient path has been set.
                if (RecipientDocumentPath == null) {
                    return null;
                }
                // For C:\Docs\Ink\a.ink this is C:\Docs\Ink in the form ForceDirectory returns.
                return PathServices.ForceDirectory(Path.GetDirectoryName(RecipientDocumentPath));
            }
            set {
                // Moves the target to another folder and keeps the current file name.
                RecipientDocumentPath =
                    PathServices.ForceDirectory(value) + Path.GetFileName(RecipientDocumentPath);
            }
        }

        public IDocument[] NonRecipientDocuments {
            get {
                // The list is copied so that removing the recipient does not change the grouped
                // list. If the recipient is not in the group, every document is returned.
                ArrayList documents = new ArrayList(m_groupedDocumentList);
                // The recipient is found by path and removed by reference. A lookup that yields
                // null, or an item that is not an IDocument, removes nothing, because AddDocument
                // never stores null.
                IDocument recipientDocument = Controller.Repository.GetFolderItem(RecipientDocumentPath) as IDocument;
                documents.Remove(recipientDocument);
                IDocument[] retVal = new IDocument[documents.Count];
                documents.CopyTo(retVal);
                return retVal;
            }
        }

        /// <summary>
        /// Resolves the target document and fills it with the strip's pages. Reading this property
        /// has side effects: it can prompt for another path, create a document in the repository,
        /// and replace that document's pages. It returns null if the folder is missing or the
        /// prompt is cancelled.
        /// </summary>
        public IDocument RecipientDocument {
            get {
                // A null path fails this precondition instead of producing a null result.
                Require.IsNotNull(RecipientDocumentPath, "RecipientDocumentPath");
                string recipientDocumentPath = RecipientDocumentPath;
                IDocument retVal = null;
                bool firstTime = true;
                IFolder folder;
                // One pass covers the usual case. When the prompt runs, a second pass takes the
                // chosen path and either accepts the document there or creates a new one, so the
                // loop never runs more than twice.
                do {
                    retVal = Controller.Repository.GetFolderItem(recipientDocumentPath) as IDocument;
                    folder = null;
                    if (retVal == null) {
                        // The parent folder must already exist in the repository, because this
                        // loop creates documents but never folders.
                        folder = Controller.Repository.GetFolderItem(PathServices.ForceDirectory(Path.GetDirectoryName(recipientDocumentPath))) as IFolder;
                        if (folder == null) {
                            Controller.View.ShowErrorMessage(
                                string.Format(
                                Resources.Manager.GetString("ErrorCreatingFileMessage"),
                                RecipientDocumentPath,
                                Resources.Manager.GetString("ErrorChoosingFolder")),
                                Resources.Manager.GetString("ErrorCreatingFileWindowTitle"));
                            return null;
                        }
                    }
                    // An existing file that is not one of the grouped documents would be
                    // overwritten, so the user is asked once for another path. After that one
                    // prompt, an existing document at the chosen path is accepted as is.
                    if (firstTime && retVal != null && !m_groupedDocumentList.Contains(retVal) && File.Exists(recipientDocumentPath)) {
                        retVal = null;
                        // The prompt starts from the original path. The chosen path lives only in
                        // the local variable, so RecipientDocumentPath does not change.
                        recipientDocumentPath = Controller.View.GetFileToSave(RecipientDocumentPath);
                        if (recipientDocumentPath == null) {
                            return null;
                        }
                        firstTime = false;
                    } else if (retVal == null) {
                        // Nothing exists at the path yet, so a new document named after the file
                        // is created in the folder found above.
                        retVal = Factory.CreateDocument(Path.GetFileName(recipientDocumentPath));
                        // folder is not null here, because a null folder returned earlier in this
                        // pass.
                        folder.AddDocument(retVal);
                    }
                } while (retVal == null);

                // The document is loaded in the XHTML model before its pages are replaced.
                if (retVal.Model != ModelType.ModelType_XHTML) {
                    IDocumentSerialization serializer = DocumentSerializerFactory.Create();
                    serializer.Load(retVal, ModelType.ModelType_XHTML);
                }
                // Removing index 0 until none remain clears every existing page before the strip's
                // pages are added.
                while (retVal.Pages.Count > 0) {
                    retVal.Pages.RemoveAt(0);
                }
                // With an empty strip the language becomes an empty string. Otherwise the merged
                // document takes the language of whatever page is first after reordering.
                string isoLanguage =
                    FilmStrip.AllPages.Length == 0 ?
                            "" :
                            FilmStrip.AllPages[0].Properties.IsoLanguage;
                // Pages are added in strip order, so reordering pages in the strip changes the
                // merged order.
                foreach (IPage page in FilmStrip.AllPages) {
                    retVal.Pages.Add(page);
                }
                // The keywords are the union of every document added since the last Clear. They
                // stay even if all of a document's pages were removed from the strip.
                retVal.Properties.Keywords.Set(m_keywords);
                // Set after the pages are added, using the language read from the first strip
                // page.
                retVal.Properties.IsoLanguage = isoLanguage;

                return retVal;
            }
        }
        #endregion

        #region Private methods

        #region UI initialize
        protected void InitializeUI() {
            // Runs after InitializeComponent, once the strip exists, to hide its header and hide
            // button.
            FilmStrip.ShowHeader = false;
            FilmStrip.HideButton.Visible = false;
        }
        #endregion
        #endregion
        #region Events handling
        private void OnLoad(object sender, EventArgs e) {
            // Focus is set again here because the constructor's Select runs before the form is
            // shown.
            FileComboBox.Focus();
        }

        private void OnFileComboBoxSelectedIndexChanged(object sender, EventArgs e) {
            // The combo index is used directly as a list index, which holds only while items come
            // from AddDocument.
            if (FileComboBox.SelectedIndex == -1) {
                return;
            }
            // Selecting item 2 takes the third grouped document and makes its FullName the
            // recipient, which also updates the folder text box and the name length limit.
            IDocument document = (IDocument)m_groupedDocumentList[FileComboBox.SelectedIndex];
            RecipientDocumentPath = document.FullName;
        }

        #endregion

        #region IView implementation
        #region Methods
        void IDocumentGroupingView.Show() {
            // Forwards to the base form so interface callers get ordinary Form behavior.
            base.Show();
        }

        DialogResult IDocumentGroupingView.ShowDialog(IWin32Window owner) {
            // Returns the dialog result set by the pressed button; Cancel comes from the Cancel
            // button's DialogResult setting.
            return base.ShowDialog(owner);
        }

        void IDocumentGroupingView.Hide() {
            base.Hide();
            // Mono enables the forms a modal dialog disabled only once it is closed, and the Close
            // command cancels every close of this dialog so that it is kept for the next grouping.
            Owner.Enabled = true;
        }
        #endregion
        #endregion
    }
}
