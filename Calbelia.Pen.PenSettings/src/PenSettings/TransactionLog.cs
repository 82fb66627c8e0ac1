/*
 * Edits two transaction log settings, a display mode and a maximum URL count, and stores them in
 * the device configuration. The constructor loads both values from
 * Calbelia.Pen.Device.Configuration.TransactionLog. After ActivePenSettingsEvent is set, user
 * edits mark the data modified. OnApplyPenSelection then writes the values back. OnNewPenSelected
 * enables the control only for pens with transaction log support.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

using Calbelia.Pen.Device;

namespace Calbelia.Pen.PenSettings {
	/// <summary>
	/// Control for the transaction log settings.
	/// </summary>
	public class TransactionLog : System.Windows.Forms.UserControl {

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private PenSettingsEvent m_penSettingsEvent = null;

		/// <summary>
		/// Set by OnDataChanged and cleared after OnApplyPenSelection has written both values, so
		/// an apply without edits leaves the configuration untouched.
		/// </summary>
		private bool m_isDataModified = false;
		/// <summary>
		/// True only while the constructor loads configuration values, so the change events those
		/// assignments raise are not counted as user edits.
		/// </summary>
		private bool m_isInitializing = false;

		private System.Windows.Forms.Label m_labelDisplayTTLog;
		private System.Windows.Forms.ComboBox m_comboBoxDisplayMode;
		private System.Windows.Forms.NumericUpDown m_numericMaxUrl;
		private System.Windows.Forms.Label label1;

		//////////////////////////////////////////////////////////////////////////////////////////////////////////
		//
		// Public interface
		//
		//////////////////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Interface

		#region Constructors (public)
		/// <summary>
		/// Constructor
		/// </summary>
		public TransactionLog() {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			//
			// Initialize data
			//
			try {
				m_isInitializing = true;

				// Initialize the display mode
				DisplayMode = Calbelia.Pen.Device.Configuration.TransactionLog.DisplayMode;
				AutoVisitUrlMax = Calbelia.Pen.Device.Configuration.TransactionLog.AutoVisitUrlMax;

			} finally {
				// Reset in finally so a failing configuration read cannot leave later edits
				// ignored.
				m_isInitializing = false;
			}
		}
		#endregion

		#region Controls Initialization
		/// <summary>
		/// The GUI initializations. 
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TransactionLog));
			this.m_labelDisplayTTLog = new System.Windows.Forms.Label();
			this.m_comboBoxDisplayMode = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_numericMaxUrl = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.m_numericMaxUrl)).BeginInit();
			this.SuspendLayout();
			// 
			// m_labelDisplayTTLog
			// 
			this.m_labelDisplayTTLog.AccessibleDescription = resources.GetString("m_labelDisplayTTLog.AccessibleDescription");
			this.m_labelDisplayTTLog.AccessibleName = resources.GetString("m_labelDisplayTTLog.AccessibleName");
			this.m_labelDisplayTTLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelDisplayTTLog.Anchor")));
			this.m_labelDisplayTTLog.AutoSize = ((bool)(resources.GetObject("m_labelDisplayTTLog.AutoSize")));
			this.m_labelDisplayTTLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelDisplayTTLog.Dock")));
			this.m_labelDisplayTTLog.Enabled = ((bool)(resources.GetObject("m_labelDisplayTTLog.Enabled")));
			this.m_labelDisplayTTLog.Font = ((System.Drawing.Font)(resources.GetObject("m_labelDisplayTTLog.Font")));
			this.m_labelDisplayTTLog.Image = ((System.Drawing.Image)(resources.GetObject("m_labelDisplayTTLog.Image")));
			this.m_labelDisplayTTLog.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDisplayTTLog.ImageAlign")));
			this.m_labelDisplayTTLog.ImageIndex = ((int)(resources.GetObject("m_labelDisplayTTLog.ImageIndex")));
			this.m_labelDisplayTTLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelDisplayTTLog.ImeMode")));
			this.m_labelDisplayTTLog.Location = ((System.Drawing.Point)(resources.GetObject("m_labelDisplayTTLog.Location")));
			this.m_labelDisplayTTLog.Name = "m_labelDisplayTTLog";
			this.m_labelDisplayTTLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelDisplayTTLog.RightToLeft")));
			this.m_labelDisplayTTLog.Size = ((System.Drawing.Size)(resources.GetObject("m_labelDisplayTTLog.Size")));
			this.m_labelDisplayTTLog.TabIndex = ((int)(resources.GetObject("m_labelDisplayTTLog.TabIndex")));
			this.m_labelDisplayTTLog.Text = resources.GetString("m_labelDisplayTTLog.Text");
			this.m_labelDisplayTTLog.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDisplayTTLog.TextAlign")));
			this.m_labelDisplayTTLog.Visible = ((bool)(resources.GetObject("m_labelDisplayTTLog.Visible")));
			// 
			// m_comboBoxDisplayMode
			// 
			this.m_comboBoxDisplayMode.AccessibleDescription = resources.GetString("m_comboBoxDisplayMode.AccessibleDescription");
			this.m_comboBoxDisplayMode.AccessibleName = resources.GetString("m_comboBoxDisplayMode.AccessibleName");
			this.m_comboBoxDisplayMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxDisplayMode.Anchor")));
			this.m_comboBoxDisplayMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxDisplayMode.BackgroundImage")));
			this.m_comboBoxDisplayMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxDisplayMode.Dock")));
			this.m_comboBoxDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxDisplayMode.Enabled = ((bool)(resources.GetObject("m_comboBoxDisplayMode.Enabled")));
			this.m_comboBoxDisplayMode.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxDisplayMode.Font")));
			this.m_comboBoxDisplayMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxDisplayMode.ImeMode")));
			this.m_comboBoxDisplayMode.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxDisplayMode.IntegralHeight")));
			this.m_comboBoxDisplayMode.ItemHeight = ((int)(resources.GetObject("m_comboBoxDisplayMode.ItemHeight")));
			this.m_comboBoxDisplayMode.Items.AddRange(new object[] {
																	   resources.GetString("m_comboBoxDisplayMode.Items"),
																	   resources.GetString("m_comboBoxDisplayMode.Items1"),
																	   resources.GetString("m_comboBoxDisplayMode.Items2")});
			this.m_comboBoxDisplayMode.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxDisplayMode.Location")));
			this.m_comboBoxDisplayMode.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxDisplayMode.MaxDropDownItems")));
			this.m_comboBoxDisplayMode.MaxLength = ((int)(resources.GetObject("m_comboBoxDisplayMode.MaxLength")));
			this.m_comboBoxDisplayMode.Name = "m_comboBoxDisplayMode";
			this.m_comboBoxDisplayMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxDisplayMode.RightToLeft")));
			this.m_comboBoxDisplayMode.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxDisplayMode.Size")));
			this.m_comboBoxDisplayMode.TabIndex = ((int)(resources.GetObject("m_comboBoxDisplayMode.TabIndex")));
			this.m_comboBoxDisplayMode.Text = resources.GetString("m_comboBoxDisplayMode.Text");
			this.m_comboBoxDisplayMode.Visible = ((bool)(resources.GetObject("m_comboBoxDisplayMode.Visible")));
			this.m_comboBoxDisplayMode.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// m_numericMaxUrl
			// 
			this.m_numericMaxUrl.AccessibleDescription = resources.GetString("m_numericMaxUrl.AccessibleDescription");
			this.m_numericMaxUrl.AccessibleName = resources.GetString("m_numericMaxUrl.AccessibleName");
			this.m_numericMaxUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_numericMaxUrl.Anchor")));
			this.m_numericMaxUrl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_numericMaxUrl.Dock")));
			this.m_numericMaxUrl.Enabled = ((bool)(resources.GetObject("m_numericMaxUrl.Enabled")));
			this.m_numericMaxUrl.Font = ((System.Drawing.Font)(resources.GetObject("m_numericMaxUrl.Font")));
			this.m_numericMaxUrl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_numericMaxUrl.ImeMode")));
			this.m_numericMaxUrl.Location = ((System.Drawing.Point)(resources.GetObject("m_numericMaxUrl.Location")));
			this.m_numericMaxUrl.Maximum = new System.Decimal(new int[] {
																			999,
																			0,
																			0,
																			0});
			this.m_numericMaxUrl.Name = "m_numericMaxUrl";
			this.m_numericMaxUrl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_numericMaxUrl.RightToLeft")));
			this.m_numericMaxUrl.Size = ((System.Drawing.Size)(resources.GetObject("m_numericMaxUrl.Size")));
			this.m_numericMaxUrl.TabIndex = ((int)(resources.GetObject("m_numericMaxUrl.TabIndex")));
			this.m_numericMaxUrl.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_numericMaxUrl.TextAlign")));
			this.m_numericMaxUrl.ThousandsSeparator = ((bool)(resources.GetObject("m_numericMaxUrl.ThousandsSeparator")));
			this.m_numericMaxUrl.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("m_numericMaxUrl.UpDownAlign")));
			this.m_numericMaxUrl.Value = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			this.m_numericMaxUrl.Visible = ((bool)(resources.GetObject("m_numericMaxUrl.Visible")));
			this.m_numericMaxUrl.Enter += new System.EventHandler(this.OnDataChanged);
			this.m_numericMaxUrl.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// TransactionLog
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_numericMaxUrl);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_comboBoxDisplayMode);
			this.Controls.Add(this.m_labelDisplayTTLog);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "TransactionLog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.m_numericMaxUrl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Clean up any resources being used
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing&& (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#endregion


		#region Properties
		/// <summary>
		/// Set the PenSettingsEvent associated with this control
		/// </summary>
		public PenSettingsEvent ActivePenSettingsEvent {
			set {
				m_penSettingsEvent = value;

				// Every non-null assignment adds both handlers again, and earlier subscriptions
				// are never removed, so assigning twice makes each handler run twice.
				if(m_penSettingsEvent != null) {
					m_penSettingsEvent.NewPenSelected += new PenHandler(OnNewPenSelected);
					m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);
				}
			}
		}

		/// <summary>
		/// The enum value and the combo index are cast directly, so the enum values must follow the
		/// order of the three combo items. With no selection the getter casts -1.
		/// </summary>
		private Calbelia.Pen.Device.TransactionLog.DisplayMode DisplayMode {
			get {
				return (Calbelia.Pen.Device.TransactionLog.DisplayMode) m_comboBoxDisplayMode.SelectedIndex;
			}
			set {
				m_comboBoxDisplayMode.SelectedIndex = (int) value;
			}
		}

		private int AutoVisitUrlMax {
			get { return (int)m_numericMaxUrl.Value; }
			set { 
				// Clamps to the control's range before assigning, because NumericUpDown.Value
				// throws outside Minimum..Maximum. For example, a configured 1500 becomes 999.
				if( value > m_numericMaxUrl.Maximum)
					m_numericMaxUrl.Value = m_numericMaxUrl.Maximum;
				else if( value < m_numericMaxUrl.Minimum)
					m_numericMaxUrl.Value = m_numericMaxUrl.Minimum;
				else
					m_numericMaxUrl.Value = value;
			}
		}

		#endregion

		#region Event management methods

		/// <summary>
		/// Called when a new pen is selected
		/// </summary>
		/// <param name="pen">The pen</param>
		private void OnNewPenSelected(IPen pen) {
			// Enable or disable the control depending on the capability
			Enabled = pen.HasTransactionLogSupport;
		}


		/// <summary>
		/// Called when the data is committed
		/// </summary>
		/// <param name="pen">The pen</param>
		private void OnApplyPenSelection(IPen pen) {
			// Both values are written together, even if only one of them was edited.
			if( m_isDataModified ) {
				Calbelia.Pen.Device.Configuration.TransactionLog.DisplayMode = DisplayMode;
				Calbelia.Pen.Device.Configuration.TransactionLog.AutoVisitUrlMax = AutoVisitUrlMax;
				m_isDataModified = false;
			}
		}


		/// <summary>
		/// Called when the data changed.
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The data</param>
		private void OnDataChanged(object sender, EventArgs e) {
			// Ignores changes made during construction or before a PenSettingsEvent is attached,
			// so the dialog is only flagged dirty by real user edits.
			if( (!m_isInitializing) && (m_penSettingsEvent!=null) ) {
				m_isDataModified = true;
				m_penSettingsEvent.IsGlobalDataDirty = true;
			}
		}
		#endregion

	}
}
