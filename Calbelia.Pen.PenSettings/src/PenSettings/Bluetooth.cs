/*
 * A Windows Forms property page for a pen's Bluetooth settings. It shows the discoverable-mode
 * check box and the names of paired devices, and it changes the passkey through a dialog that is
 * reused. A PenSettingsEvent, set through ActivePenSettingsEvent, drives it. Loading a pen fills
 * the controls. A user edit sets a local dirty flag and the event's global one. Applying writes
 * the discoverable mode to the pen from the last load. Enable and disable events switch the page
 * on and off, and m_isInitializing keeps values set while loading from counting as edits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.Pen.Device;
using Calbelia.Pen.Lpls.DockingEngine;
using IPen = Calbelia.Pen.Device.IPen;
using Calbelia.Pen.PenSettings;

namespace Calbelia.Pen.PenSettings
{
	public class Bluetooth : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label m_labelPasskey;
		private System.Windows.Forms.Label m_labelPairedDevices;
		private System.Windows.Forms.Label m_labelEnableDiscoverableMode;
		private System.Windows.Forms.Button m_buttonChangePassKey;
		private System.Windows.Forms.CheckBox m_checkBoxEnableDiscoverableMode;
		private System.Windows.Forms.Label m_labelBluetooth;
		private System.Windows.Forms.ListBox m_listBoxPairedDevices;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays null until ActivePenSettingsEvent is set, and while it is null no edit marks the
		/// page dirty.
		/// </summary>
		private PenSettingsEvent m_penSettingsEvent = null;

		/// <summary>
		/// Set by OnPenValuesUpdated and cleared after OnApplyPenSelection writes; it decides
		/// whether apply touches the pen at all.
		/// </summary>
		private bool m_isDataModified = false;
		/// <summary>
		/// True only while OnLoadPenSelection copies pen values into the controls.
		/// </summary>
		private bool m_isInitializing = false;

		/// <summary>
		/// The pen from the most recent OnLoadPenSelection. The passkey button and
		/// OnApplyPenSelection write to this pen, not to any pen passed to them.
		/// </summary>
		private IPen m_currentPen = null;

		BtChangePassKeyDialog m_changePassKeyDialog = null;

		public Bluetooth()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_changePassKeyDialog = new BtChangePassKeyDialog();
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Bluetooth));
			this.m_labelPasskey = new System.Windows.Forms.Label();
			this.m_checkBoxEnableDiscoverableMode = new System.Windows.Forms.CheckBox();
			this.m_buttonChangePassKey = new System.Windows.Forms.Button();
			this.m_labelPairedDevices = new System.Windows.Forms.Label();
			this.m_labelEnableDiscoverableMode = new System.Windows.Forms.Label();
			this.m_labelBluetooth = new System.Windows.Forms.Label();
			this.m_listBoxPairedDevices = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// m_labelPasskey
			// 
			this.m_labelPasskey.AccessibleDescription = resources.GetString("m_labelPasskey.AccessibleDescription");
			this.m_labelPasskey.AccessibleName = resources.GetString("m_labelPasskey.AccessibleName");
			this.m_labelPasskey.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPasskey.Anchor")));
			this.m_labelPasskey.AutoSize = ((bool)(resources.GetObject("m_labelPasskey.AutoSize")));
			this.m_labelPasskey.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPasskey.Dock")));
			this.m_labelPasskey.Enabled = ((bool)(resources.GetObject("m_labelPasskey.Enabled")));
			this.m_labelPasskey.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPasskey.Font")));
			this.m_labelPasskey.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPasskey.Image")));
			this.m_labelPasskey.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPasskey.ImageAlign")));
			this.m_labelPasskey.ImageIndex = ((int)(resources.GetObject("m_labelPasskey.ImageIndex")));
			this.m_labelPasskey.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPasskey.ImeMode")));
			this.m_labelPasskey.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPasskey.Location")));
			this.m_labelPasskey.Name = "m_labelPasskey";
			this.m_labelPasskey.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPasskey.RightToLeft")));
			this.m_labelPasskey.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPasskey.Size")));
			this.m_labelPasskey.TabIndex = ((int)(resources.GetObject("m_labelPasskey.TabIndex")));
			this.m_labelPasskey.Text = resources.GetString("m_labelPasskey.Text");
			this.m_labelPasskey.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPasskey.TextAlign")));
			this.m_labelPasskey.Visible = ((bool)(resources.GetObject("m_labelPasskey.Visible")));
			// 
			// m_checkBoxEnableDiscoverableMode
			// 
			this.m_checkBoxEnableDiscoverableMode.AccessibleDescription = resources.GetString("m_checkBoxEnableDiscoverableMode.AccessibleDescription");
			this.m_checkBoxEnableDiscoverableMode.AccessibleName = resources.GetString("m_checkBoxEnableDiscoverableMode.AccessibleName");
			this.m_checkBoxEnableDiscoverableMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxEnableDiscoverableMode.Anchor")));
			this.m_checkBoxEnableDiscoverableMode.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxEnableDiscoverableMode.Appearance")));
			this.m_checkBoxEnableDiscoverableMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxEnableDiscoverableMode.BackgroundImage")));
			this.m_checkBoxEnableDiscoverableMode.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxEnableDiscoverableMode.CheckAlign")));
			this.m_checkBoxEnableDiscoverableMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxEnableDiscoverableMode.Dock")));
			this.m_checkBoxEnableDiscoverableMode.Enabled = ((bool)(resources.GetObject("m_checkBoxEnableDiscoverableMode.Enabled")));
			this.m_checkBoxEnableDiscoverableMode.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxEnableDiscoverableMode.FlatStyle")));
			this.m_checkBoxEnableDiscoverableMode.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxEnableDiscoverableMode.Font")));
			this.m_checkBoxEnableDiscoverableMode.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxEnableDiscoverableMode.Image")));
			this.m_checkBoxEnableDiscoverableMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxEnableDiscoverableMode.ImageAlign")));
			this.m_checkBoxEnableDiscoverableMode.ImageIndex = ((int)(resources.GetObject("m_checkBoxEnableDiscoverableMode.ImageIndex")));
			this.m_checkBoxEnableDiscoverableMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxEnableDiscoverableMode.ImeMode")));
			this.m_checkBoxEnableDiscoverableMode.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxEnableDiscoverableMode.Location")));
			this.m_checkBoxEnableDiscoverableMode.Name = "m_checkBoxEnableDiscoverableMode";
			this.m_checkBoxEnableDiscoverableMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxEnableDiscoverableMode.RightToLeft")));
			this.m_checkBoxEnableDiscoverableMode.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxEnableDiscoverableMode.Size")));
			this.m_checkBoxEnableDiscoverableMode.TabIndex = ((int)(resources.GetObject("m_checkBoxEnableDiscoverableMode.TabIndex")));
			this.m_checkBoxEnableDiscoverableMode.Text = resources.GetString("m_checkBoxEnableDiscoverableMode.Text");
			this.m_checkBoxEnableDiscoverableMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxEnableDiscoverableMode.TextAlign")));
			this.m_checkBoxEnableDiscoverableMode.Visible = ((bool)(resources.GetObject("m_checkBoxEnableDiscoverableMode.Visible")));
			this.m_checkBoxEnableDiscoverableMode.CheckedChanged += new System.EventHandler(this.OnCheckBoxEnableDiscoverableModeChanged);
			// 
			// m_buttonChangePassKey
			// 
			this.m_buttonChangePassKey.AccessibleDescription = resources.GetString("m_buttonChangePassKey.AccessibleDescription");
			this.m_buttonChangePassKey.AccessibleName = resources.GetString("m_buttonChangePassKey.AccessibleName");
			this.m_buttonChangePassKey.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonChangePassKey.Anchor")));
			this.m_buttonChangePassKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonChangePassKey.BackgroundImage")));
			this.m_buttonChangePassKey.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonChangePassKey.Dock")));
			this.m_buttonChangePassKey.Enabled = ((bool)(resources.GetObject("m_buttonChangePassKey.Enabled")));
			this.m_buttonChangePassKey.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonChangePassKey.FlatStyle")));
			this.m_buttonChangePassKey.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonChangePassKey.Font")));
			this.m_buttonChangePassKey.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonChangePassKey.Image")));
			this.m_buttonChangePassKey.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonChangePassKey.ImageAlign")));
			this.m_buttonChangePassKey.ImageIndex = ((int)(resources.GetObject("m_buttonChangePassKey.ImageIndex")));
			this.m_buttonChangePassKey.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonChangePassKey.ImeMode")));
			this.m_buttonChangePassKey.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonChangePassKey.Location")));
			this.m_buttonChangePassKey.Name = "m_buttonChangePassKey";
			this.m_buttonChangePassKey.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonChangePassKey.RightToLeft")));
			this.m_buttonChangePassKey.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonChangePassKey.Size")));
			this.m_buttonChangePassKey.TabIndex = ((int)(resources.GetObject("m_buttonChangePassKey.TabIndex")));
			this.m_buttonChangePassKey.Text = resources.GetString("m_buttonChangePassKey.Text");
			this.m_buttonChangePassKey.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonChangePassKey.TextAlign")));
			this.m_buttonChangePassKey.Visible = ((bool)(resources.GetObject("m_buttonChangePassKey.Visible")));
			this.m_buttonChangePassKey.Click += new System.EventHandler(this.OnButtonChangePassKeyClick);
			// 
			// m_labelPairedDevices
			// 
			this.m_labelPairedDevices.AccessibleDescription = resources.GetString("m_labelPairedDevices.AccessibleDescription");
			this.m_labelPairedDevices.AccessibleName = resources.GetString("m_labelPairedDevices.AccessibleName");
			this.m_labelPairedDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPairedDevices.Anchor")));
			this.m_labelPairedDevices.AutoSize = ((bool)(resources.GetObject("m_labelPairedDevices.AutoSize")));
			this.m_labelPairedDevices.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPairedDevices.Dock")));
			this.m_labelPairedDevices.Enabled = ((bool)(resources.GetObject("m_labelPairedDevices.Enabled")));
			this.m_labelPairedDevices.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPairedDevices.Font")));
			this.m_labelPairedDevices.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPairedDevices.Image")));
			this.m_labelPairedDevices.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPairedDevices.ImageAlign")));
			this.m_labelPairedDevices.ImageIndex = ((int)(resources.GetObject("m_labelPairedDevices.ImageIndex")));
			this.m_labelPairedDevices.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPairedDevices.ImeMode")));
			this.m_labelPairedDevices.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPairedDevices.Location")));
			this.m_labelPairedDevices.Name = "m_labelPairedDevices";
			this.m_labelPairedDevices.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPairedDevices.RightToLeft")));
			this.m_labelPairedDevices.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPairedDevices.Size")));
			this.m_labelPairedDevices.TabIndex = ((int)(resources.GetObject("m_labelPairedDevices.TabIndex")));
			this.m_labelPairedDevices.Text = resources.GetString("m_labelPairedDevices.Text");
			this.m_labelPairedDevices.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPairedDevices.TextAlign")));
			this.m_labelPairedDevices.Visible = ((bool)(resources.GetObject("m_labelPairedDevices.Visible")));
			// 
			// m_labelEnableDiscoverableMode
			// 
			this.m_labelEnableDiscoverableMode.AccessibleDescription = resources.GetString("m_labelEnableDiscoverableMode.AccessibleDescription");
			this.m_labelEnableDiscoverableMode.AccessibleName = resources.GetString("m_labelEnableDiscoverableMode.AccessibleName");
			this.m_labelEnableDiscoverableMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelEnableDiscoverableMode.Anchor")));
			this.m_labelEnableDiscoverableMode.AutoSize = ((bool)(resources.GetObject("m_labelEnableDiscoverableMode.AutoSize")));
			this.m_labelEnableDiscoverableMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelEnableDiscoverableMode.Dock")));
			this.m_labelEnableDiscoverableMode.Enabled = ((bool)(resources.GetObject("m_labelEnableDiscoverableMode.Enabled")));
			this.m_labelEnableDiscoverableMode.Font = ((System.Drawing.Font)(resources.GetObject("m_labelEnableDiscoverableMode.Font")));
			this.m_labelEnableDiscoverableMode.Image = ((System.Drawing.Image)(resources.GetObject("m_labelEnableDiscoverableMode.Image")));
			this.m_labelEnableDiscoverableMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelEnableDiscoverableMode.ImageAlign")));
			this.m_labelEnableDiscoverableMode.ImageIndex = ((int)(resources.GetObject("m_labelEnableDiscoverableMode.ImageIndex")));
			this.m_labelEnableDiscoverableMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelEnableDiscoverableMode.ImeMode")));
			this.m_labelEnableDiscoverableMode.Location = ((System.Drawing.Point)(resources.GetObject("m_labelEnableDiscoverableMode.Location")));
			this.m_labelEnableDiscoverableMode.Name = "m_labelEnableDiscoverableMode";
			this.m_labelEnableDiscoverableMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelEnableDiscoverableMode.RightToLeft")));
			this.m_labelEnableDiscoverableMode.Size = ((System.Drawing.Size)(resources.GetObject("m_labelEnableDiscoverableMode.Size")));
			this.m_labelEnableDiscoverableMode.TabIndex = ((int)(resources.GetObject("m_labelEnableDiscoverableMode.TabIndex")));
			this.m_labelEnableDiscoverableMode.Text = resources.GetString("m_labelEnableDiscoverableMode.Text");
			this.m_labelEnableDiscoverableMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelEnableDiscoverableMode.TextAlign")));
			this.m_labelEnableDiscoverableMode.Visible = ((bool)(resources.GetObject("m_labelEnableDiscoverableMode.Visible")));
			// 
			// m_labelBluetooth
			// 
			this.m_labelBluetooth.AccessibleDescription = resources.GetString("m_labelBluetooth.AccessibleDescription");
			this.m_labelBluetooth.AccessibleName = resources.GetString("m_labelBluetooth.AccessibleName");
			this.m_labelBluetooth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelBluetooth.Anchor")));
			this.m_labelBluetooth.AutoSize = ((bool)(resources.GetObject("m_labelBluetooth.AutoSize")));
			this.m_labelBluetooth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelBluetooth.Dock")));
			this.m_labelBluetooth.Enabled = ((bool)(resources.GetObject("m_labelBluetooth.Enabled")));
			this.m_labelBluetooth.Font = ((System.Drawing.Font)(resources.GetObject("m_labelBluetooth.Font")));
			this.m_labelBluetooth.Image = ((System.Drawing.Image)(resources.GetObject("m_labelBluetooth.Image")));
			this.m_labelBluetooth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelBluetooth.ImageAlign")));
			this.m_labelBluetooth.ImageIndex = ((int)(resources.GetObject("m_labelBluetooth.ImageIndex")));
			this.m_labelBluetooth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelBluetooth.ImeMode")));
			this.m_labelBluetooth.Location = ((System.Drawing.Point)(resources.GetObject("m_labelBluetooth.Location")));
			this.m_labelBluetooth.Name = "m_labelBluetooth";
			this.m_labelBluetooth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelBluetooth.RightToLeft")));
			this.m_labelBluetooth.Size = ((System.Drawing.Size)(resources.GetObject("m_labelBluetooth.Size")));
			this.m_labelBluetooth.TabIndex = ((int)(resources.GetObject("m_labelBluetooth.TabIndex")));
			this.m_labelBluetooth.Text = resources.GetString("m_labelBluetooth.Text");
			this.m_labelBluetooth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelBluetooth.TextAlign")));
			this.m_labelBluetooth.Visible = ((bool)(resources.GetObject("m_labelBluetooth.Visible")));
			// 
			// m_listBoxPairedDevices
			// 
			this.m_listBoxPairedDevices.AccessibleDescription = resources.GetString("m_listBoxPairedDevices.AccessibleDescription");
			this.m_listBoxPairedDevices.AccessibleName = resources.GetString("m_listBoxPairedDevices.AccessibleName");
			this.m_listBoxPairedDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_listBoxPairedDevices.Anchor")));
			this.m_listBoxPairedDevices.BackColor = System.Drawing.SystemColors.Control;
			this.m_listBoxPairedDevices.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_listBoxPairedDevices.BackgroundImage")));
			this.m_listBoxPairedDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_listBoxPairedDevices.ColumnWidth = ((int)(resources.GetObject("m_listBoxPairedDevices.ColumnWidth")));
			this.m_listBoxPairedDevices.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_listBoxPairedDevices.Dock")));
			this.m_listBoxPairedDevices.Enabled = ((bool)(resources.GetObject("m_listBoxPairedDevices.Enabled")));
			this.m_listBoxPairedDevices.Font = ((System.Drawing.Font)(resources.GetObject("m_listBoxPairedDevices.Font")));
			this.m_listBoxPairedDevices.HorizontalExtent = ((int)(resources.GetObject("m_listBoxPairedDevices.HorizontalExtent")));
			this.m_listBoxPairedDevices.HorizontalScrollbar = ((bool)(resources.GetObject("m_listBoxPairedDevices.HorizontalScrollbar")));
			this.m_listBoxPairedDevices.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_listBoxPairedDevices.ImeMode")));
			this.m_listBoxPairedDevices.IntegralHeight = ((bool)(resources.GetObject("m_listBoxPairedDevices.IntegralHeight")));
			this.m_listBoxPairedDevices.ItemHeight = ((int)(resources.GetObject("m_listBoxPairedDevices.ItemHeight")));
			this.m_listBoxPairedDevices.Location = ((System.Drawing.Point)(resources.GetObject("m_listBoxPairedDevices.Location")));
			this.m_listBoxPairedDevices.Name = "m_listBoxPairedDevices";
			this.m_listBoxPairedDevices.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_listBoxPairedDevices.RightToLeft")));
			this.m_listBoxPairedDevices.ScrollAlwaysVisible = ((bool)(resources.GetObject("m_listBoxPairedDevices.ScrollAlwaysVisible")));
			this.m_listBoxPairedDevices.Size = ((System.Drawing.Size)(resources.GetObject("m_listBoxPairedDevices.Size")));
			this.m_listBoxPairedDevices.TabIndex = ((int)(resources.GetObject("m_listBoxPairedDevices.TabIndex")));
			this.m_listBoxPairedDevices.Visible = ((bool)(resources.GetObject("m_listBoxPairedDevices.Visible")));
			// 
			// Bluetooth
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_listBoxPairedDevices);
			this.Controls.Add(this.m_labelBluetooth);
			this.Controls.Add(this.m_labelEnableDiscoverableMode);
			this.Controls.Add(this.m_labelPairedDevices);
			this.Controls.Add(this.m_buttonChangePassKey);
			this.Controls.Add(this.m_checkBoxEnableDiscoverableMode);
			this.Controls.Add(this.m_labelPasskey);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Bluetooth";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The dialog is not in the components container, so it is disposed here on its
				// own.
				m_changePassKeyDialog.Dispose();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//-----------------------------------------------------------
		// Public methods and properties
		//-----------------------------------------------------------
		public PenSettingsEvent ActivePenSettingsEvent
		{
			// The property has only a setter, so this class cannot read back which event it is
			// attached to.
			set
			{
				m_penSettingsEvent = value;
                if (m_penSettingsEvent != null)
                {
                    // Handlers are added each time this is set and never removed, so setting the
                    // same event twice runs each handler twice.
                    m_penSettingsEvent.LoadPenSelection += new LoadPenHandler(OnLoadPenSelection);
                    m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);
                    m_penSettingsEvent.EnableControls += new PenHandler(OnEnableControls);
                    m_penSettingsEvent.DisableControls += new PenHandler(OnDisableControls);
                }
			}
		}

		//-----------------------------------------------------------
		// Private methods
		//-----------------------------------------------------------
		/// Event Handler for check box EnableDiscoverableMode.
		private void OnCheckBoxEnableDiscoverableModeChanged(object sender, System.EventArgs e)
		{
			// Every change to the check box comes here, whether from the user or from loading, and
			// OnPenValuesUpdated decides whether it counts.
			OnPenValuesUpdated();
		}

		/// Event Handler for button ChangePassKey.
		private void OnButtonChangePassKeyClick(object sender, System.EventArgs e)
		{
			// The dialog is created once in the constructor and reused for every change.
			if (m_changePassKeyDialog.ShowDialog(this) == DialogResult.OK)
			{
				// Only the pin code is written; the paired-device list and the page's dirty flags
				// are left as they were.
				try
				{
					// A pen that is not available skips the change silently.
					m_currentPen.BtPinCode = m_changePassKeyDialog.PassKey;
				}
				catch (PenNotAvailableException)
				{
				}
			}
		}

		/// <summary>
		/// Initializes this property page from the selected pen: the discoverable
		/// mode setting and the list of paired devices are read from the pen.
		/// Nothing is initialized if the pen has no bluetooth support.
		/// </summary>
		/// <param name="pen">pen whose properties are to be used for initialization</param>
		/// <param name="overloadPenEditedData">
		/// 	false: use data read from pen
		///		true : use data from property sheet pen struct								
		/// </param> 
		/// 
		private void OnLoadPenSelection(IPen pen, bool overloadPenEditedData)
		{
			// The pen is stored before the Bluetooth check, so a pen without support still becomes
			// the target of later applies and passkey changes.
			m_currentPen = pen;

			// If the pen does not have bluetooth support...
			if (!(pen.HasBluetoothSupport))
			{
				// ...there is nothing to initialize here
				return;
			}

			// Cleared before reading so a reload does not append devices to the previous pen's
			// list.
			m_listBoxPairedDevices.Items.Clear();

			try
			{
				// Setting the check box below raises CheckedChanged; this flag keeps that from
				// marking the page dirty.
				m_isInitializing = true;

				m_checkBoxEnableDiscoverableMode.Checked = pen.BtEnableDiscoverableMode;

				// The list holds only the device names, in the order the pen returns them.
				foreach (IPairedDevice pairedDevice in pen.BtPairedDevices)
				{
					m_listBoxPairedDevices.Items.Add(pairedDevice.Name);
				}
			}
			catch (PenNotAvailableException)
			{
			}
			finally
			{
				// Cleared in finally so a PenNotAvailableException while reading cannot leave
				// later user edits ignored.
				m_isInitializing = false;
			}
			// A failed read still reaches here, and the page repaints with whatever was read
			// before the failure. A pen without support returns before this line and gets no
			// repaint.
			this.Refresh();	

		} // end of OnLoadPenSelection

		/// <summary>
		/// Called before the next pen is selected, DownloadPenValues is called, or 
		/// OK is clicked.  Pen settings are applied from the property sheet to the 
		/// pen hardware. Note that this is called only if the user actives the changes 
		/// by clicking apply, ok, or selecting another pen or asking to download.
		/// Disregard the data in this pen structure, use the static pen the property 
		/// sheet owns instead. The user may have edited a pen, then clicked the apply
		/// button.  
		/// </summary>
		/// <param name="pen">pen whose properties are to be used for initialization</param>
		/// 
		private void OnApplyPenSelection(IPen pen)
		{
			// Only writes to the pen when the user changed the check box since the last load or
			// apply; the pen argument is not used, the pen from the last load is.
			if (m_isDataModified)
			{
				// Writes to the pen from the last load, so OnLoadPenSelection must have run first.
				m_currentPen.BtEnableDiscoverableMode = m_checkBoxEnableDiscoverableMode.Checked;
				// Cleared only after the write succeeds. If the setter throws, the flag stays set
				// and the exception leaves this method.
				m_isDataModified = false;
			}
		} // end of OnApplyPenSelection

		private void OnEnableControls(IPen pen)
		{
			// A pen without bluetooth support leaves the page disabled.
			if (pen.HasBluetoothSupport)
			{
				// This only enables the page; disabling happens in OnDisableControls.
				Enabled = true;
			}
		}

		private void OnDisableControls(IPen pen)
		{
			// Closes an open passkey dialog before the page is disabled and the device list
			// emptied; closing one that is not shown would dispose it.
			if (m_changePassKeyDialog.Visible)
				m_changePassKeyDialog.Close();
			Enabled = false;
			// Emptied so that a disabled page shows no devices; the next OnLoadPenSelection for a
			// pen with Bluetooth fills the list again.
			m_listBoxPairedDevices.Items.Clear();
		}

		private void OnDownloadStarted(ISynchronization synch)
		{
			// Blocks passkey changes while a download runs; OnDownloadDone turns the button back
			// on.
			m_buttonChangePassKey.Enabled = false;
		}

		private void OnDownloadDone(ISynchronization synch)
		{
			m_buttonChangePassKey.Enabled = true;
		}

		private void OnPenValuesUpdated()
		{
			// Edits only count when made by the user and when a settings event exists to receive
			// the dirty flag.
			if (!m_isInitializing && m_penSettingsEvent != null)
			{
				m_isDataModified = true;
				// The global flag is only ever set to true here; this class never clears it.
				m_penSettingsEvent.IsGlobalDataDirty = true;
			}

		}

	} // end of class
} // end of namespace
