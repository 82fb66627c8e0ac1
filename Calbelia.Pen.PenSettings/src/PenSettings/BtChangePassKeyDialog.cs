/*
 * Shows a fixed-size modal dialog where the user types a new pass key, with layout and text loaded
 * from the form's resources. Each time the form is shown, the key box is cleared and focused. The
 * box's Validating handler accepts only non-empty, all-digit input, using the static digit list.
 * Callers read the accepted text through PassKey.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.PenSettings
{
	public class BtChangePassKeyDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds boxed char values, so Contains matches a char by Equals rather than by reference.
		/// </summary>
		static private ArrayList m_authorizedCharacters	= null;
		private System.Windows.Forms.Button	m_buttonOk;
		private System.Windows.Forms.Button	m_buttonCancel;
		private System.Windows.Forms.TextBox m_textBoxNewPassKey;
		private System.Windows.Forms.Label	m_labelNewPassKey;
		private System.Windows.Forms.Label	m_labelWarining;
		private System.Windows.Forms.ErrorProvider m_errorProvider;

		/// <summary>
		/// Filled once and shared by all instances.
		/// </summary>
		static BtChangePassKeyDialog()
		{
			m_authorizedCharacters = new ArrayList();

			for(char c = '0'; c <= '9'; c++)
				m_authorizedCharacters.Add(c);
		}

        public BtChangePassKeyDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BtChangePassKeyDialog));
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_textBoxNewPassKey = new System.Windows.Forms.TextBox();
            this.m_labelNewPassKey = new System.Windows.Forms.Label();
            this.m_labelWarining = new System.Windows.Forms.Label();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
            this.SuspendLayout();
            //
            // m_buttonOk
            //
            this.m_buttonOk.AccessibleDescription = resources.GetString("m_buttonOk.AccessibleDescription");
            this.m_buttonOk.AccessibleName = resources.GetString("m_buttonOk.AccessibleName");
            this.m_buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonOk.Anchor")));
            this.m_buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonOk.BackgroundImage")));
            this.m_buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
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
            //
            // m_buttonCancel
            //
            this.m_buttonCancel.AccessibleDescription = resources.GetString("m_buttonCancel.AccessibleDescription");
            this.m_buttonCancel.AccessibleName = resources.GetString("m_buttonCancel.AccessibleName");
            this.m_buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonCancel.Anchor")));
            this.m_buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.BackgroundImage")));
            this.m_buttonCancel.CausesValidation = false;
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
            //
            // m_textBoxNewPassKey
            //
            this.m_textBoxNewPassKey.AccessibleDescription = resources.GetString("m_textBoxNewPassKey.AccessibleDescription");
            this.m_textBoxNewPassKey.AccessibleName = resources.GetString("m_textBoxNewPassKey.AccessibleName");
            this.m_textBoxNewPassKey.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxNewPassKey.Anchor")));
            this.m_textBoxNewPassKey.AutoSize = ((bool)(resources.GetObject("m_textBoxNewPassKey.AutoSize")));
            this.m_textBoxNewPassKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxNewPassKey.BackgroundImage")));
            this.m_textBoxNewPassKey.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxNewPassKey.Dock")));
            this.m_textBoxNewPassKey.Enabled = ((bool)(resources.GetObject("m_textBoxNewPassKey.Enabled")));
            this.m_errorProvider.SetError(this.m_textBoxNewPassKey, resources.GetString("m_textBoxNewPassKey.Error"));
            this.m_textBoxNewPassKey.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxNewPassKey.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_textBoxNewPassKey, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxNewPassKey.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_textBoxNewPassKey, ((int)(resources.GetObject("m_textBoxNewPassKey.IconPadding"))));
            this.m_textBoxNewPassKey.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxNewPassKey.ImeMode")));
            this.m_textBoxNewPassKey.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxNewPassKey.Location")));
            this.m_textBoxNewPassKey.MaxLength = ((int)(resources.GetObject("m_textBoxNewPassKey.MaxLength")));
            this.m_textBoxNewPassKey.Multiline = ((bool)(resources.GetObject("m_textBoxNewPassKey.Multiline")));
            this.m_textBoxNewPassKey.Name = "m_textBoxNewPassKey";
            this.m_textBoxNewPassKey.PasswordChar = ((char)(resources.GetObject("m_textBoxNewPassKey.PasswordChar")));
            this.m_textBoxNewPassKey.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxNewPassKey.RightToLeft")));
            this.m_textBoxNewPassKey.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxNewPassKey.ScrollBars")));
            this.m_textBoxNewPassKey.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxNewPassKey.Size")));
            this.m_textBoxNewPassKey.TabIndex = ((int)(resources.GetObject("m_textBoxNewPassKey.TabIndex")));
            this.m_textBoxNewPassKey.Text = resources.GetString("m_textBoxNewPassKey.Text");
            this.m_textBoxNewPassKey.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxNewPassKey.TextAlign")));
            this.m_textBoxNewPassKey.Visible = ((bool)(resources.GetObject("m_textBoxNewPassKey.Visible")));
            this.m_textBoxNewPassKey.WordWrap = ((bool)(resources.GetObject("m_textBoxNewPassKey.WordWrap")));
            this.m_textBoxNewPassKey.Validating += new System.ComponentModel.CancelEventHandler(this.OnNewPassKeyValidating);
            //
            // m_labelNewPassKey
            //
            this.m_labelNewPassKey.AccessibleDescription = resources.GetString("m_labelNewPassKey.AccessibleDescription");
            this.m_labelNewPassKey.AccessibleName = resources.GetString("m_labelNewPassKey.AccessibleName");
            this.m_labelNewPassKey.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelNewPassKey.Anchor")));
            this.m_labelNewPassKey.AutoSize = ((bool)(resources.GetObject("m_labelNewPassKey.AutoSize")));
            this.m_labelNewPassKey.CausesValidation = false;
            this.m_labelNewPassKey.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelNewPassKey.Dock")));
            this.m_labelNewPassKey.Enabled = ((bool)(resources.GetObject("m_labelNewPassKey.Enabled")));
            this.m_errorProvider.SetError(this.m_labelNewPassKey, resources.GetString("m_labelNewPassKey.Error"));
            this.m_labelNewPassKey.Font = ((System.Drawing.Font)(resources.GetObject("m_labelNewPassKey.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_labelNewPassKey, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelNewPassKey.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelNewPassKey, ((int)(resources.GetObject("m_labelNewPassKey.IconPadding"))));
            this.m_labelNewPassKey.Image = ((System.Drawing.Image)(resources.GetObject("m_labelNewPassKey.Image")));
            this.m_labelNewPassKey.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelNewPassKey.ImageAlign")));
            this.m_labelNewPassKey.ImageIndex = ((int)(resources.GetObject("m_labelNewPassKey.ImageIndex")));
            this.m_labelNewPassKey.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelNewPassKey.ImeMode")));
            this.m_labelNewPassKey.Location = ((System.Drawing.Point)(resources.GetObject("m_labelNewPassKey.Location")));
            this.m_labelNewPassKey.Name = "m_labelNewPassKey";
            this.m_labelNewPassKey.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelNewPassKey.RightToLeft")));
            this.m_labelNewPassKey.Size = ((System.Drawing.Size)(resources.GetObject("m_labelNewPassKey.Size")));
            this.m_labelNewPassKey.TabIndex = ((int)(resources.GetObject("m_labelNewPassKey.TabIndex")));
            this.m_labelNewPassKey.Text = resources.GetString("m_labelNewPassKey.Text");
            this.m_labelNewPassKey.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelNewPassKey.TextAlign")));
            this.m_labelNewPassKey.Visible = ((bool)(resources.GetObject("m_labelNewPassKey.Visible")));
            //
            // m_labelWarining
            //
            this.m_labelWarining.AccessibleDescription = resources.GetString("m_labelWarining.AccessibleDescription");
            this.m_labelWarining.AccessibleName = resources.GetString("m_labelWarining.AccessibleName");
            this.m_labelWarining.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelWarining.Anchor")));
            this.m_labelWarining.AutoSize = ((bool)(resources.GetObject("m_labelWarining.AutoSize")));
            this.m_labelWarining.CausesValidation = false;
            this.m_labelWarining.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelWarining.Dock")));
            this.m_labelWarining.Enabled = ((bool)(resources.GetObject("m_labelWarining.Enabled")));
            this.m_errorProvider.SetError(this.m_labelWarining, resources.GetString("m_labelWarining.Error"));
            this.m_labelWarining.Font = ((System.Drawing.Font)(resources.GetObject("m_labelWarining.Font")));
            this.m_labelWarining.ForeColor = System.Drawing.Color.Red;
            this.m_errorProvider.SetIconAlignment(this.m_labelWarining, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelWarining.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelWarining, ((int)(resources.GetObject("m_labelWarining.IconPadding"))));
            this.m_labelWarining.Image = ((System.Drawing.Image)(resources.GetObject("m_labelWarining.Image")));
            this.m_labelWarining.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelWarining.ImageAlign")));
            this.m_labelWarining.ImageIndex = ((int)(resources.GetObject("m_labelWarining.ImageIndex")));
            this.m_labelWarining.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelWarining.ImeMode")));
            this.m_labelWarining.Location = ((System.Drawing.Point)(resources.GetObject("m_labelWarining.Location")));
            this.m_labelWarining.Name = "m_labelWarining";
            this.m_labelWarining.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelWarining.RightToLeft")));
            this.m_labelWarining.Size = ((System.Drawing.Size)(resources.GetObject("m_labelWarining.Size")));
            this.m_labelWarining.TabIndex = ((int)(resources.GetObject("m_labelWarining.TabIndex")));
            this.m_labelWarining.Text = resources.GetString("m_labelWarining.Text");
            this.m_labelWarining.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelWarining.TextAlign")));
            this.m_labelWarining.Visible = ((bool)(resources.GetObject("m_labelWarining.Visible")));
            //
            // m_errorProvider
            //
            this.m_errorProvider.ContainerControl = this;
            this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
            //
            // BtChangePassKeyDialog
            //
            this.AcceptButton = this.m_buttonOk;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.m_buttonCancel;
            this.CausesValidation = false;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_labelWarining);
            this.Controls.Add(this.m_labelNewPassKey);
            this.Controls.Add(this.m_textBoxNewPassKey);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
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
            this.Name = "BtChangePassKeyDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

		/// <summary>
		/// Returns the raw box text; read it only after the dialog closes with OK, since before
		/// then it may not have passed validation.
		/// </summary>
		public string PassKey
		{
			get
			{
				return(m_textBoxNewPassKey.Text);
			}
		}

		/// <summary>
		/// Clears the key before the base call shows the form, so every showing of a reused dialog
		/// starts with an empty field, focused so that OK validates it.
		/// </summary>
		protected override void SetVisibleCore(bool visible)
		{
			// Only showing resets the box; hiding leaves the text so PassKey can still be read
			// after the dialog closes.
			if(visible == true)
			{
				m_textBoxNewPassKey.Text = string.Empty;
				ActiveControl = m_textBoxNewPassKey;
			}
			base.SetVisibleCore (visible);
		}

		private void OnNewPassKeyValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Setting Cancel keeps focus in the box and blocks OK, while the Cancel button skips
			// validation and still closes the dialog.
			if(m_textBoxNewPassKey.Text.Length == 0)
			{
				e.Cancel = true;
				// Selecting all text lets typing replace the rejected key.
				m_textBoxNewPassKey.Select(0, m_textBoxNewPassKey.Text.Length);
				m_errorProvider.SetError(m_textBoxNewPassKey, Resources.ErrorMessagePasskeyEmpty);
			}
			else if(IsValidPasskey(m_textBoxNewPassKey.Text) == false)
			{
				e.Cancel = true;
				m_textBoxNewPassKey.Select(0, m_textBoxNewPassKey.Text.Length);
				m_errorProvider.SetError(m_textBoxNewPassKey, Resources.ErrorMessageInvalidCharaterFound);
			}
			else
			{
				// An empty string removes any error icon left by an earlier rejected entry.
				m_errorProvider.SetError(m_textBoxNewPassKey, string.Empty);
			}
		}
		
		/// <summary>
		/// Accepts only ASCII '0' to '9'; an empty string returns true, so the empty case must be
		/// checked first.
		/// </summary>
		static private bool IsValidPasskey(string passkey)
		{
			foreach(char c in passkey)
			{
				// Example: "12a4" stops at 'a' and returns false, while "1234" passes all four
				// lookups and returns true.
				if(m_authorizedCharacters.Contains(c) == false)
					return(false);
			}

			return(true);
		}
	}
}
