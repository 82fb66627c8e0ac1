/*
 * Edits two transaction-log settings: a display mode picked from a three-item drop-down list, and
 * a URL count in a numeric box capped at 999. The constructor copies both from
 * Configuration.TransactionLog while m_isInitializing is set, so the change events this raises are
 * not counted as edits. Once ActivePenSettingsEvent is assigned, edits set m_isDataModified and
 * report dirty data. An ApplyPenSelection event then writes both values back to configuration.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Calbelia.Pen.Device;

namespace Calbelia.Pen.Settings
{
	public class TransactionLog : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label m_labelDisplayTTLog;
		private System.Windows.Forms.ComboBox m_comboBoxDisplayMode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown m_numericMaxURL;
 
		private System.ComponentModel.Container components = null;

		private PenSettingsEvent m_penSettingsEvent = null;
		private bool m_isDataModified = false;
		/// <summary>
		/// True only while the constructor loads configuration into the controls, so OnDataChanged
		/// ignores the events that loading raises.
		/// </summary>
		private bool m_isInitializing = false;
		
		public TransactionLog()
		{
			InitializeComponent();

            try
            {
                m_isInitializing = true;

                DisplayMode = Calbelia.Pen.Device.Configuration.TransactionLog.DisplayMode;
                AutoVisitUrlMax = Calbelia.Pen.Device.Configuration.TransactionLog.AutoVisitUrlMax;

            }
            finally
            {
                m_isInitializing = false;
            }
        }
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TransactionLog));
			this.m_labelDisplayTTLog = new System.Windows.Forms.Label();
			this.m_comboBoxDisplayMode = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_numericMaxURL = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.m_numericMaxURL)).BeginInit();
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
			// m_numericMaxURL
			// 
			this.m_numericMaxURL.AccessibleDescription = resources.GetString("m_numericMaxURL.AccessibleDescription");
			this.m_numericMaxURL.AccessibleName = resources.GetString("m_numericMaxURL.AccessibleName");
			this.m_numericMaxURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_numericMaxURL.Anchor")));
			this.m_numericMaxURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_numericMaxURL.Dock")));
			this.m_numericMaxURL.Enabled = ((bool)(resources.GetObject("m_numericMaxURL.Enabled")));
			this.m_numericMaxURL.Font = ((System.Drawing.Font)(resources.GetObject("m_numericMaxURL.Font")));
			this.m_numericMaxURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_numericMaxURL.ImeMode")));
			this.m_numericMaxURL.Location = ((System.Drawing.Point)(resources.GetObject("m_numericMaxURL.Location")));
			this.m_numericMaxURL.Maximum = new System.Decimal(new int[] {
																			999,
																			0,
																			0,
																			0});
			this.m_numericMaxURL.Name = "m_numericMaxURL";
			this.m_numericMaxURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_numericMaxURL.RightToLeft")));
			this.m_numericMaxURL.Size = ((System.Drawing.Size)(resources.GetObject("m_numericMaxURL.Size")));
			this.m_numericMaxURL.TabIndex = ((int)(resources.GetObject("m_numericMaxURL.TabIndex")));
			this.m_numericMaxURL.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_numericMaxURL.TextAlign")));
			this.m_numericMaxURL.ThousandsSeparator = ((bool)(resources.GetObject("m_numericMaxURL.ThousandsSeparator")));
			this.m_numericMaxURL.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("m_numericMaxURL.UpDownAlign")));
			this.m_numericMaxURL.Value = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			this.m_numericMaxURL.Visible = ((bool)(resources.GetObject("m_numericMaxURL.Visible")));
			this.m_numericMaxURL.Enter += new System.EventHandler(this.OnDataChanged);
			this.m_numericMaxURL.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// TransactionLog
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_numericMaxURL);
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
			((System.ComponentModel.ISupportInitialize)(this.m_numericMaxURL)).EndInit();
			this.ResumeLayout(false);

		}
		
		// The Dispose(Boolean) method takes this argument to indicate whether it has been called
		// by user code or the runtime's finalizer. 
		protected override void Dispose( bool disposing )
		{
			if( disposing  )
			{
				if( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region PenSettings handlers (Loading, Saving)

		void OnLoadPenSelection(IPen pen)
		{
		}

		void OnApplyPenSelection(IPen pen)
		{
			// With no edit since the last apply, nothing is written; clearing the flag first makes
			// a repeated apply a no-op.
			if(!m_isDataModified)
			{
				return;
			}
            m_isDataModified = false;
			
			Calbelia.Pen.Device.Configuration.TransactionLog.DisplayMode = DisplayMode;
			Calbelia.Pen.Device.Configuration.TransactionLog.AutoVisitUrlMax = AutoVisitUrlMax;
		}
		#endregion

		#region IPenEventHandlers (via PenSettingsEvent)

		void OnPenChanged(IPen pen)
		{
		}
		#endregion

		#region Accessors
		TransactionsDisplayMode DisplayMode 
		{
			set 
			{
				// The enum value is used directly as the item index, so enum values must follow
				// the three items' order; an index outside the list makes ComboBox throw.
				m_comboBoxDisplayMode.SelectedIndex = (int) value;
			}
			get 
			{
				return (TransactionsDisplayMode) m_comboBoxDisplayMode.SelectedIndex;
			}
		}

		int AutoVisitUrlMax
		{
			set
			{
				// Clamps into the control's range, e.g. 1500 becomes 999, since NumericUpDown
				// throws for values outside Minimum..Maximum.
				if(value > m_numericMaxURL.Maximum)
				{
					m_numericMaxURL.Value = m_numericMaxURL.Maximum;
				}
				else if(value < m_numericMaxURL.Minimum)
				{
					m_numericMaxURL.Value = m_numericMaxURL.Minimum;
				}
				else
					m_numericMaxURL.Value = value;
			}
			get
			{
				return (int) m_numericMaxURL.Value;
			}
		}
		#endregion
		#region PenSettingsEvent Handlers 

		public PenSettingsEvent ActivePenSettingsEvent 
		{
			set 
			{				
				m_penSettingsEvent = value;				

				if( m_penSettingsEvent != null ) 
				{
					m_penSettingsEvent.LoadPenSelection += new PenHandler(OnLoadPenSelection);
					m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);

					// information valid at edition time
					m_penSettingsEvent.PenChanged += new PenHandler(OnPenChanged);
				}
			}
		}

		void OnDataChanged(object sender, System.EventArgs e)
		{
			// Entering the numeric box also lands here, so focus alone counts as an edit.
			if(!m_isInitializing && m_penSettingsEvent != null)
			{
				m_isDataModified = true;
				m_penSettingsEvent.OnDirtyData(false);
			}
		}
		#endregion
	}
}
