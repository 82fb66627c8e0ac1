/*
 * A modal dialog with a description, a checkbox and a single button that closes it with
 * DialogResult.OK, laid out from localized resources. The button is also the accept button, so
 * Enter closes the dialog too. After the dialog closes, the caller reads ShowNextTime.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Calbelia.Pen.Ink.Download.Server
{
    public class IoTagsDoubleProcessingDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label m_labelDescription;
        private System.Windows.Forms.CheckBox m_checkBoxDontShowAgain;
        private System.Windows.Forms.Button m_buttonClose;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public IoTagsDoubleProcessingDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IoTagsDoubleProcessingDialog));
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_checkBoxDontShowAgain = new System.Windows.Forms.CheckBox();
            this.m_buttonClose = new System.Windows.Forms.Button();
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
            // m_checkBoxDontShowAgain
            // 
            this.m_checkBoxDontShowAgain.AccessibleDescription = resources.GetString("m_checkBoxDontShowAgain.AccessibleDescription");
            this.m_checkBoxDontShowAgain.AccessibleName = resources.GetString("m_checkBoxDontShowAgain.AccessibleName");
            this.m_checkBoxDontShowAgain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxDontShowAgain.Anchor")));
            this.m_checkBoxDontShowAgain.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxDontShowAgain.Appearance")));
            this.m_checkBoxDontShowAgain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxDontShowAgain.BackgroundImage")));
            this.m_checkBoxDontShowAgain.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxDontShowAgain.CheckAlign")));
            this.m_checkBoxDontShowAgain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxDontShowAgain.Dock")));
            this.m_checkBoxDontShowAgain.Enabled = ((bool)(resources.GetObject("m_checkBoxDontShowAgain.Enabled")));
            this.m_checkBoxDontShowAgain.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxDontShowAgain.FlatStyle")));
            this.m_checkBoxDontShowAgain.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxDontShowAgain.Font")));
            this.m_checkBoxDontShowAgain.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxDontShowAgain.Image")));
            this.m_checkBoxDontShowAgain.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxDontShowAgain.ImageAlign")));
            this.m_checkBoxDontShowAgain.ImageIndex = ((int)(resources.GetObject("m_checkBoxDontShowAgain.ImageIndex")));
            this.m_checkBoxDontShowAgain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxDontShowAgain.ImeMode")));
            this.m_checkBoxDontShowAgain.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxDontShowAgain.Location")));
            this.m_checkBoxDontShowAgain.Name = "m_checkBoxDontShowAgain";
            this.m_checkBoxDontShowAgain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxDontShowAgain.RightToLeft")));
            this.m_checkBoxDontShowAgain.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxDontShowAgain.Size")));
            this.m_checkBoxDontShowAgain.TabIndex = ((int)(resources.GetObject("m_checkBoxDontShowAgain.TabIndex")));
            this.m_checkBoxDontShowAgain.Text = resources.GetString("m_checkBoxDontShowAgain.Text");
            this.m_checkBoxDontShowAgain.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxDontShowAgain.TextAlign")));
            this.m_checkBoxDontShowAgain.Visible = ((bool)(resources.GetObject("m_checkBoxDontShowAgain.Visible")));
            // 
            // m_buttonClose
            // 
            this.m_buttonClose.AccessibleDescription = resources.GetString("m_buttonClose.AccessibleDescription");
            this.m_buttonClose.AccessibleName = resources.GetString("m_buttonClose.AccessibleName");
            this.m_buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonClose.Anchor")));
            this.m_buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonClose.BackgroundImage")));
            this.m_buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonClose.Dock")));
            this.m_buttonClose.Enabled = ((bool)(resources.GetObject("m_buttonClose.Enabled")));
            this.m_buttonClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonClose.FlatStyle")));
            this.m_buttonClose.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonClose.Font")));
            this.m_buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonClose.Image")));
            this.m_buttonClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClose.ImageAlign")));
            this.m_buttonClose.ImageIndex = ((int)(resources.GetObject("m_buttonClose.ImageIndex")));
            this.m_buttonClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonClose.ImeMode")));
            this.m_buttonClose.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonClose.Location")));
            this.m_buttonClose.Name = "m_buttonClose";
            this.m_buttonClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonClose.RightToLeft")));
            this.m_buttonClose.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonClose.Size")));
            this.m_buttonClose.TabIndex = ((int)(resources.GetObject("m_buttonClose.TabIndex")));
            this.m_buttonClose.Text = resources.GetString("m_buttonClose.Text");
            this.m_buttonClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClose.TextAlign")));
            this.m_buttonClose.Visible = ((bool)(resources.GetObject("m_buttonClose.Visible")));
            // 
            // IoTagsDoubleProcessingDialog
            //
            this.AcceptButton = this.m_buttonClose;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_buttonClose);
            this.Controls.Add(this.m_checkBoxDontShowAgain);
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
            this.Name = "IoTagsDoubleProcessingDialog";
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

        public bool ShowNextTime
        {
            get
            {
                // Inverts the checkbox, which starts unchecked, so this is true unless the user
                // ticked it.
                return !this.m_checkBoxDontShowAgain.Checked;
            }
        }
    }
}
