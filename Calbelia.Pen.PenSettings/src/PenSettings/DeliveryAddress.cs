/*
 * A user control shows and edits a pen's delivery address in six text boxes, plus a check box that
 * mirrors the address elsewhere. Assigning a PenSettingsEvent wires it up. Load fills the boxes
 * from pen.UserData.DeliveryAddress, apply writes them back only after edits, and clear empties
 * them. Every text change or check box click goes through OnPenValuesUpdated. Two flags hold the
 * shared state: m_isInitializing hides programmatic fills from edit tracking, and m_dataDirty
 * decides whether a reload may overwrite the boxes and whether apply writes anything.
 */
namespace Calbelia.Pen.PenSettings {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Void = Calbelia.Delegates.Void;
    using Calbelia.Pen.Device;
    using Calbelia.Pen.Lpls.DockingEngine;
    using IPen = Calbelia.Pen.Device.IPen;

    /// <summary>
    /// Panel for editing a pen's delivery address. It loads from and applies to the selected pen
    /// through the settings event set in ActivePenSettingsEvent.
    /// </summary>
    public class DeliveryAddress :
        UserControl
    {
        private Container components = null;
        private Label m_labelStreet;
        private GroupBox m_groupBoxAddress;
        private Label m_labelState;
        private Label m_labelCountry;
        private Label m_labelCity;
        private CheckBox m_checkBoxUseAddress;
        private TextBox m_textBoxStreetLine1;
        private TextBox m_textBoxStreetLine2;
        private TextBox m_textBoxPostalCode;
        private TextBox m_textBoxCity;
        private Label m_labelPostalCode;
        private TextBox m_textBoxState;
        private TextBox m_textBoxCountry;
        /// <summary>
        /// Stays null until ActivePenSettingsEvent is assigned; all load, apply, enable, disable
        /// and clear calls arrive through this object's events.
        /// </summary>
        private PenSettingsEvent m_penSettingsEvent = null;
        /// <summary>
        /// Set true only by OnPenValuesUpdated. It goes back to false after a successful apply, a
        /// load that actually fills the boxes, or a clear.
        /// </summary>
        private bool m_dataDirty = false;
        /// <summary>
        /// True only inside the try blocks of OnLoadPenSelection and OnClearSelection; both reset
        /// it in finally.
        /// </summary>
        private bool m_isInitializing = false;

        /// <summary>
        /// These six properties read and write the text boxes directly, so a read returns what is
        /// on screen and a write raises TextChanged.
        /// </summary>
        private string StreetLine1 {
            get { return m_textBoxStreetLine1.Text; }
            set { m_textBoxStreetLine1.Text = value; }
        }

        private string StreetLine2 {
            get { return m_textBoxStreetLine2.Text; }
            set { m_textBoxStreetLine2.Text = value; }
        }

        private string PostalCode {
            get { return m_textBoxPostalCode.Text; }
            set { m_textBoxPostalCode.Text = value; }
        }

        private string City {
            get { return m_textBoxCity.Text; }
            set { m_textBoxCity.Text = value; }
        }

        private string State {
            get { return m_textBoxState.Text; }
            set { m_textBoxState.Text = value; }
        }

        private string Country {
            get { return m_textBoxCountry.Text; }
            set { m_textBoxCountry.Text = value; }
        }

        /// <summary>
        /// Read in OnPenValuesUpdated, so it sees the check box state at the moment of each edit.
        /// </summary>
        private bool SameAddress {
            get { return m_checkBoxUseAddress.Checked; }
            set { m_checkBoxUseAddress.Checked = value; }
        }

        /// <summary>
        /// This is write-only. Locking also disables the same-address check box, so a locked
        /// address cannot be copied by ticking it.
        /// </summary>
        private bool AddressLocked {
            set {
                // Only the inputs are toggled; labels and the group box keep their enabled state.
                m_textBoxStreetLine1.Enabled = !value;
                m_textBoxStreetLine2.Enabled = !value;
                m_textBoxPostalCode.Enabled = !value;
                m_textBoxCity.Enabled = !value;
                m_textBoxState.Enabled = !value;
                m_textBoxCountry.Enabled = !value;
                m_checkBoxUseAddress.Enabled = !value;
            }
        }

        /// <summary>
        /// Handlers are added on every assignment and never removed here, so each assignment of the
        /// same object subscribes again.
        /// </summary>
        public PenSettingsEvent ActivePenSettingsEvent {
            set {
                m_penSettingsEvent = value;
                // Assigning null only clears the field and subscribes nothing.
                if (m_penSettingsEvent != null) {
                    m_penSettingsEvent.LoadPenSelection += new LoadPenHandler(OnLoadPenSelection);
                    m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);
                    m_penSettingsEvent.EnableControls += new PenHandler(OnEnableControls);
                    m_penSettingsEvent.DisableControls += new PenHandler(OnDisableControls);
                    m_penSettingsEvent.ClearSelection += new Calbelia.Delegates.Void(OnClearSelection);
                }
            }
        }

        /// <summary>
        /// The control tracks no edits until ActivePenSettingsEvent is assigned after construction.
        /// </summary>
        public DeliveryAddress()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeliveryAddress));
            this.m_checkBoxUseAddress = new System.Windows.Forms.CheckBox();
            this.m_groupBoxAddress = new System.Windows.Forms.GroupBox();
            this.m_textBoxStreetLine1 = new System.Windows.Forms.TextBox();
            this.m_labelPostalCode = new System.Windows.Forms.Label();
            this.m_labelState = new System.Windows.Forms.Label();
            this.m_labelCountry = new System.Windows.Forms.Label();
            this.m_labelStreet = new System.Windows.Forms.Label();
            this.m_labelCity = new System.Windows.Forms.Label();
            this.m_textBoxStreetLine2 = new System.Windows.Forms.TextBox();
            this.m_textBoxPostalCode = new System.Windows.Forms.TextBox();
            this.m_textBoxCity = new System.Windows.Forms.TextBox();
            this.m_textBoxState = new System.Windows.Forms.TextBox();
            this.m_textBoxCountry = new System.Windows.Forms.TextBox();
            this.m_groupBoxAddress.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_checkBoxUseAddress
            // 
            this.m_checkBoxUseAddress.AccessibleDescription = resources.GetString("m_checkBoxUseAddress.AccessibleDescription");
            this.m_checkBoxUseAddress.AccessibleName = resources.GetString("m_checkBoxUseAddress.AccessibleName");
            this.m_checkBoxUseAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxUseAddress.Anchor")));
            this.m_checkBoxUseAddress.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxUseAddress.Appearance")));
            this.m_checkBoxUseAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxUseAddress.BackgroundImage")));
            this.m_checkBoxUseAddress.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxUseAddress.CheckAlign")));
            this.m_checkBoxUseAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxUseAddress.Dock")));
            this.m_checkBoxUseAddress.Enabled = ((bool)(resources.GetObject("m_checkBoxUseAddress.Enabled")));
            this.m_checkBoxUseAddress.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxUseAddress.FlatStyle")));
            this.m_checkBoxUseAddress.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxUseAddress.Font")));
            this.m_checkBoxUseAddress.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxUseAddress.Image")));
            this.m_checkBoxUseAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxUseAddress.ImageAlign")));
            this.m_checkBoxUseAddress.ImageIndex = ((int)(resources.GetObject("m_checkBoxUseAddress.ImageIndex")));
            this.m_checkBoxUseAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxUseAddress.ImeMode")));
            this.m_checkBoxUseAddress.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxUseAddress.Location")));
            this.m_checkBoxUseAddress.Name = "m_checkBoxUseAddress";
            this.m_checkBoxUseAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxUseAddress.RightToLeft")));
            this.m_checkBoxUseAddress.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxUseAddress.Size")));
            this.m_checkBoxUseAddress.TabIndex = ((int)(resources.GetObject("m_checkBoxUseAddress.TabIndex")));
            this.m_checkBoxUseAddress.Text = resources.GetString("m_checkBoxUseAddress.Text");
            this.m_checkBoxUseAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxUseAddress.TextAlign")));
            this.m_checkBoxUseAddress.Visible = ((bool)(resources.GetObject("m_checkBoxUseAddress.Visible")));
            this.m_checkBoxUseAddress.Click += new System.EventHandler(this.OnSaveAddressClicked);
            // 
            // m_groupBoxAddress
            // 
            this.m_groupBoxAddress.AccessibleDescription = resources.GetString("m_groupBoxAddress.AccessibleDescription");
            this.m_groupBoxAddress.AccessibleName = resources.GetString("m_groupBoxAddress.AccessibleName");
            this.m_groupBoxAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxAddress.Anchor")));
            this.m_groupBoxAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxAddress.BackgroundImage")));
            this.m_groupBoxAddress.Controls.Add(this.m_textBoxStreetLine1);
            this.m_groupBoxAddress.Controls.Add(this.m_labelPostalCode);
            this.m_groupBoxAddress.Controls.Add(this.m_labelState);
            this.m_groupBoxAddress.Controls.Add(this.m_labelCountry);
            this.m_groupBoxAddress.Controls.Add(this.m_labelStreet);
            this.m_groupBoxAddress.Controls.Add(this.m_labelCity);
            this.m_groupBoxAddress.Controls.Add(this.m_textBoxStreetLine2);
            this.m_groupBoxAddress.Controls.Add(this.m_textBoxPostalCode);
            this.m_groupBoxAddress.Controls.Add(this.m_textBoxCity);
            this.m_groupBoxAddress.Controls.Add(this.m_textBoxState);
            this.m_groupBoxAddress.Controls.Add(this.m_textBoxCountry);
            this.m_groupBoxAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxAddress.Dock")));
            this.m_groupBoxAddress.Enabled = ((bool)(resources.GetObject("m_groupBoxAddress.Enabled")));
            this.m_groupBoxAddress.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxAddress.Font")));
            this.m_groupBoxAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxAddress.ImeMode")));
            this.m_groupBoxAddress.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxAddress.Location")));
            this.m_groupBoxAddress.Name = "m_groupBoxAddress";
            this.m_groupBoxAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxAddress.RightToLeft")));
            this.m_groupBoxAddress.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxAddress.Size")));
            this.m_groupBoxAddress.TabIndex = ((int)(resources.GetObject("m_groupBoxAddress.TabIndex")));
            this.m_groupBoxAddress.TabStop = false;
            this.m_groupBoxAddress.Text = resources.GetString("m_groupBoxAddress.Text");
            this.m_groupBoxAddress.Visible = ((bool)(resources.GetObject("m_groupBoxAddress.Visible")));
            // 
            // m_textBoxStreetLine1
            // 
            this.m_textBoxStreetLine1.AccessibleDescription = resources.GetString("m_textBoxStreetLine1.AccessibleDescription");
            this.m_textBoxStreetLine1.AccessibleName = resources.GetString("m_textBoxStreetLine1.AccessibleName");
            this.m_textBoxStreetLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxStreetLine1.Anchor")));
            this.m_textBoxStreetLine1.AutoSize = ((bool)(resources.GetObject("m_textBoxStreetLine1.AutoSize")));
            this.m_textBoxStreetLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxStreetLine1.BackgroundImage")));
            this.m_textBoxStreetLine1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxStreetLine1.Dock")));
            this.m_textBoxStreetLine1.Enabled = ((bool)(resources.GetObject("m_textBoxStreetLine1.Enabled")));
            this.m_textBoxStreetLine1.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxStreetLine1.Font")));
            this.m_textBoxStreetLine1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxStreetLine1.ImeMode")));
            this.m_textBoxStreetLine1.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxStreetLine1.Location")));
            this.m_textBoxStreetLine1.MaxLength = ((int)(resources.GetObject("m_textBoxStreetLine1.MaxLength")));
            this.m_textBoxStreetLine1.Multiline = ((bool)(resources.GetObject("m_textBoxStreetLine1.Multiline")));
            this.m_textBoxStreetLine1.Name = "m_textBoxStreetLine1";
            this.m_textBoxStreetLine1.PasswordChar = ((char)(resources.GetObject("m_textBoxStreetLine1.PasswordChar")));
            this.m_textBoxStreetLine1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxStreetLine1.RightToLeft")));
            this.m_textBoxStreetLine1.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxStreetLine1.ScrollBars")));
            this.m_textBoxStreetLine1.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxStreetLine1.Size")));
            this.m_textBoxStreetLine1.TabIndex = ((int)(resources.GetObject("m_textBoxStreetLine1.TabIndex")));
            this.m_textBoxStreetLine1.Text = resources.GetString("m_textBoxStreetLine1.Text");
            this.m_textBoxStreetLine1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxStreetLine1.TextAlign")));
            this.m_textBoxStreetLine1.Visible = ((bool)(resources.GetObject("m_textBoxStreetLine1.Visible")));
            this.m_textBoxStreetLine1.WordWrap = ((bool)(resources.GetObject("m_textBoxStreetLine1.WordWrap")));
            this.m_textBoxStreetLine1.TextChanged += new System.EventHandler(this.OnStreetLine1TextChanged);
            // 
            // m_labelPostalCode
            // 
            this.m_labelPostalCode.AccessibleDescription = resources.GetString("m_labelPostalCode.AccessibleDescription");
            this.m_labelPostalCode.AccessibleName = resources.GetString("m_labelPostalCode.AccessibleName");
            this.m_labelPostalCode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPostalCode.Anchor")));
            this.m_labelPostalCode.AutoSize = ((bool)(resources.GetObject("m_labelPostalCode.AutoSize")));
            this.m_labelPostalCode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPostalCode.Dock")));
            this.m_labelPostalCode.Enabled = ((bool)(resources.GetObject("m_labelPostalCode.Enabled")));
            this.m_labelPostalCode.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPostalCode.Font")));
            this.m_labelPostalCode.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPostalCode.Image")));
            this.m_labelPostalCode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPostalCode.ImageAlign")));
            this.m_labelPostalCode.ImageIndex = ((int)(resources.GetObject("m_labelPostalCode.ImageIndex")));
            this.m_labelPostalCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPostalCode.ImeMode")));
            this.m_labelPostalCode.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPostalCode.Location")));
            this.m_labelPostalCode.Name = "m_labelPostalCode";
            this.m_labelPostalCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPostalCode.RightToLeft")));
            this.m_labelPostalCode.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPostalCode.Size")));
            this.m_labelPostalCode.TabIndex = ((int)(resources.GetObject("m_labelPostalCode.TabIndex")));
            this.m_labelPostalCode.Text = resources.GetString("m_labelPostalCode.Text");
            this.m_labelPostalCode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPostalCode.TextAlign")));
            this.m_labelPostalCode.Visible = ((bool)(resources.GetObject("m_labelPostalCode.Visible")));
            // 
            // m_labelState
            // 
            this.m_labelState.AccessibleDescription = resources.GetString("m_labelState.AccessibleDescription");
            this.m_labelState.AccessibleName = resources.GetString("m_labelState.AccessibleName");
            this.m_labelState.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelState.Anchor")));
            this.m_labelState.AutoSize = ((bool)(resources.GetObject("m_labelState.AutoSize")));
            this.m_labelState.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelState.Dock")));
            this.m_labelState.Enabled = ((bool)(resources.GetObject("m_labelState.Enabled")));
            this.m_labelState.Font = ((System.Drawing.Font)(resources.GetObject("m_labelState.Font")));
            this.m_labelState.Image = ((System.Drawing.Image)(resources.GetObject("m_labelState.Image")));
            this.m_labelState.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelState.ImageAlign")));
            this.m_labelState.ImageIndex = ((int)(resources.GetObject("m_labelState.ImageIndex")));
            this.m_labelState.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelState.ImeMode")));
            this.m_labelState.Location = ((System.Drawing.Point)(resources.GetObject("m_labelState.Location")));
            this.m_labelState.Name = "m_labelState";
            this.m_labelState.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelState.RightToLeft")));
            this.m_labelState.Size = ((System.Drawing.Size)(resources.GetObject("m_labelState.Size")));
            this.m_labelState.TabIndex = ((int)(resources.GetObject("m_labelState.TabIndex")));
            this.m_labelState.Text = resources.GetString("m_labelState.Text");
            this.m_labelState.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelState.TextAlign")));
            this.m_labelState.Visible = ((bool)(resources.GetObject("m_labelState.Visible")));
            // 
            // m_labelCountry
            // 
            this.m_labelCountry.AccessibleDescription = resources.GetString("m_labelCountry.AccessibleDescription");
            this.m_labelCountry.AccessibleName = resources.GetString("m_labelCountry.AccessibleName");
            this.m_labelCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelCountry.Anchor")));
            this.m_labelCountry.AutoSize = ((bool)(resources.GetObject("m_labelCountry.AutoSize")));
            this.m_labelCountry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelCountry.Dock")));
            this.m_labelCountry.Enabled = ((bool)(resources.GetObject("m_labelCountry.Enabled")));
            this.m_labelCountry.Font = ((System.Drawing.Font)(resources.GetObject("m_labelCountry.Font")));
            this.m_labelCountry.Image = ((System.Drawing.Image)(resources.GetObject("m_labelCountry.Image")));
            this.m_labelCountry.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCountry.ImageAlign")));
            this.m_labelCountry.ImageIndex = ((int)(resources.GetObject("m_labelCountry.ImageIndex")));
            this.m_labelCountry.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelCountry.ImeMode")));
            this.m_labelCountry.Location = ((System.Drawing.Point)(resources.GetObject("m_labelCountry.Location")));
            this.m_labelCountry.Name = "m_labelCountry";
            this.m_labelCountry.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelCountry.RightToLeft")));
            this.m_labelCountry.Size = ((System.Drawing.Size)(resources.GetObject("m_labelCountry.Size")));
            this.m_labelCountry.TabIndex = ((int)(resources.GetObject("m_labelCountry.TabIndex")));
            this.m_labelCountry.Text = resources.GetString("m_labelCountry.Text");
            this.m_labelCountry.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCountry.TextAlign")));
            this.m_labelCountry.Visible = ((bool)(resources.GetObject("m_labelCountry.Visible")));
            // 
            // m_labelStreet
            // 
            this.m_labelStreet.AccessibleDescription = resources.GetString("m_labelStreet.AccessibleDescription");
            this.m_labelStreet.AccessibleName = resources.GetString("m_labelStreet.AccessibleName");
            this.m_labelStreet.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelStreet.Anchor")));
            this.m_labelStreet.AutoSize = ((bool)(resources.GetObject("m_labelStreet.AutoSize")));
            this.m_labelStreet.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelStreet.Dock")));
            this.m_labelStreet.Enabled = ((bool)(resources.GetObject("m_labelStreet.Enabled")));
            this.m_labelStreet.Font = ((System.Drawing.Font)(resources.GetObject("m_labelStreet.Font")));
            this.m_labelStreet.Image = ((System.Drawing.Image)(resources.GetObject("m_labelStreet.Image")));
            this.m_labelStreet.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelStreet.ImageAlign")));
            this.m_labelStreet.ImageIndex = ((int)(resources.GetObject("m_labelStreet.ImageIndex")));
            this.m_labelStreet.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelStreet.ImeMode")));
            this.m_labelStreet.Location = ((System.Drawing.Point)(resources.GetObject("m_labelStreet.Location")));
            this.m_labelStreet.Name = "m_labelStreet";
            this.m_labelStreet.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelStreet.RightToLeft")));
            this.m_labelStreet.Size = ((System.Drawing.Size)(resources.GetObject("m_labelStreet.Size")));
            this.m_labelStreet.TabIndex = ((int)(resources.GetObject("m_labelStreet.TabIndex")));
            this.m_labelStreet.Text = resources.GetString("m_labelStreet.Text");
            this.m_labelStreet.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelStreet.TextAlign")));
            this.m_labelStreet.Visible = ((bool)(resources.GetObject("m_labelStreet.Visible")));
            // 
            // m_labelCity
            // 
            this.m_labelCity.AccessibleDescription = resources.GetString("m_labelCity.AccessibleDescription");
            this.m_labelCity.AccessibleName = resources.GetString("m_labelCity.AccessibleName");
            this.m_labelCity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelCity.Anchor")));
            this.m_labelCity.AutoSize = ((bool)(resources.GetObject("m_labelCity.AutoSize")));
            this.m_labelCity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelCity.Dock")));
            this.m_labelCity.Enabled = ((bool)(resources.GetObject("m_labelCity.Enabled")));
            this.m_labelCity.Font = ((System.Drawing.Font)(resources.GetObject("m_labelCity.Font")));
            this.m_labelCity.Image = ((System.Drawing.Image)(resources.GetObject("m_labelCity.Image")));
            this.m_labelCity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCity.ImageAlign")));
            this.m_labelCity.ImageIndex = ((int)(resources.GetObject("m_labelCity.ImageIndex")));
            this.m_labelCity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelCity.ImeMode")));
            this.m_labelCity.Location = ((System.Drawing.Point)(resources.GetObject("m_labelCity.Location")));
            this.m_labelCity.Name = "m_labelCity";
            this.m_labelCity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelCity.RightToLeft")));
            this.m_labelCity.Size = ((System.Drawing.Size)(resources.GetObject("m_labelCity.Size")));
            this.m_labelCity.TabIndex = ((int)(resources.GetObject("m_labelCity.TabIndex")));
            this.m_labelCity.Text = resources.GetString("m_labelCity.Text");
            this.m_labelCity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCity.TextAlign")));
            this.m_labelCity.Visible = ((bool)(resources.GetObject("m_labelCity.Visible")));
            // 
            // m_textBoxStreetLine2
            // 
            this.m_textBoxStreetLine2.AccessibleDescription = resources.GetString("m_textBoxStreetLine2.AccessibleDescription");
            this.m_textBoxStreetLine2.AccessibleName = resources.GetString("m_textBoxStreetLine2.AccessibleName");
            this.m_textBoxStreetLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxStreetLine2.Anchor")));
            this.m_textBoxStreetLine2.AutoSize = ((bool)(resources.GetObject("m_textBoxStreetLine2.AutoSize")));
            this.m_textBoxStreetLine2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxStreetLine2.BackgroundImage")));
            this.m_textBoxStreetLine2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxStreetLine2.Dock")));
            this.m_textBoxStreetLine2.Enabled = ((bool)(resources.GetObject("m_textBoxStreetLine2.Enabled")));
            this.m_textBoxStreetLine2.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxStreetLine2.Font")));
            this.m_textBoxStreetLine2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxStreetLine2.ImeMode")));
            this.m_textBoxStreetLine2.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxStreetLine2.Location")));
            this.m_textBoxStreetLine2.MaxLength = ((int)(resources.GetObject("m_textBoxStreetLine2.MaxLength")));
            this.m_textBoxStreetLine2.Multiline = ((bool)(resources.GetObject("m_textBoxStreetLine2.Multiline")));
            this.m_textBoxStreetLine2.Name = "m_textBoxStreetLine2";
            this.m_textBoxStreetLine2.PasswordChar = ((char)(resources.GetObject("m_textBoxStreetLine2.PasswordChar")));
            this.m_textBoxStreetLine2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxStreetLine2.RightToLeft")));
            this.m_textBoxStreetLine2.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxStreetLine2.ScrollBars")));
            this.m_textBoxStreetLine2.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxStreetLine2.Size")));
            this.m_textBoxStreetLine2.TabIndex = ((int)(resources.GetObject("m_textBoxStreetLine2.TabIndex")));
            this.m_textBoxStreetLine2.Text = resources.GetString("m_textBoxStreetLine2.Text");
            this.m_textBoxStreetLine2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxStreetLine2.TextAlign")));
            this.m_textBoxStreetLine2.Visible = ((bool)(resources.GetObject("m_textBoxStreetLine2.Visible")));
            this.m_textBoxStreetLine2.WordWrap = ((bool)(resources.GetObject("m_textBoxStreetLine2.WordWrap")));
            this.m_textBoxStreetLine2.TextChanged += new System.EventHandler(this.OnStreetLine2TextChanged);
            // 
            // m_textBoxPostalCode
            // 
            this.m_textBoxPostalCode.AccessibleDescription = resources.GetString("m_textBoxPostalCode.AccessibleDescription");
            this.m_textBoxPostalCode.AccessibleName = resources.GetString("m_textBoxPostalCode.AccessibleName");
            this.m_textBoxPostalCode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxPostalCode.Anchor")));
            this.m_textBoxPostalCode.AutoSize = ((bool)(resources.GetObject("m_textBoxPostalCode.AutoSize")));
            this.m_textBoxPostalCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxPostalCode.BackgroundImage")));
            this.m_textBoxPostalCode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxPostalCode.Dock")));
            this.m_textBoxPostalCode.Enabled = ((bool)(resources.GetObject("m_textBoxPostalCode.Enabled")));
            this.m_textBoxPostalCode.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxPostalCode.Font")));
            this.m_textBoxPostalCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxPostalCode.ImeMode")));
            this.m_textBoxPostalCode.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxPostalCode.Location")));
            this.m_textBoxPostalCode.MaxLength = ((int)(resources.GetObject("m_textBoxPostalCode.MaxLength")));
            this.m_textBoxPostalCode.Multiline = ((bool)(resources.GetObject("m_textBoxPostalCode.Multiline")));
            this.m_textBoxPostalCode.Name = "m_textBoxPostalCode";
            this.m_textBoxPostalCode.PasswordChar = ((char)(resources.GetObject("m_textBoxPostalCode.PasswordChar")));
            this.m_textBoxPostalCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxPostalCode.RightToLeft")));
            this.m_textBoxPostalCode.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxPostalCode.ScrollBars")));
            this.m_textBoxPostalCode.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxPostalCode.Size")));
            this.m_textBoxPostalCode.TabIndex = ((int)(resources.GetObject("m_textBoxPostalCode.TabIndex")));
            this.m_textBoxPostalCode.Text = resources.GetString("m_textBoxPostalCode.Text");
            this.m_textBoxPostalCode.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxPostalCode.TextAlign")));
            this.m_textBoxPostalCode.Visible = ((bool)(resources.GetObject("m_textBoxPostalCode.Visible")));
            this.m_textBoxPostalCode.WordWrap = ((bool)(resources.GetObject("m_textBoxPostalCode.WordWrap")));
            this.m_textBoxPostalCode.TextChanged += new System.EventHandler(this.OnPostalCodeTextChanged);
            // 
            // m_textBoxCity
            // 
            this.m_textBoxCity.AccessibleDescription = resources.GetString("m_textBoxCity.AccessibleDescription");
            this.m_textBoxCity.AccessibleName = resources.GetString("m_textBoxCity.AccessibleName");
            this.m_textBoxCity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxCity.Anchor")));
            this.m_textBoxCity.AutoSize = ((bool)(resources.GetObject("m_textBoxCity.AutoSize")));
            this.m_textBoxCity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxCity.BackgroundImage")));
            this.m_textBoxCity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxCity.Dock")));
            this.m_textBoxCity.Enabled = ((bool)(resources.GetObject("m_textBoxCity.Enabled")));
            this.m_textBoxCity.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxCity.Font")));
            this.m_textBoxCity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxCity.ImeMode")));
            this.m_textBoxCity.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxCity.Location")));
            this.m_textBoxCity.MaxLength = ((int)(resources.GetObject("m_textBoxCity.MaxLength")));
            this.m_textBoxCity.Multiline = ((bool)(resources.GetObject("m_textBoxCity.Multiline")));
            this.m_textBoxCity.Name = "m_textBoxCity";
            this.m_textBoxCity.PasswordChar = ((char)(resources.GetObject("m_textBoxCity.PasswordChar")));
            this.m_textBoxCity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxCity.RightToLeft")));
            this.m_textBoxCity.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxCity.ScrollBars")));
            this.m_textBoxCity.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxCity.Size")));
            this.m_textBoxCity.TabIndex = ((int)(resources.GetObject("m_textBoxCity.TabIndex")));
            this.m_textBoxCity.Text = resources.GetString("m_textBoxCity.Text");
            this.m_textBoxCity.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxCity.TextAlign")));
            this.m_textBoxCity.Visible = ((bool)(resources.GetObject("m_textBoxCity.Visible")));
            this.m_textBoxCity.WordWrap = ((bool)(resources.GetObject("m_textBoxCity.WordWrap")));
            this.m_textBoxCity.TextChanged += new System.EventHandler(this.OnCityTextChanged);
            // 
            // m_textBoxState
            // 
            this.m_textBoxState.AccessibleDescription = resources.GetString("m_textBoxState.AccessibleDescription");
            this.m_textBoxState.AccessibleName = resources.GetString("m_textBoxState.AccessibleName");
            this.m_textBoxState.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxState.Anchor")));
            this.m_textBoxState.AutoSize = ((bool)(resources.GetObject("m_textBoxState.AutoSize")));
            this.m_textBoxState.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxState.BackgroundImage")));
            this.m_textBoxState.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxState.Dock")));
            this.m_textBoxState.Enabled = ((bool)(resources.GetObject("m_textBoxState.Enabled")));
            this.m_textBoxState.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxState.Font")));
            this.m_textBoxState.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxState.ImeMode")));
            this.m_textBoxState.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxState.Location")));
            this.m_textBoxState.MaxLength = ((int)(resources.GetObject("m_textBoxState.MaxLength")));
            this.m_textBoxState.Multiline = ((bool)(resources.GetObject("m_textBoxState.Multiline")));
            this.m_textBoxState.Name = "m_textBoxState";
            this.m_textBoxState.PasswordChar = ((char)(resources.GetObject("m_textBoxState.PasswordChar")));
            this.m_textBoxState.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxState.RightToLeft")));
            this.m_textBoxState.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxState.ScrollBars")));
            this.m_textBoxState.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxState.Size")));
            this.m_textBoxState.TabIndex = ((int)(resources.GetObject("m_textBoxState.TabIndex")));
            this.m_textBoxState.Text = resources.GetString("m_textBoxState.Text");
            this.m_textBoxState.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxState.TextAlign")));
            this.m_textBoxState.Visible = ((bool)(resources.GetObject("m_textBoxState.Visible")));
            this.m_textBoxState.WordWrap = ((bool)(resources.GetObject("m_textBoxState.WordWrap")));
            this.m_textBoxState.TextChanged += new System.EventHandler(this.OnStateTextChanged);
            // 
            // m_textBoxCountry
            // 
            this.m_textBoxCountry.AccessibleDescription = resources.GetString("m_textBoxCountry.AccessibleDescription");
            this.m_textBoxCountry.AccessibleName = resources.GetString("m_textBoxCountry.AccessibleName");
            this.m_textBoxCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxCountry.Anchor")));
            this.m_textBoxCountry.AutoSize = ((bool)(resources.GetObject("m_textBoxCountry.AutoSize")));
            this.m_textBoxCountry.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxCountry.BackgroundImage")));
            this.m_textBoxCountry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxCountry.Dock")));
            this.m_textBoxCountry.Enabled = ((bool)(resources.GetObject("m_textBoxCountry.Enabled")));
            this.m_textBoxCountry.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxCountry.Font")));
            this.m_textBoxCountry.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxCountry.ImeMode")));
            this.m_textBoxCountry.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxCountry.Location")));
            this.m_textBoxCountry.MaxLength = ((int)(resources.GetObject("m_textBoxCountry.MaxLength")));
            this.m_textBoxCountry.Multiline = ((bool)(resources.GetObject("m_textBoxCountry.Multiline")));
            this.m_textBoxCountry.Name = "m_textBoxCountry";
            this.m_textBoxCountry.PasswordChar = ((char)(resources.GetObject("m_textBoxCountry.PasswordChar")));
            this.m_textBoxCountry.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxCountry.RightToLeft")));
            this.m_textBoxCountry.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxCountry.ScrollBars")));
            this.m_textBoxCountry.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxCountry.Size")));
            this.m_textBoxCountry.TabIndex = ((int)(resources.GetObject("m_textBoxCountry.TabIndex")));
            this.m_textBoxCountry.Text = resources.GetString("m_textBoxCountry.Text");
            this.m_textBoxCountry.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxCountry.TextAlign")));
            this.m_textBoxCountry.Visible = ((bool)(resources.GetObject("m_textBoxCountry.Visible")));
            this.m_textBoxCountry.WordWrap = ((bool)(resources.GetObject("m_textBoxCountry.WordWrap")));
            this.m_textBoxCountry.TextChanged += new System.EventHandler(this.OnCountryTextChanged);
            // 
            // DeliveryAddress
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_checkBoxUseAddress);
            this.Controls.Add(this.m_groupBoxAddress);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "DeliveryAddress";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_groupBoxAddress.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Each of the six TextChanged handlers forwards to OnPenValuesUpdated. They also fire for
        /// programmatic sets, where m_isInitializing filters them out.
        /// </summary>
        private void OnStreetLine1TextChanged(object sender, System.EventArgs e)
        {
            OnPenValuesUpdated();
        }

        private void OnStreetLine2TextChanged(object sender, System.EventArgs e)
        {
            OnPenValuesUpdated();
        }

        private void OnPostalCodeTextChanged(object sender, System.EventArgs e)
        {
            OnPenValuesUpdated();
        }

        private void OnCityTextChanged(object sender, System.EventArgs e)
        {
            OnPenValuesUpdated();
        }

        private void OnStateTextChanged(object sender, System.EventArgs e)
        {
            OnPenValuesUpdated();
        }

        private void OnCountryTextChanged(object sender, System.EventArgs e)
        {
            OnPenValuesUpdated();
        }

        /// <summary>
        /// Ticking or unticking the check box counts as an edit, so it marks the pen data dirty.
        /// When the box ends up ticked, the address is copied at once.
        /// </summary>
        private void OnSaveAddressClicked(object sender, System.EventArgs e)
        {
            // CheckBox raises Click after it has toggled, so SameAddress already holds the new
            // state here.
            OnPenValuesUpdated();
        }

        private void OnLoadPenSelection(IPen pen, bool overloadPenEditedData) {
            // If PenNotAvailableException is thrown partway, boxes set before the throw keep their
            // new values and m_dataDirty is left unchanged.
            try {
                // Setting the text boxes raises TextChanged. This flag keeps those events from
                // being taken as user edits.
                m_isInitializing = true;
                // Unsaved user edits survive a reload unless the caller asks to overwrite them.
                if (overloadPenEditedData || !m_dataDirty) {
                    // Example: the user typed a new City, then a load arrives with
                    // overloadPenEditedData false. m_dataDirty is true, so the box keeps the typed
                    // City. With true, the pen's City replaces it and the dirty flag clears.
                    IUserData penUserData = pen.UserData;

                    IPostalAddress address = penUserData.DeliveryAddress;
                    this.StreetLine1   = address.Street;
                    this.StreetLine2   = address.Street2;
                    this.PostalCode    = address.PostalCode;
                    this.City          = address.City;
                    this.State         = address.StateProvince;
                    this.Country       = address.Country;
                    // The lock is applied after the values, so a locked address is still shown,
                    // just not editable.
                    this.AddressLocked = penUserData.DeliveryAddressLocked;
                    // Only a load that fills the boxes clears the flag; a skipped reload leaves it
                    // true.
                    m_dataDirty = false;
                }
            }
            catch (PenNotAvailableException) {
            }
            finally {
                // This is reset in finally, so a failed load cannot leave the control ignoring
                // later edits.
                m_isInitializing = false;
            }
            // This runs even when the pen was unavailable, in which case the fields keep their
            // previous values.
            this.Refresh();
        }

        /// <summary>
        /// No exception is caught here, so a failure reading or writing pen.UserData reaches the
        /// caller, and m_dataDirty stays true.
        /// </summary>
        private void OnApplyPenSelection(IPen pen) {
            // Clean data is never written, so applying without edits leaves the pen untouched.
            if (m_dataDirty) {
                IUserData penUserData = pen.UserData;
                IPostalAddress address = penUserData.DeliveryAddress;
                address.Street      = this.StreetLine1;
                address.Street2     = this.StreetLine2;
                address.PostalCode  = this.PostalCode;
                address.City        = this.City;
                address.StateProvince = this.State;
                address.Country     = this.Country;

                // Assigning UserData back is the step that writes the changed address to the pen.
                // Editing the returned address alone is not enough.
                pen.UserData = penUserData;
                // Only the local flag is cleared here; IsPenDataDirty on the settings event is
                // left as it is.
                m_dataDirty = false;
            }
        }

        private void OnEnableControls(IPen pen) {
            // The pen argument is unused. Enabling the control does not undo AddressLocked,
            // because the inputs keep their own Enabled set to false.
            Enabled = true;
        }

        private void OnDisableControls(IPen pen) {
            // Disabling the UserControl disables every child, whatever the lock state.
            Enabled = false;
        }

        /// <summary>
        /// This clears the six text fields and the dirty flag. The lock state and the check box
        /// keep their values.
        /// </summary>
        private void OnClearSelection() {
            try {
                // The flag stops the clearing from counting as an edit and from being copied to
                // the second address.
                m_isInitializing = true;
                // Only the local flag is cleared; IsPenDataDirty on the settings event is not
                // touched.
                m_dataDirty = false;
                // Setting TextBox.Text to null leaves the box empty, so later reads and applies
                // see empty strings.
                this.StreetLine1 = null;
                this.StreetLine2 = null;
                this.PostalCode = null;
                this.City = null;
                this.State = null;
                this.Country = null;
            }
            finally {
                m_isInitializing = false;
            }
        }

        /// <summary>
        /// Programmatic fills set m_isInitializing, so only user edits reach this point and mark
        /// the data dirty. Without a settings event nothing is recorded, not even the local dirty
        /// flag.
        /// </summary>
        private void OnPenValuesUpdated() {
            if (!m_isInitializing && m_penSettingsEvent != null) {
                m_dataDirty = true;
                // The shared flag is only ever set to true here.
                m_penSettingsEvent.IsPenDataDirty = true;

                // While the check box is ticked, every edit pushes all six current values to the
                // second address, not just the changed field.
                if (this.SameAddress) {
                    // Example: with the box ticked, typing one character in City sends all six
                    // current values, with City including the new character, to OnSameAddress.
                    m_penSettingsEvent.OnSameAddress(StreetLine1, StreetLine2, PostalCode, City, State, Country);
                }
            }
        }
    }
}
