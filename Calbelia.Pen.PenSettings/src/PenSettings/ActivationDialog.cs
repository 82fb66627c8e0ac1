/*
 * A modal dialog edits a PenActivationMemento. The constructor copies the memento's URL, SSL flag
 * and credentials into the controls. The activate button first fixes the URL scheme to match the
 * SSL box, then writes every field back and returns OK. Once the pen subscription fires, the
 * dialog also registers for pen event 51, whose handler closes the form. Dispose passes this form
 * to EventReceiver.Close.
 */
namespace Calbelia.Pen.PenSettings {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Calbelia.Pen.Device;
	using Calbelia.Runtime.Remoting;

	public class ActivationDialog : Form {
		private Label label1;
		private GroupBox groupBox2;
		private TextBox m_tbEplsUrl;
		private Button m_bActivatePen;
		private Button m_bCancel;
		private CheckBox m_cbUseAuthentication;
		private Label m_lUserName;
		private Label m_lPassword;
		private TextBox m_tbUserName;
		private TextBox m_tbPassword;
		private CheckBox m_cbUseSsl;
		private GroupBox m_gbEplsAddress;
		/// <summary>
		/// Only OnActivatePenClick writes to this, so cancelling or closing leaves the caller's
		/// values unchanged.
		/// </summary>
		private PenActivationMemento m_data;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public ActivationDialog(IPen pen, PenActivationMemento data, bool authenticationOnly) {
			InitializeComponent();
			Icon = Resources.ControlPanelIcon;
			m_data = data;
			// When this changes the text, OnEplsUrlTextChanged enables the activate button only
			// for a non-empty URL.
			m_tbEplsUrl.Text = m_data.EplsUrl;
			m_cbUseSsl.Checked = m_data.UseSsl;
			m_tbUserName.Text = m_data.UserName;
			m_tbPassword.Text = m_data.Password;
			m_cbUseAuthentication.Checked = m_data.UseAuthentication;

			if (authenticationOnly) {
				m_gbEplsAddress.Enabled = false;
				// Raises OnUseAuthenticationCheckedChanged, enabling the credential fields, only
				// if the box was unchecked.
				m_cbUseAuthentication.Checked = true;
			}
			// OnPenSubscribe gets the pen back as its sender and registers the event-51 handler
			// from there.
			EventReceiver.Get(pen).Subscribe(new EventHandler(OnPenSubscribe));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if( components != null ) {
					components.Dispose();
				}
			}
			// This call sits outside the disposing check, so it runs on both dispose paths.
			EventReceiver.Close(this);
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()  {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ActivationDialog));
			this.m_gbEplsAddress = new System.Windows.Forms.GroupBox();
			this.m_cbUseSsl = new System.Windows.Forms.CheckBox();
			this.m_tbEplsUrl = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_bActivatePen = new System.Windows.Forms.Button();
			this.m_bCancel = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_tbPassword = new System.Windows.Forms.TextBox();
			this.m_tbUserName = new System.Windows.Forms.TextBox();
			this.m_lPassword = new System.Windows.Forms.Label();
			this.m_lUserName = new System.Windows.Forms.Label();
			this.m_cbUseAuthentication = new System.Windows.Forms.CheckBox();
			this.m_gbEplsAddress.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_gbEplsAddress
			// 
			this.m_gbEplsAddress.AccessibleDescription = resources.GetString("m_gbEplsAddress.AccessibleDescription");
			this.m_gbEplsAddress.AccessibleName = resources.GetString("m_gbEplsAddress.AccessibleName");
			this.m_gbEplsAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_gbEplsAddress.Anchor")));
			this.m_gbEplsAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_gbEplsAddress.BackgroundImage")));
			this.m_gbEplsAddress.Controls.Add(this.m_cbUseSsl);
			this.m_gbEplsAddress.Controls.Add(this.m_tbEplsUrl);
			this.m_gbEplsAddress.Controls.Add(this.label1);
			this.m_gbEplsAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_gbEplsAddress.Dock")));
			this.m_gbEplsAddress.Enabled = ((bool)(resources.GetObject("m_gbEplsAddress.Enabled")));
			this.m_gbEplsAddress.Font = ((System.Drawing.Font)(resources.GetObject("m_gbEplsAddress.Font")));
			this.m_gbEplsAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_gbEplsAddress.ImeMode")));
			this.m_gbEplsAddress.Location = ((System.Drawing.Point)(resources.GetObject("m_gbEplsAddress.Location")));
			this.m_gbEplsAddress.Name = "m_gbEplsAddress";
			this.m_gbEplsAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_gbEplsAddress.RightToLeft")));
			this.m_gbEplsAddress.Size = ((System.Drawing.Size)(resources.GetObject("m_gbEplsAddress.Size")));
			this.m_gbEplsAddress.TabIndex = ((int)(resources.GetObject("m_gbEplsAddress.TabIndex")));
			this.m_gbEplsAddress.TabStop = false;
			this.m_gbEplsAddress.Text = resources.GetString("m_gbEplsAddress.Text");
			this.m_gbEplsAddress.Visible = ((bool)(resources.GetObject("m_gbEplsAddress.Visible")));
			// 
			// m_cbUseSsl
			// 
			this.m_cbUseSsl.AccessibleDescription = resources.GetString("m_cbUseSsl.AccessibleDescription");
			this.m_cbUseSsl.AccessibleName = resources.GetString("m_cbUseSsl.AccessibleName");
			this.m_cbUseSsl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cbUseSsl.Anchor")));
			this.m_cbUseSsl.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_cbUseSsl.Appearance")));
			this.m_cbUseSsl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cbUseSsl.BackgroundImage")));
			this.m_cbUseSsl.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cbUseSsl.CheckAlign")));
			this.m_cbUseSsl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cbUseSsl.Dock")));
			this.m_cbUseSsl.Enabled = ((bool)(resources.GetObject("m_cbUseSsl.Enabled")));
			this.m_cbUseSsl.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cbUseSsl.FlatStyle")));
			this.m_cbUseSsl.Font = ((System.Drawing.Font)(resources.GetObject("m_cbUseSsl.Font")));
			this.m_cbUseSsl.Image = ((System.Drawing.Image)(resources.GetObject("m_cbUseSsl.Image")));
			this.m_cbUseSsl.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cbUseSsl.ImageAlign")));
			this.m_cbUseSsl.ImageIndex = ((int)(resources.GetObject("m_cbUseSsl.ImageIndex")));
			this.m_cbUseSsl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cbUseSsl.ImeMode")));
			this.m_cbUseSsl.Location = ((System.Drawing.Point)(resources.GetObject("m_cbUseSsl.Location")));
			this.m_cbUseSsl.Name = "m_cbUseSsl";
			this.m_cbUseSsl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cbUseSsl.RightToLeft")));
			this.m_cbUseSsl.Size = ((System.Drawing.Size)(resources.GetObject("m_cbUseSsl.Size")));
			this.m_cbUseSsl.TabIndex = ((int)(resources.GetObject("m_cbUseSsl.TabIndex")));
			this.m_cbUseSsl.Text = resources.GetString("m_cbUseSsl.Text");
			this.m_cbUseSsl.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cbUseSsl.TextAlign")));
			this.m_cbUseSsl.Visible = ((bool)(resources.GetObject("m_cbUseSsl.Visible")));
			// 
			// m_tbEplsUrl
			// 
			this.m_tbEplsUrl.AccessibleDescription = resources.GetString("m_tbEplsUrl.AccessibleDescription");
			this.m_tbEplsUrl.AccessibleName = resources.GetString("m_tbEplsUrl.AccessibleName");
			this.m_tbEplsUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tbEplsUrl.Anchor")));
			this.m_tbEplsUrl.AutoSize = ((bool)(resources.GetObject("m_tbEplsUrl.AutoSize")));
			this.m_tbEplsUrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tbEplsUrl.BackgroundImage")));
			this.m_tbEplsUrl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tbEplsUrl.Dock")));
			this.m_tbEplsUrl.Enabled = ((bool)(resources.GetObject("m_tbEplsUrl.Enabled")));
			this.m_tbEplsUrl.Font = ((System.Drawing.Font)(resources.GetObject("m_tbEplsUrl.Font")));
			this.m_tbEplsUrl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tbEplsUrl.ImeMode")));
			this.m_tbEplsUrl.Location = ((System.Drawing.Point)(resources.GetObject("m_tbEplsUrl.Location")));
			this.m_tbEplsUrl.MaxLength = ((int)(resources.GetObject("m_tbEplsUrl.MaxLength")));
			this.m_tbEplsUrl.Multiline = ((bool)(resources.GetObject("m_tbEplsUrl.Multiline")));
			this.m_tbEplsUrl.Name = "m_tbEplsUrl";
			this.m_tbEplsUrl.PasswordChar = ((char)(resources.GetObject("m_tbEplsUrl.PasswordChar")));
			this.m_tbEplsUrl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tbEplsUrl.RightToLeft")));
			this.m_tbEplsUrl.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_tbEplsUrl.ScrollBars")));
			this.m_tbEplsUrl.Size = ((System.Drawing.Size)(resources.GetObject("m_tbEplsUrl.Size")));
			this.m_tbEplsUrl.TabIndex = ((int)(resources.GetObject("m_tbEplsUrl.TabIndex")));
			this.m_tbEplsUrl.Text = resources.GetString("m_tbEplsUrl.Text");
			this.m_tbEplsUrl.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_tbEplsUrl.TextAlign")));
			this.m_tbEplsUrl.Visible = ((bool)(resources.GetObject("m_tbEplsUrl.Visible")));
			this.m_tbEplsUrl.WordWrap = ((bool)(resources.GetObject("m_tbEplsUrl.WordWrap")));
			this.m_tbEplsUrl.TextChanged += new System.EventHandler(this.OnEplsUrlTextChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// m_bActivatePen
			// 
			this.m_bActivatePen.AccessibleDescription = resources.GetString("m_bActivatePen.AccessibleDescription");
			this.m_bActivatePen.AccessibleName = resources.GetString("m_bActivatePen.AccessibleName");
			this.m_bActivatePen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_bActivatePen.Anchor")));
			this.m_bActivatePen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_bActivatePen.BackgroundImage")));
			this.m_bActivatePen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_bActivatePen.Dock")));
			this.m_bActivatePen.Enabled = ((bool)(resources.GetObject("m_bActivatePen.Enabled")));
			this.m_bActivatePen.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_bActivatePen.FlatStyle")));
			this.m_bActivatePen.Font = ((System.Drawing.Font)(resources.GetObject("m_bActivatePen.Font")));
			this.m_bActivatePen.Image = ((System.Drawing.Image)(resources.GetObject("m_bActivatePen.Image")));
			this.m_bActivatePen.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_bActivatePen.ImageAlign")));
			this.m_bActivatePen.ImageIndex = ((int)(resources.GetObject("m_bActivatePen.ImageIndex")));
			this.m_bActivatePen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_bActivatePen.ImeMode")));
			this.m_bActivatePen.Location = ((System.Drawing.Point)(resources.GetObject("m_bActivatePen.Location")));
			this.m_bActivatePen.Name = "m_bActivatePen";
			this.m_bActivatePen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_bActivatePen.RightToLeft")));
			this.m_bActivatePen.Size = ((System.Drawing.Size)(resources.GetObject("m_bActivatePen.Size")));
			this.m_bActivatePen.TabIndex = ((int)(resources.GetObject("m_bActivatePen.TabIndex")));
			this.m_bActivatePen.Text = resources.GetString("m_bActivatePen.Text");
			this.m_bActivatePen.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_bActivatePen.TextAlign")));
			this.m_bActivatePen.Visible = ((bool)(resources.GetObject("m_bActivatePen.Visible")));
			this.m_bActivatePen.Click += new System.EventHandler(this.OnActivatePenClick);
			// 
			// m_bCancel
			// 
			this.m_bCancel.AccessibleDescription = resources.GetString("m_bCancel.AccessibleDescription");
			this.m_bCancel.AccessibleName = resources.GetString("m_bCancel.AccessibleName");
			this.m_bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_bCancel.Anchor")));
			this.m_bCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_bCancel.BackgroundImage")));
			this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_bCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_bCancel.Dock")));
			this.m_bCancel.Enabled = ((bool)(resources.GetObject("m_bCancel.Enabled")));
			this.m_bCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_bCancel.FlatStyle")));
			this.m_bCancel.Font = ((System.Drawing.Font)(resources.GetObject("m_bCancel.Font")));
			this.m_bCancel.Image = ((System.Drawing.Image)(resources.GetObject("m_bCancel.Image")));
			this.m_bCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_bCancel.ImageAlign")));
			this.m_bCancel.ImageIndex = ((int)(resources.GetObject("m_bCancel.ImageIndex")));
			this.m_bCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_bCancel.ImeMode")));
			this.m_bCancel.Location = ((System.Drawing.Point)(resources.GetObject("m_bCancel.Location")));
			this.m_bCancel.Name = "m_bCancel";
			this.m_bCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_bCancel.RightToLeft")));
			this.m_bCancel.Size = ((System.Drawing.Size)(resources.GetObject("m_bCancel.Size")));
			this.m_bCancel.TabIndex = ((int)(resources.GetObject("m_bCancel.TabIndex")));
			this.m_bCancel.Text = resources.GetString("m_bCancel.Text");
			this.m_bCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_bCancel.TextAlign")));
			this.m_bCancel.Visible = ((bool)(resources.GetObject("m_bCancel.Visible")));
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
			this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor")));
			this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
			this.groupBox2.Controls.Add(this.m_tbPassword);
			this.groupBox2.Controls.Add(this.m_tbUserName);
			this.groupBox2.Controls.Add(this.m_lPassword);
			this.groupBox2.Controls.Add(this.m_lUserName);
			this.groupBox2.Controls.Add(this.m_cbUseAuthentication);
			this.groupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock")));
			this.groupBox2.Enabled = ((bool)(resources.GetObject("groupBox2.Enabled")));
			this.groupBox2.Font = ((System.Drawing.Font)(resources.GetObject("groupBox2.Font")));
			this.groupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode")));
			this.groupBox2.Location = ((System.Drawing.Point)(resources.GetObject("groupBox2.Location")));
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft")));
			this.groupBox2.Size = ((System.Drawing.Size)(resources.GetObject("groupBox2.Size")));
			this.groupBox2.TabIndex = ((int)(resources.GetObject("groupBox2.TabIndex")));
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = resources.GetString("groupBox2.Text");
			this.groupBox2.Visible = ((bool)(resources.GetObject("groupBox2.Visible")));
			// 
			// m_tbPassword
			// 
			this.m_tbPassword.AccessibleDescription = resources.GetString("m_tbPassword.AccessibleDescription");
			this.m_tbPassword.AccessibleName = resources.GetString("m_tbPassword.AccessibleName");
			this.m_tbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tbPassword.Anchor")));
			this.m_tbPassword.AutoSize = ((bool)(resources.GetObject("m_tbPassword.AutoSize")));
			this.m_tbPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tbPassword.BackgroundImage")));
			this.m_tbPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tbPassword.Dock")));
			this.m_tbPassword.Enabled = ((bool)(resources.GetObject("m_tbPassword.Enabled")));
			this.m_tbPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_tbPassword.Font")));
			this.m_tbPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tbPassword.ImeMode")));
			this.m_tbPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_tbPassword.Location")));
			this.m_tbPassword.MaxLength = ((int)(resources.GetObject("m_tbPassword.MaxLength")));
			this.m_tbPassword.Multiline = ((bool)(resources.GetObject("m_tbPassword.Multiline")));
			this.m_tbPassword.Name = "m_tbPassword";
			this.m_tbPassword.PasswordChar = ((char)(resources.GetObject("m_tbPassword.PasswordChar")));
			this.m_tbPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tbPassword.RightToLeft")));
			this.m_tbPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_tbPassword.ScrollBars")));
			this.m_tbPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_tbPassword.Size")));
			this.m_tbPassword.TabIndex = ((int)(resources.GetObject("m_tbPassword.TabIndex")));
			this.m_tbPassword.Text = resources.GetString("m_tbPassword.Text");
			this.m_tbPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_tbPassword.TextAlign")));
			this.m_tbPassword.Visible = ((bool)(resources.GetObject("m_tbPassword.Visible")));
			this.m_tbPassword.WordWrap = ((bool)(resources.GetObject("m_tbPassword.WordWrap")));
			// 
			// m_tbUserName
			// 
			this.m_tbUserName.AccessibleDescription = resources.GetString("m_tbUserName.AccessibleDescription");
			this.m_tbUserName.AccessibleName = resources.GetString("m_tbUserName.AccessibleName");
			this.m_tbUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tbUserName.Anchor")));
			this.m_tbUserName.AutoSize = ((bool)(resources.GetObject("m_tbUserName.AutoSize")));
			this.m_tbUserName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tbUserName.BackgroundImage")));
			this.m_tbUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tbUserName.Dock")));
			this.m_tbUserName.Enabled = ((bool)(resources.GetObject("m_tbUserName.Enabled")));
			this.m_tbUserName.Font = ((System.Drawing.Font)(resources.GetObject("m_tbUserName.Font")));
			this.m_tbUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tbUserName.ImeMode")));
			this.m_tbUserName.Location = ((System.Drawing.Point)(resources.GetObject("m_tbUserName.Location")));
			this.m_tbUserName.MaxLength = ((int)(resources.GetObject("m_tbUserName.MaxLength")));
			this.m_tbUserName.Multiline = ((bool)(resources.GetObject("m_tbUserName.Multiline")));
			this.m_tbUserName.Name = "m_tbUserName";
			this.m_tbUserName.PasswordChar = ((char)(resources.GetObject("m_tbUserName.PasswordChar")));
			this.m_tbUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tbUserName.RightToLeft")));
			this.m_tbUserName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_tbUserName.ScrollBars")));
			this.m_tbUserName.Size = ((System.Drawing.Size)(resources.GetObject("m_tbUserName.Size")));
			this.m_tbUserName.TabIndex = ((int)(resources.GetObject("m_tbUserName.TabIndex")));
			this.m_tbUserName.Text = resources.GetString("m_tbUserName.Text");
			this.m_tbUserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_tbUserName.TextAlign")));
			this.m_tbUserName.Visible = ((bool)(resources.GetObject("m_tbUserName.Visible")));
			this.m_tbUserName.WordWrap = ((bool)(resources.GetObject("m_tbUserName.WordWrap")));
			// 
			// m_lPassword
			// 
			this.m_lPassword.AccessibleDescription = resources.GetString("m_lPassword.AccessibleDescription");
			this.m_lPassword.AccessibleName = resources.GetString("m_lPassword.AccessibleName");
			this.m_lPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lPassword.Anchor")));
			this.m_lPassword.AutoSize = ((bool)(resources.GetObject("m_lPassword.AutoSize")));
			this.m_lPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lPassword.Dock")));
			this.m_lPassword.Enabled = ((bool)(resources.GetObject("m_lPassword.Enabled")));
			this.m_lPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_lPassword.Font")));
			this.m_lPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_lPassword.Image")));
			this.m_lPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lPassword.ImageAlign")));
			this.m_lPassword.ImageIndex = ((int)(resources.GetObject("m_lPassword.ImageIndex")));
			this.m_lPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lPassword.ImeMode")));
			this.m_lPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_lPassword.Location")));
			this.m_lPassword.Name = "m_lPassword";
			this.m_lPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lPassword.RightToLeft")));
			this.m_lPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_lPassword.Size")));
			this.m_lPassword.TabIndex = ((int)(resources.GetObject("m_lPassword.TabIndex")));
			this.m_lPassword.Text = resources.GetString("m_lPassword.Text");
			this.m_lPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lPassword.TextAlign")));
			this.m_lPassword.Visible = ((bool)(resources.GetObject("m_lPassword.Visible")));
			// 
			// m_lUserName
			// 
			this.m_lUserName.AccessibleDescription = resources.GetString("m_lUserName.AccessibleDescription");
			this.m_lUserName.AccessibleName = resources.GetString("m_lUserName.AccessibleName");
			this.m_lUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lUserName.Anchor")));
			this.m_lUserName.AutoSize = ((bool)(resources.GetObject("m_lUserName.AutoSize")));
			this.m_lUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lUserName.Dock")));
			this.m_lUserName.Enabled = ((bool)(resources.GetObject("m_lUserName.Enabled")));
			this.m_lUserName.Font = ((System.Drawing.Font)(resources.GetObject("m_lUserName.Font")));
			this.m_lUserName.Image = ((System.Drawing.Image)(resources.GetObject("m_lUserName.Image")));
			this.m_lUserName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lUserName.ImageAlign")));
			this.m_lUserName.ImageIndex = ((int)(resources.GetObject("m_lUserName.ImageIndex")));
			this.m_lUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lUserName.ImeMode")));
			this.m_lUserName.Location = ((System.Drawing.Point)(resources.GetObject("m_lUserName.Location")));
			this.m_lUserName.Name = "m_lUserName";
			this.m_lUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lUserName.RightToLeft")));
			this.m_lUserName.Size = ((System.Drawing.Size)(resources.GetObject("m_lUserName.Size")));
			this.m_lUserName.TabIndex = ((int)(resources.GetObject("m_lUserName.TabIndex")));
			this.m_lUserName.Text = resources.GetString("m_lUserName.Text");
			this.m_lUserName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lUserName.TextAlign")));
			this.m_lUserName.Visible = ((bool)(resources.GetObject("m_lUserName.Visible")));
			// 
			// m_cbUseAuthentication
			// 
			this.m_cbUseAuthentication.AccessibleDescription = resources.GetString("m_cbUseAuthentication.AccessibleDescription");
			this.m_cbUseAuthentication.AccessibleName = resources.GetString("m_cbUseAuthentication.AccessibleName");
			this.m_cbUseAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cbUseAuthentication.Anchor")));
			this.m_cbUseAuthentication.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_cbUseAuthentication.Appearance")));
			this.m_cbUseAuthentication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cbUseAuthentication.BackgroundImage")));
			this.m_cbUseAuthentication.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cbUseAuthentication.CheckAlign")));
			this.m_cbUseAuthentication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cbUseAuthentication.Dock")));
			this.m_cbUseAuthentication.Enabled = ((bool)(resources.GetObject("m_cbUseAuthentication.Enabled")));
			this.m_cbUseAuthentication.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cbUseAuthentication.FlatStyle")));
			this.m_cbUseAuthentication.Font = ((System.Drawing.Font)(resources.GetObject("m_cbUseAuthentication.Font")));
			this.m_cbUseAuthentication.Image = ((System.Drawing.Image)(resources.GetObject("m_cbUseAuthentication.Image")));
			this.m_cbUseAuthentication.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cbUseAuthentication.ImageAlign")));
			this.m_cbUseAuthentication.ImageIndex = ((int)(resources.GetObject("m_cbUseAuthentication.ImageIndex")));
			this.m_cbUseAuthentication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cbUseAuthentication.ImeMode")));
			this.m_cbUseAuthentication.Location = ((System.Drawing.Point)(resources.GetObject("m_cbUseAuthentication.Location")));
			this.m_cbUseAuthentication.Name = "m_cbUseAuthentication";
			this.m_cbUseAuthentication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cbUseAuthentication.RightToLeft")));
			this.m_cbUseAuthentication.Size = ((System.Drawing.Size)(resources.GetObject("m_cbUseAuthentication.Size")));
			this.m_cbUseAuthentication.TabIndex = ((int)(resources.GetObject("m_cbUseAuthentication.TabIndex")));
			this.m_cbUseAuthentication.Text = resources.GetString("m_cbUseAuthentication.Text");
			this.m_cbUseAuthentication.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cbUseAuthentication.TextAlign")));
			this.m_cbUseAuthentication.Visible = ((bool)(resources.GetObject("m_cbUseAuthentication.Visible")));
			this.m_cbUseAuthentication.CheckedChanged += new System.EventHandler(this.OnUseAuthenticationCheckedChanged);
			// 
			// ActivationDialog
			// 
			this.AcceptButton = this.m_bActivatePen;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_bCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.m_bCancel);
			this.Controls.Add(this.m_bActivatePen);
			this.Controls.Add(this.m_gbEplsAddress);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ActivationDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.m_gbEplsAddress.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void OnUseAuthenticationCheckedChanged(object sender, EventArgs e) {
			bool check = (sender as CheckBox).Checked;
			m_lPassword.Enabled     = check;
			m_lUserName.Enabled     = check;
			m_tbPassword.Enabled    = check;
			m_tbUserName.Enabled    = check;
		}

		private void OnEplsUrlTextChanged(object sender, EventArgs e) {
			// A URL of only spaces still counts as non-empty and enables the button.
			m_bActivatePen.Enabled = (sender as TextBox).Text != string.Empty;
		}

		private void OnActivatePenClick(object sender, System.EventArgs e) {
			// Must run first: it rewrites the text box, and the saved URL is read back from it.
			CheckUrl();
			m_data.EplsUrl = m_tbEplsUrl.Text;
			m_data.UseSsl = m_cbUseSsl.Checked;
			m_data.UseAuthentication = m_cbUseAuthentication.Checked;
			// Credentials are stored even when authentication is unchecked.
			m_data.UserName = m_tbUserName.Text;
			m_data.Password = m_tbPassword.Text;

			// Setting DialogResult on a modal form closes it, so ShowDialog returns OK.
			DialogResult = DialogResult.OK;

		}

		private void OnPenSubscribe(object/*IPen*/ sender, System.EventArgs args) {
			IPen pen = (IPen)sender;
			// This form is passed here, the same object that Dispose later gives to
			// EventReceiver.Close.
			EventReceiver.Get(pen).SubscribeEvent(51, new EventHandler(OnPenUndocked), true, this);
		}

		private void OnPenUndocked(object/*IPen*/ sender, System.EventArgs args) {
			// On a modal form, Close without a result set makes ShowDialog return Cancel.
			Close();
		}

		private enum prefixes { http, https, noPrefix }

		private void CheckUrl() {
			String url = m_tbEplsUrl.Text;
			prefixes urlPrefix = prefixes.noPrefix;
			// Text shorter than seven characters counts as having no prefix, so Substring never
			// reads past the end.
			if( url.Length >= "http://".Length ) {
				if( url.Substring(0, ("http://").Length).ToLower().Equals("http://") ) {
					urlPrefix = prefixes.http;
				} else if( url.Length >= "https://".Length && url.Substring(0, ("https://").Length).ToLower().Equals("https://") ) {
					urlPrefix = prefixes.https;
				}
			}
			if( m_cbUseSsl.Checked ) {
				switch( urlPrefix ) {
					case prefixes.http:     url = "https://" + url.Substring(("http://").Length); break;
					case prefixes.noPrefix: url = "https://" + url; break;
				}
			} else {
				switch( urlPrefix ) {
					case prefixes.https:    url = "http://" + url.Substring(("https://").Length); break;
					case prefixes.noPrefix: url = "http://" + url; break;
				}
			}
			// This raises OnEplsUrlTextChanged; the text now always carries a scheme, so the
			// button stays enabled.
			m_tbEplsUrl.Text = url;
		}


	}
}
