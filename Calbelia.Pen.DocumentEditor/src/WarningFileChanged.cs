/*
 * A fixed-size, topmost dialog that shows a message about the open file being changed and records
 * which of its two buttons was pressed. Its layout and text come from the type's resources.
 * Callers set Message, call ShowDialog through the interface, then read SaveAs.
 */
#region using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// Warns the user that the open file was changed outside the editor and lets
	/// them choose between saving their version under another name and reloading.
	/// </summary>
	public class WarningFileChanged : IoDialog, IWarningFileChanged
	{
		private System.Windows.Forms.ToolTip toolTip;
		protected System.Windows.Forms.Button buttonSaveAs;
		private System.ComponentModel.IContainer components;

		protected System.Windows.Forms.Button buttonReload;
		protected System.Windows.Forms.Label label;

		/// <summary>
		/// Starts true, and keeps its last value if the dialog is closed without clicking a button.
		/// </summary>
		protected bool m_saveAs = true;
			
		public WarningFileChanged()
		{
			InitializeComponent();

		}

		/// <summary>
		/// Both buttons return DialogResult.OK, so SaveAs, not the result, carries the choice. The
		/// reload button is wired to OnCancelButtonClick, which clears the flag.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WarningFileChanged));
			this.buttonReload = new System.Windows.Forms.Button();
			this.label = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonSaveAs = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonReload
			// 
			((System.Windows.Forms.Control)(this.buttonReload)).AccessibleDescription = resources.GetString("buttonReload.AccessibleDescription");
			((System.Windows.Forms.Control)(this.buttonReload)).AccessibleName = resources.GetString("buttonReload.AccessibleName");
			((System.Windows.Forms.Control)(this.buttonReload)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonReload.Anchor")));
			((System.Windows.Forms.Control)(this.buttonReload)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReload.BackgroundImage")));
			this.buttonReload.DialogResult = System.Windows.Forms.DialogResult.OK;
			((System.Windows.Forms.Control)(this.buttonReload)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonReload.Dock")));
			((System.Windows.Forms.Control)(this.buttonReload)).Enabled = ((bool)(resources.GetObject("buttonReload.Enabled")));
			((System.Windows.Forms.ButtonBase)(this.buttonReload)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonReload.FlatStyle")));
			((System.Windows.Forms.Control)(this.buttonReload)).Font = ((System.Drawing.Font)(resources.GetObject("buttonReload.Font")));
			((System.Windows.Forms.ButtonBase)(this.buttonReload)).Image = ((System.Drawing.Image)(resources.GetObject("buttonReload.Image")));
			((System.Windows.Forms.ButtonBase)(this.buttonReload)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReload.ImageAlign")));
			((System.Windows.Forms.ButtonBase)(this.buttonReload)).ImageIndex = ((int)(resources.GetObject("buttonReload.ImageIndex")));
			((System.Windows.Forms.ButtonBase)(this.buttonReload)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonReload.ImeMode")));
			((System.Windows.Forms.Control)(this.buttonReload)).Location = ((System.Drawing.Point)(resources.GetObject("buttonReload.Location")));
			((System.Windows.Forms.Control)(this.buttonReload)).Name = "buttonReload";
			((System.Windows.Forms.Control)(this.buttonReload)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonReload.RightToLeft")));
			((System.Windows.Forms.Control)(this.buttonReload)).Size = ((System.Drawing.Size)(resources.GetObject("buttonReload.Size")));
			((System.Windows.Forms.Control)(this.buttonReload)).TabIndex = ((int)(resources.GetObject("buttonReload.TabIndex")));
			((System.Windows.Forms.Control)(this.buttonReload)).Text = resources.GetString("buttonReload.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonReload)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReload.TextAlign")));
			this.toolTip.SetToolTip(this.buttonReload, resources.GetString("buttonReload.ToolTip"));
			((System.Windows.Forms.Control)(this.buttonReload)).Visible = ((bool)(resources.GetObject("buttonReload.Visible")));
			((System.Windows.Forms.Control)(this.buttonReload)).Click += new System.EventHandler(this.OnCancelButtonClick);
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
			// WarningFileChanged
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
			((System.Windows.Forms.Form)(this)).ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			((System.Windows.Forms.Form)(this)).Controls.Add(((System.Windows.Forms.Control)(this.label)));
			((System.Windows.Forms.Form)(this)).Controls.Add(((System.Windows.Forms.Control)(this.buttonReload)));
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
			((System.Windows.Forms.Form)(this)).Name = "WarningFileChanged";
			((System.Windows.Forms.ContainerControl)(this)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			((System.Windows.Forms.Form)(this)).StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			((System.Windows.Forms.Form)(this)).Text = resources.GetString("$this.Text");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			((System.Windows.Forms.Form)(this)).TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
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
		/// Explicit implementation: showing the dialog through the interface passes straight to the
		/// base form.
		/// </summary>
		System.Windows.Forms.DialogResult IWarningFileChanged.ShowDialog(System.Windows.Forms.IWin32Window owner)
		{
			return base.ShowDialog(owner);
		}
	}
}
