/*
 * A Windows Forms user control that shows labelled text boxes and a check box for ISP connection
 * settings. InitializeComponent reads every property of each child control from the class's
 * resource file, including text, position, size and tab order, so wording and layout are changed
 * in the resources rather than in code.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calbelia.Pen.PenSettings.Source.Presentation
{
	/// <summary>
	/// Control to display ISP settings
	/// </summary>
	public class IspSettingsCtrl : UserControl
	{
		#region Component Designer generated code
		/// <summary>
		/// Each child control is created and added to Controls in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.Label m_labelName;
		private System.Windows.Forms.Label m_labelPassword;
		private System.Windows.Forms.Label m_labelPrimaryDns;
		private System.Windows.Forms.Label m_labelSecondaryDns;
		private System.Windows.Forms.Label m_labelProxy;
		private System.Windows.Forms.Label m_labelDefaultIpAddress;
		private System.Windows.Forms.Label m_labelDialString;
		private System.Windows.Forms.Label m_labelApn;
		private System.Windows.Forms.Label m_labelIsdn;
		private System.Windows.Forms.TextBox m_textBoxName;
		private System.Windows.Forms.TextBox m_textBoxPassword;
		private System.Windows.Forms.TextBox m_textBoxPrimaryDns;
		private System.Windows.Forms.TextBox m_textBoxSecondaryDns;
		private System.Windows.Forms.TextBox m_textBoxProxy;
		private System.Windows.Forms.TextBox m_textBoxDefaultIpAddress;
		private System.Windows.Forms.TextBox m_textBoxDialString;
		private System.Windows.Forms.TextBox m_textBoxApn;
		private System.Windows.Forms.CheckBox m_checkBoxIsdn;
		/// <summary>
		/// This is never assigned here and stays null, so Dispose must check it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public IspSettingsCtrl()
		{
			// This must run first, because every child field is null until it does.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed objects are released only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call also disposes the child controls held in Controls.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IspSettingsCtrl));
			this.m_labelName = new System.Windows.Forms.Label();
			this.m_labelPassword = new System.Windows.Forms.Label();
			this.m_labelPrimaryDns = new System.Windows.Forms.Label();
			this.m_labelSecondaryDns = new System.Windows.Forms.Label();
			this.m_labelProxy = new System.Windows.Forms.Label();
			this.m_labelDefaultIpAddress = new System.Windows.Forms.Label();
			this.m_labelDialString = new System.Windows.Forms.Label();
			this.m_labelApn = new System.Windows.Forms.Label();
			this.m_labelIsdn = new System.Windows.Forms.Label();
			this.m_textBoxName = new System.Windows.Forms.TextBox();
			this.m_textBoxPassword = new System.Windows.Forms.TextBox();
			this.m_textBoxPrimaryDns = new System.Windows.Forms.TextBox();
			this.m_textBoxSecondaryDns = new System.Windows.Forms.TextBox();
			this.m_textBoxProxy = new System.Windows.Forms.TextBox();
			this.m_textBoxDefaultIpAddress = new System.Windows.Forms.TextBox();
			this.m_textBoxDialString = new System.Windows.Forms.TextBox();
			this.m_textBoxApn = new System.Windows.Forms.TextBox();
			this.m_checkBoxIsdn = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// m_labelName
			// 
			this.m_labelName.AccessibleDescription = ((string)(resources.GetObject("m_labelName.AccessibleDescription")));
			this.m_labelName.AccessibleName = ((string)(resources.GetObject("m_labelName.AccessibleName")));
			this.m_labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelName.Anchor")));
			this.m_labelName.AutoSize = ((bool)(resources.GetObject("m_labelName.AutoSize")));
			this.m_labelName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelName.Dock")));
			this.m_labelName.Enabled = ((bool)(resources.GetObject("m_labelName.Enabled")));
			this.m_labelName.Font = ((System.Drawing.Font)(resources.GetObject("m_labelName.Font")));
			this.m_labelName.Image = ((System.Drawing.Image)(resources.GetObject("m_labelName.Image")));
			this.m_labelName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelName.ImageAlign")));
			this.m_labelName.ImageIndex = ((int)(resources.GetObject("m_labelName.ImageIndex")));
			this.m_labelName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelName.ImeMode")));
			this.m_labelName.Location = ((System.Drawing.Point)(resources.GetObject("m_labelName.Location")));
			this.m_labelName.Name = "m_labelName";
			this.m_labelName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelName.RightToLeft")));
			this.m_labelName.Size = ((System.Drawing.Size)(resources.GetObject("m_labelName.Size")));
			this.m_labelName.TabIndex = ((int)(resources.GetObject("m_labelName.TabIndex")));
			this.m_labelName.Text = resources.GetString("m_labelName.Text");
			this.m_labelName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelName.TextAlign")));
			this.m_labelName.Visible = ((bool)(resources.GetObject("m_labelName.Visible")));
			// 
			// m_labelPassword
			// 
			this.m_labelPassword.AccessibleDescription = ((string)(resources.GetObject("m_labelPassword.AccessibleDescription")));
			this.m_labelPassword.AccessibleName = ((string)(resources.GetObject("m_labelPassword.AccessibleName")));
			this.m_labelPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPassword.Anchor")));
			this.m_labelPassword.AutoSize = ((bool)(resources.GetObject("m_labelPassword.AutoSize")));
			this.m_labelPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPassword.Dock")));
			this.m_labelPassword.Enabled = ((bool)(resources.GetObject("m_labelPassword.Enabled")));
			this.m_labelPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPassword.Font")));
			this.m_labelPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPassword.Image")));
			this.m_labelPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPassword.ImageAlign")));
			this.m_labelPassword.ImageIndex = ((int)(resources.GetObject("m_labelPassword.ImageIndex")));
			this.m_labelPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPassword.ImeMode")));
			this.m_labelPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPassword.Location")));
			this.m_labelPassword.Name = "m_labelPassword";
			this.m_labelPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPassword.RightToLeft")));
			this.m_labelPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPassword.Size")));
			this.m_labelPassword.TabIndex = ((int)(resources.GetObject("m_labelPassword.TabIndex")));
			this.m_labelPassword.Text = resources.GetString("m_labelPassword.Text");
			this.m_labelPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPassword.TextAlign")));
			this.m_labelPassword.Visible = ((bool)(resources.GetObject("m_labelPassword.Visible")));
			// 
			// m_labelPrimaryDns
			// 
			this.m_labelPrimaryDns.AccessibleDescription = ((string)(resources.GetObject("m_labelPrimaryDns.AccessibleDescription")));
			this.m_labelPrimaryDns.AccessibleName = ((string)(resources.GetObject("m_labelPrimaryDns.AccessibleName")));
			this.m_labelPrimaryDns.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPrimaryDns.Anchor")));
			this.m_labelPrimaryDns.AutoSize = ((bool)(resources.GetObject("m_labelPrimaryDns.AutoSize")));
			this.m_labelPrimaryDns.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPrimaryDns.Dock")));
			this.m_labelPrimaryDns.Enabled = ((bool)(resources.GetObject("m_labelPrimaryDns.Enabled")));
			this.m_labelPrimaryDns.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPrimaryDns.Font")));
			this.m_labelPrimaryDns.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPrimaryDns.Image")));
			this.m_labelPrimaryDns.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPrimaryDns.ImageAlign")));
			this.m_labelPrimaryDns.ImageIndex = ((int)(resources.GetObject("m_labelPrimaryDns.ImageIndex")));
			this.m_labelPrimaryDns.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPrimaryDns.ImeMode")));
			this.m_labelPrimaryDns.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPrimaryDns.Location")));
			this.m_labelPrimaryDns.Name = "m_labelPrimaryDns";
			this.m_labelPrimaryDns.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPrimaryDns.RightToLeft")));
			this.m_labelPrimaryDns.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPrimaryDns.Size")));
			this.m_labelPrimaryDns.TabIndex = ((int)(resources.GetObject("m_labelPrimaryDns.TabIndex")));
			this.m_labelPrimaryDns.Text = resources.GetString("m_labelPrimaryDns.Text");
			this.m_labelPrimaryDns.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPrimaryDns.TextAlign")));
			this.m_labelPrimaryDns.Visible = ((bool)(resources.GetObject("m_labelPrimaryDns.Visible")));
			// 
			// m_labelSecondaryDns
			// 
			this.m_labelSecondaryDns.AccessibleDescription = ((string)(resources.GetObject("m_labelSecondaryDns.AccessibleDescription")));
			this.m_labelSecondaryDns.AccessibleName = ((string)(resources.GetObject("m_labelSecondaryDns.AccessibleName")));
			this.m_labelSecondaryDns.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelSecondaryDns.Anchor")));
			this.m_labelSecondaryDns.AutoSize = ((bool)(resources.GetObject("m_labelSecondaryDns.AutoSize")));
			this.m_labelSecondaryDns.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelSecondaryDns.Dock")));
			this.m_labelSecondaryDns.Enabled = ((bool)(resources.GetObject("m_labelSecondaryDns.Enabled")));
			this.m_labelSecondaryDns.Font = ((System.Drawing.Font)(resources.GetObject("m_labelSecondaryDns.Font")));
			this.m_labelSecondaryDns.Image = ((System.Drawing.Image)(resources.GetObject("m_labelSecondaryDns.Image")));
			this.m_labelSecondaryDns.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelSecondaryDns.ImageAlign")));
			this.m_labelSecondaryDns.ImageIndex = ((int)(resources.GetObject("m_labelSecondaryDns.ImageIndex")));
			this.m_labelSecondaryDns.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelSecondaryDns.ImeMode")));
			this.m_labelSecondaryDns.Location = ((System.Drawing.Point)(resources.GetObject("m_labelSecondaryDns.Location")));
			this.m_labelSecondaryDns.Name = "m_labelSecondaryDns";
			this.m_labelSecondaryDns.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelSecondaryDns.RightToLeft")));
			this.m_labelSecondaryDns.Size = ((System.Drawing.Size)(resources.GetObject("m_labelSecondaryDns.Size")));
			this.m_labelSecondaryDns.TabIndex = ((int)(resources.GetObject("m_labelSecondaryDns.TabIndex")));
			this.m_labelSecondaryDns.Text = resources.GetString("m_labelSecondaryDns.Text");
			this.m_labelSecondaryDns.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelSecondaryDns.TextAlign")));
			this.m_labelSecondaryDns.Visible = ((bool)(resources.GetObject("m_labelSecondaryDns.Visible")));
			// 
			// m_labelProxy
			// 
			this.m_labelProxy.AccessibleDescription = ((string)(resources.GetObject("m_labelProxy.AccessibleDescription")));
			this.m_labelProxy.AccessibleName = ((string)(resources.GetObject("m_labelProxy.AccessibleName")));
			this.m_labelProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelProxy.Anchor")));
			this.m_labelProxy.AutoSize = ((bool)(resources.GetObject("m_labelProxy.AutoSize")));
			this.m_labelProxy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelProxy.Dock")));
			this.m_labelProxy.Enabled = ((bool)(resources.GetObject("m_labelProxy.Enabled")));
			this.m_labelProxy.Font = ((System.Drawing.Font)(resources.GetObject("m_labelProxy.Font")));
			this.m_labelProxy.Image = ((System.Drawing.Image)(resources.GetObject("m_labelProxy.Image")));
			this.m_labelProxy.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelProxy.ImageAlign")));
			this.m_labelProxy.ImageIndex = ((int)(resources.GetObject("m_labelProxy.ImageIndex")));
			this.m_labelProxy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelProxy.ImeMode")));
			this.m_labelProxy.Location = ((System.Drawing.Point)(resources.GetObject("m_labelProxy.Location")));
			this.m_labelProxy.Name = "m_labelProxy";
			this.m_labelProxy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelProxy.RightToLeft")));
			this.m_labelProxy.Size = ((System.Drawing.Size)(resources.GetObject("m_labelProxy.Size")));
			this.m_labelProxy.TabIndex = ((int)(resources.GetObject("m_labelProxy.TabIndex")));
			this.m_labelProxy.Text = resources.GetString("m_labelProxy.Text");
			this.m_labelProxy.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelProxy.TextAlign")));
			this.m_labelProxy.Visible = ((bool)(resources.GetObject("m_labelProxy.Visible")));
			// 
			// m_labelDefaultIpAddress
			// 
			this.m_labelDefaultIpAddress.AccessibleDescription = ((string)(resources.GetObject("m_labelDefaultIpAddress.AccessibleDescription")));
			this.m_labelDefaultIpAddress.AccessibleName = ((string)(resources.GetObject("m_labelDefaultIpAddress.AccessibleName")));
			this.m_labelDefaultIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelDefaultIpAddress.Anchor")));
			this.m_labelDefaultIpAddress.AutoSize = ((bool)(resources.GetObject("m_labelDefaultIpAddress.AutoSize")));
			this.m_labelDefaultIpAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelDefaultIpAddress.Dock")));
			this.m_labelDefaultIpAddress.Enabled = ((bool)(resources.GetObject("m_labelDefaultIpAddress.Enabled")));
			this.m_labelDefaultIpAddress.Font = ((System.Drawing.Font)(resources.GetObject("m_labelDefaultIpAddress.Font")));
			this.m_labelDefaultIpAddress.Image = ((System.Drawing.Image)(resources.GetObject("m_labelDefaultIpAddress.Image")));
			this.m_labelDefaultIpAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDefaultIpAddress.ImageAlign")));
			this.m_labelDefaultIpAddress.ImageIndex = ((int)(resources.GetObject("m_labelDefaultIpAddress.ImageIndex")));
			this.m_labelDefaultIpAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelDefaultIpAddress.ImeMode")));
			this.m_labelDefaultIpAddress.Location = ((System.Drawing.Point)(resources.GetObject("m_labelDefaultIpAddress.Location")));
			this.m_labelDefaultIpAddress.Name = "m_labelDefaultIpAddress";
			this.m_labelDefaultIpAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelDefaultIpAddress.RightToLeft")));
			this.m_labelDefaultIpAddress.Size = ((System.Drawing.Size)(resources.GetObject("m_labelDefaultIpAddress.Size")));
			this.m_labelDefaultIpAddress.TabIndex = ((int)(resources.GetObject("m_labelDefaultIpAddress.TabIndex")));
			this.m_labelDefaultIpAddress.Text = resources.GetString("m_labelDefaultIpAddress.Text");
			this.m_labelDefaultIpAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDefaultIpAddress.TextAlign")));
			this.m_labelDefaultIpAddress.Visible = ((bool)(resources.GetObject("m_labelDefaultIpAddress.Visible")));
			// 
			// m_labelDialString
			// 
			this.m_labelDialString.AccessibleDescription = ((string)(resources.GetObject("m_labelDialString.AccessibleDescription")));
			this.m_labelDialString.AccessibleName = ((string)(resources.GetObject("m_labelDialString.AccessibleName")));
			this.m_labelDialString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelDialString.Anchor")));
			this.m_labelDialString.AutoSize = ((bool)(resources.GetObject("m_labelDialString.AutoSize")));
			this.m_labelDialString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelDialString.Dock")));
			this.m_labelDialString.Enabled = ((bool)(resources.GetObject("m_labelDialString.Enabled")));
			this.m_labelDialString.Font = ((System.Drawing.Font)(resources.GetObject("m_labelDialString.Font")));
			this.m_labelDialString.Image = ((System.Drawing.Image)(resources.GetObject("m_labelDialString.Image")));
			this.m_labelDialString.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDialString.ImageAlign")));
			this.m_labelDialString.ImageIndex = ((int)(resources.GetObject("m_labelDialString.ImageIndex")));
			this.m_labelDialString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelDialString.ImeMode")));
			this.m_labelDialString.Location = ((System.Drawing.Point)(resources.GetObject("m_labelDialString.Location")));
			this.m_labelDialString.Name = "m_labelDialString";
			this.m_labelDialString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelDialString.RightToLeft")));
			this.m_labelDialString.Size = ((System.Drawing.Size)(resources.GetObject("m_labelDialString.Size")));
			this.m_labelDialString.TabIndex = ((int)(resources.GetObject("m_labelDialString.TabIndex")));
			this.m_labelDialString.Text = resources.GetString("m_labelDialString.Text");
			this.m_labelDialString.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDialString.TextAlign")));
			this.m_labelDialString.Visible = ((bool)(resources.GetObject("m_labelDialString.Visible")));
			// 
			// m_labelApn
			// 
			this.m_labelApn.AccessibleDescription = ((string)(resources.GetObject("m_labelApn.AccessibleDescription")));
			this.m_labelApn.AccessibleName = ((string)(resources.GetObject("m_labelApn.AccessibleName")));
			this.m_labelApn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelApn.Anchor")));
			this.m_labelApn.AutoSize = ((bool)(resources.GetObject("m_labelApn.AutoSize")));
			this.m_labelApn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelApn.Dock")));
			this.m_labelApn.Enabled = ((bool)(resources.GetObject("m_labelApn.Enabled")));
			this.m_labelApn.Font = ((System.Drawing.Font)(resources.GetObject("m_labelApn.Font")));
			this.m_labelApn.Image = ((System.Drawing.Image)(resources.GetObject("m_labelApn.Image")));
			this.m_labelApn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelApn.ImageAlign")));
			this.m_labelApn.ImageIndex = ((int)(resources.GetObject("m_labelApn.ImageIndex")));
			this.m_labelApn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelApn.ImeMode")));
			this.m_labelApn.Location = ((System.Drawing.Point)(resources.GetObject("m_labelApn.Location")));
			this.m_labelApn.Name = "m_labelApn";
			this.m_labelApn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelApn.RightToLeft")));
			this.m_labelApn.Size = ((System.Drawing.Size)(resources.GetObject("m_labelApn.Size")));
			this.m_labelApn.TabIndex = ((int)(resources.GetObject("m_labelApn.TabIndex")));
			this.m_labelApn.Text = resources.GetString("m_labelApn.Text");
			this.m_labelApn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelApn.TextAlign")));
			this.m_labelApn.Visible = ((bool)(resources.GetObject("m_labelApn.Visible")));
			// 
			// m_labelIsdn
			// 
			this.m_labelIsdn.AccessibleDescription = ((string)(resources.GetObject("m_labelIsdn.AccessibleDescription")));
			this.m_labelIsdn.AccessibleName = ((string)(resources.GetObject("m_labelIsdn.AccessibleName")));
			this.m_labelIsdn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelIsdn.Anchor")));
			this.m_labelIsdn.AutoSize = ((bool)(resources.GetObject("m_labelIsdn.AutoSize")));
			this.m_labelIsdn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelIsdn.Dock")));
			this.m_labelIsdn.Enabled = ((bool)(resources.GetObject("m_labelIsdn.Enabled")));
			this.m_labelIsdn.Font = ((System.Drawing.Font)(resources.GetObject("m_labelIsdn.Font")));
			this.m_labelIsdn.Image = ((System.Drawing.Image)(resources.GetObject("m_labelIsdn.Image")));
			this.m_labelIsdn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelIsdn.ImageAlign")));
			this.m_labelIsdn.ImageIndex = ((int)(resources.GetObject("m_labelIsdn.ImageIndex")));
			this.m_labelIsdn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelIsdn.ImeMode")));
			this.m_labelIsdn.Location = ((System.Drawing.Point)(resources.GetObject("m_labelIsdn.Location")));
			this.m_labelIsdn.Name = "m_labelIsdn";
			this.m_labelIsdn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelIsdn.RightToLeft")));
			this.m_labelIsdn.Size = ((System.Drawing.Size)(resources.GetObject("m_labelIsdn.Size")));
			this.m_labelIsdn.TabIndex = ((int)(resources.GetObject("m_labelIsdn.TabIndex")));
			this.m_labelIsdn.Text = resources.GetString("m_labelIsdn.Text");
			this.m_labelIsdn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelIsdn.TextAlign")));
			this.m_labelIsdn.Visible = ((bool)(resources.GetObject("m_labelIsdn.Visible")));
			// 
			// m_textBoxName
			// 
			this.m_textBoxName.AccessibleDescription = ((string)(resources.GetObject("m_textBoxName.AccessibleDescription")));
			this.m_textBoxName.AccessibleName = ((string)(resources.GetObject("m_textBoxName.AccessibleName")));
			this.m_textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxName.Anchor")));
			this.m_textBoxName.AutoSize = ((bool)(resources.GetObject("m_textBoxName.AutoSize")));
			this.m_textBoxName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxName.BackgroundImage")));
			this.m_textBoxName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxName.Dock")));
			this.m_textBoxName.Enabled = ((bool)(resources.GetObject("m_textBoxName.Enabled")));
			this.m_textBoxName.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxName.Font")));
			this.m_textBoxName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxName.ImeMode")));
			this.m_textBoxName.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxName.Location")));
			this.m_textBoxName.MaxLength = ((int)(resources.GetObject("m_textBoxName.MaxLength")));
			this.m_textBoxName.Multiline = ((bool)(resources.GetObject("m_textBoxName.Multiline")));
			this.m_textBoxName.Name = "m_textBoxName";
			this.m_textBoxName.PasswordChar = ((char)(resources.GetObject("m_textBoxName.PasswordChar")));
			this.m_textBoxName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxName.RightToLeft")));
			this.m_textBoxName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxName.ScrollBars")));
			this.m_textBoxName.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxName.Size")));
			this.m_textBoxName.TabIndex = ((int)(resources.GetObject("m_textBoxName.TabIndex")));
			this.m_textBoxName.Text = resources.GetString("m_textBoxName.Text");
			this.m_textBoxName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxName.TextAlign")));
			this.m_textBoxName.Visible = ((bool)(resources.GetObject("m_textBoxName.Visible")));
			this.m_textBoxName.WordWrap = ((bool)(resources.GetObject("m_textBoxName.WordWrap")));
			// 
			// m_textBoxPassword
			// 
			this.m_textBoxPassword.AccessibleDescription = ((string)(resources.GetObject("m_textBoxPassword.AccessibleDescription")));
			this.m_textBoxPassword.AccessibleName = ((string)(resources.GetObject("m_textBoxPassword.AccessibleName")));
			this.m_textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxPassword.Anchor")));
			this.m_textBoxPassword.AutoSize = ((bool)(resources.GetObject("m_textBoxPassword.AutoSize")));
			this.m_textBoxPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxPassword.BackgroundImage")));
			this.m_textBoxPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxPassword.Dock")));
			this.m_textBoxPassword.Enabled = ((bool)(resources.GetObject("m_textBoxPassword.Enabled")));
			this.m_textBoxPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxPassword.Font")));
			this.m_textBoxPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxPassword.ImeMode")));
			this.m_textBoxPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxPassword.Location")));
			this.m_textBoxPassword.MaxLength = ((int)(resources.GetObject("m_textBoxPassword.MaxLength")));
			this.m_textBoxPassword.Multiline = ((bool)(resources.GetObject("m_textBoxPassword.Multiline")));
			this.m_textBoxPassword.Name = "m_textBoxPassword";
			this.m_textBoxPassword.PasswordChar = ((char)(resources.GetObject("m_textBoxPassword.PasswordChar")));
			this.m_textBoxPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxPassword.RightToLeft")));
			this.m_textBoxPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxPassword.ScrollBars")));
			this.m_textBoxPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxPassword.Size")));
			this.m_textBoxPassword.TabIndex = ((int)(resources.GetObject("m_textBoxPassword.TabIndex")));
			this.m_textBoxPassword.Text = resources.GetString("m_textBoxPassword.Text");
			this.m_textBoxPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxPassword.TextAlign")));
			this.m_textBoxPassword.Visible = ((bool)(resources.GetObject("m_textBoxPassword.Visible")));
			this.m_textBoxPassword.WordWrap = ((bool)(resources.GetObject("m_textBoxPassword.WordWrap")));
			// 
			// m_textBoxPrimaryDns
			// 
			this.m_textBoxPrimaryDns.AccessibleDescription = ((string)(resources.GetObject("m_textBoxPrimaryDns.AccessibleDescription")));
			this.m_textBoxPrimaryDns.AccessibleName = ((string)(resources.GetObject("m_textBoxPrimaryDns.AccessibleName")));
			this.m_textBoxPrimaryDns.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxPrimaryDns.Anchor")));
			this.m_textBoxPrimaryDns.AutoSize = ((bool)(resources.GetObject("m_textBoxPrimaryDns.AutoSize")));
			this.m_textBoxPrimaryDns.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxPrimaryDns.BackgroundImage")));
			this.m_textBoxPrimaryDns.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxPrimaryDns.Dock")));
			this.m_textBoxPrimaryDns.Enabled = ((bool)(resources.GetObject("m_textBoxPrimaryDns.Enabled")));
			this.m_textBoxPrimaryDns.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxPrimaryDns.Font")));
			this.m_textBoxPrimaryDns.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxPrimaryDns.ImeMode")));
			this.m_textBoxPrimaryDns.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxPrimaryDns.Location")));
			this.m_textBoxPrimaryDns.MaxLength = ((int)(resources.GetObject("m_textBoxPrimaryDns.MaxLength")));
			this.m_textBoxPrimaryDns.Multiline = ((bool)(resources.GetObject("m_textBoxPrimaryDns.Multiline")));
			this.m_textBoxPrimaryDns.Name = "m_textBoxPrimaryDns";
			this.m_textBoxPrimaryDns.PasswordChar = ((char)(resources.GetObject("m_textBoxPrimaryDns.PasswordChar")));
			this.m_textBoxPrimaryDns.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxPrimaryDns.RightToLeft")));
			this.m_textBoxPrimaryDns.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxPrimaryDns.ScrollBars")));
			this.m_textBoxPrimaryDns.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxPrimaryDns.Size")));
			this.m_textBoxPrimaryDns.TabIndex = ((int)(resources.GetObject("m_textBoxPrimaryDns.TabIndex")));
			this.m_textBoxPrimaryDns.Text = resources.GetString("m_textBoxPrimaryDns.Text");
			this.m_textBoxPrimaryDns.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxPrimaryDns.TextAlign")));
			this.m_textBoxPrimaryDns.Visible = ((bool)(resources.GetObject("m_textBoxPrimaryDns.Visible")));
			this.m_textBoxPrimaryDns.WordWrap = ((bool)(resources.GetObject("m_textBoxPrimaryDns.WordWrap")));
			// 
			// m_textBoxSecondaryDns
			// 
			this.m_textBoxSecondaryDns.AccessibleDescription = ((string)(resources.GetObject("m_textBoxSecondaryDns.AccessibleDescription")));
			this.m_textBoxSecondaryDns.AccessibleName = ((string)(resources.GetObject("m_textBoxSecondaryDns.AccessibleName")));
			this.m_textBoxSecondaryDns.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxSecondaryDns.Anchor")));
			this.m_textBoxSecondaryDns.AutoSize = ((bool)(resources.GetObject("m_textBoxSecondaryDns.AutoSize")));
			this.m_textBoxSecondaryDns.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxSecondaryDns.BackgroundImage")));
			this.m_textBoxSecondaryDns.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxSecondaryDns.Dock")));
			this.m_textBoxSecondaryDns.Enabled = ((bool)(resources.GetObject("m_textBoxSecondaryDns.Enabled")));
			this.m_textBoxSecondaryDns.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxSecondaryDns.Font")));
			this.m_textBoxSecondaryDns.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxSecondaryDns.ImeMode")));
			this.m_textBoxSecondaryDns.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxSecondaryDns.Location")));
			this.m_textBoxSecondaryDns.MaxLength = ((int)(resources.GetObject("m_textBoxSecondaryDns.MaxLength")));
			this.m_textBoxSecondaryDns.Multiline = ((bool)(resources.GetObject("m_textBoxSecondaryDns.Multiline")));
			this.m_textBoxSecondaryDns.Name = "m_textBoxSecondaryDns";
			this.m_textBoxSecondaryDns.PasswordChar = ((char)(resources.GetObject("m_textBoxSecondaryDns.PasswordChar")));
			this.m_textBoxSecondaryDns.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxSecondaryDns.RightToLeft")));
			this.m_textBoxSecondaryDns.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxSecondaryDns.ScrollBars")));
			this.m_textBoxSecondaryDns.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxSecondaryDns.Size")));
			this.m_textBoxSecondaryDns.TabIndex = ((int)(resources.GetObject("m_textBoxSecondaryDns.TabIndex")));
			this.m_textBoxSecondaryDns.Text = resources.GetString("m_textBoxSecondaryDns.Text");
			this.m_textBoxSecondaryDns.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxSecondaryDns.TextAlign")));
			this.m_textBoxSecondaryDns.Visible = ((bool)(resources.GetObject("m_textBoxSecondaryDns.Visible")));
			this.m_textBoxSecondaryDns.WordWrap = ((bool)(resources.GetObject("m_textBoxSecondaryDns.WordWrap")));
			// 
			// m_textBoxProxy
			// 
			this.m_textBoxProxy.AccessibleDescription = ((string)(resources.GetObject("m_textBoxProxy.AccessibleDescription")));
			this.m_textBoxProxy.AccessibleName = ((string)(resources.GetObject("m_textBoxProxy.AccessibleName")));
			this.m_textBoxProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxProxy.Anchor")));
			this.m_textBoxProxy.AutoSize = ((bool)(resources.GetObject("m_textBoxProxy.AutoSize")));
			this.m_textBoxProxy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxProxy.BackgroundImage")));
			this.m_textBoxProxy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxProxy.Dock")));
			this.m_textBoxProxy.Enabled = ((bool)(resources.GetObject("m_textBoxProxy.Enabled")));
			this.m_textBoxProxy.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxProxy.Font")));
			this.m_textBoxProxy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxProxy.ImeMode")));
			this.m_textBoxProxy.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxProxy.Location")));
			this.m_textBoxProxy.MaxLength = ((int)(resources.GetObject("m_textBoxProxy.MaxLength")));
			this.m_textBoxProxy.Multiline = ((bool)(resources.GetObject("m_textBoxProxy.Multiline")));
			this.m_textBoxProxy.Name = "m_textBoxProxy";
			this.m_textBoxProxy.PasswordChar = ((char)(resources.GetObject("m_textBoxProxy.PasswordChar")));
			this.m_textBoxProxy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxProxy.RightToLeft")));
			this.m_textBoxProxy.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxProxy.ScrollBars")));
			this.m_textBoxProxy.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxProxy.Size")));
			this.m_textBoxProxy.TabIndex = ((int)(resources.GetObject("m_textBoxProxy.TabIndex")));
			this.m_textBoxProxy.Text = resources.GetString("m_textBoxProxy.Text");
			this.m_textBoxProxy.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxProxy.TextAlign")));
			this.m_textBoxProxy.Visible = ((bool)(resources.GetObject("m_textBoxProxy.Visible")));
			this.m_textBoxProxy.WordWrap = ((bool)(resources.GetObject("m_textBoxProxy.WordWrap")));
			// 
			// m_textBoxDefaultIpAddress
			// 
			this.m_textBoxDefaultIpAddress.AccessibleDescription = ((string)(resources.GetObject("m_textBoxDefaultIpAddress.AccessibleDescription")));
			this.m_textBoxDefaultIpAddress.AccessibleName = ((string)(resources.GetObject("m_textBoxDefaultIpAddress.AccessibleName")));
			this.m_textBoxDefaultIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxDefaultIpAddress.Anchor")));
			this.m_textBoxDefaultIpAddress.AutoSize = ((bool)(resources.GetObject("m_textBoxDefaultIpAddress.AutoSize")));
			this.m_textBoxDefaultIpAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxDefaultIpAddress.BackgroundImage")));
			this.m_textBoxDefaultIpAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxDefaultIpAddress.Dock")));
			this.m_textBoxDefaultIpAddress.Enabled = ((bool)(resources.GetObject("m_textBoxDefaultIpAddress.Enabled")));
			this.m_textBoxDefaultIpAddress.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxDefaultIpAddress.Font")));
			this.m_textBoxDefaultIpAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxDefaultIpAddress.ImeMode")));
			this.m_textBoxDefaultIpAddress.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxDefaultIpAddress.Location")));
			this.m_textBoxDefaultIpAddress.MaxLength = ((int)(resources.GetObject("m_textBoxDefaultIpAddress.MaxLength")));
			this.m_textBoxDefaultIpAddress.Multiline = ((bool)(resources.GetObject("m_textBoxDefaultIpAddress.Multiline")));
			this.m_textBoxDefaultIpAddress.Name = "m_textBoxDefaultIpAddress";
			this.m_textBoxDefaultIpAddress.PasswordChar = ((char)(resources.GetObject("m_textBoxDefaultIpAddress.PasswordChar")));
			this.m_textBoxDefaultIpAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxDefaultIpAddress.RightToLeft")));
			this.m_textBoxDefaultIpAddress.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxDefaultIpAddress.ScrollBars")));
			this.m_textBoxDefaultIpAddress.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxDefaultIpAddress.Size")));
			this.m_textBoxDefaultIpAddress.TabIndex = ((int)(resources.GetObject("m_textBoxDefaultIpAddress.TabIndex")));
			this.m_textBoxDefaultIpAddress.Text = resources.GetString("m_textBoxDefaultIpAddress.Text");
			this.m_textBoxDefaultIpAddress.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxDefaultIpAddress.TextAlign")));
			this.m_textBoxDefaultIpAddress.Visible = ((bool)(resources.GetObject("m_textBoxDefaultIpAddress.Visible")));
			this.m_textBoxDefaultIpAddress.WordWrap = ((bool)(resources.GetObject("m_textBoxDefaultIpAddress.WordWrap")));
			// 
			// m_textBoxDialString
			// 
			this.m_textBoxDialString.AccessibleDescription = ((string)(resources.GetObject("m_textBoxDialString.AccessibleDescription")));
			this.m_textBoxDialString.AccessibleName = ((string)(resources.GetObject("m_textBoxDialString.AccessibleName")));
			this.m_textBoxDialString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxDialString.Anchor")));
			this.m_textBoxDialString.AutoSize = ((bool)(resources.GetObject("m_textBoxDialString.AutoSize")));
			this.m_textBoxDialString.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxDialString.BackgroundImage")));
			this.m_textBoxDialString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxDialString.Dock")));
			this.m_textBoxDialString.Enabled = ((bool)(resources.GetObject("m_textBoxDialString.Enabled")));
			this.m_textBoxDialString.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxDialString.Font")));
			this.m_textBoxDialString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxDialString.ImeMode")));
			this.m_textBoxDialString.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxDialString.Location")));
			this.m_textBoxDialString.MaxLength = ((int)(resources.GetObject("m_textBoxDialString.MaxLength")));
			this.m_textBoxDialString.Multiline = ((bool)(resources.GetObject("m_textBoxDialString.Multiline")));
			this.m_textBoxDialString.Name = "m_textBoxDialString";
			this.m_textBoxDialString.PasswordChar = ((char)(resources.GetObject("m_textBoxDialString.PasswordChar")));
			this.m_textBoxDialString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxDialString.RightToLeft")));
			this.m_textBoxDialString.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxDialString.ScrollBars")));
			this.m_textBoxDialString.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxDialString.Size")));
			this.m_textBoxDialString.TabIndex = ((int)(resources.GetObject("m_textBoxDialString.TabIndex")));
			this.m_textBoxDialString.Text = resources.GetString("m_textBoxDialString.Text");
			this.m_textBoxDialString.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxDialString.TextAlign")));
			this.m_textBoxDialString.Visible = ((bool)(resources.GetObject("m_textBoxDialString.Visible")));
			this.m_textBoxDialString.WordWrap = ((bool)(resources.GetObject("m_textBoxDialString.WordWrap")));
			// 
			// m_textBoxApn
			// 
			this.m_textBoxApn.AccessibleDescription = ((string)(resources.GetObject("m_textBoxApn.AccessibleDescription")));
			this.m_textBoxApn.AccessibleName = ((string)(resources.GetObject("m_textBoxApn.AccessibleName")));
			this.m_textBoxApn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxApn.Anchor")));
			this.m_textBoxApn.AutoSize = ((bool)(resources.GetObject("m_textBoxApn.AutoSize")));
			this.m_textBoxApn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxApn.BackgroundImage")));
			this.m_textBoxApn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxApn.Dock")));
			this.m_textBoxApn.Enabled = ((bool)(resources.GetObject("m_textBoxApn.Enabled")));
			this.m_textBoxApn.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxApn.Font")));
			this.m_textBoxApn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxApn.ImeMode")));
			this.m_textBoxApn.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxApn.Location")));
			this.m_textBoxApn.MaxLength = ((int)(resources.GetObject("m_textBoxApn.MaxLength")));
			this.m_textBoxApn.Multiline = ((bool)(resources.GetObject("m_textBoxApn.Multiline")));
			this.m_textBoxApn.Name = "m_textBoxApn";
			this.m_textBoxApn.PasswordChar = ((char)(resources.GetObject("m_textBoxApn.PasswordChar")));
			this.m_textBoxApn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxApn.RightToLeft")));
			this.m_textBoxApn.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxApn.ScrollBars")));
			this.m_textBoxApn.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxApn.Size")));
			this.m_textBoxApn.TabIndex = ((int)(resources.GetObject("m_textBoxApn.TabIndex")));
			this.m_textBoxApn.Text = resources.GetString("m_textBoxApn.Text");
			this.m_textBoxApn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxApn.TextAlign")));
			this.m_textBoxApn.Visible = ((bool)(resources.GetObject("m_textBoxApn.Visible")));
			this.m_textBoxApn.WordWrap = ((bool)(resources.GetObject("m_textBoxApn.WordWrap")));
			// 
			// m_checkBoxIsdn
			// 
			this.m_checkBoxIsdn.AccessibleDescription = ((string)(resources.GetObject("m_checkBoxIsdn.AccessibleDescription")));
			this.m_checkBoxIsdn.AccessibleName = ((string)(resources.GetObject("m_checkBoxIsdn.AccessibleName")));
			this.m_checkBoxIsdn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxIsdn.Anchor")));
			this.m_checkBoxIsdn.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxIsdn.Appearance")));
			this.m_checkBoxIsdn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxIsdn.BackgroundImage")));
			this.m_checkBoxIsdn.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxIsdn.CheckAlign")));
			this.m_checkBoxIsdn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxIsdn.Dock")));
			this.m_checkBoxIsdn.Enabled = ((bool)(resources.GetObject("m_checkBoxIsdn.Enabled")));
			this.m_checkBoxIsdn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxIsdn.FlatStyle")));
			this.m_checkBoxIsdn.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxIsdn.Font")));
			this.m_checkBoxIsdn.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxIsdn.Image")));
			this.m_checkBoxIsdn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxIsdn.ImageAlign")));
			this.m_checkBoxIsdn.ImageIndex = ((int)(resources.GetObject("m_checkBoxIsdn.ImageIndex")));
			this.m_checkBoxIsdn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxIsdn.ImeMode")));
			this.m_checkBoxIsdn.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxIsdn.Location")));
			this.m_checkBoxIsdn.Name = "m_checkBoxIsdn";
			this.m_checkBoxIsdn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxIsdn.RightToLeft")));
			this.m_checkBoxIsdn.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxIsdn.Size")));
			this.m_checkBoxIsdn.TabIndex = ((int)(resources.GetObject("m_checkBoxIsdn.TabIndex")));
			this.m_checkBoxIsdn.Text = resources.GetString("m_checkBoxIsdn.Text");
			this.m_checkBoxIsdn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxIsdn.TextAlign")));
			this.m_checkBoxIsdn.Visible = ((bool)(resources.GetObject("m_checkBoxIsdn.Visible")));
			// 
			// IspSettingsCtrl
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_checkBoxIsdn);
			this.Controls.Add(this.m_textBoxApn);
			this.Controls.Add(this.m_textBoxDialString);
			this.Controls.Add(this.m_textBoxDefaultIpAddress);
			this.Controls.Add(this.m_textBoxProxy);
			this.Controls.Add(this.m_textBoxSecondaryDns);
			this.Controls.Add(this.m_textBoxPrimaryDns);
			this.Controls.Add(this.m_textBoxPassword);
			this.Controls.Add(this.m_textBoxName);
			this.Controls.Add(this.m_labelIsdn);
			this.Controls.Add(this.m_labelApn);
			this.Controls.Add(this.m_labelDialString);
			this.Controls.Add(this.m_labelDefaultIpAddress);
			this.Controls.Add(this.m_labelProxy);
			this.Controls.Add(this.m_labelSecondaryDns);
			this.Controls.Add(this.m_labelPrimaryDns);
			this.Controls.Add(this.m_labelPassword);
			this.Controls.Add(this.m_labelName);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "IspSettingsCtrl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
	}
}
