/*
 * A modal dialog with a description label, Yes and No buttons and a checkbox, all laid out from
 * the form's localized resources. Each button closes the dialog with DialogResult Yes or No. After
 * the dialog closes, the caller reads ShowNextTime to see the checkbox state.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Calbelia.Pen.Ink.Download.Server
{
    public class FirstDownloadDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.CheckBox m_checkBoxShowAtNextLaunch;
        private System.Windows.Forms.Label m_labelDescription;
        private System.Windows.Forms.Button m_buttonYes;
        private System.Windows.Forms.Button m_buttonNo;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FirstDownloadDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FirstDownloadDialog));
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_buttonNo = new System.Windows.Forms.Button();
            this.m_checkBoxShowAtNextLaunch = new System.Windows.Forms.CheckBox();
            this.m_buttonYes = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_labelDescription
            // 
            this.m_labelDescription.AccessibleDescription = resources.GetString("m_labelDescription.AccessibleDescription");
            this.m_labelDescription.AccessibleName = resources.GetString("m_labelDescription.AccessibleName");
            this.m_labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelDescription.Anchor")));
            this.m_labelDescription.AutoSize = ((bool)(resources.GetObject("m_labelDescription.AutoSize")));
            this.m_labelDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelDescription.Dock")));
            this.m_labelDescription.Enabled = ((bool)(resources.GetObject("m_labelDescription.Enabled")));
            this.m_labelDescription.Font = ((System.Drawing.Font)(resources.GetObject("m_labelDescription.Font")));
            this.m_labelDescription.Image = ((System.Drawing.Image)(resources.GetObject("m_labelDescription.Image")));
            this.m_labelDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDescription.ImageAlign")));
            this.m_labelDescription.ImageIndex = ((int)(resources.GetObject("m_labelDescription.ImageIndex")));
            this.m_labelDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelDescription.ImeMode")));
            this.m_labelDescription.Location = ((System.Drawing.Point)(resources.GetObject("m_labelDescription.Location")));
            this.m_labelDescription.Name = "m_labelDescription";
            this.m_labelDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelDescription.RightToLeft")));
            this.m_labelDescription.Size = ((System.Drawing.Size)(resources.GetObject("m_labelDescription.Size")));
            this.m_labelDescription.TabIndex = ((int)(resources.GetObject("m_labelDescription.TabIndex")));
            this.m_labelDescription.Text = resources.GetString("m_labelDescription.Text");
            this.m_labelDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDescription.TextAlign")));
            this.m_labelDescription.Visible = ((bool)(resources.GetObject("m_labelDescription.Visible")));
            // 
            // m_buttonNo
            // 
            this.m_buttonNo.AccessibleDescription = resources.GetString("m_buttonNo.AccessibleDescription");
            this.m_buttonNo.AccessibleName = resources.GetString("m_buttonNo.AccessibleName");
            this.m_buttonNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonNo.Anchor")));
            this.m_buttonNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonNo.BackgroundImage")));
            this.m_buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_buttonNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonNo.Dock")));
            this.m_buttonNo.Enabled = ((bool)(resources.GetObject("m_buttonNo.Enabled")));
            this.m_buttonNo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonNo.FlatStyle")));
            this.m_buttonNo.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonNo.Font")));
            this.m_buttonNo.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonNo.Image")));
            this.m_buttonNo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonNo.ImageAlign")));
            this.m_buttonNo.ImageIndex = ((int)(resources.GetObject("m_buttonNo.ImageIndex")));
            this.m_buttonNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonNo.ImeMode")));
            this.m_buttonNo.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonNo.Location")));
            this.m_buttonNo.Name = "m_buttonNo";
            this.m_buttonNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonNo.RightToLeft")));
            this.m_buttonNo.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonNo.Size")));
            this.m_buttonNo.TabIndex = ((int)(resources.GetObject("m_buttonNo.TabIndex")));
            this.m_buttonNo.Text = resources.GetString("m_buttonNo.Text");
            this.m_buttonNo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonNo.TextAlign")));
            this.m_buttonNo.Visible = ((bool)(resources.GetObject("m_buttonNo.Visible")));
            // 
            // m_checkBoxShowAtNextLaunch
            // 
            this.m_checkBoxShowAtNextLaunch.AccessibleDescription = resources.GetString("m_checkBoxShowAtNextLaunch.AccessibleDescription");
            this.m_checkBoxShowAtNextLaunch.AccessibleName = resources.GetString("m_checkBoxShowAtNextLaunch.AccessibleName");
            this.m_checkBoxShowAtNextLaunch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxShowAtNextLaunch.Anchor")));
            this.m_checkBoxShowAtNextLaunch.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxShowAtNextLaunch.Appearance")));
            this.m_checkBoxShowAtNextLaunch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxShowAtNextLaunch.BackgroundImage")));
            this.m_checkBoxShowAtNextLaunch.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxShowAtNextLaunch.CheckAlign")));
            this.m_checkBoxShowAtNextLaunch.Checked = true;
            this.m_checkBoxShowAtNextLaunch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxShowAtNextLaunch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxShowAtNextLaunch.Dock")));
            this.m_checkBoxShowAtNextLaunch.Enabled = ((bool)(resources.GetObject("m_checkBoxShowAtNextLaunch.Enabled")));
            this.m_checkBoxShowAtNextLaunch.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxShowAtNextLaunch.FlatStyle")));
            this.m_checkBoxShowAtNextLaunch.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxShowAtNextLaunch.Font")));
            this.m_checkBoxShowAtNextLaunch.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxShowAtNextLaunch.Image")));
            this.m_checkBoxShowAtNextLaunch.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxShowAtNextLaunch.ImageAlign")));
            this.m_checkBoxShowAtNextLaunch.ImageIndex = ((int)(resources.GetObject("m_checkBoxShowAtNextLaunch.ImageIndex")));
            this.m_checkBoxShowAtNextLaunch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxShowAtNextLaunch.ImeMode")));
            this.m_checkBoxShowAtNextLaunch.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxShowAtNextLaunch.Location")));
            this.m_checkBoxShowAtNextLaunch.Name = "m_checkBoxShowAtNextLaunch";
            this.m_checkBoxShowAtNextLaunch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxShowAtNextLaunch.RightToLeft")));
            this.m_checkBoxShowAtNextLaunch.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxShowAtNextLaunch.Size")));
            this.m_checkBoxShowAtNextLaunch.TabIndex = ((int)(resources.GetObject("m_checkBoxShowAtNextLaunch.TabIndex")));
            this.m_checkBoxShowAtNextLaunch.Text = resources.GetString("m_checkBoxShowAtNextLaunch.Text");
            this.m_checkBoxShowAtNextLaunch.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxShowAtNextLaunch.TextAlign")));
            this.m_checkBoxShowAtNextLaunch.Visible = ((bool)(resources.GetObject("m_checkBoxShowAtNextLaunch.Visible")));
            // 
            // m_buttonYes
            // 
            this.m_buttonYes.AccessibleDescription = resources.GetString("m_buttonYes.AccessibleDescription");
            this.m_buttonYes.AccessibleName = resources.GetString("m_buttonYes.AccessibleName");
            this.m_buttonYes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonYes.Anchor")));
            this.m_buttonYes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonYes.BackgroundImage")));
            this.m_buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_buttonYes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonYes.Dock")));
            this.m_buttonYes.Enabled = ((bool)(resources.GetObject("m_buttonYes.Enabled")));
            this.m_buttonYes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonYes.FlatStyle")));
            this.m_buttonYes.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonYes.Font")));
            this.m_buttonYes.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonYes.Image")));
            this.m_buttonYes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonYes.ImageAlign")));
            this.m_buttonYes.ImageIndex = ((int)(resources.GetObject("m_buttonYes.ImageIndex")));
            this.m_buttonYes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonYes.ImeMode")));
            this.m_buttonYes.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonYes.Location")));
            this.m_buttonYes.Name = "m_buttonYes";
            this.m_buttonYes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonYes.RightToLeft")));
            this.m_buttonYes.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonYes.Size")));
            this.m_buttonYes.TabIndex = ((int)(resources.GetObject("m_buttonYes.TabIndex")));
            this.m_buttonYes.Text = resources.GetString("m_buttonYes.Text");
            this.m_buttonYes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonYes.TextAlign")));
            this.m_buttonYes.Visible = ((bool)(resources.GetObject("m_buttonYes.Visible")));
            // 
            // FirstDownloadDialog
            //
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_buttonYes);
            this.Controls.Add(this.m_checkBoxShowAtNextLaunch);
            this.Controls.Add(this.m_buttonNo);
            this.Controls.Add(this.m_labelDescription);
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
            this.Name = "FirstDownloadDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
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
        /// Reads the checkbox live, so it is meaningful after the dialog returns. It is true unless
        /// the user cleared the box, because the box starts checked.
        /// </summary>
        public bool ShowNextTime
        {
            get
            {
                return this.m_checkBoxShowAtNextLaunch.Checked;
            }
        }

    }
}
