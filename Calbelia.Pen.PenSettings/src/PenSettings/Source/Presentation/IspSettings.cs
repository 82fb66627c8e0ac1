/*
 * Shows a panel for primary and secondary ISP settings, with a priority choice and clear, save and
 * reload buttons. The owner hands over a PenSettingsEvent through ActivePenSettingsEvent, and each
 * LoadPenSelection raised by it reaches OnLoadPenSelection, which locks the controls again and
 * repaints. Loading the control sets the priority list to its first entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.PenSettings.Source.Presentation
{
    /// <summary>
    /// Places two 232-pixel-wide IspSettingsCtrl panels at x 16 and x 248 inside a 488-pixel-wide
    /// control, so they end at 480 and leave 8 pixels spare on the right.
    /// </summary>
    public class IspSettings : UserControl
    {
        private System.Windows.Forms.Label m_labelPrimaryIspsettings;
        private System.Windows.Forms.Label m_labelSecondaryIspSettings;
        private System.Windows.Forms.Label m_labelPriority;
        private System.Windows.Forms.Button m_buttonClearForm;
        private System.Windows.Forms.Button m_buttonSave;
        private System.Windows.Forms.Button m_buttonReload;
        private System.Windows.Forms.ComboBox m_comboBoxPriority;
        private IspSettingsCtrl m_primaryIspSettings;
        private IspSettingsCtrl m_secondaryIspSettings;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Stays null until ActivePenSettingsEvent is set, and is kept only so that setter can
        /// subscribe to it.
        /// </summary>
        private PenSettingsEvent m_penSettingsEvent = null;

        public IspSettings()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the controls it touches are created
            // there and are null before it runs.
            DisableControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose call and not on the
            // finalizer path, where managed objects may already be gone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_primaryIspSettings = new IspSettingsCtrl();
            this.m_secondaryIspSettings = new IspSettingsCtrl();
            this.m_labelPrimaryIspsettings = new System.Windows.Forms.Label();
            this.m_labelSecondaryIspSettings = new System.Windows.Forms.Label();
            this.m_labelPriority = new System.Windows.Forms.Label();
            this.m_comboBoxPriority = new System.Windows.Forms.ComboBox();
            this.m_buttonClearForm = new System.Windows.Forms.Button();
            this.m_buttonSave = new System.Windows.Forms.Button();
            this.m_buttonReload = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_primaryIspSettings
            // 
            this.m_primaryIspSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_primaryIspSettings.Location = new System.Drawing.Point(16, 32);
            this.m_primaryIspSettings.Name = "m_primaryIspSettings";
            this.m_primaryIspSettings.Size = new System.Drawing.Size(232, 232);
            this.m_primaryIspSettings.TabIndex = 0;
            // 
            // m_secondaryIspSettings
            // 
            this.m_secondaryIspSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_secondaryIspSettings.Location = new System.Drawing.Point(248, 32);
            this.m_secondaryIspSettings.Name = "m_secondaryIspSettings";
            this.m_secondaryIspSettings.Size = new System.Drawing.Size(232, 232);
            this.m_secondaryIspSettings.TabIndex = 1;
            // 
            // m_labelPrimaryIspsettings
            // 
            this.m_labelPrimaryIspsettings.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_labelPrimaryIspsettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelPrimaryIspsettings.Location = new System.Drawing.Point(24, 16);
            this.m_labelPrimaryIspsettings.Name = "m_labelPrimaryIspsettings";
            this.m_labelPrimaryIspsettings.Size = new System.Drawing.Size(216, 16);
            this.m_labelPrimaryIspsettings.TabIndex = 2;
            this.m_labelPrimaryIspsettings.Text = "Primary ISP settings";
            // 
            // m_labelSecondaryIspSettings
            // 
            this.m_labelSecondaryIspSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_labelSecondaryIspSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelSecondaryIspSettings.Location = new System.Drawing.Point(256, 16);
            this.m_labelSecondaryIspSettings.Name = "m_labelSecondaryIspSettings";
            this.m_labelSecondaryIspSettings.Size = new System.Drawing.Size(208, 16);
            this.m_labelSecondaryIspSettings.TabIndex = 3;
            this.m_labelSecondaryIspSettings.Text = "Secondary ISP settings";
            // 
            // m_labelPriority
            // 
            this.m_labelPriority.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_labelPriority.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelPriority.Location = new System.Drawing.Point(24, 272);
            this.m_labelPriority.Name = "m_labelPriority";
            this.m_labelPriority.Size = new System.Drawing.Size(104, 16);
            this.m_labelPriority.TabIndex = 4;
            this.m_labelPriority.Text = "Priority";
            // 
            // m_comboBoxPriority
            // 
            this.m_comboBoxPriority.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_comboBoxPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxPriority.Items.AddRange(new object[] {
            "Primary",
            "Secondary"});
            this.m_comboBoxPriority.Location = new System.Drawing.Point(128, 270);
            this.m_comboBoxPriority.Name = "m_comboBoxPriority";
            this.m_comboBoxPriority.Size = new System.Drawing.Size(128, 21);
            this.m_comboBoxPriority.TabIndex = 5;
            // 
            // m_buttonClearForm
            // 
            this.m_buttonClearForm.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_buttonClearForm.Location = new System.Drawing.Point(176, 312);
            this.m_buttonClearForm.Name = "m_buttonClearForm";
            this.m_buttonClearForm.TabIndex = 6;
            this.m_buttonClearForm.Text = "Clear Form";
            // 
            // m_buttonSave
            // 
            this.m_buttonSave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_buttonSave.Location = new System.Drawing.Point(312, 312);
            this.m_buttonSave.Name = "m_buttonSave";
            this.m_buttonSave.TabIndex = 7;
            this.m_buttonSave.Text = "Save";
            // 
            // m_buttonReload
            // 
            this.m_buttonReload.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_buttonReload.Location = new System.Drawing.Point(392, 312);
            this.m_buttonReload.Name = "m_buttonReload";
            this.m_buttonReload.TabIndex = 8;
            this.m_buttonReload.Text = "Reload";
            // 
            // IspSettings
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_buttonReload,
            this.m_buttonSave,
            this.m_buttonClearForm,
            this.m_comboBoxPriority,
            this.m_labelPriority,
            this.m_labelSecondaryIspSettings,
            this.m_labelPrimaryIspsettings,
            this.m_secondaryIspSettings,
            this.m_primaryIspSettings});
            this.Name = "IspSettings";
            this.Size = new System.Drawing.Size(488, 360);
            this.Load += new System.EventHandler(this.IspSettings_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The combo box is still disabled when this runs, so the default shows but cannot be
        /// changed until EnableControls runs.
        /// </summary>
        private void IspSettings_Load(object sender, System.EventArgs e)
        {
            // Index 0 is "Primary" only while the designer's item order stays Primary, Secondary.
            m_comboBoxPriority.SelectedIndex = 0;// Default is Primary
        }

        /// <summary>
        /// This property is write-only; the owner supplies the event source here.
        /// </summary>
        public PenSettingsEvent ActivePenSettingsEvent
        {
            set
            {
                m_penSettingsEvent = value;
                // Assigning null only clears the field and leaves any earlier subscriptions in
                // place.
                if (m_penSettingsEvent != null)
                {
                    // Each assignment adds another subscription. A previously assigned event stays
                    // subscribed, and assigning the same one twice makes the handler run twice per
                    // selection.
                    m_penSettingsEvent.LoadPenSelection += new LoadPenHandler(OnLoadPenSelection);
                }
            }

        }

        /// <summary>
        /// Every pen selection leaves the whole panel disabled, whatever the pen or the
        /// overloadPenEditedData flag.
        /// </summary>
        private void OnLoadPenSelection(IPen pen, bool overloadPenEditedData)
        {
            DisableControls();
            // Refresh repaints at once so the disabled state shows before any further work on the
            // UI thread.
            this.Refresh();
        }

        /// <summary>
        /// Turns on exactly the six controls that DisableControls turns off, so a control added to
        /// one list must go in the other as well.
        /// </summary>
        void EnableControls()
        {
            this.m_buttonClearForm.Enabled = true;
            this.m_buttonSave.Enabled = true;
            this.m_buttonReload.Enabled = true;
            m_comboBoxPriority.Enabled = true;
            m_primaryIspSettings.Enabled = true;
            m_secondaryIspSettings.Enabled = true;
        }
        /// <summary>
        /// Runs from the constructor and again on every pen selection, locking all six input
        /// controls in the same order.
        /// </summary>
        void DisableControls()
        {
            this.m_buttonClearForm.Enabled = false;
            this.m_buttonSave.Enabled = false;
            this.m_buttonReload.Enabled = false;
            m_comboBoxPriority.Enabled = false;
            m_primaryIspSettings.Enabled = false;
            m_secondaryIspSettings.Enabled = false;
        }
    }
}
