/*
 * A fixed-size, topmost dialog telling the user the open file was deleted, with a save-as button
 * and a cancel button that set SaveAs to true or false. Its layout mirrors the changed-file
 * warning, but here the cancel button is also registered as the form's CancelButton.
 */
#region using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// Warns the user that the open file was deleted outside the editor and lets
	/// them choose between saving their version under another name and cancelling.
	/// </summary>
	public class WarningFileDeleted : IoDialog, IWarningFileDeleted
	{
		private System.Windows.Forms.ToolTip toolTip;
		protected System.Windows.Forms.Button buttonSaveAs;
		private System.ComponentModel.IContainer components;

		protected System.Windows.Forms.Label label;
		protected System.Windows.Forms.Button buttonCancel;

		protected bool m_saveAs = true;

		public WarningFileDeleted()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns the tool tip, so disposing the container frees the
			// tool tip too.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// CancelButton is set to buttonCancel, so pressing Escape clicks it: OnCancelButtonClick
		/// clears the flag, and because that button's DialogResult is OK, the dialog still returns
		/// OK. SaveAs holds the choice.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WarningFileDeleted));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonSaveAs = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			((System.Windows.Forms.Control)(this.buttonCancel)).AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			((System.Windows.Forms.Control)(this.buttonCancel)).AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			((System.Windows.Forms.Control)(this.buttonCancel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			((System.Windows.Forms.Control)(this.buttonCancel)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
			((System.Windows.Forms.Control)(this.buttonCancel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Name = "buttonCancel";
			((System.Windows.Forms.Control)(this.buttonCancel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			((System.Windows.Forms.Control)(this.buttonCancel)).TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Text = resources.GetString("buttonCancel.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
			((System.Windows.Forms.Control)(this.buttonCancel)).Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Click += new System.EventHandler(this.OnCancelButtonClick);
			// 
			// label
			// 
			((System.Windows.Forms.Control)(this.label)).AccessibleDescription = resources.GetString("label.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label)).AccessibleName = resources.GetString("label.AccessibleName");
			((System.Windows.Forms.Control)(this.label)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label.Anchor")));
			this.label.AutoSize = ((bool)(resources.GetObject("label.AutoSize")));
			((System.Windows.Forms.Control)(this.label)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label.Dock")));
			((System.Windows.Forms.Control)(this.label)).Enabled = ((bool)(resources.GetObject("label.Enabled")));
			((System.Windows.Forms.Control)(this.label)).Font = ((System.Drawing.Font)(resources.GetObject("label.Font")));
			this.label.Image = ((System.Drawing.Image)(resources.GetObject("label.Image")));
			this.label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label.ImageAlign")));
			this.label.ImageIndex = ((int)(resources.GetObject("label.ImageIndex")));
			this.label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label.ImeMode")));
			((System.Windows.Forms.Control)(this.label)).Location = ((System.Drawing.Point)(resources.GetObject("label.Location")));
			((System.Windows.Forms.Control)(this.label)).Name = "label";
			((System.Windows.Forms.Control)(this.label)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label.RightToLeft")));
			((System.Windows.Forms.Control)(this.label)).Size = ((System.Drawing.Size)(resources.GetObject("label.Size")));
			((System.Windows.Forms.Control)(this.label)).TabIndex = ((int)(resources.GetObject("label.TabIndex")));
			((System.Windows.Forms.Control)(this.label)).Text = resources.GetString("label.Text");
			this.label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label.TextAlign")));
			this.toolTip.SetToolTip(this.label, resources.GetString("label.ToolTip"));
			((System.Windows.Forms.Control)(this.label)).Visible = ((bool)(resources.GetObject("label.Visible")));
			// 
			// buttonSaveAs
			// 
			((System.Windows.Forms.Control)(this.buttonSaveAs)).AccessibleDescription = resources.GetString("buttonSaveAs.AccessibleDescription");
			((System.Windows.Forms.Control)(this.buttonSaveAs)).AccessibleName = resources.GetString("buttonSaveAs.AccessibleName");
			((System.Windows.Forms.Control)(this.buttonSaveAs)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSaveAs.Anchor")));
			((System.Windows.Forms.Control)(this.buttonSaveAs)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSaveAs.BackgroundImage")));
			this.buttonSaveAs.DialogResult = System.Windows.Forms.DialogResult.OK;
			((System.Windows.Forms.Control)(this.buttonSaveAs)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSaveAs.Dock")));
			((System.Windows.Forms.Control)(this.buttonSaveAs)).Enabled = ((bool)(resources.GetObject("buttonSaveAs.Enabled")));
			((System.Windows.Forms.ButtonBase)(this.buttonSaveAs)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSaveAs.FlatStyle")));
			((System.Windows.Forms.Control)(this.buttonSaveAs)).Font = ((System.Drawing.Font)(resources.GetObject("buttonSaveAs.Font")));
			((System.Windows.Forms.ButtonBase)(this.buttonSaveAs)).Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveAs.Image")));
			((System.Windows.Forms.ButtonBase)(this.buttonSaveAs)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSaveAs.ImageAlign")));
			((System.Windows.Forms.ButtonBase)(this.buttonSaveAs)).ImageIndex = ((int)(resources.GetObject("buttonSaveAs.ImageIndex")));
			((System.Windows.Forms.ButtonBase)(this.buttonSaveAs)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSaveAs.ImeMode")));
			((System.Windows.Forms.Control)(this.buttonSaveAs)).Location = ((System.Drawing.Point)(resources.GetObject("buttonSaveAs.Location")));
			((System.Windows.Forms.Control)(this.buttonSaveAs)).Name = "buttonSaveAs";
			((System.Windows.Forms.Control)(this.buttonSaveAs)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSaveAs.RightToLeft")));
			((System.Windows.Forms.Control)(this.buttonSaveAs)).Size = ((System.Drawing.Size)(resources.GetObject("buttonSaveAs.Size")));
			((System.Windows.Forms.Control)(this.buttonSaveAs)).TabIndex = ((int)(resources.GetObject("buttonSaveAs.TabIndex")));
			((System.Windows.Forms.Control)(this.buttonSaveAs)).Text = resources.GetString("buttonSaveAs.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonSaveAs)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSaveAs.TextAlign")));
			this.toolTip.SetToolTip(this.buttonSaveAs, resources.GetString("buttonSaveAs.ToolTip"));
			((System.Windows.Forms.Control)(this.buttonSaveAs)).Visible = ((bool)(resources.GetObject("buttonSaveAs.Visible")));
			((System.Windows.Forms.Control)(this.buttonSaveAs)).Click += new System.EventHandler(this.OnSaveAsButtonClick);
			// 
			// WarningFileDeleted
			// 
			this.AcceptButton = this.buttonSaveAs;
			((System.Windows.Forms.Form)(this)).AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			((System.Windows.Forms.Form)(this)).AccessibleName = resources.GetString("$this.AccessibleName");
			((System.Windows.Forms.Form)(this)).AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			((System.Windows.Forms.Form)(this)).AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			((System.Windows.Forms.Form)(this)).AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			((System.Windows.Forms.Form)(this)).AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			((System.Windows.Forms.Form)(this)).ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			((System.Windows.Forms.Form)(this)).Controls.Add(((System.Windows.Forms.Control)(this.label)));
			((System.Windows.Forms.Form)(this)).Controls.Add(((System.Windows.Forms.Control)(this.buttonCancel)));
			((System.Windows.Forms.Form)(this)).Controls.Add(((System.Windows.Forms.Control)(this.buttonSaveAs)));
			((System.Windows.Forms.Form)(this)).Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			((System.Windows.Forms.Form)(this)).FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			((System.Windows.Forms.Form)(this)).Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			((System.Windows.Forms.Form)(this)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			((System.Windows.Forms.Form)(this)).Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			((System.Windows.Forms.Form)(this)).MaximizeBox = false;
			((System.Windows.Forms.Form)(this)).MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			((System.Windows.Forms.Form)(this)).MinimizeBox = false;
			((System.Windows.Forms.Form)(this)).MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			((System.Windows.Forms.Form)(this)).Name = "WarningFileDeleted";
			((System.Windows.Forms.ContainerControl)(this)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			((System.Windows.Forms.Form)(this)).StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			((System.Windows.Forms.Form)(this)).Text = resources.GetString("$this.Text");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			((System.Windows.Forms.Form)(this)).TopMost = true;
			this.ResumeLayout(false);
		}

		// proeprties
		
		public bool SaveAs
		{
			get { return m_saveAs; }
			set { m_saveAs = value; }
		}

		public string Message
		{
			set { label.Text = value; }
			get { return label.Text; }
		}

		private void OnSaveAsButtonClick(object sender, System.EventArgs e)
		{
			m_saveAs = true;
		}

		private void OnCancelButtonClick(object sender, System.EventArgs e)
		{
			m_saveAs = false;
		}

		/// <summary>
		/// Reached only through an IWarningFileDeleted reference; it forwards to the base form's
		/// ShowDialog.
		/// </summary>
		System.Windows.Forms.DialogResult IWarningFileDeleted.ShowDialog(System.Windows.Forms.IWin32Window owner)
		{
			return base.ShowDialog(owner);
		}
	}
}
