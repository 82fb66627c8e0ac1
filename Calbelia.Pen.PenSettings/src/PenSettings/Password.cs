/*
 * Shows and edits a pen's owner text and offers buttons that set or remove its password through
 * PenServices. Every pen-related update arrives from the PenSettingsEvent source assigned to
 * ActivePenSettingsEvent. LoadPenSelection and PenChanged copy the pen's owner text into the text
 * box. Typing marks the panel and the event source dirty, and ApplyPenSelection writes the text
 * back. Downloads disable the password buttons, and they are enabled again only when a docked pen
 * finishes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Void = Calbelia.Delegates.Void;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.PenSettings {
    /// <summary>
    /// Panel for the pen's password and owner text. It holds owner text edits until
    /// ApplyPenSelection writes them to the pen.
    /// </summary>
    public class Password : UserControl {
        private System.Windows.Forms.Button m_buttonSetPassword;
        private System.Windows.Forms.Button m_buttonClearPassword;
        private System.Windows.Forms.Label m_labelOwnerInfo;
        private System.Windows.Forms.TextBox m_textBoxOwnerInfo;
        private Container components = null;
        /// <summary>
        /// Besides delivering events, a non-null value here is what allows typing to mark data
        /// dirty.
        /// </summary>
        private PenSettingsEvent m_penSettingsEvent = null;
        /// <summary>
        /// Assigned only in OnLoadPenSelection, and read only by the two password buttons.
        /// </summary>
        private IPen m_pen = null;
        /// <summary>
        /// True while the text box holds owner text that has not yet been written to the pen.
        /// </summary>
        private bool m_dataDirty = false;
        /// <summary>
        /// Raised around programmatic text assignments so OnPenValuesUpdated ignores the
        /// TextChanged they raise.
        /// </summary>
        private bool m_isInitializing = false;

        public Password() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Password));
            this.m_buttonSetPassword = new System.Windows.Forms.Button();
            this.m_buttonClearPassword = new System.Windows.Forms.Button();
            this.m_labelOwnerInfo = new System.Windows.Forms.Label();
            this.m_textBoxOwnerInfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_buttonSetPassword
            // 
            this.m_buttonSetPassword.AccessibleDescription = resources.GetString("m_buttonSetPassword.AccessibleDescription");
            this.m_buttonSetPassword.AccessibleName = resources.GetString("m_buttonSetPassword.AccessibleName");
            this.m_buttonSetPassword.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonSetPassword.Anchor"));
            this.m_buttonSetPassword.BackgroundImage = (System.Drawing.Image)(resources.GetObject("m_buttonSetPassword.BackgroundImage"));
            this.m_buttonSetPassword.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonSetPassword.Dock"));
            this.m_buttonSetPassword.Enabled = ((bool)(resources.GetObject("m_buttonSetPassword.Enabled")));
            this.m_buttonSetPassword.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonSetPassword.FlatStyle"));
            this.m_buttonSetPassword.Font = (System.Drawing.Font)(resources.GetObject("m_buttonSetPassword.Font"));
            this.m_buttonSetPassword.Image = (System.Drawing.Image)(resources.GetObject("m_buttonSetPassword.Image"));
            this.m_buttonSetPassword.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("m_buttonSetPassword.ImageAlign"));
            this.m_buttonSetPassword.ImageIndex = ((int)(resources.GetObject("m_buttonSetPassword.ImageIndex")));
            this.m_buttonSetPassword.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonSetPassword.ImeMode"));
            this.m_buttonSetPassword.Location = (System.Drawing.Point)(resources.GetObject("m_buttonSetPassword.Location"));
            this.m_buttonSetPassword.Name = "m_buttonSetPassword";
            this.m_buttonSetPassword.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonSetPassword.RightToLeft"));
            this.m_buttonSetPassword.Size = (System.Drawing.Size)(resources.GetObject("m_buttonSetPassword.Size"));
            this.m_buttonSetPassword.TabIndex = ((int)(resources.GetObject("m_buttonSetPassword.TabIndex")));
            this.m_buttonSetPassword.Text = resources.GetString("m_buttonSetPassword.Text");
            this.m_buttonSetPassword.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("m_buttonSetPassword.TextAlign"));
            this.m_buttonSetPassword.Visible = ((bool)(resources.GetObject("m_buttonSetPassword.Visible")));
            this.m_buttonSetPassword.Click += new System.EventHandler(this.OnSetOrChangePassword);
            // 
            // m_buttonClearPassword
            // 
            this.m_buttonClearPassword.AccessibleDescription = resources.GetString("m_buttonClearPassword.AccessibleDescription");
            this.m_buttonClearPassword.AccessibleName = resources.GetString("m_buttonClearPassword.AccessibleName");
            this.m_buttonClearPassword.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonClearPassword.Anchor"));
            this.m_buttonClearPassword.BackgroundImage = (System.Drawing.Image)(resources.GetObject("m_buttonClearPassword.BackgroundImage"));
            this.m_buttonClearPassword.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonClearPassword.Dock"));
            this.m_buttonClearPassword.Enabled = ((bool)(resources.GetObject("m_buttonClearPassword.Enabled")));
            this.m_buttonClearPassword.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonClearPassword.FlatStyle"));
            this.m_buttonClearPassword.Font = (System.Drawing.Font)(resources.GetObject("m_buttonClearPassword.Font"));
            this.m_buttonClearPassword.Image = (System.Drawing.Image)(resources.GetObject("m_buttonClearPassword.Image"));
            this.m_buttonClearPassword.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClearPassword.ImageAlign"));
            this.m_buttonClearPassword.ImageIndex = ((int)(resources.GetObject("m_buttonClearPassword.ImageIndex")));
            this.m_buttonClearPassword.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonClearPassword.ImeMode"));
            this.m_buttonClearPassword.Location = (System.Drawing.Point)(resources.GetObject("m_buttonClearPassword.Location"));
            this.m_buttonClearPassword.Name = "m_buttonClearPassword";
            this.m_buttonClearPassword.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonClearPassword.RightToLeft"));
            this.m_buttonClearPassword.Size = (System.Drawing.Size)(resources.GetObject("m_buttonClearPassword.Size"));
            this.m_buttonClearPassword.TabIndex = ((int)(resources.GetObject("m_buttonClearPassword.TabIndex")));
            this.m_buttonClearPassword.Text = resources.GetString("m_buttonClearPassword.Text");
            this.m_buttonClearPassword.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClearPassword.TextAlign"));
            this.m_buttonClearPassword.Visible = ((bool)(resources.GetObject("m_buttonClearPassword.Visible")));
            this.m_buttonClearPassword.Click += new System.EventHandler(this.OnClearPassword);
            // 
            // m_labelOwnerInfo
            // 
            this.m_labelOwnerInfo.AccessibleDescription = resources.GetString("m_labelOwnerInfo.AccessibleDescription");
            this.m_labelOwnerInfo.AccessibleName = resources.GetString("m_labelOwnerInfo.AccessibleName");
            this.m_labelOwnerInfo.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelOwnerInfo.Anchor"));
            this.m_labelOwnerInfo.AutoSize = ((bool)(resources.GetObject("m_labelOwnerInfo.AutoSize")));
            this.m_labelOwnerInfo.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_labelOwnerInfo.Dock"));
            this.m_labelOwnerInfo.Enabled = ((bool)(resources.GetObject("m_labelOwnerInfo.Enabled")));
            this.m_labelOwnerInfo.Font = (System.Drawing.Font)(resources.GetObject("m_labelOwnerInfo.Font"));
            this.m_labelOwnerInfo.Image = (System.Drawing.Image)(resources.GetObject("m_labelOwnerInfo.Image"));
            this.m_labelOwnerInfo.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwnerInfo.ImageAlign"));
            this.m_labelOwnerInfo.ImageIndex = ((int)(resources.GetObject("m_labelOwnerInfo.ImageIndex")));
            this.m_labelOwnerInfo.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("m_labelOwnerInfo.ImeMode"));
            this.m_labelOwnerInfo.Location = (System.Drawing.Point)(resources.GetObject("m_labelOwnerInfo.Location"));
            this.m_labelOwnerInfo.Name = "m_labelOwnerInfo";
            this.m_labelOwnerInfo.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelOwnerInfo.RightToLeft"));
            this.m_labelOwnerInfo.Size = (System.Drawing.Size)(resources.GetObject("m_labelOwnerInfo.Size"));
            this.m_labelOwnerInfo.TabIndex = ((int)(resources.GetObject("m_labelOwnerInfo.TabIndex")));
            this.m_labelOwnerInfo.Text = resources.GetString("m_labelOwnerInfo.Text");
            this.m_labelOwnerInfo.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwnerInfo.TextAlign"));
            this.m_labelOwnerInfo.Visible = ((bool)(resources.GetObject("m_labelOwnerInfo.Visible")));
            // 
            // m_textBoxOwnerInfo
            // 
            this.m_textBoxOwnerInfo.AccessibleDescription = resources.GetString("m_textBoxOwnerInfo.AccessibleDescription");
            this.m_textBoxOwnerInfo.AccessibleName = resources.GetString("m_textBoxOwnerInfo.AccessibleName");
            this.m_textBoxOwnerInfo.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxOwnerInfo.Anchor"));
            this.m_textBoxOwnerInfo.AutoSize = ((bool)(resources.GetObject("m_textBoxOwnerInfo.AutoSize")));
            this.m_textBoxOwnerInfo.BackgroundImage = (System.Drawing.Image)(resources.GetObject("m_textBoxOwnerInfo.BackgroundImage"));
            this.m_textBoxOwnerInfo.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxOwnerInfo.Dock"));
            this.m_textBoxOwnerInfo.Enabled = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Enabled")));
            this.m_textBoxOwnerInfo.Font = (System.Drawing.Font)(resources.GetObject("m_textBoxOwnerInfo.Font"));
            this.m_textBoxOwnerInfo.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxOwnerInfo.ImeMode"));
            this.m_textBoxOwnerInfo.Location = (System.Drawing.Point)(resources.GetObject("m_textBoxOwnerInfo.Location"));
            this.m_textBoxOwnerInfo.MaxLength = ((int)(resources.GetObject("m_textBoxOwnerInfo.MaxLength")));
            this.m_textBoxOwnerInfo.Multiline = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Multiline")));
            this.m_textBoxOwnerInfo.Name = "m_textBoxOwnerInfo";
            this.m_textBoxOwnerInfo.PasswordChar = ((char)(resources.GetObject("m_textBoxOwnerInfo.PasswordChar")));
            this.m_textBoxOwnerInfo.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxOwnerInfo.RightToLeft"));
            this.m_textBoxOwnerInfo.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxOwnerInfo.ScrollBars"));
            this.m_textBoxOwnerInfo.Size = (System.Drawing.Size)(resources.GetObject("m_textBoxOwnerInfo.Size"));
            this.m_textBoxOwnerInfo.TabIndex = ((int)(resources.GetObject("m_textBoxOwnerInfo.TabIndex")));
            this.m_textBoxOwnerInfo.Text = resources.GetString("m_textBoxOwnerInfo.Text");
            this.m_textBoxOwnerInfo.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxOwnerInfo.TextAlign"));
            this.m_textBoxOwnerInfo.Visible = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Visible")));
            this.m_textBoxOwnerInfo.WordWrap = ((bool)(resources.GetObject("m_textBoxOwnerInfo.WordWrap")));
            this.m_textBoxOwnerInfo.TextChanged += new System.EventHandler(this.OnOwnerInfoTextChanged);
            // 
            // Password
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin"));
            this.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize"));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
            this.Controls.Add(this.m_textBoxOwnerInfo);
            this.Controls.Add(this.m_labelOwnerInfo);
            this.Controls.Add(this.m_buttonSetPassword);
            this.Controls.Add(this.m_buttonClearPassword);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
            this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
            this.Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
            this.Name = "Password";
            this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
            this.Size = (System.Drawing.Size)(resources.GetObject("$this.Size"));
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each assignment subscribes every handler to the new event source. Assigning the same
        /// source twice makes each handler run twice.
        /// </summary>
        public PenSettingsEvent ActivePenSettingsEvent {
            // Assigning null stops dirty marking, but it removes no handler from a source assigned
            // earlier.
            set {
                m_penSettingsEvent = value;
                if(m_penSettingsEvent != null) {
                    m_penSettingsEvent.LoadPenSelection += new LoadPenHandler(OnLoadPenSelection);
                    m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);
                    m_penSettingsEvent.EnableControls += new PenHandler(OnEnableControls);
                    m_penSettingsEvent.DisableControls += new PenHandler(OnDisableControls);
                    m_penSettingsEvent.ClearSelection += new Calbelia.Delegates.Void(OnClearSelection);
                    m_penSettingsEvent.PenChanged += new PenHandler(OnPenChanged);
                    m_penSettingsEvent.DownloadStarted += new SynchronizationHandler(OnDownloadStarted);
                    m_penSettingsEvent.DownloadDone += new SynchronizationHandler(OnDownloadDone);
                }
            }
        }

        private void OnOwnerInfoTextChanged(object sender, System.EventArgs e) {
            OnPenValuesUpdated();
        }

        private void OnClearPassword(object sender, System.EventArgs e) {
            // Both password buttons act on m_pen, the pen from the most recent LoadPenSelection,
            // not the pen passed to PenChanged.
            PenServices.RemovePassword(m_pen, this);
        }

        private void OnSetOrChangePassword(object sender, System.EventArgs e) {
            PenServices.SetOrChangePassword(m_pen, this);
        }

        /// <summary>
        /// Unlike OnLoadPenSelection, this never replaces pending edits and never changes m_pen.
        /// </summary>
        private void OnPenChanged(IPen pen) {
            try {
                // Update the Password Owner Info.
                if(!m_dataDirty) {
                    // Setting the text raises TextChanged, so this flag keeps a value loaded from
                    // the pen from being marked as an unsaved edit.
                    m_isInitializing = true;
                    OwnerInfo = pen.OwnerInfo;
                    m_isInitializing = false;
                }

                // The clear button is enabled only while the pen reports a password.
                m_buttonClearPassword.Enabled = pen.IsPasswordSet;
            }
            catch(PenNotAvailableException) {
                // If the pen is unavailable, the text and the clear button keep their previous
                // state.
                m_isInitializing = false;
            }
            this.Refresh();
        }

        private void OnLoadPenSelection(IPen pen, bool overloadPenEditedData) {
            try {
                // The flag is cleared in finally so a PenNotAvailableException cannot leave later
                // user edits unmarked.
                m_isInitializing = true;
                // The pen is stored before its owner text is read, so m_pen is updated even when
                // that read fails.
                this.m_pen = pen;
                
                // When overloadPenEditedData is true, the pen's value replaces any unsaved owner
                // text; otherwise pending edits survive a reload.
                if(overloadPenEditedData || !m_dataDirty) {
                    OwnerInfo = pen.OwnerInfo;
                    m_dataDirty = false;
                }
            }
            catch(PenNotAvailableException) {
            }
            finally {
                m_isInitializing = false;
            }
            this.Refresh();
        }

        private void OnApplyPenSelection(IPen pen) {
            // Only edited owner text is written to the pen, and the dirty mark is cleared only
            // after the write succeeds.
            if(m_dataDirty) {
                // This handler leaves the event source's IsPenDataDirty untouched.
                pen.OwnerInfo = OwnerInfo;
                m_dataDirty = false;
            }
        }

        private void OnEnableControls(IPen pen) {
            // The panel is enabled before the pen is queried, so it stays enabled even if the pen
            // is unavailable.
            this.Enabled = true;

            try {
                this.m_buttonClearPassword.Enabled = pen.IsPasswordSet;
            }
            catch(PenNotAvailableException) {
            }
        }

        private void OnDisableControls(IPen pen) {
            // Disabling the UserControl also makes every child control unusable, without changing
            // their own Enabled values.
            this.Enabled = false;
        }

        private void OnClearSelection() {
            // There is no catch here, so an exception from the text box propagates once the flag
            // is reset.
            try {
                m_isInitializing = true;
                // Clears the text box when no pen is selected, and the panel's dirty mark with it.
                m_dataDirty = false;
                OwnerInfo = null;
            }
            finally {
                m_isInitializing = false;
            }
        }

        private void OnDownloadStarted(ISynchronization synch) {
            // The owner text box stays editable while a download runs.
            m_buttonClearPassword.Enabled = false;
            m_buttonSetPassword.Enabled = false;
        }

        private void OnDownloadDone(ISynchronization synch) {
            IPen pen = synch.Synchronizee as IPen;
            if(pen != null) {
                // Controls come back only for a docked pen. For any other pen, or when the
                // synchronizee is not an IPen, the buttons stay disabled.
                if(pen.IsDocked) {
                    m_buttonSetPassword.Enabled = true;
                    // The set button is enabled directly. OnEnableControls also enables the panel
                    // and sets the clear button from IsPasswordSet.
                    OnEnableControls(pen);
                }
            }
        }

        /// <summary>
        /// The text box is the only store for the owner text. Reads return the unsaved edits.
        /// </summary>
        private string OwnerInfo {
            get { return m_textBoxOwnerInfo.Text; }
            set { m_textBoxOwnerInfo.Text = value; }
        }

        /// <summary>
        /// Called on every TextChanged from the owner text box, including the ones raised by
        /// programmatic assignments.
        /// </summary>
        private void OnPenValuesUpdated() {
            // Edits are marked dirty only once a PenSettingsEvent is attached and not during
            // programmatic loads.
            if(!m_isInitializing && m_penSettingsEvent != null) {
                m_dataDirty = true;
                // The event source's flag is only ever set to true here. Resetting it is left to
                // the event source's owner.
                m_penSettingsEvent.IsPenDataDirty = true;
            }
        }
    }
}
