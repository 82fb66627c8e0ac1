/*
 * A WinForms user control for three jobs: editing the Enterprise Gateway redirection, which is a
 * global setting kept on the DeviceEngine singleton; editing a pen's time zone and feedback
 * language, which are per-pen user data; and running pen activation through ActivationDialog. The
 * host first assigns ActivePenSettingsEvent. After that, the load, apply, enable, disable and
 * clear events drive the control. Code that fills the controls sets m_isInitializing, so their
 * change events are not taken as user edits. Real edits set m_dataDirty and the matching host
 * flag. OnApplyPenSelection writes the values back only while m_dataDirty is set, then clears it.
 * OnLoadPenSelection reloads the pen values only when forced or when no edit is pending.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;

using Calbelia.Pen.Device;
using Calbelia.Diagnostics.Log;
using IEngine = Calbelia.Pen.Device.IEngine;
using Calbelia.Pen.Lpls.DockingEngine;
using IPen = Calbelia.Pen.Device.IPen;

namespace Calbelia.Pen.PenSettings
{
    /// <summary>
    /// Enterprise Services control, deals with the configuration of the Enterprise Gateway and even the configuration of the Fuji.
    /// </summary>
    #region Comments
    
    // The EnterpriseService class manages the interaction with the Enterprise Gateway and
    // the Fuij configuration.
    
    // The main class present the interface to configure the Enterprise Gateway redirection,
    // the time zone and the language of the feedback.
    
    // In the case of the Enterprise Gateway Redirection, if there is some URL inserted, the
    // class checks before to apply the URL the syntax of it.
    
    // In the case the Fuji there is support for a way to disable the pen functionality and do not
    // let the pen even work in other pc, it is needed the activation of it in an Enterprise Gateway.
    // For this case this class contains a section that allow the user give the credentials and then
    // do the activation process.
    #endregion Comments
    public class EnterpriseService : UserControl
    {
        /// <summary>
        /// One logger shared by all instances; OnActivatePen uses it to record a failed gateway
        /// information query.
        /// </summary>
        private static Log Log = new Log();

        #region GroupBox Declarations
        private GroupBox m_groupBoxSettings;
        private Label m_labelTimeZone;
        private Label m_labelLanguage;
        private System.Windows.Forms.ComboBox m_comboBoxTimeZone;
        private System.Windows.Forms.ComboBox m_comboBoxLanguage;
        private GroupBox m_groupBoxEplsEnable;
        private LinkLabel m_helpLinkLabel;
        private TextBox m_textBoxURLEpls;
        private CheckBox m_cbUseRedirection;
        private GroupBox m_groupBoxPenActivation;
        private Button m_buttonActivatePen;
        private Label m_lRedirectionHelp;
        private Label m_lActivationHelp;
        #endregion GroupBox Declarations

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Stays null until ActivePenSettingsEvent is assigned. While it is null,
        /// OnPenValuesUpdated and OnGlobalValuesUpdated do nothing, so no edit is marked dirty.
        /// </summary>
        private PenSettingsEvent m_penSettingsEvent = null;

        /// <summary>
        /// Replaced on each OnLoadPenSelection call, even when the displayed values are not
        /// reloaded. It is null before the first load, and activation, dialogs and support checks
        /// all use it.
        /// </summary>
        private IPen m_pen;
        /// <summary>
        /// Maps the full resource key to its localized display text. The combo box holds only the
        /// display text, so FeedbackLanguage searches the values to get back to the key.
        /// </summary>
        private System.Collections.Hashtable m_language = new System.Collections.Hashtable();
        /// <summary>
        /// Maps the text after the last ':' of each resource key to its display text. These keys
        /// must be numeric text, because the TimeZone getter parses them with Convert.ToInt16 and
        /// the setter looks them up with short.ToString().
        /// </summary>
        private System.Collections.Hashtable m_timeZone = new System.Collections.Hashtable();
        /// <summary>
        /// Filled in by ActivationDialog and reused across both dialog calls in OnActivatePen. The
        /// credentials dialog and the later calls therefore see the same URL, user name and
        /// password.
        /// </summary>
        private PenActivationMemento m_penActivationData = new PenActivationMemento();
        /// <summary>
        /// Set by user edits and cleared only after a successful apply. While it is set, a
        /// non-forced load keeps the user's unsaved edits on screen.
        /// </summary>
        private bool m_dataDirty = false;
        /// <summary>
        /// True while code, not the user, changes control values. The change handlers check it so
        /// that these changes do not mark the data dirty.
        /// </summary>
        private bool m_isInitializing = false;



        #region Properties

        /// <summary>
        /// Gets or sets whether the Enterprise Gateway redirection is enabled; keeps the Url textbox state in sync.
        /// </summary>
        private bool EplsRedirectionEnabled
        {
            get
            {
                bool enabled = m_cbUseRedirection.Checked;
                // Reading this property also re-syncs the textbox's enabled state with the
                // checkbox.
                m_textBoxURLEpls.Enabled = enabled;
                return enabled;
            }
            set
            {
                m_textBoxURLEpls.Enabled = value;
                // Changing Checked raises CheckedChanged and so runs OnEplsUseRedirectionChanged.
                // Callers that do not want this counted as an edit must set m_isInitializing
                // first, as the constructor does.
                m_cbUseRedirection.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the Url of the Enterprise Gateway redirection.
        /// </summary>
        private string EplsUrl
        {
            get
            {
                return m_textBoxURLEpls.Text;
            }
            set
            {
                m_textBoxURLEpls.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the time zone selected. The value 32767 clears the selection.
        /// </summary>
        private short TimeZone
        {
            get
            {
                // The search goes by displayed text, not by index, because the combo box is sorted
                // and its order differs from the table's. If two codes share one display text,
                // whichever the Hashtable yields first wins.
                foreach (string key in m_timeZone.Keys)
                {
                    if (m_timeZone[key].Equals(m_comboBoxTimeZone.Text))
                    {
                        return Convert.ToInt16(key);
                    }
                }
                // 32767, the "no time zone" value, is returned when nothing is selected or the
                // shown text matches no entry.
                return 32767;
            }
            set
            {
                if (value != 32767)
                {
                    // An unknown code gives a null lookup, which matches no item. IndexOf then
                    // returns -1 and the selection is cleared. Like any index change, this raises
                    // SelectedIndexChanged.
                    m_comboBoxTimeZone.SelectedIndex = m_comboBoxTimeZone.Items.IndexOf(m_timeZone[value.ToString()]);
                    return;
                }
                m_comboBoxTimeZone.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Gets or sets the feedback language selected. A null value clears the selection.
        /// </summary>
        private string FeedbackLanguage
        {
            get
            {
                // Stays empty when nothing is selected or the shown text matches no entry, so
                // callers get an empty key rather than null.
                string language = string.Empty;
                foreach (string key in m_language.Keys)
                {
                    if (m_comboBoxLanguage.Text.Equals(m_language[key]))
                    {
                        language = key;
                        break;
                    }
                }
                return language;
            }
            set
            {
                if (value != null)
                {
                    // The display text is resolved straight from the resource manager, not from
                    // m_language. This only finds an item when the value is the same resource key
                    // that was used to fill the combo box.
                    m_comboBoxLanguage.SelectedIndex = m_comboBoxLanguage.Items.IndexOf(Resources.Manager.GetString(value));
                    return;
                }
                m_comboBoxLanguage.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Locks the time zone selection.
        /// </summary>
        private bool TimeZoneLocked
        {
            set
            {
                // A locked combo box is disabled. OnApplyPenSelection writes a value only while
                // its combo box is enabled, so a locked value is never written back.
                m_comboBoxTimeZone.Enabled = !value;
            }
        }

        /// <summary>
        /// Locks the feedback language selection.
        /// </summary>
        private bool FeedbackLanguageLocked
        {
            set
            {
                m_comboBoxLanguage.Enabled = !value;
            }
        }
        #endregion Properties



        #region Method implementation

        /// <summary>
        /// Constructor of the Class.
        /// </summary>
        public EnterpriseService()
        {
            // InitializeComponent must run first, because InitializeComponentBrand and the
            // population code below use the controls it creates.
            InitializeComponent();
            InitializeComponentBrand();

            #region Populate
            try
            {
                // Filling the combo boxes and setting the redirection controls would otherwise
                // raise change events that count as edits.
                m_isInitializing = true;

                // Fill
                foreach (object item in Resources.Manager.GetKeys("TimeZone"))
                {
                    string key = item.ToString();
                    string value = Resources.Manager.GetString(key);
                    // For a key such as "TimeZone:-300" the table key becomes "-300". If a key has
                    // no ':', LastIndexOf gives -1, the substring starts at 0, and the whole key
                    // is kept.
                    m_timeZone.Add(key.Substring(key.LastIndexOf(":") + 1), value);
                    // The combo box is sorted, so item indexes do not follow this insertion order.
                    m_comboBoxTimeZone.Items.Add(value);
                }
                foreach (object item in Resources.Manager.GetKeys("Language"))
                {
                    string value = Resources.Manager.GetString(item.ToString());
                    // Language entries keep the full resource key. FeedbackLanguage hands that key
                    // to the pen, and its setter resolves it again through GetString.
                    m_language.Add(item.ToString(), value);
                    m_comboBoxLanguage.Items.Add(value);
                }

                // Runs after InitializeComponent has loaded the label text with its '#' markers.
                InitializeHelpLink();

                // Fill Enterprise Gateway.
                IEngine engine = DeviceEngine.Instance;
                // Setting the checkbox first also sets the textbox's enabled state before the
                // stored host is put into it.
                EplsRedirectionEnabled = engine.EnableEplsRedirection;
                EplsUrl = engine.EplsHost;
            }
            finally
            {
                // Runs even if a resource lookup throws, so later user edits are still tracked.
                m_isInitializing = false;
            }
            #endregion Populate
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EnterpriseService));
            this.m_groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.m_comboBoxTimeZone = new System.Windows.Forms.ComboBox();
            this.m_labelTimeZone = new System.Windows.Forms.Label();
            this.m_labelLanguage = new System.Windows.Forms.Label();
            this.m_comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.m_groupBoxEplsEnable = new System.Windows.Forms.GroupBox();
            this.m_lRedirectionHelp = new System.Windows.Forms.Label();
            this.m_cbUseRedirection = new System.Windows.Forms.CheckBox();
            this.m_textBoxURLEpls = new System.Windows.Forms.TextBox();
            this.m_buttonActivatePen = new System.Windows.Forms.Button();
            this.m_helpLinkLabel = new System.Windows.Forms.LinkLabel();
            this.m_groupBoxPenActivation = new System.Windows.Forms.GroupBox();
            this.m_lActivationHelp = new System.Windows.Forms.Label();
            this.m_groupBoxSettings.SuspendLayout();
            this.m_groupBoxEplsEnable.SuspendLayout();
            this.m_groupBoxPenActivation.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_groupBoxSettings
            // 
            this.m_groupBoxSettings.AccessibleDescription = resources.GetString("m_groupBoxSettings.AccessibleDescription");
            this.m_groupBoxSettings.AccessibleName = resources.GetString("m_groupBoxSettings.AccessibleName");
            this.m_groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxSettings.Anchor")));
            this.m_groupBoxSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxSettings.BackgroundImage")));
            this.m_groupBoxSettings.Controls.Add(this.m_comboBoxTimeZone);
            this.m_groupBoxSettings.Controls.Add(this.m_labelTimeZone);
            this.m_groupBoxSettings.Controls.Add(this.m_labelLanguage);
            this.m_groupBoxSettings.Controls.Add(this.m_comboBoxLanguage);
            this.m_groupBoxSettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxSettings.Dock")));
            this.m_groupBoxSettings.Enabled = ((bool)(resources.GetObject("m_groupBoxSettings.Enabled")));
            this.m_groupBoxSettings.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxSettings.Font")));
            this.m_groupBoxSettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxSettings.ImeMode")));
            this.m_groupBoxSettings.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxSettings.Location")));
            this.m_groupBoxSettings.Name = "m_groupBoxSettings";
            this.m_groupBoxSettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxSettings.RightToLeft")));
            this.m_groupBoxSettings.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxSettings.Size")));
            this.m_groupBoxSettings.TabIndex = ((int)(resources.GetObject("m_groupBoxSettings.TabIndex")));
            this.m_groupBoxSettings.TabStop = false;
            this.m_groupBoxSettings.Text = resources.GetString("m_groupBoxSettings.Text");
            this.m_groupBoxSettings.Visible = ((bool)(resources.GetObject("m_groupBoxSettings.Visible")));
            // 
            // m_comboBoxTimeZone
            // 
            this.m_comboBoxTimeZone.AccessibleDescription = resources.GetString("m_comboBoxTimeZone.AccessibleDescription");
            this.m_comboBoxTimeZone.AccessibleName = resources.GetString("m_comboBoxTimeZone.AccessibleName");
            this.m_comboBoxTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxTimeZone.Anchor")));
            this.m_comboBoxTimeZone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxTimeZone.BackgroundImage")));
            this.m_comboBoxTimeZone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxTimeZone.Dock")));
            this.m_comboBoxTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxTimeZone.DropDownWidth = 600;
            this.m_comboBoxTimeZone.Enabled = ((bool)(resources.GetObject("m_comboBoxTimeZone.Enabled")));
            this.m_comboBoxTimeZone.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxTimeZone.Font")));
            this.m_comboBoxTimeZone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxTimeZone.ImeMode")));
            this.m_comboBoxTimeZone.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxTimeZone.IntegralHeight")));
            this.m_comboBoxTimeZone.ItemHeight = ((int)(resources.GetObject("m_comboBoxTimeZone.ItemHeight")));
            this.m_comboBoxTimeZone.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxTimeZone.Location")));
            this.m_comboBoxTimeZone.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxTimeZone.MaxDropDownItems")));
            this.m_comboBoxTimeZone.MaxLength = ((int)(resources.GetObject("m_comboBoxTimeZone.MaxLength")));
            this.m_comboBoxTimeZone.Name = "m_comboBoxTimeZone";
            this.m_comboBoxTimeZone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxTimeZone.RightToLeft")));
            this.m_comboBoxTimeZone.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxTimeZone.Size")));
            this.m_comboBoxTimeZone.Sorted = true;
            this.m_comboBoxTimeZone.TabIndex = ((int)(resources.GetObject("m_comboBoxTimeZone.TabIndex")));
            this.m_comboBoxTimeZone.Text = resources.GetString("m_comboBoxTimeZone.Text");
            this.m_comboBoxTimeZone.Visible = ((bool)(resources.GetObject("m_comboBoxTimeZone.Visible")));
            this.m_comboBoxTimeZone.SelectedIndexChanged += new System.EventHandler(this.OnTimeZoneChanged);
            // 
            // m_labelTimeZone
            // 
            this.m_labelTimeZone.AccessibleDescription = resources.GetString("m_labelTimeZone.AccessibleDescription");
            this.m_labelTimeZone.AccessibleName = resources.GetString("m_labelTimeZone.AccessibleName");
            this.m_labelTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelTimeZone.Anchor")));
            this.m_labelTimeZone.AutoSize = ((bool)(resources.GetObject("m_labelTimeZone.AutoSize")));
            this.m_labelTimeZone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelTimeZone.Dock")));
            this.m_labelTimeZone.Enabled = ((bool)(resources.GetObject("m_labelTimeZone.Enabled")));
            this.m_labelTimeZone.Font = ((System.Drawing.Font)(resources.GetObject("m_labelTimeZone.Font")));
            this.m_labelTimeZone.Image = ((System.Drawing.Image)(resources.GetObject("m_labelTimeZone.Image")));
            this.m_labelTimeZone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTimeZone.ImageAlign")));
            this.m_labelTimeZone.ImageIndex = ((int)(resources.GetObject("m_labelTimeZone.ImageIndex")));
            this.m_labelTimeZone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelTimeZone.ImeMode")));
            this.m_labelTimeZone.Location = ((System.Drawing.Point)(resources.GetObject("m_labelTimeZone.Location")));
            this.m_labelTimeZone.Name = "m_labelTimeZone";
            this.m_labelTimeZone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelTimeZone.RightToLeft")));
            this.m_labelTimeZone.Size = ((System.Drawing.Size)(resources.GetObject("m_labelTimeZone.Size")));
            this.m_labelTimeZone.TabIndex = ((int)(resources.GetObject("m_labelTimeZone.TabIndex")));
            this.m_labelTimeZone.Text = resources.GetString("m_labelTimeZone.Text");
            this.m_labelTimeZone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTimeZone.TextAlign")));
            this.m_labelTimeZone.Visible = ((bool)(resources.GetObject("m_labelTimeZone.Visible")));
            // 
            // m_labelLanguage
            // 
            this.m_labelLanguage.AccessibleDescription = resources.GetString("m_labelLanguage.AccessibleDescription");
            this.m_labelLanguage.AccessibleName = resources.GetString("m_labelLanguage.AccessibleName");
            this.m_labelLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelLanguage.Anchor")));
            this.m_labelLanguage.AutoSize = ((bool)(resources.GetObject("m_labelLanguage.AutoSize")));
            this.m_labelLanguage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelLanguage.Dock")));
            this.m_labelLanguage.Enabled = ((bool)(resources.GetObject("m_labelLanguage.Enabled")));
            this.m_labelLanguage.Font = ((System.Drawing.Font)(resources.GetObject("m_labelLanguage.Font")));
            this.m_labelLanguage.Image = ((System.Drawing.Image)(resources.GetObject("m_labelLanguage.Image")));
            this.m_labelLanguage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelLanguage.ImageAlign")));
            this.m_labelLanguage.ImageIndex = ((int)(resources.GetObject("m_labelLanguage.ImageIndex")));
            this.m_labelLanguage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelLanguage.ImeMode")));
            this.m_labelLanguage.Location = ((System.Drawing.Point)(resources.GetObject("m_labelLanguage.Location")));
            this.m_labelLanguage.Name = "m_labelLanguage";
            this.m_labelLanguage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelLanguage.RightToLeft")));
            this.m_labelLanguage.Size = ((System.Drawing.Size)(resources.GetObject("m_labelLanguage.Size")));
            this.m_labelLanguage.TabIndex = ((int)(resources.GetObject("m_labelLanguage.TabIndex")));
            this.m_labelLanguage.Text = resources.GetString("m_labelLanguage.Text");
            this.m_labelLanguage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelLanguage.TextAlign")));
            this.m_labelLanguage.Visible = ((bool)(resources.GetObject("m_labelLanguage.Visible")));
            // 
            // m_comboBoxLanguage
            // 
            this.m_comboBoxLanguage.AccessibleDescription = resources.GetString("m_comboBoxLanguage.AccessibleDescription");
            this.m_comboBoxLanguage.AccessibleName = resources.GetString("m_comboBoxLanguage.AccessibleName");
            this.m_comboBoxLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxLanguage.Anchor")));
            this.m_comboBoxLanguage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxLanguage.BackgroundImage")));
            this.m_comboBoxLanguage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxLanguage.Dock")));
            this.m_comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxLanguage.Enabled = ((bool)(resources.GetObject("m_comboBoxLanguage.Enabled")));
            this.m_comboBoxLanguage.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxLanguage.Font")));
            this.m_comboBoxLanguage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxLanguage.ImeMode")));
            this.m_comboBoxLanguage.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxLanguage.IntegralHeight")));
            this.m_comboBoxLanguage.ItemHeight = ((int)(resources.GetObject("m_comboBoxLanguage.ItemHeight")));
            this.m_comboBoxLanguage.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxLanguage.Location")));
            this.m_comboBoxLanguage.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxLanguage.MaxDropDownItems")));
            this.m_comboBoxLanguage.MaxLength = ((int)(resources.GetObject("m_comboBoxLanguage.MaxLength")));
            this.m_comboBoxLanguage.Name = "m_comboBoxLanguage";
            this.m_comboBoxLanguage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxLanguage.RightToLeft")));
            this.m_comboBoxLanguage.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxLanguage.Size")));
            this.m_comboBoxLanguage.TabIndex = ((int)(resources.GetObject("m_comboBoxLanguage.TabIndex")));
            this.m_comboBoxLanguage.Text = resources.GetString("m_comboBoxLanguage.Text");
            this.m_comboBoxLanguage.Visible = ((bool)(resources.GetObject("m_comboBoxLanguage.Visible")));
            this.m_comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.OnLanguageChanged);
            // 
            // m_groupBoxEplsEnable
            // 
            this.m_groupBoxEplsEnable.AccessibleDescription = resources.GetString("m_groupBoxEplsEnable.AccessibleDescription");
            this.m_groupBoxEplsEnable.AccessibleName = resources.GetString("m_groupBoxEplsEnable.AccessibleName");
            this.m_groupBoxEplsEnable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxEplsEnable.Anchor")));
            this.m_groupBoxEplsEnable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxEplsEnable.BackgroundImage")));
            this.m_groupBoxEplsEnable.Controls.Add(this.m_lRedirectionHelp);
            this.m_groupBoxEplsEnable.Controls.Add(this.m_cbUseRedirection);
            this.m_groupBoxEplsEnable.Controls.Add(this.m_textBoxURLEpls);
            this.m_groupBoxEplsEnable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxEplsEnable.Dock")));
            this.m_groupBoxEplsEnable.Enabled = ((bool)(resources.GetObject("m_groupBoxEplsEnable.Enabled")));
            this.m_groupBoxEplsEnable.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxEplsEnable.Font")));
            this.m_groupBoxEplsEnable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxEplsEnable.ImeMode")));
            this.m_groupBoxEplsEnable.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxEplsEnable.Location")));
            this.m_groupBoxEplsEnable.Name = "m_groupBoxEplsEnable";
            this.m_groupBoxEplsEnable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxEplsEnable.RightToLeft")));
            this.m_groupBoxEplsEnable.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxEplsEnable.Size")));
            this.m_groupBoxEplsEnable.TabIndex = ((int)(resources.GetObject("m_groupBoxEplsEnable.TabIndex")));
            this.m_groupBoxEplsEnable.TabStop = false;
            this.m_groupBoxEplsEnable.Text = resources.GetString("m_groupBoxEplsEnable.Text");
            this.m_groupBoxEplsEnable.Visible = ((bool)(resources.GetObject("m_groupBoxEplsEnable.Visible")));
            // 
            // m_lRedirectionHelp
            // 
            this.m_lRedirectionHelp.AccessibleDescription = resources.GetString("m_lRedirectionHelp.AccessibleDescription");
            this.m_lRedirectionHelp.AccessibleName = resources.GetString("m_lRedirectionHelp.AccessibleName");
            this.m_lRedirectionHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lRedirectionHelp.Anchor")));
            this.m_lRedirectionHelp.AutoSize = ((bool)(resources.GetObject("m_lRedirectionHelp.AutoSize")));
            this.m_lRedirectionHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lRedirectionHelp.Dock")));
            this.m_lRedirectionHelp.Enabled = ((bool)(resources.GetObject("m_lRedirectionHelp.Enabled")));
            this.m_lRedirectionHelp.Font = ((System.Drawing.Font)(resources.GetObject("m_lRedirectionHelp.Font")));
            this.m_lRedirectionHelp.Image = ((System.Drawing.Image)(resources.GetObject("m_lRedirectionHelp.Image")));
            this.m_lRedirectionHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lRedirectionHelp.ImageAlign")));
            this.m_lRedirectionHelp.ImageIndex = ((int)(resources.GetObject("m_lRedirectionHelp.ImageIndex")));
            this.m_lRedirectionHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lRedirectionHelp.ImeMode")));
            this.m_lRedirectionHelp.Location = ((System.Drawing.Point)(resources.GetObject("m_lRedirectionHelp.Location")));
            this.m_lRedirectionHelp.Name = "m_lRedirectionHelp";
            this.m_lRedirectionHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lRedirectionHelp.RightToLeft")));
            this.m_lRedirectionHelp.Size = ((System.Drawing.Size)(resources.GetObject("m_lRedirectionHelp.Size")));
            this.m_lRedirectionHelp.TabIndex = ((int)(resources.GetObject("m_lRedirectionHelp.TabIndex")));
            this.m_lRedirectionHelp.Text = resources.GetString("m_lRedirectionHelp.Text");
            this.m_lRedirectionHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lRedirectionHelp.TextAlign")));
            this.m_lRedirectionHelp.Visible = ((bool)(resources.GetObject("m_lRedirectionHelp.Visible")));
            // 
            // m_cbUseRedirection
            // 
            this.m_cbUseRedirection.AccessibleDescription = resources.GetString("m_cbUseRedirection.AccessibleDescription");
            this.m_cbUseRedirection.AccessibleName = resources.GetString("m_cbUseRedirection.AccessibleName");
            this.m_cbUseRedirection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cbUseRedirection.Anchor")));
            this.m_cbUseRedirection.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_cbUseRedirection.Appearance")));
            this.m_cbUseRedirection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cbUseRedirection.BackgroundImage")));
            this.m_cbUseRedirection.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cbUseRedirection.CheckAlign")));
            this.m_cbUseRedirection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cbUseRedirection.Dock")));
            this.m_cbUseRedirection.Enabled = ((bool)(resources.GetObject("m_cbUseRedirection.Enabled")));
            this.m_cbUseRedirection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cbUseRedirection.FlatStyle")));
            this.m_cbUseRedirection.Font = ((System.Drawing.Font)(resources.GetObject("m_cbUseRedirection.Font")));
            this.m_cbUseRedirection.Image = ((System.Drawing.Image)(resources.GetObject("m_cbUseRedirection.Image")));
            this.m_cbUseRedirection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cbUseRedirection.ImageAlign")));
            this.m_cbUseRedirection.ImageIndex = ((int)(resources.GetObject("m_cbUseRedirection.ImageIndex")));
            this.m_cbUseRedirection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cbUseRedirection.ImeMode")));
            this.m_cbUseRedirection.Location = ((System.Drawing.Point)(resources.GetObject("m_cbUseRedirection.Location")));
            this.m_cbUseRedirection.Name = "m_cbUseRedirection";
            this.m_cbUseRedirection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cbUseRedirection.RightToLeft")));
            this.m_cbUseRedirection.Size = ((System.Drawing.Size)(resources.GetObject("m_cbUseRedirection.Size")));
            this.m_cbUseRedirection.TabIndex = ((int)(resources.GetObject("m_cbUseRedirection.TabIndex")));
            this.m_cbUseRedirection.Text = resources.GetString("m_cbUseRedirection.Text");
            this.m_cbUseRedirection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cbUseRedirection.TextAlign")));
            this.m_cbUseRedirection.Visible = ((bool)(resources.GetObject("m_cbUseRedirection.Visible")));
            this.m_cbUseRedirection.CheckedChanged += new System.EventHandler(this.OnEplsUseRedirectionChanged);
            // 
            // m_textBoxURLEpls
            // 
            this.m_textBoxURLEpls.AccessibleDescription = resources.GetString("m_textBoxURLEpls.AccessibleDescription");
            this.m_textBoxURLEpls.AccessibleName = resources.GetString("m_textBoxURLEpls.AccessibleName");
            this.m_textBoxURLEpls.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxURLEpls.Anchor")));
            this.m_textBoxURLEpls.AutoSize = ((bool)(resources.GetObject("m_textBoxURLEpls.AutoSize")));
            this.m_textBoxURLEpls.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxURLEpls.BackgroundImage")));
            this.m_textBoxURLEpls.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxURLEpls.Dock")));
            this.m_textBoxURLEpls.Enabled = ((bool)(resources.GetObject("m_textBoxURLEpls.Enabled")));
            this.m_textBoxURLEpls.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxURLEpls.Font")));
            this.m_textBoxURLEpls.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxURLEpls.ImeMode")));
            this.m_textBoxURLEpls.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxURLEpls.Location")));
            this.m_textBoxURLEpls.MaxLength = ((int)(resources.GetObject("m_textBoxURLEpls.MaxLength")));
            this.m_textBoxURLEpls.Multiline = ((bool)(resources.GetObject("m_textBoxURLEpls.Multiline")));
            this.m_textBoxURLEpls.Name = "m_textBoxURLEpls";
            this.m_textBoxURLEpls.PasswordChar = ((char)(resources.GetObject("m_textBoxURLEpls.PasswordChar")));
            this.m_textBoxURLEpls.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxURLEpls.RightToLeft")));
            this.m_textBoxURLEpls.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxURLEpls.ScrollBars")));
            this.m_textBoxURLEpls.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxURLEpls.Size")));
            this.m_textBoxURLEpls.TabIndex = ((int)(resources.GetObject("m_textBoxURLEpls.TabIndex")));
            this.m_textBoxURLEpls.Text = resources.GetString("m_textBoxURLEpls.Text");
            this.m_textBoxURLEpls.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxURLEpls.TextAlign")));
            this.m_textBoxURLEpls.Visible = ((bool)(resources.GetObject("m_textBoxURLEpls.Visible")));
            this.m_textBoxURLEpls.WordWrap = ((bool)(resources.GetObject("m_textBoxURLEpls.WordWrap")));
            this.m_textBoxURLEpls.TextChanged += new System.EventHandler(this.OnEplsUrlTextChanged);
            // 
            // m_buttonActivatePen
            // 
            this.m_buttonActivatePen.AccessibleDescription = resources.GetString("m_buttonActivatePen.AccessibleDescription");
            this.m_buttonActivatePen.AccessibleName = resources.GetString("m_buttonActivatePen.AccessibleName");
            this.m_buttonActivatePen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonActivatePen.Anchor")));
            this.m_buttonActivatePen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonActivatePen.BackgroundImage")));
            this.m_buttonActivatePen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonActivatePen.Dock")));
            this.m_buttonActivatePen.Enabled = ((bool)(resources.GetObject("m_buttonActivatePen.Enabled")));
            this.m_buttonActivatePen.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonActivatePen.FlatStyle")));
            this.m_buttonActivatePen.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonActivatePen.Font")));
            this.m_buttonActivatePen.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonActivatePen.Image")));
            this.m_buttonActivatePen.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonActivatePen.ImageAlign")));
            this.m_buttonActivatePen.ImageIndex = ((int)(resources.GetObject("m_buttonActivatePen.ImageIndex")));
            this.m_buttonActivatePen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonActivatePen.ImeMode")));
            this.m_buttonActivatePen.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonActivatePen.Location")));
            this.m_buttonActivatePen.Name = "m_buttonActivatePen";
            this.m_buttonActivatePen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonActivatePen.RightToLeft")));
            this.m_buttonActivatePen.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonActivatePen.Size")));
            this.m_buttonActivatePen.TabIndex = ((int)(resources.GetObject("m_buttonActivatePen.TabIndex")));
            this.m_buttonActivatePen.Text = resources.GetString("m_buttonActivatePen.Text");
            this.m_buttonActivatePen.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonActivatePen.TextAlign")));
            this.m_buttonActivatePen.Visible = ((bool)(resources.GetObject("m_buttonActivatePen.Visible")));
            this.m_buttonActivatePen.Click += new System.EventHandler(this.OnActivatePen);
            // 
            // m_helpLinkLabel
            // 
            this.m_helpLinkLabel.AccessibleDescription = resources.GetString("m_helpLinkLabel.AccessibleDescription");
            this.m_helpLinkLabel.AccessibleName = resources.GetString("m_helpLinkLabel.AccessibleName");
            this.m_helpLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_helpLinkLabel.Anchor")));
            this.m_helpLinkLabel.AutoSize = ((bool)(resources.GetObject("m_helpLinkLabel.AutoSize")));
            this.m_helpLinkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_helpLinkLabel.Dock")));
            this.m_helpLinkLabel.Enabled = ((bool)(resources.GetObject("m_helpLinkLabel.Enabled")));
            this.m_helpLinkLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_helpLinkLabel.Font")));
            this.m_helpLinkLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_helpLinkLabel.Image")));
            this.m_helpLinkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_helpLinkLabel.ImageAlign")));
            this.m_helpLinkLabel.ImageIndex = ((int)(resources.GetObject("m_helpLinkLabel.ImageIndex")));
            this.m_helpLinkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_helpLinkLabel.ImeMode")));
            this.m_helpLinkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_helpLinkLabel.LinkArea")));
            this.m_helpLinkLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_helpLinkLabel.Location")));
            this.m_helpLinkLabel.Name = "m_helpLinkLabel";
            this.m_helpLinkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_helpLinkLabel.RightToLeft")));
            this.m_helpLinkLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_helpLinkLabel.Size")));
            this.m_helpLinkLabel.TabIndex = ((int)(resources.GetObject("m_helpLinkLabel.TabIndex")));
            this.m_helpLinkLabel.Text = resources.GetString("m_helpLinkLabel.Text");
            this.m_helpLinkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_helpLinkLabel.TextAlign")));
            this.m_helpLinkLabel.Visible = ((bool)(resources.GetObject("m_helpLinkLabel.Visible")));
            this.m_helpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnHelp);
            // 
            // m_groupBoxPenActivation
            // 
            this.m_groupBoxPenActivation.AccessibleDescription = resources.GetString("m_groupBoxPenActivation.AccessibleDescription");
            this.m_groupBoxPenActivation.AccessibleName = resources.GetString("m_groupBoxPenActivation.AccessibleName");
            this.m_groupBoxPenActivation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxPenActivation.Anchor")));
            this.m_groupBoxPenActivation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxPenActivation.BackgroundImage")));
            this.m_groupBoxPenActivation.Controls.Add(this.m_lActivationHelp);
            this.m_groupBoxPenActivation.Controls.Add(this.m_buttonActivatePen);
            this.m_groupBoxPenActivation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxPenActivation.Dock")));
            this.m_groupBoxPenActivation.Enabled = ((bool)(resources.GetObject("m_groupBoxPenActivation.Enabled")));
            this.m_groupBoxPenActivation.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxPenActivation.Font")));
            this.m_groupBoxPenActivation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxPenActivation.ImeMode")));
            this.m_groupBoxPenActivation.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxPenActivation.Location")));
            this.m_groupBoxPenActivation.Name = "m_groupBoxPenActivation";
            this.m_groupBoxPenActivation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxPenActivation.RightToLeft")));
            this.m_groupBoxPenActivation.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxPenActivation.Size")));
            this.m_groupBoxPenActivation.TabIndex = ((int)(resources.GetObject("m_groupBoxPenActivation.TabIndex")));
            this.m_groupBoxPenActivation.TabStop = false;
            this.m_groupBoxPenActivation.Text = resources.GetString("m_groupBoxPenActivation.Text");
            this.m_groupBoxPenActivation.Visible = ((bool)(resources.GetObject("m_groupBoxPenActivation.Visible")));
            // 
            // m_lActivationHelp
            // 
            this.m_lActivationHelp.AccessibleDescription = resources.GetString("m_lActivationHelp.AccessibleDescription");
            this.m_lActivationHelp.AccessibleName = resources.GetString("m_lActivationHelp.AccessibleName");
            this.m_lActivationHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lActivationHelp.Anchor")));
            this.m_lActivationHelp.AutoSize = ((bool)(resources.GetObject("m_lActivationHelp.AutoSize")));
            this.m_lActivationHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lActivationHelp.Dock")));
            this.m_lActivationHelp.Enabled = ((bool)(resources.GetObject("m_lActivationHelp.Enabled")));
            this.m_lActivationHelp.Font = ((System.Drawing.Font)(resources.GetObject("m_lActivationHelp.Font")));
            this.m_lActivationHelp.Image = ((System.Drawing.Image)(resources.GetObject("m_lActivationHelp.Image")));
            this.m_lActivationHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lActivationHelp.ImageAlign")));
            this.m_lActivationHelp.ImageIndex = ((int)(resources.GetObject("m_lActivationHelp.ImageIndex")));
            this.m_lActivationHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lActivationHelp.ImeMode")));
            this.m_lActivationHelp.Location = ((System.Drawing.Point)(resources.GetObject("m_lActivationHelp.Location")));
            this.m_lActivationHelp.Name = "m_lActivationHelp";
            this.m_lActivationHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lActivationHelp.RightToLeft")));
            this.m_lActivationHelp.Size = ((System.Drawing.Size)(resources.GetObject("m_lActivationHelp.Size")));
            this.m_lActivationHelp.TabIndex = ((int)(resources.GetObject("m_lActivationHelp.TabIndex")));
            this.m_lActivationHelp.Text = resources.GetString("m_lActivationHelp.Text");
            this.m_lActivationHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lActivationHelp.TextAlign")));
            this.m_lActivationHelp.Visible = ((bool)(resources.GetObject("m_lActivationHelp.Visible")));
            // 
            // EnterpriseService
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_groupBoxPenActivation);
            this.Controls.Add(this.m_helpLinkLabel);
            this.Controls.Add(this.m_groupBoxEplsEnable);
            this.Controls.Add(this.m_groupBoxSettings);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "EnterpriseService";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_groupBoxSettings.ResumeLayout(false);
            this.m_groupBoxEplsEnable.ResumeLayout(false);
            this.m_groupBoxPenActivation.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code



        /// <summary>
        /// Set the Pane-descriptor to allow catch events.
        /// </summary>
        public PenSettingsEvent ActivePenSettingsEvent
        {
            set
            {
                // Handlers are attached only for a non-null object. Assigning null stores null and
                // leaves dirty tracking inactive.
                m_penSettingsEvent = value;
                if (m_penSettingsEvent != null)
                {
                    m_penSettingsEvent.LoadPenSelection += new LoadPenHandler(OnLoadPenSelection);
                    m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);
                    m_penSettingsEvent.EnableControls += new PenHandler(OnEnableControls);
                    m_penSettingsEvent.DisableControls += new PenHandler(OnDisableControls);
                    m_penSettingsEvent.ClearSelection += new Calbelia.Delegates.Void(OnClearSelection);
                }
            }
        }
        #endregion Method implementation



        #region Events

        /// <summary>
        /// Change the state of the Url textbox where the new EPLS redirection URL is placed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEplsUseRedirectionChanged(object sender, EventArgs e)
        {
            // The textbox is editable only while redirection is checked. Turning redirection on
            // moves the focus there and selects the text so it can be typed over at once.
            bool eplsRedirectionEnabled = m_cbUseRedirection.Checked;
            m_textBoxURLEpls.Enabled = eplsRedirectionEnabled;
            if (eplsRedirectionEnabled)
            {
                m_textBoxURLEpls.Focus();
                m_textBoxURLEpls.SelectAll();
            }
            // Redirection is an engine-wide setting, so it raises the global dirty flag, not the
            // pen flag.
            OnGlobalValuesUpdated();
        }

        /// <summary>
        /// Indicates that a change was occurs inside the Url textbox of the Enterprise Gateway redirection.
        /// </summary>
        private void OnEplsUrlTextChanged(object sender, EventArgs e)
        {
            OnGlobalValuesUpdated();
        }

        /// <summary>
        /// Indicates that a change was occurs in the Time Zone related data.
        /// </summary>
        private void OnTimeZoneChanged(object sender, EventArgs e)
        {
            // Time zone and language belong to the selected pen, so these edits raise the pen
            // dirty flag.
            OnPenValuesUpdated();
        }

        /// <summary>
        /// Indicates that a change was occurs in the Language related data.
        /// </summary>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            OnPenValuesUpdated();
        }

        /// <summary>
        /// Get the Activation data. Used for two cases, to activate the pen or to do the authentication process when needed.
        /// </summary>
        /// <param name="authenticationOnly">A boolean to indicate what type of dialog need to be shown.</param>
        /// <returns>The result of the operation.</returns>
        private bool GetActivationData(bool authenticationOnly)
        {
            System.Windows.Forms.DialogResult dlgResult;
            // authenticationOnly picks the credentials-only form of the dialog. The dialog writes
            // its input into m_penActivationData, and the using block disposes it before the
            // refresh below.
            using (ActivationDialog dlg = new ActivationDialog(m_pen, m_penActivationData, authenticationOnly))
            {
                dlgResult = dlg.ShowDialog();
            }

            // Refresh all main form to the case that a theme is applied
            Control parent = this;
            // Climbs to the top-level control so that the whole window repaints after the modal
            // dialog closes.
            while (parent.Parent != null)
            {
                parent = parent.Parent;
            }
            parent.Refresh();

            // Any result other than OK, such as a cancel, counts as failure and stops activation.
            return dlgResult == DialogResult.OK;
        }

        /// <summary>
        /// Do the activation process of the pen in Enterprise Gateway when needed.
        /// </summary>
        private void OnActivatePen(object sender, EventArgs e)
        {
            // If the user cancels the first dialog, nothing is contacted.
            if (!GetActivationData(false))
            {
                return;
            }

            try
            {
                // Get Fuji
                Cursor = Cursors.WaitCursor;

                bool connectionSucceeded;
                // If the support query throws, it reports a failed connection, so the user sees
                // the connection error rather than the not-supported message.
                if (!PnpActivationSupported(m_penActivationData.EplsUrl, out connectionSucceeded))
                {
                    if (!connectionSucceeded)
                    {
                        MessageBox.Show(Resources.ConnectionToEplsFailed, Resources.ErrorCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(Resources.PnpActivationNotSupported, Resources.ErrorCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                // Check if fuji already activated.
                if (IsPenActivated(m_pen))
                {
                    // A pen that no longer needs activation is only reported, and no activation is
                    // started.
                    MessageBox.Show(Resources.PenActivationInformation, Resources.InfoCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                // When credentials were given in the first dialog, the result of
                // StartEplsActivation is not needed and activation completes with those
                // credentials.
                if (m_penActivationData.UseAuthentication)
                {
                    m_pen.StartEplsActivation();
                    m_pen.CompleteEplsActivation(m_penActivationData.UserName, m_penActivationData.Password);
                }
                else 
                {
                    // Here the start call reports whether the gateway requires credentials before
                    // activation can complete.
                    bool needCredentials = m_pen.StartEplsActivation();
                    if (needCredentials)
                    {
                        //The EPLS need a username and password to complete the activation. So 
                        //the process wait for the user to insert credentials to try to complete the
                        //process.
                        MessageBox.Show(Resources.UserAuthenticationNeeded, Resources.UserAuthenticationNeededCaption,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Asks only for credentials and keeps the URL already in
                        // m_penActivationData. On cancel, the finally block still restores the
                        // cursor.
                        if (!GetActivationData(true))
                        {
                            return;
                        }

                        // The wait cursor is set again before the blocking completion call that
                        // follows the message box and the dialog.
                        Cursor = Cursors.WaitCursor;
                        m_pen.CompleteEplsActivation(m_penActivationData.UserName, m_penActivationData.Password);
                    }
                    else
                    {
                        m_pen.CompleteEplsActivation();
                    }
                }

                // Success is judged by asking the pen again whether it still needs activation, not
                // by what the completion call returns.
                if (IsPenActivated(m_pen))
                {
                    // Get EPLS info.
                    string eplsInfo = string.Empty;
                    try
                    {
                        // Failing to read the gateway details does not undo the activation. The
                        // catch below logs a warning and shows the same success text with
                        // placeholders.
                        IEplsInfo info = m_pen.GetEplsInfo(m_penActivationData.EplsUrl);
                        eplsInfo = Resources.InfoMessageRegistrationSucceeded + Environment.NewLine + Environment.NewLine +
                                    string.Format(Resources.EplsName, info.Name) + Environment.NewLine +
                                    string.Format(Resources.EplsId, info.Id) + Environment.NewLine +
                                    string.Format(Resources.EplsVersion, info.Version) + Environment.NewLine +
                                    string.Format(Resources.EplsUrl, info.HostUrl);
                    }
                    catch (Exception ex) {
                        Log.Warning("Not possible to get information from EPLS (url: {0}) just after successfull pen activation. Cause: {1}",
                            m_penActivationData.EplsUrl, ex.Message);
                        // If it is not possible to get information of the EPLS just after successfull activation it is not a problem.
                        eplsInfo = Resources.InfoMessageRegistrationSucceeded + System.Environment.NewLine + System.Environment.NewLine +
                                    string.Format(Resources.EplsName, Resources.EplsInfoNotFound) + Environment.NewLine +
                                    string.Format(Resources.EplsId, Resources.EplsInfoNotFound) + Environment.NewLine +
                                    string.Format(Resources.EplsVersion, Resources.EplsInfoNotFound) + Environment.NewLine +
                                    string.Format(Resources.EplsUrl, Resources.EplsInfoNotFound);
                    }
                    MessageBox.Show(eplsInfo, Resources.InfoCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Error message
                    MessageBox.Show(Resources.ErrorMessageRegistrationFailed, Resources.ErrorCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
                // Error message
                MessageBox.Show(Resources.ErrorMessageRegistrationFailed, Resources.ErrorCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns and the
                // failure paths.
                Cursor = Cursors.Default;
            }
        }
        #endregion Events



        #region Events from PenSettings

        /// <summary>
        /// Loads the values from the pen to be shown, if these values were changed.
        /// </summary>
        /// <param name="pen">The pen selected.</param>
        /// <param name="overloadPenEditedData">True if the edited pen data should be overwritten.</param>
        private void OnLoadPenSelection(IPen pen, bool overloadPenEditedData)
        {
            try
            {
                // Setting the combo boxes below raises their change events, and this flag keeps
                // those events from marking the data dirty.
                m_isInitializing = true;
                m_pen = pen;

                // Reloads only when the caller forces it or there are no unsaved edits, so a plain
                // reselection keeps pending changes.
                if (overloadPenEditedData || !m_dataDirty)
                {
                    Exception ex = null;
                    IUserData userData = m_pen.UserData;
                    TimeZoneLocked = userData.TimezoneLocked;
                    // Time zone and language are read separately, so a failure in one still lets
                    // the other load. The failing field is cleared.
                    try
                    {
                        TimeZone = userData.Timezone;
                    }
                    catch (Exception e)
                    {
                        TimeZone = 32767;
                        ex = e;
                    }

                    FeedbackLanguageLocked = userData.FeedbackLanguageLocked;
                    try
                    {
                        FeedbackLanguage = userData.FeedbackLanguage;
                    }
                    catch (Exception e)
                    {
                        FeedbackLanguage = null;
                        ex = e;
                    }

                    // If both reads failed, ex holds the language error. It is rethrown here so
                    // the general catch below logs it.
                    if (ex != null)
                    {
                        throw ex;
                    }
                }
            }
            catch (PenNotAvailableException) { } // do nothing
            catch (Exception ex)
            {
                // Any pen that is not available is ignored. Other errors are logged with their
                // stack trace, and nothing is shown to the user.
                string message = "Calbelia.Pen.PenSettings.EnterpriseServices.OnLoadPenSelection: " + ex.Message + Environment.NewLine + ex.StackTrace;
                new Log().Error(message);
            }
            finally
            {
                m_isInitializing = false;
            }

            // Repaints whether or not the values were reloaded.
            Refresh();
        }

        /// <summary>
        /// Applies the changes made to the pen if a policy activation are possible to do.
        /// </summary>
        /// <param name="pen">The pen selected.</param>
        private void OnApplyPenSelection(IPen pen)
        {
            // Nothing is written, not even the global settings, unless an edit was recorded since
            // the last load or apply.
            if (m_dataDirty)
            {
                // Check if it have some change of the local data of the PC.

                IEngine engine = DeviceEngine.Instance;
                object of = engine.PenManager;

                if (this.EplsRedirectionEnabled)
                {
                    // Apply Enterprise Gateway settings.

                    // Check the value of the textbox if it has the right syntax as an URL.
                    bool ok = CheckUrl(this.EplsUrl);

                    // An invalid URL brings this page to the front, shows the error and throws.
                    // This only works when the control sits directly in a TabPage inside a
                    // TabControl. Because m_dataDirty stays set, a later apply tries again.
                    if (!ok)
                    {
                        // If an error are detected show a Message informing of the error and then exit this function.
                        TabPage page = (TabPage)Parent;
                        TabControl tabControl = (TabControl)page.Parent;
                        tabControl.SelectedTab = page;

                        m_textBoxURLEpls.Focus();
                        m_textBoxURLEpls.SelectAll();
                        MessageBox.Show(Resources.UrlSyntaxNotOkText, Resources.UrlSyntaxNotOkCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Sets the host's global dirty flag again so the rejected change is still
                        // pending after the host handles the exception.
                        OnGlobalValuesUpdated();
                        throw new RedirectionURLException();
                    }
                    // In the case there is not any error found, the program continue with the saving of the values.
                    engine.EnableEplsRedirection = this.EplsRedirectionEnabled;
                    // Enabling redirection always switches the engine to version 1.x activation as
                    // well.
                    engine.UseEpls1xActivation = true;

                    engine.EplsHost = this.EplsUrl;
                }
                else
                {
                    // Disable Enterprise Gateway. This field is only set if it exist
                    engine.EnableEplsRedirection = this.EplsRedirectionEnabled;
                    // When redirection is off, a non-empty URL keeps the engine's stored host
                    // unchanged. The host is cleared only when the textbox is empty.
                    if (this.EplsUrl.Equals(string.Empty))
                    {
                        engine.EplsHost = string.Empty;
                    }
                }

                // Apply Fuji settings.
                if (pen != null && pen.HasNetworkServiceSupport)
                {
                    // The pen's user data is read, changed and assigned back as a whole.
                    // Control.Enabled reads false when the group box is disabled, so values that
                    // are locked or disabled through OnDisableControls are not written.
                    IUserData userData = pen.UserData;
                    if (m_comboBoxTimeZone.Enabled) userData.Timezone = this.TimeZone;
                    if (m_comboBoxLanguage.Enabled) userData.FeedbackLanguage = this.FeedbackLanguage;
                    pen.UserData = userData;
                }

                // Reached only when nothing above threw, so a failed apply leaves the data dirty.
                m_dataDirty = false;
            }
        }

        /// <summary>
        /// Check if the URL of the Enterprise Gateway has a right syntax. This method is
        /// only for Epls version 1.x.
        /// </summary>
        /// <param name="url">A string representing the URL of the Enterprise Gateway.</param>
        /// <returns>Result of the check.</returns>
        private bool CheckUrl(string url)
        {
            // Regular expr simple which allow any char inside an inserting text with length of 1.
            string urlCheckPattern = @"^.+$";
            // This pattern accepts any non-empty single-line text. For example, "" fails,
            // "gateway" passes, and "a\nb" fails because '.' does not match a newline.
            Regex regex = new Regex(urlCheckPattern);
            return regex.IsMatch(url);
        }

        /// <summary>
        /// Enable the controls depending any pen.
        /// </summary>
        /// <param name="pen">A pen representing the pen associated to the menu.</param>
        private void OnEnableControls(IPen pen)
        {
            try
            {
                // Controls are enabled only for pens with network service support. For other pens
                // they keep their current state rather than being disabled.
                if (pen.HasNetworkServiceSupport)
                {
                    m_groupBoxSettings.Enabled = true;
                    m_buttonActivatePen.Enabled = true;
                }
            }
            catch (PenNotAvailableException) { } // do nothing
        }

        /// <summary>
        /// Disable the controls depending any pen.
        /// </summary>
        /// <param name="pen">A pen representing the pen associated to the menu.</param>
        private void OnDisableControls(IPen pen)
        {
            // Disables the pen-dependent controls whatever pen is passed. The redirection group
            // stays usable.
            m_groupBoxSettings.Enabled = false;
            m_buttonActivatePen.Enabled = false;
        }

        /// <summary>
        /// Set the controls to the initial value state.
        /// </summary>
        private void OnClearSelection()
        {
            try
            {
                m_isInitializing = true;
                // Clearing raises SelectedIndexChanged, which is ignored here. The redirection
                // controls and m_dataDirty are left as they are.
                m_comboBoxLanguage.SelectedIndex = -1;
                m_comboBoxTimeZone.SelectedIndex = -1;
            }
            finally
            {
                m_isInitializing = false;
            }
        }
        #endregion Events from PenSettings



        #region Help Request

        /// <summary>
        /// Open the Help window when the help link is activate.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHelp(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed topic inside the configured help file.
            System.Windows.Forms.Help.ShowHelp(this, Calbelia.Pen.Configuration.HelpFilePath, "/html/internet_and_net_serv_ov.htm");
        }

        #endregion Help Request



        #region Private methods

        /// <summary>
        /// Checks if it is possible to activate a pen with Pnp.
        /// </summary>
        /// <param name="eplsUrl">The Url where the EPLS is placed.</param>
        /// <returns>True if it is possible.</returns>
        private bool PnpActivationSupported(string eplsUrl, out bool connectionSucceeded)
        {
            try
            {
                // Any exception is treated as an unreachable gateway. OnActivatePen then shows the
                // connection-failed message.
                return m_pen.EplsActivationSupported(eplsUrl, out connectionSucceeded);
            }
            catch
            {
                connectionSucceeded = false;
                return false;
            }
        }

        /// <summary>
        /// Checks if a pen is activated.
        /// </summary>
        /// <param name="pen">The pen object to check.</param>
        /// <returns>True if the pen is activated.</returns>
        private bool IsPenActivated(IPen pen)
        {
            bool isActivated = false;

            try
            {
                if (pen != null)
                {
                    // A pen counts as activated once it no longer needs activation. A null pen, or
                    // any exception while querying, gives false.
                    isActivated = !pen.EplsActivationNeeded;
                }
            }
            catch
            {
                isActivated = false;
            }

            return isActivated;
        }

        /// <summary>
        /// Change the state of the values updated of the pen.
        /// </summary>
        private void OnPenValuesUpdated()
        {
            // Pen-level edits, meaning time zone and language, set the host's pen dirty flag.
            if (!m_isInitializing && m_penSettingsEvent != null)
            {
                m_dataDirty = true;
                m_penSettingsEvent.IsPenDataDirty = true;
            }
        }

        /// <summary>
        /// Change the state of the global values updated.
        /// </summary>
        private void OnGlobalValuesUpdated()
        {
            // Engine-level edits, meaning redirection and the URL, set the host's global dirty
            // flag.
            if (!m_isInitializing && m_penSettingsEvent != null)
            {
                m_dataDirty = true;
                m_penSettingsEvent.IsGlobalDataDirty = true;
            }
        }

        /// <summary>
        /// Change the layout and text fields to meet the actual language selected, related only
        /// the activation panel.
        /// </summary>
        private void InitializeComponentBrand()
        {
            Calbelia.Resources.IResourceTable rm = Resources.Manager;
            // The visibility of the activation group comes from the branding resource table, which
            // overrides the value the designer loaded.
            m_groupBoxPenActivation.Visible = (bool)rm.GetObject("m_groupBoxPenActivation.Visible");
        }

        /// <summary>
        /// Translate and adapt the Help link to open the right help page.
        /// </summary>
        private void InitializeHelpLink()
        {
            string labelText = m_helpLinkLabel.Text;

            if (System.IO.File.Exists(Calbelia.Pen.Configuration.HelpFilePath))
            {
                // The label marks its link with two '#' characters. For "See #help# now", start is
                // 4, the last '#' is at 9, and the length is 9 - 4 - 1 = 4, so after both markers
                // are removed the link covers "help".
                int linkStartIndex = labelText.IndexOf("#");
                int linkLength = labelText.LastIndexOf("#") - linkStartIndex - 1;

                // With only one '#' the length is negative, and a '#' at position 0 is not linked
                // either. In both cases the designer's LinkArea is kept.
                if (linkLength > 0 && linkStartIndex > 0)
                {
                    m_helpLinkLabel.LinkArea = new LinkArea(linkStartIndex, linkLength);
                }
            }
            // The markers are removed even when the help file is missing, so the text never shows
            // them.
            m_helpLinkLabel.Text = labelText.Replace("#", "");
        }
        #endregion Private methods
    }
}
