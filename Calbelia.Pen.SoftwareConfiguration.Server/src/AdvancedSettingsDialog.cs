/*
 * Provides a modal dialog for editing shortcut string collections and an export-as-text option,
 * plus small helper types for colours, labels and group boxes. The constructor loads the caller's
 * values into the controls. The shortcut control's SettingsChanged event and the check box's
 * CheckedChanged event both go to one handler, which raises a change flag. The Shortcuts,
 * ExportAsText and IsSettingsChanged properties read back the dialog's state. OK and Cancel close
 * the dialog through their DialogResult values, and the link label opens a help topic.
 */
using System;
using System.Collections.Specialized;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Calbelia.Pen;
using Microsoft.Win32;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Summary description for CustomColor.
	/// </summary>
	class CustomColor
	{
		/// <summary>
		/// Holds the packed ARGB integer exactly as passed to the constructor; it is not validated.
		/// </summary>
		private int 	m_colorARGB;
		private string	m_name;

		public int	ColorARGB
		{
			get{ return m_colorARGB; }
		}

		public string Name
		{
			get{ return m_name; }
		}

		public CustomColor(int argb, string name)
		{
			m_colorARGB = argb;
			m_name = name;
		}

		/// <summary>
		/// Returning the name makes list controls that display objects through ToString, such as a
		/// ComboBox, show the name instead of the type name.
		/// </summary>
		public override string ToString()
		{
			return m_name;
		}
	}

	/// <summary>
	/// Summary description for CustomLabel.
	/// </summary>
	class CustomLabel : Label
	{
		public CustomLabel()
		{
			// Turning on UserPaint makes the OnPaint override below draw the text in place of the
			// default label rendering.
			this.SetStyle( ControlStyles.UserPaint, true );
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The brush is created on every paint and is not disposed here.
			SolidBrush color = new SolidBrush(this.ForeColor);

			// Copies the parent's background each paint, so the label always matches whatever
			// container it sits in; throws if painted before a parent is assigned.
			this.BackColor = this.Parent.BackColor;

			// Centres the text vertically: with a 20-pixel client height and a 12-pixel font line,
			// Y = 0 + 10 - 6 = 4.
			e.Graphics.DrawString(this.Text, this.Font, color, 0,
				this.ClientRectangle.Y + ( this.ClientRectangle.Height / 2 )  - ( this.Font.GetHeight(e.Graphics) / 2) ); 
		}
	}

	class CustomGroupBox : GroupBox
	{
		public CustomGroupBox()
		{
			// Without this style, setting a BackColor whose alpha is below 255, such as
			// Color.Transparent, throws in WinForms.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}
	}

	/// <summary>
	/// Summary description for AdvancedSettingsDialog.
	/// </summary>
	public class AdvancedSettingsDialog : IoDialog
	{
		private System.Windows.Forms.Button m_buttonOk;
		private System.Windows.Forms.Button m_buttonCancel;
		private ShortcutControl m_shortcutControl;
		private System.Windows.Forms.GroupBox m_groupBoxShortcuts;
		private System.Windows.Forms.GroupBox m_groupBoxExportFormats;
		private System.Windows.Forms.LinkLabel m_linkLabelShortcutsHelp;
		private System.Windows.Forms.CheckBox m_checkBoxExportAsText;
		/// <summary>
		/// Starts false; only OnSettingsChanged changes it.
		/// </summary>
		private bool m_isSettingsChanged = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The CheckedChanged handler is attached only after the initial Checked value is set, so
		/// loading the passed-in value does not mark the settings as changed; moving it above would
		/// make every opened dialog report a change.
		/// </summary>
		public AdvancedSettingsDialog(StringCollection[] shortcuts, bool exportAsText)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the array of six null entries that InitializeComponent assigned.
			m_shortcutControl.Shortcuts = shortcuts;

			m_checkBoxExportAsText.Checked = exportAsText;

			m_checkBoxExportAsText.CheckedChanged += new System.EventHandler(OnSettingsChanged);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedSettingsDialog));
			this.m_shortcutControl = new ShortcutControl();
			this.m_buttonOk = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_groupBoxShortcuts = new System.Windows.Forms.GroupBox();
			this.m_groupBoxExportFormats = new System.Windows.Forms.GroupBox();
			this.m_checkBoxExportAsText = new System.Windows.Forms.CheckBox();
			this.m_linkLabelShortcutsHelp = new System.Windows.Forms.LinkLabel();
			this.m_groupBoxExportFormats.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_shortcutControl
			// 
			this.m_shortcutControl.AccessibleDescription = resources.GetString("m_shortcutControl.AccessibleDescription");
			this.m_shortcutControl.AccessibleName = resources.GetString("m_shortcutControl.AccessibleName");
			this.m_shortcutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_shortcutControl.Anchor")));
			this.m_shortcutControl.AutoScroll = ((bool)(resources.GetObject("m_shortcutControl.AutoScroll")));
			this.m_shortcutControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_shortcutControl.AutoScrollMargin")));
			this.m_shortcutControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_shortcutControl.AutoScrollMinSize")));
			this.m_shortcutControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_shortcutControl.BackgroundImage")));
			this.m_shortcutControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_shortcutControl.Dock")));
			this.m_shortcutControl.Enabled = ((bool)(resources.GetObject("m_shortcutControl.Enabled")));
			this.m_shortcutControl.Font = ((System.Drawing.Font)(resources.GetObject("m_shortcutControl.Font")));
			this.m_shortcutControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_shortcutControl.ImeMode")));
			this.m_shortcutControl.Location = ((System.Drawing.Point)(resources.GetObject("m_shortcutControl.Location")));
			this.m_shortcutControl.Name = "m_shortcutControl";
			this.m_shortcutControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_shortcutControl.RightToLeft")));
			this.m_shortcutControl.Shortcuts = new System.Collections.Specialized.StringCollection[] {
                                                                                                          null,
                                                                                                          null,
                                                                                                          null,
                                                                                                          null,
                                                                                                          null,
                                                                                                          null};
			this.m_shortcutControl.Size = ((System.Drawing.Size)(resources.GetObject("m_shortcutControl.Size")));
			this.m_shortcutControl.TabIndex = ((int)(resources.GetObject("m_shortcutControl.TabIndex")));
			this.m_shortcutControl.Visible = ((bool)(resources.GetObject("m_shortcutControl.Visible")));
			this.m_shortcutControl.SettingsChanged += new System.EventHandler(this.OnSettingsChanged);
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
			this.m_buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonOk.FlatStyle")));
			this.m_buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonOk.Font")));
			this.m_buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonOk.Image")));
			this.m_buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonOk.ImageAlign")));
			this.m_buttonOk.ImageIndex = ((int)(resources.GetObject("m_buttonOk.ImageIndex")));
			this.m_buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonOk.ImeMode")));
			this.m_buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonOk.Location")));
			this.m_buttonOk.Name = "m_buttonOk";
			this.m_buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonOk.RightToLeft")));
			this.m_buttonOk.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonOk.Size")));
			this.m_buttonOk.TabIndex = ((int)(resources.GetObject("m_buttonOk.TabIndex")));
			this.m_buttonOk.TabStop = false;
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
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonCancel.Dock")));
			this.m_buttonCancel.Enabled = ((bool)(resources.GetObject("m_buttonCancel.Enabled")));
			this.m_buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonCancel.FlatStyle")));
			this.m_buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonCancel.Font")));
			this.m_buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.Image")));
			this.m_buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCancel.ImageAlign")));
			this.m_buttonCancel.ImageIndex = ((int)(resources.GetObject("m_buttonCancel.ImageIndex")));
			this.m_buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonCancel.ImeMode")));
			this.m_buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonCancel.Location")));
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonCancel.RightToLeft")));
			this.m_buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonCancel.Size")));
			this.m_buttonCancel.TabIndex = ((int)(resources.GetObject("m_buttonCancel.TabIndex")));
			this.m_buttonCancel.TabStop = false;
			this.m_buttonCancel.Text = resources.GetString("m_buttonCancel.Text");
			this.m_buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCancel.TextAlign")));
			this.m_buttonCancel.Visible = ((bool)(resources.GetObject("m_buttonCancel.Visible")));
			// 
			// m_groupBoxShortcuts
			// 
			this.m_groupBoxShortcuts.AccessibleDescription = resources.GetString("m_groupBoxShortcuts.AccessibleDescription");
			this.m_groupBoxShortcuts.AccessibleName = resources.GetString("m_groupBoxShortcuts.AccessibleName");
			this.m_groupBoxShortcuts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxShortcuts.Anchor")));
			this.m_groupBoxShortcuts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxShortcuts.BackgroundImage")));
			this.m_groupBoxShortcuts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxShortcuts.Dock")));
			this.m_groupBoxShortcuts.Enabled = ((bool)(resources.GetObject("m_groupBoxShortcuts.Enabled")));
			this.m_groupBoxShortcuts.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxShortcuts.Font")));
			this.m_groupBoxShortcuts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxShortcuts.ImeMode")));
			this.m_groupBoxShortcuts.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxShortcuts.Location")));
			this.m_groupBoxShortcuts.Name = "m_groupBoxShortcuts";
			this.m_groupBoxShortcuts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxShortcuts.RightToLeft")));
			this.m_groupBoxShortcuts.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxShortcuts.Size")));
			this.m_groupBoxShortcuts.TabIndex = ((int)(resources.GetObject("m_groupBoxShortcuts.TabIndex")));
			this.m_groupBoxShortcuts.TabStop = false;
			this.m_groupBoxShortcuts.Text = resources.GetString("m_groupBoxShortcuts.Text");
			this.m_groupBoxShortcuts.Visible = ((bool)(resources.GetObject("m_groupBoxShortcuts.Visible")));
			// 
			// m_groupBoxExportFormats
			// 
			this.m_groupBoxExportFormats.AccessibleDescription = resources.GetString("m_groupBoxExportFormats.AccessibleDescription");
			this.m_groupBoxExportFormats.AccessibleName = resources.GetString("m_groupBoxExportFormats.AccessibleName");
			this.m_groupBoxExportFormats.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxExportFormats.Anchor")));
			this.m_groupBoxExportFormats.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxExportFormats.BackgroundImage")));
			this.m_groupBoxExportFormats.Controls.Add(this.m_checkBoxExportAsText);
			this.m_groupBoxExportFormats.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxExportFormats.Dock")));
			this.m_groupBoxExportFormats.Enabled = ((bool)(resources.GetObject("m_groupBoxExportFormats.Enabled")));
			this.m_groupBoxExportFormats.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxExportFormats.Font")));
			this.m_groupBoxExportFormats.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxExportFormats.ImeMode")));
			this.m_groupBoxExportFormats.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxExportFormats.Location")));
			this.m_groupBoxExportFormats.Name = "m_groupBoxExportFormats";
			this.m_groupBoxExportFormats.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxExportFormats.RightToLeft")));
			this.m_groupBoxExportFormats.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxExportFormats.Size")));
			this.m_groupBoxExportFormats.TabIndex = ((int)(resources.GetObject("m_groupBoxExportFormats.TabIndex")));
			this.m_groupBoxExportFormats.TabStop = false;
			this.m_groupBoxExportFormats.Text = resources.GetString("m_groupBoxExportFormats.Text");
			this.m_groupBoxExportFormats.Visible = ((bool)(resources.GetObject("m_groupBoxExportFormats.Visible")));
			// 
			// m_checkBoxExportAsText
			// 
			this.m_checkBoxExportAsText.AccessibleDescription = resources.GetString("m_checkBoxExportAsText.AccessibleDescription");
			this.m_checkBoxExportAsText.AccessibleName = resources.GetString("m_checkBoxExportAsText.AccessibleName");
			this.m_checkBoxExportAsText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxExportAsText.Anchor")));
			this.m_checkBoxExportAsText.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxExportAsText.Appearance")));
			this.m_checkBoxExportAsText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxExportAsText.BackgroundImage")));
			this.m_checkBoxExportAsText.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxExportAsText.CheckAlign")));
			this.m_checkBoxExportAsText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxExportAsText.Dock")));
			this.m_checkBoxExportAsText.Enabled = ((bool)(resources.GetObject("m_checkBoxExportAsText.Enabled")));
			this.m_checkBoxExportAsText.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxExportAsText.FlatStyle")));
			this.m_checkBoxExportAsText.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxExportAsText.Font")));
			this.m_checkBoxExportAsText.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxExportAsText.Image")));
			this.m_checkBoxExportAsText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxExportAsText.ImageAlign")));
			this.m_checkBoxExportAsText.ImageIndex = ((int)(resources.GetObject("m_checkBoxExportAsText.ImageIndex")));
			this.m_checkBoxExportAsText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxExportAsText.ImeMode")));
			this.m_checkBoxExportAsText.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxExportAsText.Location")));
			this.m_checkBoxExportAsText.Name = "m_checkBoxExportAsText";
			this.m_checkBoxExportAsText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxExportAsText.RightToLeft")));
			this.m_checkBoxExportAsText.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxExportAsText.Size")));
			this.m_checkBoxExportAsText.TabIndex = ((int)(resources.GetObject("m_checkBoxExportAsText.TabIndex")));
			this.m_checkBoxExportAsText.Text = resources.GetString("m_checkBoxExportAsText.Text");
			this.m_checkBoxExportAsText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxExportAsText.TextAlign")));
			this.m_checkBoxExportAsText.Visible = ((bool)(resources.GetObject("m_checkBoxExportAsText.Visible")));
			// 
			// m_linkLabelShortcutsHelp
			// 
			this.m_linkLabelShortcutsHelp.AccessibleDescription = resources.GetString("m_linkLabelShortcutsHelp.AccessibleDescription");
			this.m_linkLabelShortcutsHelp.AccessibleName = resources.GetString("m_linkLabelShortcutsHelp.AccessibleName");
			this.m_linkLabelShortcutsHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_linkLabelShortcutsHelp.Anchor")));
			this.m_linkLabelShortcutsHelp.AutoSize = ((bool)(resources.GetObject("m_linkLabelShortcutsHelp.AutoSize")));
			this.m_linkLabelShortcutsHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_linkLabelShortcutsHelp.Dock")));
			this.m_linkLabelShortcutsHelp.Enabled = ((bool)(resources.GetObject("m_linkLabelShortcutsHelp.Enabled")));
			this.m_linkLabelShortcutsHelp.Font = ((System.Drawing.Font)(resources.GetObject("m_linkLabelShortcutsHelp.Font")));
			this.m_linkLabelShortcutsHelp.Image = ((System.Drawing.Image)(resources.GetObject("m_linkLabelShortcutsHelp.Image")));
			this.m_linkLabelShortcutsHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelShortcutsHelp.ImageAlign")));
			this.m_linkLabelShortcutsHelp.ImageIndex = ((int)(resources.GetObject("m_linkLabelShortcutsHelp.ImageIndex")));
			this.m_linkLabelShortcutsHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_linkLabelShortcutsHelp.ImeMode")));
			this.m_linkLabelShortcutsHelp.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_linkLabelShortcutsHelp.LinkArea")));
			this.m_linkLabelShortcutsHelp.Location = ((System.Drawing.Point)(resources.GetObject("m_linkLabelShortcutsHelp.Location")));
			this.m_linkLabelShortcutsHelp.Name = "m_linkLabelShortcutsHelp";
			this.m_linkLabelShortcutsHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_linkLabelShortcutsHelp.RightToLeft")));
			this.m_linkLabelShortcutsHelp.Size = ((System.Drawing.Size)(resources.GetObject("m_linkLabelShortcutsHelp.Size")));
			this.m_linkLabelShortcutsHelp.TabIndex = ((int)(resources.GetObject("m_linkLabelShortcutsHelp.TabIndex")));
			this.m_linkLabelShortcutsHelp.TabStop = true;
			this.m_linkLabelShortcutsHelp.Text = resources.GetString("m_linkLabelShortcutsHelp.Text");
			this.m_linkLabelShortcutsHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelShortcutsHelp.TextAlign")));
			this.m_linkLabelShortcutsHelp.Visible = ((bool)(resources.GetObject("m_linkLabelShortcutsHelp.Visible")));
			this.m_linkLabelShortcutsHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelShortcutsHelpLinkClicked);
			// 
			// AdvancedSettingsDialog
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
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_linkLabelShortcutsHelp);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonOk);
			this.Controls.Add(this.m_shortcutControl);
			this.Controls.Add(this.m_groupBoxExportFormats);
			this.Controls.Add(this.m_groupBoxShortcuts);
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
			this.Name = "AdvancedSettingsDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.m_groupBoxExportFormats.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on the explicit Dispose path, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns the shortcut control's current collections, reflecting edits even if the dialog
		/// was cancelled.
		/// </summary>
		public StringCollection[] Shortcuts
		{
			get{ return m_shortcutControl.Shortcuts; }
		}

		public bool ExportAsText
		{
			// Reads the check box live, so the value reflects its current state whichever button
			// closed the dialog.
			get{ return m_checkBoxExportAsText.Checked; }
		}

		public bool	IsSettingsChanged
		{
			get{ return m_isSettingsChanged; }
		}

		/// <summary>
		/// Shared by the shortcut control and the export check box; the flag is only ever set,
		/// never cleared, so any edit followed by undoing it still counts as a change.
		/// </summary>
		private void OnSettingsChanged(object sender, System.EventArgs e)
		{
			m_isSettingsChanged = true;
		}

		/// <summary>
		/// HTMLヘルプを開く
		/// </summary>
		private void OnLinkLabelShortcutsHelpLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the configured help file at the shortcut settings page, with this dialog as
			// the parent window.
			Help.ShowHelp( this, Calbelia.Pen.Configuration.HelpFilePath, "/html/config_shortcut_settings.htm" );
		}
	}
}
