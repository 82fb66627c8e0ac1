/*
 * Provides the enterprise service settings page: time zone and feedback language boxes filled from
 * resource keys, a redirection checkbox with its host URL box, and a pen activation button. Once
 * ActivePenSettingsEvent is set, the page follows that event object's load, apply, enable, disable
 * and clear events. User edits go through OnValuesUpdated, which sets m_dataDirty and reports it
 * unless m_isInitializing is set. OnApplyPenSelection then writes the redirection settings to the
 * device manager, and the time zone and language to the pen's user data. Activation runs through
 * ActivationDialog and the pen's StartEplsActivation and CompleteEplsActivation calls.
 */
namespace Calbelia.Pen.Settings
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;
	using Calbelia.Delegates;
	using Calbelia.Pen.Device;
	using LplsLib;
	using Calbelia.Diagnostics.Log;

	public class EnterpriseService : UserControl
	{
		private bool EplsRedirectionEnabled
		{
			// The getter also syncs the URL box's Enabled state to the checkbox, so reading this
			// property has a UI side effect.
			get
			{
				bool bEnabled = m_cbUseRedirection.Checked;

				m_textBoxURLEpls.Enabled = bEnabled;

				return bEnabled;

			}
			// Setting Checked raises CheckedChanged when the value changes, which reaches
			// OnEplsUseRedirectionChanged and marks the page dirty unless m_isInitializing is set.
			set 
			{
				m_textBoxURLEpls.Enabled = value;
				m_cbUseRedirection.Checked = value;
			}
		}
		private string EplsUrl
		{
			get
			{
				return m_textBoxURLEpls.Text;
			}
			// Changing Text raises TextChanged and so marks the page dirty, which is why the
			// constructor assigns this only while m_isInitializing is true.
			set 
			{
				m_textBoxURLEpls.Text = value;
			}

		}
		private short TimeZone
		{
			get
			{
				// Reverse lookup from the shown display text to its resource key suffix. A key
				// "TimeZone:60" with a matching text returns 60; with no selection the result is
				// 0x7fff, the "no time zone" value.
				foreach (string key in m_timeZone.Keys) 
				{
					// Matching is by display text, so if two keys share a text, the one Hashtable
					// enumeration reaches first is returned.
					if (m_timeZone[key].Equals(m_comboBoxTimeZone.Text)) 
					{
						// The key is the suffix stored by the constructor, so it must be a number
						// within short range for this conversion to succeed.
						return Convert.ToInt16(key);					
					}
				}			
				return 0x7fff;
			}
			set 
			{
				if (value != 0x7fff) 
				{
					// m_timeZone is keyed by value.ToString(), so a value with no entry gives a
					// null lookup and IndexOf returns -1, which clears the selection.
					m_comboBoxTimeZone.SelectedIndex = (int) m_comboBoxTimeZone.Items.IndexOf(m_timeZone[value.ToString()]);

				} 
				else 
				{
					m_comboBoxTimeZone.SelectedIndex = -1;
				}
			}
		}
		private string FeedbackLanguage
		{
			get
			{
				string feedbackLanguage = String.Empty;
				// Returns the full resource key of the selected language, or an empty string if
				// nothing matches; the setter expects that same key.
				foreach (string key in m_language.Keys) 
				{
					if (m_comboBoxLanguage.Text.Equals(m_language[key])) 
					{
						feedbackLanguage = key;
						break;
					}
				}
				return feedbackLanguage;
			}
			set 
			{
				if (value != null) 
				{
					// The value is a full resource key such as the getter returns; its display
					// text is looked up, and a text not among the items gives -1, which clears the
					// selection.
					m_comboBoxLanguage.SelectedIndex = m_comboBoxLanguage.Items.IndexOf(Resources.Manager.GetString(value));
				} 
				else 
				{
					m_comboBoxLanguage.SelectedIndex = -1;
				}
			}
		}
		/// <summary>
		/// Write-only: a locked value only disables the box, and the loaded value still shows.
		/// </summary>
		private bool TimeZoneLocked 
		{
			set 
			{
				m_comboBoxTimeZone.Enabled = !value;
			}
		}
		private bool FeedbackLanguageLocked 
		{
			set 
			{
				m_comboBoxLanguage.Enabled = !value;
			}
		}
		/// <summary>
		/// Setting null stops OnValuesUpdated from reporting changes, but handlers added to an
		/// earlier event object stay attached to it.
		/// </summary>
		public PenSettingsEvent ActivePenSettingsEvent 
		{
			set 
			{
				m_penSettingsEvent = value;
				/// add pen event
				if(m_penSettingsEvent != null) 
				{
					// Handlers are added each time this is set and never removed; setting the same
					// event twice subscribes twice.
					m_penSettingsEvent.LoadPenSelection += new PenHandler(OnLoadPenSelection);
					m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);
					m_penSettingsEvent.EnableControls += new PenHandler(OnEnableControls);
					m_penSettingsEvent.DisableControls += new PenHandler(OnDisableControls);
					m_penSettingsEvent.ClearSelection += new Calbelia.Delegates.Void(OnClearSelection);
				}
			}
		}

		private System.ComponentModel.IContainer components;

        private GroupBox m_groupBoxSettings;
        private Label m_labelTimeZone;
        private Label m_labelLanguage;
        private ComboBox m_comboBoxTimeZone;
        private ComboBox m_comboBoxLanguage;
		private GroupBox m_groupBoxEplsEnable;
		private LinkLabel m_helpLinkLabel;
		private TextBox m_textBoxURLEpls;
		private CheckBox m_cbUseRedirection;
		private GroupBox m_groupBoxPenActivation;
		private Button m_buttonActivatePen;
		private Label m_lRedirectionHelp;
		private Label m_lActivationHelp;

		private PenSettingsEvent m_penSettingsEvent = null;
		/// <summary>
		/// Maps each full "Language" resource key to its display text.
		/// </summary>
		private Hashtable m_language = new Hashtable();
		/// <summary>
		/// Maps the part of each "TimeZone" key after its last ':' to its display text.
		/// </summary>
		private Hashtable m_timeZone = new Hashtable();
		private static Log Log = new Log();

		/// <summary>
		/// Created on first use and then reused, so its URL and SSL choices carry over between
		/// clicks.
		/// </summary>
		private ActivationDialog m_activationDlg = null;
		/// <summary>
		/// Set by OnLoadPenSelection, even for a null or locked pen, and used by the activation
		/// steps.
		/// </summary>
		private IPen m_pen = null;
		/// <summary>
		/// Set by OnValuesUpdated and cleared only when OnApplyPenSelection finishes writing.
		/// </summary>
		private bool m_dataDirty = false;
		private bool m_isInitializing = false;

		public EnterpriseService()
		{
			this.InitializeComponent();

			// Place brand handling below InitializeComponent and outside of try/finally block
			InitializeComponentBrand();

			try 
			{
				// Set during construction so that the initial redirection and URL values do not
				// raise dirty notifications.
				m_isInitializing = true;

				// Hashtable.Add throws on a duplicate key, so two time zone keys ending in the
				// same suffix stop construction. A key without ':' gives LastIndexOf -1 and is
				// stored whole.
				IEnumerator keys = Resources.Manager.GetKeys("TimeZone").GetEnumerator();
				while (keys.MoveNext()) 
				{
					string key = keys.Current.ToString();
					string data = Resources.Manager.GetString(key);
					// Only the part after the last ':' becomes the key, so the TimeZone getter can
					// convert it back to a short.
					m_timeZone.Add(key.Substring(key.LastIndexOf(":") + 1), data);
					// The box is sorted, so item order follows display text; the properties match
					// by text and never by index.
					m_comboBoxTimeZone.Items.Add(data);
				}

				keys = Resources.Manager.GetKeys("Language").GetEnumerator();
				while (keys.MoveNext()) 
				{
					string data = Resources.Manager.GetString(keys.Current.ToString());
					m_language.Add(keys.Current.ToString(), data);
					m_comboBoxLanguage.Items.Add(data);
				}

				InitializeHelpLink();

				// Both values come from the device manager and are assigned inside the
				// m_isInitializing guard, so the change events they raise do not mark the page
				// dirty.
				EplsRedirectionEnabled = DeviceEngine.Instance.Manager.EnableRedirection;
				EplsUrl = DeviceEngine.Instance.Manager.EplsHost;			
			
			} 
			finally 
			{
				m_isInitializing = false;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Each control takes its properties from this control's resources, and the handlers wired
		/// here are the event methods further down.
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

		#endregion

		/// <summary>
		/// Reads the activation group's visibility again from Resources.Manager, replacing the
		/// value the designer code set from the local resources.
		/// </summary>
		private void InitializeComponentBrand()
		{
			Calbelia.Resources.IResourceTable resources = Resources.Manager;
			m_groupBoxPenActivation.Visible = (bool)resources.GetObject("m_groupBoxPenActivation.Visible");			
		}

		private void InitializeHelpLink()
		{
			string linkText = m_helpLinkLabel.Text;
			// The '#' markers bound the link area only when the help file exists; they are always
			// stripped from the text. For "See #help# now", start is 4 and the length is 4.
			if(System.IO.File.Exists(Configuration.HelpFilePath))
			{
				int start = linkText.IndexOf("#");
				int length = linkText.LastIndexOf("#") - start - 1;
				// start > 0 ignores a marker in the first position and also the -1 returned when
				// no '#' is found.
				if(length > 0 && start > 0)
				{
					m_helpLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(start, length);
				}
			}
			m_helpLinkLabel.Text = linkText.Replace("#", "");
		}
		private void UpdatePenActivationButton(IPen pen)
		{
			// Activation is offered only for a pen that is present and unlocked.
			m_buttonActivatePen.Enabled = ((pen != null) && (pen.IsUnlocked));
		}
		/// <summary>
		/// If m_pen is null the resulting exception is caught as well, so the caller sees a failed
		/// connection.
		/// </summary>
		private bool PnpActivationSupported(string eplsUrl, out bool connectionSucceeded)
		{
			try 
			{
				// Any exception counts as an unreachable server, so callers show the connection
				// error rather than the unsupported message.
				return m_pen.Manager.CheckEplsSupportsPnPActivation(eplsUrl, out connectionSucceeded);
			}
			catch
			{
				connectionSucceeded = false;
				return false;
			}        
		}
		private bool IsPenActivated(IPen pen)
		{
			bool retVal = false;
			try
			{
				if(pen != null)
				{
					// A pen that throws while being queried is reported as not activated.
					retVal = ! pen.EplsActivationNeeded;
				}
			}
			catch
			{
				retVal = false;
			}
			return retVal;
		}
		#region Events
		private void OnEplsUseRedirectionChanged(object sender, System.EventArgs e)
		{
			// Checking the box enables the URL box and selects its text so it can be typed over at
			// once.
			bool bEnabled = m_cbUseRedirection.Checked;
			m_textBoxURLEpls.Enabled = bEnabled;
			if(bEnabled)
			{
				m_textBoxURLEpls.Focus();
				m_textBoxURLEpls.SelectAll();
			}
			// false marks a change to manager settings; the time zone and language handlers pass
			// true because OnApplyPenSelection writes those to the pen.
			OnValuesUpdated(false);
		}

		private void OnEplsUrlTextChanged(object sender, System.EventArgs e)
		{
			OnValuesUpdated(false);
		}

		private void OnTimeZoneChanged(object sender, System.EventArgs e) 
		{
			OnValuesUpdated(true);
		}
		private void OnLanguageChanged(object sender, System.EventArgs e) 
		{
			OnValuesUpdated(true);
		}
		private void OnActivatePen(object sender, System.EventArgs e)
		{
			if(m_activationDlg == null)
			{
				m_activationDlg = new ActivationDialog();
			}
			// Credentials and the authentication flag are reset on each click, so a previous user
			// name or password is never prefilled.
			m_activationDlg.UserName  =  string.Empty;
			m_activationDlg.Password  =  string.Empty;
			m_activationDlg.UserAuthenticationUsed = false;
			string eplsActivationUrl = m_activationDlg.EplsActivationUrl;
			bool sslUsed = m_activationDlg.SslUsed;
			bool userAuthenticationUsed = m_activationDlg.UserAuthenticationUsed;
			// Captures the dialog's URL, SSL and authentication state before showing it, so that a
			// cancel can restore them in the else branch below.
			DialogResult diaglogResult = m_activationDlg.ShowDialog();
			if(diaglogResult == DialogResult.OK)
			{
				this.Refresh();
				// Each path that shows a message box first restores this cursor so the wait cursor
				// is not left over the box.
				Cursor savedCursor = this.Cursor;
				try
				{
					// A null pen ends the activation with no message; the cursor has not been
					// changed yet.
					if(m_pen == null)
					{
						return;
					}
					this.Cursor = Cursors.WaitCursor;
					bool connectionSucceeded;
					if(! PnpActivationSupported(m_activationDlg.EplsActivationUrl, out connectionSucceeded))
					{
						this.Cursor = savedCursor;
						if(! connectionSucceeded)
						{
							MessageBox.Show(Resources.ConnectionToEplsFailed, Resources.ErrorCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
						{
							MessageBox.Show(Resources.PnpActivationNotSupported, Resources.ErrorCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						return;
					}
					
					this.Cursor = Cursors.WaitCursor;
					// An already activated pen gets an information message and no activation
					// calls.
					if(IsPenActivated(m_pen))
					{
						this.Cursor = savedCursor;
						MessageBox.Show(Resources.PenActivationInformation, Resources.InfoCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						this.Cursor = savedCursor;
						// When the user chose authentication in the dialog, the result of
						// StartEplsActivation is not checked and the credentials go straight to
						// CompleteEplsActivation.
						if(m_activationDlg.UserAuthenticationUsed)
						{
							this.Cursor = Cursors.WaitCursor;
							m_pen.StartEplsActivation();
							m_pen.CompleteEplsActivation(m_activationDlg.UserName, m_activationDlg.Password);
						}
						else
						{
							// When StartEplsActivation returns true, the server wants credentials:
							// the dialog is shown again with the URL group disabled, and only the
							// user name and password are collected.
							if(m_pen.StartEplsActivation())
							{
								MessageBox.Show(Resources.UserAuthenticationNeeded, Resources.UserAuthenticationNeededCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								m_activationDlg.UserAuthenticationUsed = true;
								m_activationDlg.EnableEplsUrlGroup = false;
								DialogResult res = m_activationDlg.ShowDialog();
								this.Refresh();
								// The URL group is re-enabled before the result is checked, so a
								// cancel does not leave the dialog disabled for its next use.
								m_activationDlg.EnableEplsUrlGroup = true;
								if(res != DialogResult.OK)
								{
									return;
								}
								this.Cursor = Cursors.WaitCursor;
								m_pen.CompleteEplsActivation(m_activationDlg.UserName, m_activationDlg.Password);
							}
							else
							{
								this.Cursor = Cursors.WaitCursor;
								m_pen.CompleteEplsActivation();
							}
						}

						this.Cursor = savedCursor;
						// Success is judged by asking the pen again, not by the return of the
						// completion calls.
						if(IsPenActivated(m_pen))
						{
							string message = string.Empty;
							try
							{
								// Server details are fetched only after a confirmed activation; if
								// the fetch fails, the success message is still shown, with each
								// field replaced by EplsInfoNotFound.
								EplsInfo eplsInfo = m_pen.Manager.GetEplsInfo(m_activationDlg.EplsActivationUrl);
								message = Resources.InfoMessageRegistrationSucceeded + System.Environment.NewLine + System.Environment.NewLine + 
									string.Format(Resources.EplsName, eplsInfo.Name) + System.Environment.NewLine + 
									string.Format(Resources.EplsId, eplsInfo.Id) + System.Environment.NewLine + 
									string.Format(Resources.EplsVersion, eplsInfo.Version) + System.Environment.NewLine +
									string.Format(Resources.EplsUrl, eplsInfo.HostUrl);
							}
							catch(Exception ex)
							{
								Log.Warning("Not possible to get information from EPLS (url: {0}) just after successfull pen activation. Cause: {1}", m_activationDlg.EplsActivationUrl , ex.Message);
								message = Resources.InfoMessageRegistrationSucceeded + System.Environment.NewLine + System.Environment.NewLine + 
									string.Format(Resources.EplsName, Resources.EplsInfoNotFound) + System.Environment.NewLine + 
									string.Format(Resources.EplsId, Resources.EplsInfoNotFound) + System.Environment.NewLine + 
									string.Format(Resources.EplsVersion, Resources.EplsInfoNotFound) + System.Environment.NewLine +
									string.Format(Resources.EplsUrl, Resources.EplsInfoNotFound);
							}
							MessageBox.Show(message, Resources.InfoCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show(Resources.ErrorMessageRegistrationFailed, Resources.ErrorCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
				catch 
				{
					// Any exception from the activation steps, including the completion calls,
					// ends here as a registration failure.
					this.Cursor = savedCursor;
					MessageBox.Show(Resources.ErrorMessageRegistrationFailed, Resources.ErrorCaptionRegistration, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}	
			}
			else
			{
				// On cancel the URL, SSL and authentication values captured before ShowDialog are
				// put back.
				m_activationDlg.EplsActivationUrl = eplsActivationUrl;
				m_activationDlg.SslUsed = sslUsed;
				m_activationDlg.UserAuthenticationUsed = userAuthenticationUsed;
			}
		}
		private void OnLoadPenSelection(IPen pen)
		{
			try 
			{
				// m_isInitializing suppresses OnValuesUpdated while the combo boxes are filled
				// from pen data, so loading a pen does not mark the page dirty.
				m_isInitializing = true;
				m_pen = pen;
				// For a null or locked pen the boxes and the activation button keep whatever they
				// showed before.
				if(pen != null && pen.IsUnlocked)
				{
					UpdatePenActivationButton(m_pen);
					Exception exception = null;

					UserData userdata = m_pen.UserData;
					TimeZoneLocked = userdata.TimezoneLocked;
					try 
					{
						// Time zone and language are loaded independently: a failure in one sets
						// that box to no selection and keeps the exception, which is rethrown only
						// after both have been tried so that it is logged.
						TimeZone = userdata.Timezone;
					} 
					catch (Exception xe) 
					{
						// 0x7FFF makes the TimeZone setter clear the selection instead of looking
						// up a key.
						TimeZone = 0x7FFF;
						exception = xe;
					}
				
					FeedbackLanguageLocked = userdata.FeedbackLanguageLocked;
					try 
					{
						FeedbackLanguage = userdata.FeedbackLanguage;
					} 
					catch (Exception xe) 
					{
						FeedbackLanguage = null;
						exception = xe;
					}

					if (exception != null) 
					{
						throw exception;
					}
				}
			}
			catch(PenNotAvailableException){}
			catch(Exception e)
			{
				string msg = "Calbelia.Pen.Settings.EnterpriseServices.OnLoadPenSelection: " + e.Message + System.Environment.NewLine + e.StackTrace;
				Log log = new Log();
				log.Error(msg);
			}
			finally
			{
				m_isInitializing = false;
			}

			this.Refresh();
		}
		private void OnApplyPenSelection(IPen pen)
		{
			// Applying only when a handler marked the page dirty; m_dataDirty is cleared only
			// after both the manager and the pen have been written.
			if(! m_dataDirty) 
			{
				return;
			}
			try 
			{
				IPenManager m =  DeviceEngine.Instance.Manager;
				// Reading EplsRedirectionEnabled also syncs the URL box's Enabled state to the
				// checkbox.
				if(EplsRedirectionEnabled)
				{
					bool ok = CheckUrl(EplsUrl);
					if(! ok)
					{
						// Climbs the parent chain until it finds the hosting TabPage and selects
						// it, so the URL box is visible before it takes focus.
						Control parent = this;
						Control other = null;
						// The loop has no other exit, so this control must sit inside a TabPage
						// whose parent is a TabControl.
						while(true)
						{
							other = parent.Parent;
							if(other.GetType() == typeof(TabPage))
							{
								((TabControl)other.Parent).SelectedTab = (TabPage)other;
								break;
							}
							parent = other;
						}
						m_textBoxURLEpls.Focus();
						m_textBoxURLEpls.SelectAll();
						MessageBox.Show(Resources.UrlSyntaxNotOkText, Resources.UrlSyntaxNotOkCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						OnValuesUpdated(false);
						// Throwing here stops the apply, so the manager and pen keep their old
						// values and m_dataDirty stays set; OnValuesUpdated(false) above has
						// already re-raised the dirty notification.
						throw new RedirectionURLException();
					}
					m.EnableRedirection = EplsRedirectionEnabled;
					// Saving with redirection on also always sets UseEpls1xActivation.
					m.UseEpls1xActivation = true;
					m.EplsHost = EplsUrl;
				}
				else
				{
					m.EnableRedirection = EplsRedirectionEnabled;
					// With redirection off, a host that is already stored is kept unless the box
					// was emptied, so switching redirection back on restores the last URL.
					if(EplsUrl.Equals(string.Empty))
					{
						m.EplsHost = string.Empty;
					}
				}
				// Pen data is written only for a present, unlocked pen with network service
				// support, yet the flag below is cleared even when this write is skipped.
				if (pen != null 
					&& pen.HasNetworkServiceSupport
					&& pen.IsUnlocked) 
				{
					UserData userdata = pen.UserData;
					userdata.Timezone = TimeZone;
					userdata.FeedbackLanguage = FeedbackLanguage;
					pen.UserData = userdata;
				}
				m_dataDirty = false;
			}
			catch(PenNotAvailableException){}
		}
		private bool CheckUrl(string url)
		{
			// Matches any text of one or more characters with no line break inside, so "" fails
			// and "x" passes; an empty URL with redirection on is rejected.
			string regex = @"^.+$";
			Regex rx = new Regex(regex);
			return rx.IsMatch(url);
		}
		private void OnEnableControls(IPen pen)
		{
			try 
			{
				// pen is dereferenced, so it must not be null; when the conditions fail the
				// controls are left as they are.
				if (pen.HasNetworkServiceSupport
					&& 	pen.IsUnlocked) 
				{
					m_groupBoxSettings.Enabled = true;
					UpdatePenActivationButton(pen);
				}
			} 
			catch(PenNotAvailableException){}

		}
		private void OnDisableControls(IPen pen)
		{
			// The group is always disabled, and the activation button follows the pen's state, so
			// a null pen also turns it off.
			m_groupBoxSettings.Enabled = false;
			UpdatePenActivationButton(pen);
		}
		private void OnClearSelection()
		{
			try 
			{
				// Guarded like loading, so clearing the selection does not mark the page dirty.
				m_isInitializing = true;
				m_comboBoxLanguage.SelectedIndex = -1;
				m_comboBoxTimeZone.SelectedIndex = -1;
			} 
			finally 
			{
				m_isInitializing = false;
			}

		}
		private void OnHelp(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The third argument opens the help file at this topic page.
			Help.ShowHelp(this, Configuration.HelpFilePath, @"html\internet_and_net_serv_ov.htm");
		}
		#endregion
		private void OnValuesUpdated(bool penDataModified)
		{
			// Nothing is marked dirty before a PenSettingsEvent is attached or while data is being
			// loaded.
			if(!m_isInitializing && m_penSettingsEvent != null)
			{
				m_dataDirty = true;
				// The flag tells the event object whether pen data, not only manager settings,
				// changed.
				m_penSettingsEvent.OnDirtyData(penDataModified);
			}			
		}
	}
}
