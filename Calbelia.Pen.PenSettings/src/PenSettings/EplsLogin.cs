/*
 * Login dialog with user-name and password boxes; layout, text and the password mask come from the
 * form's localized resources. OK and Cancel close it with matching dialog results, and Enter and
 * Escape trigger them. Callers may preset the user name, then read both fields afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.PenSettings {
	/// <summary>
	/// Summary description for EplsLogin.
	/// </summary>
	public class EplsLogin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_ok;
		private System.Windows.Forms.Button m_cancel;
		private System.Windows.Forms.Label m_userNameLabel;
		private System.Windows.Forms.Label m_passwordLabel;
		private System.Windows.Forms.TextBox m_userName;
		private System.Windows.Forms.TextBox m_password;
		private System.Windows.Forms.Label m_label;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EplsLogin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal, not from finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EplsLogin));
			this.m_label = new System.Windows.Forms.Label();
			this.m_ok = new System.Windows.Forms.Button();
			this.m_cancel = new System.Windows.Forms.Button();
			this.m_userName = new System.Windows.Forms.TextBox();
			this.m_password = new System.Windows.Forms.TextBox();
			this.m_userNameLabel = new System.Windows.Forms.Label();
			this.m_passwordLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_label
			// 
			this.m_label.AccessibleDescription = resources.GetString("m_label.AccessibleDescription");
			this.m_label.AccessibleName = resources.GetString("m_label.AccessibleName");
			this.m_label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_label.Anchor")));
			this.m_label.AutoSize = ((bool)(resources.GetObject("m_label.AutoSize")));
			this.m_label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_label.Dock")));
			this.m_label.Enabled = ((bool)(resources.GetObject("m_label.Enabled")));
			this.m_label.Font = ((System.Drawing.Font)(resources.GetObject("m_label.Font")));
			this.m_label.Image = ((System.Drawing.Image)(resources.GetObject("m_label.Image")));
			this.m_label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_label.ImageAlign")));
			this.m_label.ImageIndex = ((int)(resources.GetObject("m_label.ImageIndex")));
			this.m_label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_label.ImeMode")));
			this.m_label.Location = ((System.Drawing.Point)(resources.GetObject("m_label.Location")));
			this.m_label.Name = "m_label";
			this.m_label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_label.RightToLeft")));
			this.m_label.Size = ((System.Drawing.Size)(resources.GetObject("m_label.Size")));
			this.m_label.TabIndex = ((int)(resources.GetObject("m_label.TabIndex")));
			this.m_label.Text = resources.GetString("m_label.Text");
			this.m_label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_label.TextAlign")));
			this.m_label.Visible = ((bool)(resources.GetObject("m_label.Visible")));
			// 
			// m_ok
			// 
			this.m_ok.AccessibleDescription = resources.GetString("m_ok.AccessibleDescription");
			this.m_ok.AccessibleName = resources.GetString("m_ok.AccessibleName");
			this.m_ok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ok.Anchor")));
			this.m_ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ok.BackgroundImage")));
			this.m_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ok.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ok.Dock")));
			this.m_ok.Enabled = ((bool)(resources.GetObject("m_ok.Enabled")));
			this.m_ok.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_ok.FlatStyle")));
			this.m_ok.Font = ((System.Drawing.Font)(resources.GetObject("m_ok.Font")));
			this.m_ok.Image = ((System.Drawing.Image)(resources.GetObject("m_ok.Image")));
			this.m_ok.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_ok.ImageAlign")));
			this.m_ok.ImageIndex = ((int)(resources.GetObject("m_ok.ImageIndex")));
			this.m_ok.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ok.ImeMode")));
			this.m_ok.Location = ((System.Drawing.Point)(resources.GetObject("m_ok.Location")));
			this.m_ok.Name = "m_ok";
			this.m_ok.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ok.RightToLeft")));
			this.m_ok.Size = ((System.Drawing.Size)(resources.GetObject("m_ok.Size")));
			this.m_ok.TabIndex = ((int)(resources.GetObject("m_ok.TabIndex")));
			this.m_ok.Text = resources.GetString("m_ok.Text");
			this.m_ok.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_ok.TextAlign")));
			this.m_ok.Visible = ((bool)(resources.GetObject("m_ok.Visible")));
			// 
			// m_cancel
			// 
			this.m_cancel.AccessibleDescription = resources.GetString("m_cancel.AccessibleDescription");
			this.m_cancel.AccessibleName = resources.GetString("m_cancel.AccessibleName");
			this.m_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancel.Anchor")));
			this.m_cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancel.BackgroundImage")));
			this.m_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cancel.Dock")));
			this.m_cancel.Enabled = ((bool)(resources.GetObject("m_cancel.Enabled")));
			this.m_cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cancel.FlatStyle")));
			this.m_cancel.Font = ((System.Drawing.Font)(resources.GetObject("m_cancel.Font")));
			this.m_cancel.Image = ((System.Drawing.Image)(resources.GetObject("m_cancel.Image")));
			this.m_cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancel.ImageAlign")));
			this.m_cancel.ImageIndex = ((int)(resources.GetObject("m_cancel.ImageIndex")));
			this.m_cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cancel.ImeMode")));
			this.m_cancel.Location = ((System.Drawing.Point)(resources.GetObject("m_cancel.Location")));
			this.m_cancel.Name = "m_cancel";
			this.m_cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cancel.RightToLeft")));
			this.m_cancel.Size = ((System.Drawing.Size)(resources.GetObject("m_cancel.Size")));
			this.m_cancel.TabIndex = ((int)(resources.GetObject("m_cancel.TabIndex")));
			this.m_cancel.Text = resources.GetString("m_cancel.Text");
			this.m_cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancel.TextAlign")));
			this.m_cancel.Visible = ((bool)(resources.GetObject("m_cancel.Visible")));
			// 
			// m_userName
			// 
			this.m_userName.AccessibleDescription = resources.GetString("m_userName.AccessibleDescription");
			this.m_userName.AccessibleName = resources.GetString("m_userName.AccessibleName");
			this.m_userName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_userName.Anchor")));
			this.m_userName.AutoSize = ((bool)(resources.GetObject("m_userName.AutoSize")));
			this.m_userName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_userName.BackgroundImage")));
			this.m_userName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_userName.Dock")));
			this.m_userName.Enabled = ((bool)(resources.GetObject("m_userName.Enabled")));
			this.m_userName.Font = ((System.Drawing.Font)(resources.GetObject("m_userName.Font")));
			this.m_userName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_userName.ImeMode")));
			this.m_userName.Location = ((System.Drawing.Point)(resources.GetObject("m_userName.Location")));
			this.m_userName.MaxLength = ((int)(resources.GetObject("m_userName.MaxLength")));
			this.m_userName.Multiline = ((bool)(resources.GetObject("m_userName.Multiline")));
			this.m_userName.Name = "m_userName";
			this.m_userName.PasswordChar = ((char)(resources.GetObject("m_userName.PasswordChar")));
			this.m_userName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_userName.RightToLeft")));
			this.m_userName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_userName.ScrollBars")));
			this.m_userName.Size = ((System.Drawing.Size)(resources.GetObject("m_userName.Size")));
			this.m_userName.TabIndex = ((int)(resources.GetObject("m_userName.TabIndex")));
			this.m_userName.Text = resources.GetString("m_userName.Text");
			this.m_userName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_userName.TextAlign")));
			this.m_userName.Visible = ((bool)(resources.GetObject("m_userName.Visible")));
			this.m_userName.WordWrap = ((bool)(resources.GetObject("m_userName.WordWrap")));
			// 
			// m_password
			// 
			this.m_password.AccessibleDescription = resources.GetString("m_password.AccessibleDescription");
			this.m_password.AccessibleName = resources.GetString("m_password.AccessibleName");
			this.m_password.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_password.Anchor")));
			this.m_password.AutoSize = ((bool)(resources.GetObject("m_password.AutoSize")));
			this.m_password.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_password.BackgroundImage")));
			this.m_password.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_password.Dock")));
			this.m_password.Enabled = ((bool)(resources.GetObject("m_password.Enabled")));
			this.m_password.Font = ((System.Drawing.Font)(resources.GetObject("m_password.Font")));
			this.m_password.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_password.ImeMode")));
			this.m_password.Location = ((System.Drawing.Point)(resources.GetObject("m_password.Location")));
			this.m_password.MaxLength = ((int)(resources.GetObject("m_password.MaxLength")));
			this.m_password.Multiline = ((bool)(resources.GetObject("m_password.Multiline")));
			this.m_password.Name = "m_password";
			this.m_password.PasswordChar = ((char)(resources.GetObject("m_password.PasswordChar")));
			this.m_password.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_password.RightToLeft")));
			this.m_password.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_password.ScrollBars")));
			this.m_password.Size = ((System.Drawing.Size)(resources.GetObject("m_password.Size")));
			this.m_password.TabIndex = ((int)(resources.GetObject("m_password.TabIndex")));
			this.m_password.Text = resources.GetString("m_password.Text");
			this.m_password.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_password.TextAlign")));
			this.m_password.Visible = ((bool)(resources.GetObject("m_password.Visible")));
			this.m_password.WordWrap = ((bool)(resources.GetObject("m_password.WordWrap")));
			// 
			// m_userNameLabel
			// 
			this.m_userNameLabel.AccessibleDescription = resources.GetString("m_userNameLabel.AccessibleDescription");
			this.m_userNameLabel.AccessibleName = resources.GetString("m_userNameLabel.AccessibleName");
			this.m_userNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_userNameLabel.Anchor")));
			this.m_userNameLabel.AutoSize = ((bool)(resources.GetObject("m_userNameLabel.AutoSize")));
			this.m_userNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_userNameLabel.Dock")));
			this.m_userNameLabel.Enabled = ((bool)(resources.GetObject("m_userNameLabel.Enabled")));
			this.m_userNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_userNameLabel.Font")));
			this.m_userNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_userNameLabel.Image")));
			this.m_userNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_userNameLabel.ImageAlign")));
			this.m_userNameLabel.ImageIndex = ((int)(resources.GetObject("m_userNameLabel.ImageIndex")));
			this.m_userNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_userNameLabel.ImeMode")));
			this.m_userNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_userNameLabel.Location")));
			this.m_userNameLabel.Name = "m_userNameLabel";
			this.m_userNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_userNameLabel.RightToLeft")));
			this.m_userNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_userNameLabel.Size")));
			this.m_userNameLabel.TabIndex = ((int)(resources.GetObject("m_userNameLabel.TabIndex")));
			this.m_userNameLabel.Text = resources.GetString("m_userNameLabel.Text");
			this.m_userNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_userNameLabel.TextAlign")));
			this.m_userNameLabel.Visible = ((bool)(resources.GetObject("m_userNameLabel.Visible")));
			// 
			// m_passwordLabel
			// 
			this.m_passwordLabel.AccessibleDescription = resources.GetString("m_passwordLabel.AccessibleDescription");
			this.m_passwordLabel.AccessibleName = resources.GetString("m_passwordLabel.AccessibleName");
			this.m_passwordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_passwordLabel.Anchor")));
			this.m_passwordLabel.AutoSize = ((bool)(resources.GetObject("m_passwordLabel.AutoSize")));
			this.m_passwordLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_passwordLabel.Dock")));
			this.m_passwordLabel.Enabled = ((bool)(resources.GetObject("m_passwordLabel.Enabled")));
			this.m_passwordLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_passwordLabel.Font")));
			this.m_passwordLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_passwordLabel.Image")));
			this.m_passwordLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_passwordLabel.ImageAlign")));
			this.m_passwordLabel.ImageIndex = ((int)(resources.GetObject("m_passwordLabel.ImageIndex")));
			this.m_passwordLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_passwordLabel.ImeMode")));
			this.m_passwordLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_passwordLabel.Location")));
			this.m_passwordLabel.Name = "m_passwordLabel";
			this.m_passwordLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_passwordLabel.RightToLeft")));
			this.m_passwordLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_passwordLabel.Size")));
			this.m_passwordLabel.TabIndex = ((int)(resources.GetObject("m_passwordLabel.TabIndex")));
			this.m_passwordLabel.Text = resources.GetString("m_passwordLabel.Text");
			this.m_passwordLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_passwordLabel.TextAlign")));
			this.m_passwordLabel.Visible = ((bool)(resources.GetObject("m_passwordLabel.Visible")));
			// 
			// EplsLogin
			// 
			this.AcceptButton = this.m_ok;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_cancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_passwordLabel);
			this.Controls.Add(this.m_userNameLabel);
			this.Controls.Add(this.m_password);
			this.Controls.Add(this.m_userName);
			this.Controls.Add(this.m_cancel);
			this.Controls.Add(this.m_ok);
			this.Controls.Add(this.m_label);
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
			this.Name = "EplsLogin";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reads and writes the text box directly, so a value set before showing becomes the
		/// initial entry.
		/// </summary>
		public string UserName {
			set { m_userName.Text = value; }
			get { return m_userName.Text; }
		}
		/// <summary>
		/// Read-only, and it returns the box's text whichever button closed the dialog, so check
		/// the dialog result first.
		/// </summary>
		public string Password {
			get { return m_password.Text; }
		}
	}
}
