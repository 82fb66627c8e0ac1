/*
 * A modal form that sets, unlocks, changes or removes a pen's password, depending on the
 * PasswordMode passed to the constructor. On load it subscribes to pen events, marks the pen as
 * authenticating in Unlock mode, and hides the rows the mode does not use, shrinking the form to
 * match. OK first tries a shortcut that only toggles whether the password is remembered. Otherwise
 * it validates the fields for the mode and calls the pen's password operations, and pen exceptions
 * appear as error icons beside the matching text box. The pen's Authenticating flag is cleared
 * again on Closing and in Dispose, and the pen event handled by OnPenUndocked aborts the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device.Server
{
	internal class PasswordDialog : IoDialog
	{
		private GroupBox m_groupBoxPassword;
		private Label m_labelCurrentPassword;
		private Label m_labelConfirmPassword;
		private Label m_labelNewPassword;
		private Button m_buttonOk;
		private Button m_buttonCancel;
		private Label m_labelPasswordInfo;
		private ErrorProvider m_errorProvider;
		private Label m_labelOwnerInfo;
		private Label m_labelOwner;
		private CheckBox m_checkBoxRememberPassword;
		private PasswordTextBox m_textBoxCurrentPassword;
		private PasswordTextBox m_textBoxNewPassword;
		private PasswordTextBox m_textBoxConfirmPassword;
		private System.ComponentModel.Container components = null;

/////////////////////////////////////////////////////////////////////////
// Constructor/Destructor
/////////////////////////////////////////////////////////////////////////
		private PasswordMode m_mode = PasswordMode.Change;
		/// <summary>
		/// Every handler dereferences this without a null check, so the constructor must receive a
		/// non-null pen.
		/// </summary>
		private Pen m_pen = null;

		/// <summary>
		/// InitializeComponentBrand replaces the title that InitializeComponent loaded from the
		/// form's own resources, so swapping the two calls would lose the branded title.
		/// </summary>
		public PasswordDialog(Pen pen, PasswordMode mode)
		{
			m_pen = pen;
			m_mode = mode;
			InitializeComponent();
			// this has to be run after InitializeComponent
			InitializeComponentBrand();
		}

		/// <summary>
		/// The Authenticating reset runs whether or not disposing is true. EventReceiver.Close
		/// receives the same dialog that OnPenSubscribe passed as owner to SubscribeEvent.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			// make sure Pen didn't become authenticating if dialog is 
			// closed by other means than pressing of Cancel button
			if (m_mode == PasswordMode.Unlock)
				m_pen.Authenticating = false;

			EventReceiver.Close(this);
			base.Dispose( disposing );
		}

/////////////////////////////////////////////////////////////////////////
// Designer Interface Implementation (private)
/////////////////////////////////////////////////////////////////////////
		private void InitializeComponent()
		{
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PasswordDialog));
		this.m_groupBoxPassword = new System.Windows.Forms.GroupBox();
		this.m_checkBoxRememberPassword = new System.Windows.Forms.CheckBox();
		this.m_labelOwner = new System.Windows.Forms.Label();
		this.m_labelOwnerInfo = new System.Windows.Forms.Label();
		this.m_labelPasswordInfo = new System.Windows.Forms.Label();
		this.m_textBoxCurrentPassword = new Calbelia.Pen.Device.Server.PasswordTextBox();
		this.m_labelCurrentPassword = new System.Windows.Forms.Label();
		this.m_labelConfirmPassword = new System.Windows.Forms.Label();
		this.m_textBoxNewPassword = new Calbelia.Pen.Device.Server.PasswordTextBox();
		this.m_textBoxConfirmPassword = new Calbelia.Pen.Device.Server.PasswordTextBox();
		this.m_labelNewPassword = new System.Windows.Forms.Label();
		this.m_buttonOk = new System.Windows.Forms.Button();
		this.m_buttonCancel = new System.Windows.Forms.Button();
		this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
		this.m_groupBoxPassword.SuspendLayout();
		this.SuspendLayout();
		this.m_groupBoxPassword.AccessibleDescription = resources.GetString("m_groupBoxPassword.AccessibleDescription");
		this.m_groupBoxPassword.AccessibleName = resources.GetString("m_groupBoxPassword.AccessibleName");
		this.m_groupBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxPassword.Anchor")));
		this.m_groupBoxPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxPassword.BackgroundImage")));
		this.m_groupBoxPassword.Controls.Add(this.m_checkBoxRememberPassword);
		this.m_groupBoxPassword.Controls.Add(this.m_labelOwner);
		this.m_groupBoxPassword.Controls.Add(this.m_labelOwnerInfo);
		this.m_groupBoxPassword.Controls.Add(this.m_labelPasswordInfo);
		this.m_groupBoxPassword.Controls.Add(this.m_textBoxCurrentPassword);
		this.m_groupBoxPassword.Controls.Add(this.m_labelCurrentPassword);
		this.m_groupBoxPassword.Controls.Add(this.m_labelConfirmPassword);
		this.m_groupBoxPassword.Controls.Add(this.m_textBoxNewPassword);
		this.m_groupBoxPassword.Controls.Add(this.m_textBoxConfirmPassword);
		this.m_groupBoxPassword.Controls.Add(this.m_labelNewPassword);
		this.m_groupBoxPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxPassword.Dock")));
		this.m_groupBoxPassword.Enabled = ((bool)(resources.GetObject("m_groupBoxPassword.Enabled")));
		this.m_errorProvider.SetError(this.m_groupBoxPassword, resources.GetString("m_groupBoxPassword.Error"));
		this.m_groupBoxPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxPassword.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_groupBoxPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupBoxPassword.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_groupBoxPassword, ((int)(resources.GetObject("m_groupBoxPassword.IconPadding"))));
		this.m_groupBoxPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxPassword.ImeMode")));
		this.m_groupBoxPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxPassword.Location")));
		this.m_groupBoxPassword.Name = "m_groupBoxPassword";
		this.m_groupBoxPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxPassword.RightToLeft")));
		this.m_groupBoxPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxPassword.Size")));
		this.m_groupBoxPassword.TabIndex = ((int)(resources.GetObject("m_groupBoxPassword.TabIndex")));
		this.m_groupBoxPassword.TabStop = false;
		this.m_groupBoxPassword.Text = resources.GetString("m_groupBoxPassword.Text");
		this.m_groupBoxPassword.Visible = ((bool)(resources.GetObject("m_groupBoxPassword.Visible")));
		this.m_checkBoxRememberPassword.AccessibleDescription = resources.GetString("m_checkBoxRememberPassword.AccessibleDescription");
		this.m_checkBoxRememberPassword.AccessibleName = resources.GetString("m_checkBoxRememberPassword.AccessibleName");
		this.m_checkBoxRememberPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxRememberPassword.Anchor")));
		this.m_checkBoxRememberPassword.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxRememberPassword.Appearance")));
		this.m_checkBoxRememberPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxRememberPassword.BackgroundImage")));
		this.m_checkBoxRememberPassword.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxRememberPassword.CheckAlign")));
		this.m_checkBoxRememberPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxRememberPassword.Dock")));
		this.m_checkBoxRememberPassword.Enabled = ((bool)(resources.GetObject("m_checkBoxRememberPassword.Enabled")));
		this.m_errorProvider.SetError(this.m_checkBoxRememberPassword, resources.GetString("m_checkBoxRememberPassword.Error"));
		this.m_checkBoxRememberPassword.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxRememberPassword.FlatStyle")));
		this.m_checkBoxRememberPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxRememberPassword.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_checkBoxRememberPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxRememberPassword.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_checkBoxRememberPassword, ((int)(resources.GetObject("m_checkBoxRememberPassword.IconPadding"))));
		this.m_checkBoxRememberPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxRememberPassword.Image")));
		this.m_checkBoxRememberPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxRememberPassword.ImageAlign")));
		this.m_checkBoxRememberPassword.ImageIndex = ((int)(resources.GetObject("m_checkBoxRememberPassword.ImageIndex")));
		this.m_checkBoxRememberPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxRememberPassword.ImeMode")));
		this.m_checkBoxRememberPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxRememberPassword.Location")));
		this.m_checkBoxRememberPassword.Name = "m_checkBoxRememberPassword";
		this.m_checkBoxRememberPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxRememberPassword.RightToLeft")));
		this.m_checkBoxRememberPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxRememberPassword.Size")));
		this.m_checkBoxRememberPassword.TabIndex = ((int)(resources.GetObject("m_checkBoxRememberPassword.TabIndex")));
		this.m_checkBoxRememberPassword.Text = resources.GetString("m_checkBoxRememberPassword.Text");
		this.m_checkBoxRememberPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxRememberPassword.TextAlign")));
		this.m_checkBoxRememberPassword.Visible = ((bool)(resources.GetObject("m_checkBoxRememberPassword.Visible")));
		this.m_labelOwner.AccessibleDescription = resources.GetString("m_labelOwner.AccessibleDescription");
		this.m_labelOwner.AccessibleName = resources.GetString("m_labelOwner.AccessibleName");
		this.m_labelOwner.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelOwner.Anchor")));
		this.m_labelOwner.AutoSize = ((bool)(resources.GetObject("m_labelOwner.AutoSize")));
		this.m_labelOwner.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelOwner.Dock")));
		this.m_labelOwner.Enabled = ((bool)(resources.GetObject("m_labelOwner.Enabled")));
		this.m_errorProvider.SetError(this.m_labelOwner, resources.GetString("m_labelOwner.Error"));
		this.m_labelOwner.Font = ((System.Drawing.Font)(resources.GetObject("m_labelOwner.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_labelOwner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelOwner.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_labelOwner, ((int)(resources.GetObject("m_labelOwner.IconPadding"))));
		this.m_labelOwner.Image = ((System.Drawing.Image)(resources.GetObject("m_labelOwner.Image")));
		this.m_labelOwner.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwner.ImageAlign")));
		this.m_labelOwner.ImageIndex = ((int)(resources.GetObject("m_labelOwner.ImageIndex")));
		this.m_labelOwner.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelOwner.ImeMode")));
		this.m_labelOwner.Location = ((System.Drawing.Point)(resources.GetObject("m_labelOwner.Location")));
		this.m_labelOwner.Name = "m_labelOwner";
		this.m_labelOwner.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelOwner.RightToLeft")));
		this.m_labelOwner.Size = ((System.Drawing.Size)(resources.GetObject("m_labelOwner.Size")));
		this.m_labelOwner.TabIndex = ((int)(resources.GetObject("m_labelOwner.TabIndex")));
		this.m_labelOwner.Text = resources.GetString("m_labelOwner.Text");
		this.m_labelOwner.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwner.TextAlign")));
		this.m_labelOwner.Visible = ((bool)(resources.GetObject("m_labelOwner.Visible")));
		this.m_labelOwnerInfo.AccessibleDescription = resources.GetString("m_labelOwnerInfo.AccessibleDescription");
		this.m_labelOwnerInfo.AccessibleName = resources.GetString("m_labelOwnerInfo.AccessibleName");
		this.m_labelOwnerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelOwnerInfo.Anchor")));
		this.m_labelOwnerInfo.AutoSize = ((bool)(resources.GetObject("m_labelOwnerInfo.AutoSize")));
		this.m_labelOwnerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelOwnerInfo.Dock")));
		this.m_labelOwnerInfo.Enabled = ((bool)(resources.GetObject("m_labelOwnerInfo.Enabled")));
		this.m_errorProvider.SetError(this.m_labelOwnerInfo, resources.GetString("m_labelOwnerInfo.Error"));
		this.m_labelOwnerInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_labelOwnerInfo.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_labelOwnerInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelOwnerInfo.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_labelOwnerInfo, ((int)(resources.GetObject("m_labelOwnerInfo.IconPadding"))));
		this.m_labelOwnerInfo.Image = ((System.Drawing.Image)(resources.GetObject("m_labelOwnerInfo.Image")));
		this.m_labelOwnerInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwnerInfo.ImageAlign")));
		this.m_labelOwnerInfo.ImageIndex = ((int)(resources.GetObject("m_labelOwnerInfo.ImageIndex")));
		this.m_labelOwnerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelOwnerInfo.ImeMode")));
		this.m_labelOwnerInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_labelOwnerInfo.Location")));
		this.m_labelOwnerInfo.Name = "m_labelOwnerInfo";
		this.m_labelOwnerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelOwnerInfo.RightToLeft")));
		this.m_labelOwnerInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_labelOwnerInfo.Size")));
		this.m_labelOwnerInfo.TabIndex = ((int)(resources.GetObject("m_labelOwnerInfo.TabIndex")));
		this.m_labelOwnerInfo.Text = resources.GetString("m_labelOwnerInfo.Text");
		this.m_labelOwnerInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwnerInfo.TextAlign")));
		this.m_labelOwnerInfo.Visible = ((bool)(resources.GetObject("m_labelOwnerInfo.Visible")));
		this.m_labelPasswordInfo.AccessibleDescription = resources.GetString("m_labelPasswordInfo.AccessibleDescription");
		this.m_labelPasswordInfo.AccessibleName = resources.GetString("m_labelPasswordInfo.AccessibleName");
		this.m_labelPasswordInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPasswordInfo.Anchor")));
		this.m_labelPasswordInfo.AutoSize = ((bool)(resources.GetObject("m_labelPasswordInfo.AutoSize")));
		this.m_labelPasswordInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPasswordInfo.Dock")));
		this.m_labelPasswordInfo.Enabled = ((bool)(resources.GetObject("m_labelPasswordInfo.Enabled")));
		this.m_errorProvider.SetError(this.m_labelPasswordInfo, resources.GetString("m_labelPasswordInfo.Error"));
		this.m_labelPasswordInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPasswordInfo.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_labelPasswordInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelPasswordInfo.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_labelPasswordInfo, ((int)(resources.GetObject("m_labelPasswordInfo.IconPadding"))));
		this.m_labelPasswordInfo.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPasswordInfo.Image")));
		this.m_labelPasswordInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPasswordInfo.ImageAlign")));
		this.m_labelPasswordInfo.ImageIndex = ((int)(resources.GetObject("m_labelPasswordInfo.ImageIndex")));
		this.m_labelPasswordInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPasswordInfo.ImeMode")));
		this.m_labelPasswordInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPasswordInfo.Location")));
		this.m_labelPasswordInfo.Name = "m_labelPasswordInfo";
		this.m_labelPasswordInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPasswordInfo.RightToLeft")));
		this.m_labelPasswordInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPasswordInfo.Size")));
		this.m_labelPasswordInfo.TabIndex = ((int)(resources.GetObject("m_labelPasswordInfo.TabIndex")));
		this.m_labelPasswordInfo.Text = resources.GetString("m_labelPasswordInfo.Text");
		this.m_labelPasswordInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPasswordInfo.TextAlign")));
		this.m_labelPasswordInfo.Visible = ((bool)(resources.GetObject("m_labelPasswordInfo.Visible")));
		this.m_textBoxCurrentPassword.AccessibleDescription = resources.GetString("m_textBoxCurrentPassword.AccessibleDescription");
		this.m_textBoxCurrentPassword.AccessibleName = resources.GetString("m_textBoxCurrentPassword.AccessibleName");
		this.m_textBoxCurrentPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxCurrentPassword.Anchor")));
		this.m_textBoxCurrentPassword.AutoSize = ((bool)(resources.GetObject("m_textBoxCurrentPassword.AutoSize")));
		this.m_textBoxCurrentPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxCurrentPassword.BackgroundImage")));
		this.m_textBoxCurrentPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxCurrentPassword.Dock")));
		this.m_textBoxCurrentPassword.Enabled = ((bool)(resources.GetObject("m_textBoxCurrentPassword.Enabled")));
		this.m_errorProvider.SetError(this.m_textBoxCurrentPassword, resources.GetString("m_textBoxCurrentPassword.Error"));
		this.m_textBoxCurrentPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxCurrentPassword.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_textBoxCurrentPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxCurrentPassword.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_textBoxCurrentPassword, ((int)(resources.GetObject("m_textBoxCurrentPassword.IconPadding"))));
		this.m_textBoxCurrentPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxCurrentPassword.ImeMode")));
		this.m_textBoxCurrentPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxCurrentPassword.Location")));
		this.m_textBoxCurrentPassword.MaxLength = ((int)(resources.GetObject("m_textBoxCurrentPassword.MaxLength")));
		this.m_textBoxCurrentPassword.Multiline = ((bool)(resources.GetObject("m_textBoxCurrentPassword.Multiline")));
		this.m_textBoxCurrentPassword.Name = "m_textBoxCurrentPassword";
		this.m_textBoxCurrentPassword.PasswordChar = ((char)(resources.GetObject("m_textBoxCurrentPassword.PasswordChar")));
		this.m_textBoxCurrentPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxCurrentPassword.RightToLeft")));
		this.m_textBoxCurrentPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxCurrentPassword.ScrollBars")));
		this.m_textBoxCurrentPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxCurrentPassword.Size")));
		this.m_textBoxCurrentPassword.TabIndex = ((int)(resources.GetObject("m_textBoxCurrentPassword.TabIndex")));
		this.m_textBoxCurrentPassword.Text = resources.GetString("m_textBoxCurrentPassword.Text");
		this.m_textBoxCurrentPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxCurrentPassword.TextAlign")));
		this.m_textBoxCurrentPassword.Visible = ((bool)(resources.GetObject("m_textBoxCurrentPassword.Visible")));
		this.m_textBoxCurrentPassword.WordWrap = ((bool)(resources.GetObject("m_textBoxCurrentPassword.WordWrap")));
		this.m_labelCurrentPassword.AccessibleDescription = resources.GetString("m_labelCurrentPassword.AccessibleDescription");
		this.m_labelCurrentPassword.AccessibleName = resources.GetString("m_labelCurrentPassword.AccessibleName");
		this.m_labelCurrentPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelCurrentPassword.Anchor")));
		this.m_labelCurrentPassword.AutoSize = ((bool)(resources.GetObject("m_labelCurrentPassword.AutoSize")));
		this.m_labelCurrentPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelCurrentPassword.Dock")));
		this.m_labelCurrentPassword.Enabled = ((bool)(resources.GetObject("m_labelCurrentPassword.Enabled")));
		this.m_errorProvider.SetError(this.m_labelCurrentPassword, resources.GetString("m_labelCurrentPassword.Error"));
		this.m_labelCurrentPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_labelCurrentPassword.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_labelCurrentPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelCurrentPassword.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_labelCurrentPassword, ((int)(resources.GetObject("m_labelCurrentPassword.IconPadding"))));
		this.m_labelCurrentPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_labelCurrentPassword.Image")));
		this.m_labelCurrentPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCurrentPassword.ImageAlign")));
		this.m_labelCurrentPassword.ImageIndex = ((int)(resources.GetObject("m_labelCurrentPassword.ImageIndex")));
		this.m_labelCurrentPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelCurrentPassword.ImeMode")));
		this.m_labelCurrentPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_labelCurrentPassword.Location")));
		this.m_labelCurrentPassword.Name = "m_labelCurrentPassword";
		this.m_labelCurrentPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelCurrentPassword.RightToLeft")));
		this.m_labelCurrentPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_labelCurrentPassword.Size")));
		this.m_labelCurrentPassword.TabIndex = ((int)(resources.GetObject("m_labelCurrentPassword.TabIndex")));
		this.m_labelCurrentPassword.Text = resources.GetString("m_labelCurrentPassword.Text");
		this.m_labelCurrentPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCurrentPassword.TextAlign")));
		this.m_labelCurrentPassword.Visible = ((bool)(resources.GetObject("m_labelCurrentPassword.Visible")));
		this.m_labelConfirmPassword.AccessibleDescription = resources.GetString("m_labelConfirmPassword.AccessibleDescription");
		this.m_labelConfirmPassword.AccessibleName = resources.GetString("m_labelConfirmPassword.AccessibleName");
		this.m_labelConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelConfirmPassword.Anchor")));
		this.m_labelConfirmPassword.AutoSize = ((bool)(resources.GetObject("m_labelConfirmPassword.AutoSize")));
		this.m_labelConfirmPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelConfirmPassword.Dock")));
		this.m_labelConfirmPassword.Enabled = ((bool)(resources.GetObject("m_labelConfirmPassword.Enabled")));
		this.m_errorProvider.SetError(this.m_labelConfirmPassword, resources.GetString("m_labelConfirmPassword.Error"));
		this.m_labelConfirmPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_labelConfirmPassword.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_labelConfirmPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelConfirmPassword.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_labelConfirmPassword, ((int)(resources.GetObject("m_labelConfirmPassword.IconPadding"))));
		this.m_labelConfirmPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_labelConfirmPassword.Image")));
		this.m_labelConfirmPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelConfirmPassword.ImageAlign")));
		this.m_labelConfirmPassword.ImageIndex = ((int)(resources.GetObject("m_labelConfirmPassword.ImageIndex")));
		this.m_labelConfirmPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelConfirmPassword.ImeMode")));
		this.m_labelConfirmPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_labelConfirmPassword.Location")));
		this.m_labelConfirmPassword.Name = "m_labelConfirmPassword";
		this.m_labelConfirmPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelConfirmPassword.RightToLeft")));
		this.m_labelConfirmPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_labelConfirmPassword.Size")));
		this.m_labelConfirmPassword.TabIndex = ((int)(resources.GetObject("m_labelConfirmPassword.TabIndex")));
		this.m_labelConfirmPassword.Text = resources.GetString("m_labelConfirmPassword.Text");
		this.m_labelConfirmPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelConfirmPassword.TextAlign")));
		this.m_labelConfirmPassword.Visible = ((bool)(resources.GetObject("m_labelConfirmPassword.Visible")));
		this.m_textBoxNewPassword.AccessibleDescription = resources.GetString("m_textBoxNewPassword.AccessibleDescription");
		this.m_textBoxNewPassword.AccessibleName = resources.GetString("m_textBoxNewPassword.AccessibleName");
		this.m_textBoxNewPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxNewPassword.Anchor")));
		this.m_textBoxNewPassword.AutoSize = ((bool)(resources.GetObject("m_textBoxNewPassword.AutoSize")));
		this.m_textBoxNewPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxNewPassword.BackgroundImage")));
		this.m_textBoxNewPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxNewPassword.Dock")));
		this.m_textBoxNewPassword.Enabled = ((bool)(resources.GetObject("m_textBoxNewPassword.Enabled")));
		this.m_errorProvider.SetError(this.m_textBoxNewPassword, resources.GetString("m_textBoxNewPassword.Error"));
		this.m_textBoxNewPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxNewPassword.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_textBoxNewPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxNewPassword.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_textBoxNewPassword, ((int)(resources.GetObject("m_textBoxNewPassword.IconPadding"))));
		this.m_textBoxNewPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxNewPassword.ImeMode")));
		this.m_textBoxNewPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxNewPassword.Location")));
		this.m_textBoxNewPassword.MaxLength = ((int)(resources.GetObject("m_textBoxNewPassword.MaxLength")));
		this.m_textBoxNewPassword.Multiline = ((bool)(resources.GetObject("m_textBoxNewPassword.Multiline")));
		this.m_textBoxNewPassword.Name = "m_textBoxNewPassword";
		this.m_textBoxNewPassword.PasswordChar = ((char)(resources.GetObject("m_textBoxNewPassword.PasswordChar")));
		this.m_textBoxNewPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxNewPassword.RightToLeft")));
		this.m_textBoxNewPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxNewPassword.ScrollBars")));
		this.m_textBoxNewPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxNewPassword.Size")));
		this.m_textBoxNewPassword.TabIndex = ((int)(resources.GetObject("m_textBoxNewPassword.TabIndex")));
		this.m_textBoxNewPassword.Text = resources.GetString("m_textBoxNewPassword.Text");
		this.m_textBoxNewPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxNewPassword.TextAlign")));
		this.m_textBoxNewPassword.Visible = ((bool)(resources.GetObject("m_textBoxNewPassword.Visible")));
		this.m_textBoxNewPassword.WordWrap = ((bool)(resources.GetObject("m_textBoxNewPassword.WordWrap")));
		this.m_textBoxConfirmPassword.AccessibleDescription = resources.GetString("m_textBoxConfirmPassword.AccessibleDescription");
		this.m_textBoxConfirmPassword.AccessibleName = resources.GetString("m_textBoxConfirmPassword.AccessibleName");
		this.m_textBoxConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxConfirmPassword.Anchor")));
		this.m_textBoxConfirmPassword.AutoSize = ((bool)(resources.GetObject("m_textBoxConfirmPassword.AutoSize")));
		this.m_textBoxConfirmPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxConfirmPassword.BackgroundImage")));
		this.m_textBoxConfirmPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxConfirmPassword.Dock")));
		this.m_textBoxConfirmPassword.Enabled = ((bool)(resources.GetObject("m_textBoxConfirmPassword.Enabled")));
		this.m_errorProvider.SetError(this.m_textBoxConfirmPassword, resources.GetString("m_textBoxConfirmPassword.Error"));
		this.m_textBoxConfirmPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxConfirmPassword.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_textBoxConfirmPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxConfirmPassword.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_textBoxConfirmPassword, ((int)(resources.GetObject("m_textBoxConfirmPassword.IconPadding"))));
		this.m_textBoxConfirmPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxConfirmPassword.ImeMode")));
		this.m_textBoxConfirmPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxConfirmPassword.Location")));
		this.m_textBoxConfirmPassword.MaxLength = ((int)(resources.GetObject("m_textBoxConfirmPassword.MaxLength")));
		this.m_textBoxConfirmPassword.Multiline = ((bool)(resources.GetObject("m_textBoxConfirmPassword.Multiline")));
		this.m_textBoxConfirmPassword.Name = "m_textBoxConfirmPassword";
		this.m_textBoxConfirmPassword.PasswordChar = ((char)(resources.GetObject("m_textBoxConfirmPassword.PasswordChar")));
		this.m_textBoxConfirmPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxConfirmPassword.RightToLeft")));
		this.m_textBoxConfirmPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxConfirmPassword.ScrollBars")));
		this.m_textBoxConfirmPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxConfirmPassword.Size")));
		this.m_textBoxConfirmPassword.TabIndex = ((int)(resources.GetObject("m_textBoxConfirmPassword.TabIndex")));
		this.m_textBoxConfirmPassword.Text = resources.GetString("m_textBoxConfirmPassword.Text");
		this.m_textBoxConfirmPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxConfirmPassword.TextAlign")));
		this.m_textBoxConfirmPassword.Visible = ((bool)(resources.GetObject("m_textBoxConfirmPassword.Visible")));
		this.m_textBoxConfirmPassword.WordWrap = ((bool)(resources.GetObject("m_textBoxConfirmPassword.WordWrap")));
		this.m_labelNewPassword.AccessibleDescription = resources.GetString("m_labelNewPassword.AccessibleDescription");
		this.m_labelNewPassword.AccessibleName = resources.GetString("m_labelNewPassword.AccessibleName");
		this.m_labelNewPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelNewPassword.Anchor")));
		this.m_labelNewPassword.AutoSize = ((bool)(resources.GetObject("m_labelNewPassword.AutoSize")));
		this.m_labelNewPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelNewPassword.Dock")));
		this.m_labelNewPassword.Enabled = ((bool)(resources.GetObject("m_labelNewPassword.Enabled")));
		this.m_errorProvider.SetError(this.m_labelNewPassword, resources.GetString("m_labelNewPassword.Error"));
		this.m_labelNewPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_labelNewPassword.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_labelNewPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelNewPassword.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_labelNewPassword, ((int)(resources.GetObject("m_labelNewPassword.IconPadding"))));
		this.m_labelNewPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_labelNewPassword.Image")));
		this.m_labelNewPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelNewPassword.ImageAlign")));
		this.m_labelNewPassword.ImageIndex = ((int)(resources.GetObject("m_labelNewPassword.ImageIndex")));
		this.m_labelNewPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelNewPassword.ImeMode")));
		this.m_labelNewPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_labelNewPassword.Location")));
		this.m_labelNewPassword.Name = "m_labelNewPassword";
		this.m_labelNewPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelNewPassword.RightToLeft")));
		this.m_labelNewPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_labelNewPassword.Size")));
		this.m_labelNewPassword.TabIndex = ((int)(resources.GetObject("m_labelNewPassword.TabIndex")));
		this.m_labelNewPassword.Text = resources.GetString("m_labelNewPassword.Text");
		this.m_labelNewPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelNewPassword.TextAlign")));
		this.m_labelNewPassword.Visible = ((bool)(resources.GetObject("m_labelNewPassword.Visible")));
		this.m_buttonOk.AccessibleDescription = resources.GetString("m_buttonOk.AccessibleDescription");
		this.m_buttonOk.AccessibleName = resources.GetString("m_buttonOk.AccessibleName");
		this.m_buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonOk.Anchor")));
		this.m_buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonOk.BackgroundImage")));
		this.m_buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonOk.Dock")));
		this.m_buttonOk.Enabled = ((bool)(resources.GetObject("m_buttonOk.Enabled")));
		this.m_errorProvider.SetError(this.m_buttonOk, resources.GetString("m_buttonOk.Error"));
		this.m_buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonOk.FlatStyle")));
		this.m_buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonOk.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_buttonOk, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonOk.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_buttonOk, ((int)(resources.GetObject("m_buttonOk.IconPadding"))));
		this.m_buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonOk.Image")));
		this.m_buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonOk.ImageAlign")));
		this.m_buttonOk.ImageIndex = ((int)(resources.GetObject("m_buttonOk.ImageIndex")));
		this.m_buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonOk.ImeMode")));
		this.m_buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonOk.Location")));
		this.m_buttonOk.Name = "m_buttonOk";
		this.m_buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonOk.RightToLeft")));
		this.m_buttonOk.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonOk.Size")));
		this.m_buttonOk.TabIndex = ((int)(resources.GetObject("m_buttonOk.TabIndex")));
		this.m_buttonOk.Text = resources.GetString("m_buttonOk.Text");
		this.m_buttonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonOk.TextAlign")));
		this.m_buttonOk.Visible = ((bool)(resources.GetObject("m_buttonOk.Visible")));
		this.m_buttonOk.Click += new System.EventHandler(this.OnAcceptPassword);
		this.m_buttonCancel.AccessibleDescription = resources.GetString("m_buttonCancel.AccessibleDescription");
		this.m_buttonCancel.AccessibleName = resources.GetString("m_buttonCancel.AccessibleName");
		this.m_buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonCancel.Anchor")));
		this.m_buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.BackgroundImage")));
		this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.m_buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonCancel.Dock")));
		this.m_buttonCancel.Enabled = ((bool)(resources.GetObject("m_buttonCancel.Enabled")));
		this.m_errorProvider.SetError(this.m_buttonCancel, resources.GetString("m_buttonCancel.Error"));
		this.m_buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonCancel.FlatStyle")));
		this.m_buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonCancel.Font")));
		this.m_errorProvider.SetIconAlignment(this.m_buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonCancel.IconAlignment"))));
		this.m_errorProvider.SetIconPadding(this.m_buttonCancel, ((int)(resources.GetObject("m_buttonCancel.IconPadding"))));
		this.m_buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.Image")));
		this.m_buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCancel.ImageAlign")));
		this.m_buttonCancel.ImageIndex = ((int)(resources.GetObject("m_buttonCancel.ImageIndex")));
		this.m_buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonCancel.ImeMode")));
		this.m_buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonCancel.Location")));
		this.m_buttonCancel.Name = "m_buttonCancel";
		this.m_buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonCancel.RightToLeft")));
		this.m_buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonCancel.Size")));
		this.m_buttonCancel.TabIndex = ((int)(resources.GetObject("m_buttonCancel.TabIndex")));
		this.m_buttonCancel.Text = resources.GetString("m_buttonCancel.Text");
		this.m_buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCancel.TextAlign")));
		this.m_buttonCancel.Visible = ((bool)(resources.GetObject("m_buttonCancel.Visible")));
		this.m_errorProvider.ContainerControl = this;
		this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
		this.AcceptButton = this.m_buttonOk;
		this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
		this.AccessibleName = resources.GetString("$this.AccessibleName");
		this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
		this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
		this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		this.CancelButton = this.m_buttonCancel;
		this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
		this.Controls.Add(this.m_buttonCancel);
		this.Controls.Add(this.m_buttonOk);
		this.Controls.Add(this.m_groupBoxPassword);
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
		this.Name = "PasswordDialog";
		this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
		this.Text = resources.GetString("$this.Text");
		this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
		this.Load += new System.EventHandler(this.OnLoad);
		this.m_groupBoxPassword.ResumeLayout(false);
		this.ResumeLayout(false);
	}
		/// <summary>
		/// Reads the title from the shared resource table under the "PasswordDialog" section, not
		/// from this form's resx.
		/// </summary>
		private void InitializeComponentBrand()
		{
			Calbelia.Resources.IResourceTable resources = Resources.Manager;

			this.Text = resources.GetString("PasswordDialog", "$this.Text");
		}

		/// <summary>
		/// Authenticating is set here only for Unlock, and both OnClosing and Dispose clear it for
		/// the same mode. InitData already moves focus, and SetModeFocus repeats the same choice
		/// after all rows are laid out.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs args)
		{
			EventReceiver.Get(m_pen).Subscribe(new EventHandler(OnPenSubscribe));

			if (m_mode == PasswordMode.Unlock)
				m_pen.Authenticating = true;

			InitData();
			SetModeFocus();
		}

		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_mode == PasswordMode.Unlock)
				m_pen.Authenticating = false;
		}

		/// <summary>
		/// A validation failure returns early and leaves the dialog open with an error icon. Only
		/// success sets DialogResult.OK and closes the dialog.
		/// </summary>
		private void OnAcceptPassword(object sender, System.EventArgs e) 
		{
			try
			{
				if (CheckAndChangeRememberPasswordOnly())
				{
					DialogResult = DialogResult.OK;
					Close();
				}
				else
				{
					// Clears earlier icons only on the full path. The shortcut above closes the
					// dialog, so stale icons there do not matter.
					m_errorProvider.SetError(m_textBoxCurrentPassword, string.Empty);
					m_errorProvider.SetError(m_textBoxNewPassword, string.Empty);
					m_errorProvider.SetError(m_textBoxConfirmPassword, string.Empty);

					switch (m_mode)
					{
						case PasswordMode.Set:
						{
							if (!ValidateNewPassword())
								return;

							m_pen.SetPassword(NewPassword);
							// Copying the new password into the current box makes RegisterPassword
							// receive the password just set.
							CurrentPassword = NewPassword;
							m_pen.RegisterPassword(CurrentPassword, RememberPassword);
						}
						break;

						case PasswordMode.Unlock:
						{
							if (!ValidateCurrentPassword())
								return;

							m_pen.Authenticate(CurrentPassword, RememberPassword);
						}
						break;

						case PasswordMode.Change:
						{
							if (!ValidateCurrentPassword())
								return;

							// The change is skipped only when both new fields are empty, Remember
							// is checked and no password is registered. In that case just
							// RegisterPassword runs, with the current password.
							if (NewPassword.Length != 0 || ConfirmPassword.Length != 0 || !RememberPassword || m_pen.IsPasswordRegistered)
							{
								if (!ValidateNewPassword())
									return;

								m_pen.ChangePassword(CurrentPassword, NewPassword);
								CurrentPassword = NewPassword;
							}

							m_pen.RegisterPassword(CurrentPassword, RememberPassword);
						}
						break;

						case PasswordMode.Remove:
						{	
							if (!ValidateCurrentPassword())
								return;

							m_pen.RemovePassword(CurrentPassword);
							CurrentPassword = string.Empty;
						}
						break;
					}

					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (PasswordRemoveException exc)
			{
				SetControlError(m_textBoxCurrentPassword, exc.Message);
			}
			catch (InvalidPasswordException exc)
			{
				SetControlError(m_textBoxCurrentPassword, exc.Message);
			}
			catch (PasswordChangeException exc)
			{
				SetControlError(m_textBoxNewPassword, exc.Message);
			}
			catch (PenNotAvailableException)
			{
				// do nothing
			}
		}

		private void OnPenSubscribe(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;
			EventReceiver er = EventReceiver.Get(pen);
			// This dialog is passed as owner, which ties the subscription to
			// EventReceiver.Close(this) in Dispose.
			er.SubscribeEvent(51, new EventHandler(OnPenUndocked), true, this);
		}

		private void OnPenUndocked(object sender, EventArgs args)
		{
			// Abort, rather than OK or Cancel, lets the caller tell an undock apart from a user
			// choice.
			Abort();
		}

		private void InitData()
		{ 
			m_labelOwner.Text = m_pen.OwnerInfo;
			// This initial value is what CheckAndChangeRememberPasswordOnly compares against to
			// detect a toggle.
			RememberPassword = m_pen.IsPasswordRegistered;

			switch (m_mode)
			{
				case PasswordMode.Unlock:
				case PasswordMode.Remove:
					m_textBoxConfirmPassword.Visible = false;
					m_labelConfirmPassword.Visible = false;
					m_textBoxNewPassword.Visible = false;
					m_labelNewPassword.Visible = false;
					m_textBoxConfirmPassword.Enabled = false;
					m_labelConfirmPassword.Enabled = false;
					m_textBoxNewPassword.Enabled = false;
					m_labelNewPassword.Enabled = false;
					if (m_mode == PasswordMode.Remove)
					{	m_checkBoxRememberPassword.Visible = false;
						m_checkBoxRememberPassword.Enabled = false;
						// Remove also hides the checkbox, so everything below the current box's
						// bottom edge is cut.
						this.Height -= m_checkBoxRememberPassword.Bottom - m_textBoxCurrentPassword.Bottom;
					}
					else
						this.Height -= m_checkBoxRememberPassword.Top - m_textBoxNewPassword.Top;
					m_textBoxCurrentPassword.Focus();
					break;
				
				case PasswordMode.Set:
					m_textBoxCurrentPassword.Enabled = false;
					m_labelCurrentPassword.Enabled = false;
					// Top values do not depend on visibility, so measuring before hiding gives the
					// height of the current-password row.
					this.Height -= m_textBoxNewPassword.Top - m_textBoxCurrentPassword.Top;
					m_textBoxCurrentPassword.Visible = false;
					m_labelCurrentPassword.Visible = false;
					m_textBoxNewPassword.Focus();
					break;

				case PasswordMode.Change:
					m_textBoxCurrentPassword.Focus();
					break;
			}
		}

		private void SetModeFocus()
		{
			switch (m_mode)
			{
				case PasswordMode.Unlock:
				case PasswordMode.Change:
				case PasswordMode.Remove:
					m_textBoxCurrentPassword.Focus();
					break;
				
				case PasswordMode.Set:
					m_textBoxNewPassword.Focus();
					break;
			}
		}

		private void Abort()
		{
			DialogResult = DialogResult.Abort;
			Close();
		}

		private void SetControlError(Control control, string error)
		{
			m_errorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
			m_errorProvider.SetError(control, error);
			
			// Controls that are not a TextBox get only the icon, with no selection or focus.
			TextBox textBox = control as TextBox;
			if (textBox != null)
			{
				textBox.SelectAll();
				control.Focus();
			}
		}

		/// <summary>
		/// At least 6 characters are required. An empty string selects "PasswordRequired", and a
		/// length of 1 to 5, such as "abc", selects "PasswordLengthException".
		/// </summary>
		private bool ValidatePassword(string password, Control control)
		{
			int length = password.Length;
			
			if (length >= 6)
				return true;

			string errorKey = (length == 0) ? "PasswordRequired" : "PasswordLengthException";
			SetControlError(control, Resources.Manager.GetString(errorKey));
			return false;
		}

		private bool ValidateCurrentPassword()
		{
			if (!ValidatePassword(CurrentPassword, m_textBoxCurrentPassword))
				return false;

			// The pen is asked only while it is unlocked. Otherwise only the length check applies.
			if (m_pen.IsUnlocked && !m_pen.IsPasswordValid(CurrentPassword))
			{
				SetControlError(m_textBoxCurrentPassword, Resources.Manager.GetString("InvalidPasswordException"));
				return false;
			}

			return true;
		}

		private bool ValidateNewPassword()
		{
			if (!ValidatePassword(NewPassword, m_textBoxNewPassword))
				return false;

			// string.Equals is ordinal and case-sensitive, so "pass12" and "Pass12" do not match.
			if (!ConfirmPassword.Equals(NewPassword))
			{
				SetControlError(m_textBoxConfirmPassword, Resources.Manager.GetString("PasswordNotIdentical"));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true only when both new fields are empty and the checkbox differs from the
		/// registered state. Turning Remember on needs a valid current password and authenticates
		/// with it. Turning it off also accepts an empty current password. Every other case returns
		/// false and falls through to the full mode handling.
		/// </summary>
		private bool CheckAndChangeRememberPasswordOnly()
		{
			if (NewPassword.Length == 0 && ConfirmPassword.Length == 0)
			{
				if (RememberPassword != m_pen.IsPasswordRegistered)
				{
					if (RememberPassword)
					{
						if (m_pen.IsPasswordValid(CurrentPassword))
						{
							m_pen.Authenticate(CurrentPassword, RememberPassword);
							return true;
						}
					}
					else
					{
						if (CurrentPassword.Length == 0 || m_pen.IsPasswordValid(CurrentPassword))
						{
							m_pen.UnregisterPassword();
							return true;
						}
					}
				}
			}
			
			return false;
		}

		/// <summary>
		/// These properties read and write the text boxes directly, so an assignment changes both
		/// what the user sees and what later reads return.
		/// </summary>
		private string CurrentPassword
		{
			get { return m_textBoxCurrentPassword.Text; }
			set { m_textBoxCurrentPassword.Text = value; }
		}

		private string NewPassword
		{
			get { return m_textBoxNewPassword.Text; }
			set { m_textBoxNewPassword.Text = value; }
		}

		private string ConfirmPassword
		{
			get { return m_textBoxConfirmPassword.Text; }
			set { m_textBoxConfirmPassword.Text = value; }
		}

		private bool RememberPassword
		{
			get { return m_checkBoxRememberPassword.Checked; }
			set { m_checkBoxRememberPassword.Checked = value; }
		}
	}
}
