/*
 * A settings panel with eight contact fields for the owner of the selected pen. Once
 * ActivePenSettingsEvent is set, the shared settings event drives it. A load copies the pen's user
 * data into the boxes and the lock flags into ReadOnly. An apply writes edits back, and the
 * enable, disable and clear events act on the whole panel. m_isInitializing separates the panel's
 * own text changes from user edits, and m_dataDirty records those edits so that a normal load does
 * not overwrite them and an apply writes only after a change.
 */
namespace Calbelia.Pen.PenSettings {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Calbelia.Pen.Device;
    using Calbelia.Pen.Lpls.DockingEngine;
    using IPen = Calbelia.Pen.Device.IPen;

    /// <summary>
    /// Panel for editing the pen owner's contact information (name, e-mail, phones). It loads from
    /// and applies to the selected pen through the settings event set in ActivePenSettingsEvent,
    /// like DeliveryAddress and InvoiceAddress.
    /// </summary>
    public class ContactInfo :
        UserControl
    {
        private Container components = null;
        private GroupBox m_groupBoxContact;
        private Label m_labelName;
        private Label m_labelEmail;
        private Label m_labelBusinessPhone;
        private Label m_labelBusinessFax;
        private Label m_labelHomePhone;
        private Label m_labelHomeFax;
        private Label m_labelCellPhone;
        private Label m_labelPager;
        private TextBox m_textBoxName;
        private TextBox m_textBoxEmail;
        private TextBox m_textBoxBusinessPhone;
        private TextBox m_textBoxBusinessFax;
        private TextBox m_textBoxHomePhone;
        private TextBox m_textBoxHomeFax;
        private TextBox m_textBoxCellPhone;
        private TextBox m_textBoxPager;
        /// <summary>
        /// Null until the host sets ActivePenSettingsEvent; while it is null, edits are not
        /// recorded as dirty.
        /// </summary>
        private PenSettingsEvent m_penSettingsEvent = null;
        /// <summary>
        /// True after a user edit since the last completed load, apply or clear. It blocks a
        /// non-forced reload and gates the write in OnApplyPenSelection.
        /// </summary>
        private bool m_dataDirty = false;
        /// <summary>
        /// True while the panel writes the boxes itself, so TextChanged events raised during that
        /// time are not counted as edits.
        /// </summary>
        private bool m_isInitializing = false;

        /// <summary>
        /// Handlers are added on every assignment and never removed here, as in the address panels.
        /// </summary>
        public PenSettingsEvent ActivePenSettingsEvent {
            set {
                // Assigning the same event object twice subscribes every handler twice, and each
                // load or apply then runs twice.
                m_penSettingsEvent = value;
                if (m_penSettingsEvent != null) {
                    m_penSettingsEvent.LoadPenSelection += new LoadPenHandler(OnLoadPenSelection);
                    m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);
                    m_penSettingsEvent.EnableControls += new PenHandler(OnEnableControls);
                    m_penSettingsEvent.DisableControls += new PenHandler(OnDisableControls);
                    m_penSettingsEvent.ClearSelection += new Calbelia.Delegates.Void(OnClearSelection);
                }
            }
        }

        public ContactInfo()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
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
        /// Builds the eight label and box rows in one loop over parallel arrays. Each row sits 24
        /// pixels below the previous one, so the last box (i = 7) is at y = 18 + 168 = 186, inside
        /// the 216-high group box. Each box's TabIndex is its row number, and its TextChanged goes
        /// to OnContactTextChanged.
        /// </summary>
        private void InitializeComponent() {
            this.m_groupBoxContact = new GroupBox();
            this.m_labelName = new Label();
            this.m_labelEmail = new Label();
            this.m_labelBusinessPhone = new Label();
            this.m_labelBusinessFax = new Label();
            this.m_labelHomePhone = new Label();
            this.m_labelHomeFax = new Label();
            this.m_labelCellPhone = new Label();
            this.m_labelPager = new Label();
            this.m_textBoxName = new TextBox();
            this.m_textBoxEmail = new TextBox();
            this.m_textBoxBusinessPhone = new TextBox();
            this.m_textBoxBusinessFax = new TextBox();
            this.m_textBoxHomePhone = new TextBox();
            this.m_textBoxHomeFax = new TextBox();
            this.m_textBoxCellPhone = new TextBox();
            this.m_textBoxPager = new TextBox();
            this.m_groupBoxContact.SuspendLayout();
            this.SuspendLayout();
            Label[] labels = { m_labelName, m_labelEmail, m_labelBusinessPhone, m_labelBusinessFax,
                               m_labelHomePhone, m_labelHomeFax, m_labelCellPhone, m_labelPager };
            TextBox[] boxes = { m_textBoxName, m_textBoxEmail, m_textBoxBusinessPhone, m_textBoxBusinessFax,
                                m_textBoxHomePhone, m_textBoxHomeFax, m_textBoxCellPhone, m_textBoxPager };
            string[] texts = { "Name:", "E-mail:", "Business phone:", "Business fax:",
                               "Home phone:", "Home fax:", "Cell phone:", "Pager:" };
            for (int i = 0; i < labels.Length; i++) {
                labels[i].Location = new Point(8, 20 + i * 24);
                labels[i].Size = new Size(104, 16);
                labels[i].Text = texts[i];
                boxes[i].Location = new Point(112, 18 + i * 24);
                boxes[i].Size = new Size(264, 20);
                boxes[i].TabIndex = i;
                boxes[i].TextChanged += new EventHandler(OnContactTextChanged);
                this.m_groupBoxContact.Controls.Add(labels[i]);
                this.m_groupBoxContact.Controls.Add(boxes[i]);
            }
            this.m_textBoxName.Name = "m_textBoxName";
            this.m_textBoxEmail.Name = "m_textBoxEmail";
            this.m_groupBoxContact.Location = new Point(8, 8);
            this.m_groupBoxContact.Size = new Size(384, 216);
            this.m_groupBoxContact.Text = "Contact information";
            this.Controls.Add(this.m_groupBoxContact);
            this.Name = "ContactInfo";
            this.Size = new Size(400, 232);
            this.m_groupBoxContact.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void OnContactTextChanged(object sender, System.EventArgs e)
        {
            // Every box change ends up here, including changes made by load and clear;
            // OnPenValuesUpdated decides whether the change counts as an edit.
            OnPenValuesUpdated();
        }

        private void OnLoadPenSelection(IPen pen, bool overloadPenEditedData) {
            try {
                m_isInitializing = true;
                // A forced load replaces unsaved edits; otherwise, edits survive a reload
                // untouched.
                if (overloadPenEditedData || !m_dataDirty) {
                    // If PenNotAvailableException is raised partway through, boxes already written
                    // keep their new values, and m_dataDirty keeps its previous value.
                    IUserData userData = pen.UserData;
                    m_textBoxName.Text = userData.Name;
                    m_textBoxEmail.Text = userData.Email;
                    m_textBoxBusinessPhone.Text = userData.BusinessPhone;
                    m_textBoxBusinessFax.Text = userData.BusinessFax;
                    m_textBoxHomePhone.Text = userData.HomePhone;
                    m_textBoxHomeFax.Text = userData.HomeFax;
                    m_textBoxCellPhone.Text = userData.CellPhone;
                    m_textBoxPager.Text = userData.Pager;
                    // A field the pen's owner data locks cannot be edited here.
                    m_textBoxName.ReadOnly = userData.NameLocked;
                    m_textBoxEmail.ReadOnly = userData.EmailLocked;
                    m_textBoxBusinessPhone.ReadOnly = userData.BusinessPhoneLocked;
                    m_textBoxBusinessFax.ReadOnly = userData.BusinessFaxLocked;
                    m_textBoxHomePhone.ReadOnly = userData.HomePhoneLocked;
                    m_textBoxHomeFax.ReadOnly = userData.HomeFaxLocked;
                    m_textBoxCellPhone.ReadOnly = userData.CellPhoneLocked;
                    m_textBoxPager.ReadOnly = userData.PagerLocked;
                    // Only a load that completes clears the dirty flag.
                    m_dataDirty = false;
                }
            }
            catch (PenNotAvailableException) {
            }
            finally {
                m_isInitializing = false;
            }
            // Repaints whether or not the load took place.
            this.Refresh();
        }

        private void OnApplyPenSelection(IPen pen) {
            // All eight fields are written, not only the changed ones, because a single flag
            // covers the whole panel.
            if (m_dataDirty) {
                IUserData userData = pen.UserData;
                userData.Name = m_textBoxName.Text;
                userData.Email = m_textBoxEmail.Text;
                userData.BusinessPhone = m_textBoxBusinessPhone.Text;
                userData.BusinessFax = m_textBoxBusinessFax.Text;
                userData.HomePhone = m_textBoxHomePhone.Text;
                userData.HomeFax = m_textBoxHomeFax.Text;
                userData.CellPhone = m_textBoxCellPhone.Text;
                userData.Pager = m_textBoxPager.Text;
                // Assigning UserData back writes the changes to the pen.
                pen.UserData = userData;
                m_dataDirty = false;
            }
        }

        private void OnEnableControls(IPen pen) {
            // Enables the whole panel. Boxes locked by the pen stay read-only, because ReadOnly is
            // separate from Enabled.
            Enabled = true;
        }

        private void OnDisableControls(IPen pen) {
            Enabled = false;
        }

        private void OnClearSelection() {
            try {
                m_isInitializing = true;
                m_dataDirty = false;
                foreach (Control control in m_groupBoxContact.Controls) {
                    // Clears only the text boxes among the group box's children and leaves the
                    // labels alone; the ReadOnly flags from the last load are kept.
                    if (control is TextBox) control.Text = null;
                }
            }
            finally {
                m_isInitializing = false;
            }
        }

        private void OnPenValuesUpdated() {
            // Sets both the panel's own flag and the shared IsPenDataDirty. Only the panel's flag
            // is reset by this panel's load, apply and clear.
            if (!m_isInitializing && m_penSettingsEvent != null) {
                m_dataDirty = true;
                m_penSettingsEvent.IsPenDataDirty = true;
            }
        }
    }
}
