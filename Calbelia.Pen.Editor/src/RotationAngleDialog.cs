/*
 * Asks for a rotation angle as text and keeps it as a decimal. The text box's Validating handler
 * parses the typed text, dropping its sign, into m_angle or restores the last accepted value. The
 * Angle property reads m_angle and, when set, also writes the text box. OK and Cancel set the
 * dialog result, and layout and text come from the form's resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// Summary description for RotationAngle.
	/// </summary>
	public class RotationAngleDialog : IoDialog
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxAngle;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts at 0, so if the first entry fails to parse, the box is reset to "0".
		/// </summary>
		protected decimal m_angle = 0;

		public RotationAngleDialog()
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
			// Only an explicit Dispose releases the designer components; the base call runs in
			// both cases.
			if( disposing )
			{
				if (components != null) 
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RotationAngleDialog));
            this.textBoxAngle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxAngle
            // 
            ((System.Windows.Forms.Control)(this.textBoxAngle)).AccessibleDescription = resources.GetString("textBoxAngle.AccessibleDescription");
            ((System.Windows.Forms.Control)(this.textBoxAngle)).AccessibleName = resources.GetString("textBoxAngle.AccessibleName");
            ((System.Windows.Forms.Control)(this.textBoxAngle)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxAngle.Anchor")));
            ((System.Windows.Forms.TextBoxBase)(this.textBoxAngle)).AutoSize = ((bool)(resources.GetObject("textBoxAngle.AutoSize")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxAngle.BackgroundImage")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxAngle.Dock")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).Enabled = ((bool)(resources.GetObject("textBoxAngle.Enabled")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).Font = ((System.Drawing.Font)(resources.GetObject("textBoxAngle.Font")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxAngle.ImeMode")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).Location = ((System.Drawing.Point)(resources.GetObject("textBoxAngle.Location")));
            ((System.Windows.Forms.TextBoxBase)(this.textBoxAngle)).MaxLength = ((int)(resources.GetObject("textBoxAngle.MaxLength")));
            ((System.Windows.Forms.TextBoxBase)(this.textBoxAngle)).Multiline = ((bool)(resources.GetObject("textBoxAngle.Multiline")));
            this.textBoxAngle.Name = "textBoxAngle";
            this.textBoxAngle.PasswordChar = ((char)(resources.GetObject("textBoxAngle.PasswordChar")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxAngle.RightToLeft")));
            this.textBoxAngle.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxAngle.ScrollBars")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).Size = ((System.Drawing.Size)(resources.GetObject("textBoxAngle.Size")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).TabIndex = ((int)(resources.GetObject("textBoxAngle.TabIndex")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).Text = resources.GetString("textBoxAngle.Text");
            this.textBoxAngle.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxAngle.TextAlign")));
            ((System.Windows.Forms.Control)(this.textBoxAngle)).Visible = ((bool)(resources.GetObject("textBoxAngle.Visible")));
            ((System.Windows.Forms.TextBoxBase)(this.textBoxAngle)).WordWrap = ((bool)(resources.GetObject("textBoxAngle.WordWrap")));
            this.textBoxAngle.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAngle_Validating);
            // 
            // label1
            // 
            ((System.Windows.Forms.Control)(this.label1)).AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            ((System.Windows.Forms.Control)(this.label1)).AccessibleName = resources.GetString("label1.AccessibleName");
            ((System.Windows.Forms.Control)(this.label1)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            ((System.Windows.Forms.Control)(this.label1)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            ((System.Windows.Forms.Control)(this.label1)).Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            ((System.Windows.Forms.Control)(this.label1)).Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            ((System.Windows.Forms.Control)(this.label1)).Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            ((System.Windows.Forms.Control)(this.label1)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            ((System.Windows.Forms.Control)(this.label1)).Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            ((System.Windows.Forms.Control)(this.label1)).TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            ((System.Windows.Forms.Control)(this.label1)).Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            ((System.Windows.Forms.Control)(this.label1)).Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // buttonOk
            // 
            ((System.Windows.Forms.Control)(this.buttonOk)).AccessibleDescription = resources.GetString("buttonOk.AccessibleDescription");
            ((System.Windows.Forms.Control)(this.buttonOk)).AccessibleName = resources.GetString("buttonOk.AccessibleName");
            ((System.Windows.Forms.Control)(this.buttonOk)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOk.Anchor")));
            ((System.Windows.Forms.Control)(this.buttonOk)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.BackgroundImage")));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            ((System.Windows.Forms.Control)(this.buttonOk)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOk.Dock")));
            ((System.Windows.Forms.Control)(this.buttonOk)).Enabled = ((bool)(resources.GetObject("buttonOk.Enabled")));
            ((System.Windows.Forms.ButtonBase)(this.buttonOk)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOk.FlatStyle")));
            ((System.Windows.Forms.Control)(this.buttonOk)).Font = ((System.Drawing.Font)(resources.GetObject("buttonOk.Font")));
            ((System.Windows.Forms.ButtonBase)(this.buttonOk)).Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
            ((System.Windows.Forms.ButtonBase)(this.buttonOk)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.ImageAlign")));
            ((System.Windows.Forms.ButtonBase)(this.buttonOk)).ImageIndex = ((int)(resources.GetObject("buttonOk.ImageIndex")));
            ((System.Windows.Forms.ButtonBase)(this.buttonOk)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOk.ImeMode")));
            ((System.Windows.Forms.Control)(this.buttonOk)).Location = ((System.Drawing.Point)(resources.GetObject("buttonOk.Location")));
            this.buttonOk.Name = "buttonOk";
            ((System.Windows.Forms.Control)(this.buttonOk)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOk.RightToLeft")));
            ((System.Windows.Forms.Control)(this.buttonOk)).Size = ((System.Drawing.Size)(resources.GetObject("buttonOk.Size")));
            ((System.Windows.Forms.Control)(this.buttonOk)).TabIndex = ((int)(resources.GetObject("buttonOk.TabIndex")));
            ((System.Windows.Forms.Control)(this.buttonOk)).Text = resources.GetString("buttonOk.Text");
            ((System.Windows.Forms.ButtonBase)(this.buttonOk)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.TextAlign")));
            ((System.Windows.Forms.Control)(this.buttonOk)).Visible = ((bool)(resources.GetObject("buttonOk.Visible")));
            // 
            // buttonCancel
            // 
            ((System.Windows.Forms.Control)(this.buttonCancel)).AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
            ((System.Windows.Forms.Control)(this.buttonCancel)).AccessibleName = resources.GetString("buttonCancel.AccessibleName");
            ((System.Windows.Forms.Control)(this.buttonCancel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
            ((System.Windows.Forms.Control)(this.buttonCancel)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            ((System.Windows.Forms.Control)(this.buttonCancel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
            ((System.Windows.Forms.Control)(this.buttonCancel)).Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
            ((System.Windows.Forms.ButtonBase)(this.buttonCancel)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
            ((System.Windows.Forms.Control)(this.buttonCancel)).Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
            ((System.Windows.Forms.ButtonBase)(this.buttonCancel)).Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            ((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
            ((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
            ((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
            ((System.Windows.Forms.Control)(this.buttonCancel)).Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
            this.buttonCancel.Name = "buttonCancel";
            ((System.Windows.Forms.Control)(this.buttonCancel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
            ((System.Windows.Forms.Control)(this.buttonCancel)).Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
            ((System.Windows.Forms.Control)(this.buttonCancel)).TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
            ((System.Windows.Forms.Control)(this.buttonCancel)).Text = resources.GetString("buttonCancel.Text");
            ((System.Windows.Forms.ButtonBase)(this.buttonCancel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
            ((System.Windows.Forms.Control)(this.buttonCancel)).Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
            // 
            // RotationAngleDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxAngle);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "RotationAngleDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);

		}
		#endregion

		private void textBoxAngle_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Math.Abs drops the sign, so "-90" is stored as 90. Empty or non-numeric text and
				// values outside the decimal range throw and land in the catch.
				m_angle = Math.Abs(Convert.ToDecimal(textBoxAngle.Text));
			}
			catch
			{
				// Put back the last accepted angle and cancel validation, so focus stays in the
				// box until the text parses.
				textBoxAngle.Text = m_angle.ToString();
				e.Cancel = true;
			}
		}

		public decimal Angle{
			get{ return m_angle; }
			// Writes the text box too, so the dialog opens showing the value set here.
			set{ m_angle = value; textBoxAngle.Text = m_angle.ToString(); }
		}
	}
}
