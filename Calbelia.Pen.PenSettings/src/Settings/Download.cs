/*
 * A settings panel for a pen. It shows when the pen synchronizes, whether a transfer clears the
 * pen, and a three-state download warning, and it has a button that clears pen memory. Values come
 * in from an IEngine through the Engine setter or the EngineChanged event, with m_isInitializing
 * raised so that the control change events they trigger are not counted as user edits. User edits
 * pass through OnPenValuesUpdated, which sets m_isDataModified and notifies the settings event.
 * OnApplyPenSelection then writes the values back to the engine and to configuration, and does so
 * only while that flag is set. Nothing is flagged or received until ActivePenSettingsEvent has
 * been assigned.
 */
namespace Calbelia.Pen.Settings
{
	using Calbelia;
	using Calbelia.Pen.Ink;
	using Calbelia.Pen.Device;
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Calbelia.Pen.Settings.Configuration;




	public class Download : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Event hub supplied through ActivePenSettingsEvent; while it is null, edits are never
		/// marked as modified and no pen or engine events reach this control.
		/// </summary>
		private PenSettingsEvent m_penSettingsEvent = null;

		/// <summary>
		/// Checks whether data in the UserControl has been modified.
		/// </summary>
		private bool m_isDataModified = false;

		/// <summary>
		/// Denotes whether the user control is in the process of initializing.
		/// </summary>
		private bool m_isInitializing = false;

		private System.Windows.Forms.Label m_labelPenConnection;
		private System.Windows.Forms.ComboBox m_comboBoxConnection;
		private System.Windows.Forms.CheckBox m_checkBoxWarning;
		private System.Windows.Forms.ErrorProvider m_errorProvider;
		private System.Windows.Forms.CheckBox m_checkBoxClearPen;

		/// <summary>
		/// Garbage Collection Group
		/// </summary>
		private System.Windows.Forms.GroupBox m_groupBoxGC;

		private System.Windows.Forms.Button m_buttonClearMemory;
		private System.Windows.Forms.GroupBox groupBox1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The combo box is Sorted, so an item's position does not follow the enum; the getter
		/// therefore compares the selected text against each localized name and falls back to Ask
		/// when none matches.
		/// </summary>
		private PenSynchronizeWhen SynchronizeWhen
		{
			get
			{	
				Calbelia.Resources.IResourceTable resources = Resources.Manager;

				if ((string) m_comboBoxConnection.Items[m_comboBoxConnection.SelectedIndex] == resources.GetString("Ask"))
					return PenSynchronizeWhen.Ask;

				else if ((string) m_comboBoxConnection.Items[m_comboBoxConnection.SelectedIndex] == resources.GetString("ImmediateSilent"))
					return PenSynchronizeWhen.ImmediateSilent;

				else if ((string) m_comboBoxConnection.Items[m_comboBoxConnection.SelectedIndex] == resources.GetString("Later"))
					return PenSynchronizeWhen.Later;

				else if ((string) m_comboBoxConnection.Items[m_comboBoxConnection.SelectedIndex] == resources.GetString("ImmediateVerbose"))
					return PenSynchronizeWhen.ImmediateVerbose;

				else
					return PenSynchronizeWhen.Ask;
			}
			set
			{
				Calbelia.Resources.IResourceTable resources = Resources.Manager;

				// Setting SelectedIndex raises SelectedIndexChanged, which is why the callers wrap
				// this in m_isInitializing; a value outside the four cases clears the selection
				// with -1.
				switch (value)
				{
					case PenSynchronizeWhen.Ask:
						m_comboBoxConnection.SelectedIndex = m_comboBoxConnection.FindString(resources.GetString("Ask"));
						break;

					case PenSynchronizeWhen.ImmediateSilent:
						m_comboBoxConnection.SelectedIndex = m_comboBoxConnection.FindString(resources.GetString("ImmediateSilent"));
						break;

					case PenSynchronizeWhen.Later:
						m_comboBoxConnection.SelectedIndex = m_comboBoxConnection.FindString(resources.GetString("Later"));
						break;

					case PenSynchronizeWhen.ImmediateVerbose:
						m_comboBoxConnection.SelectedIndex = m_comboBoxConnection.FindString(resources.GetString("ImmediateVerbose"));
						break;

					default:
						m_comboBoxConnection.SelectedIndex = -1;
						break;
				}
			}
		}

		/// <summary>
		/// A checked clear-pen box maps to Exclusive and an unchecked one to Additive; reading back
		/// whatever was written returns the same mode.
		/// </summary>
		private PenTransferMode TransferMode
		{
			set
			{
				m_checkBoxClearPen.Checked = (value == PenTransferMode.Exclusive);
			}
			get
			{
				return m_checkBoxClearPen.Checked == false ? PenTransferMode.Additive : PenTransferMode.Exclusive;
			}
		}

		private IPen m_pen;

		/// <summary>
		/// Encodes the warning box as an int that is cast to and from the configuration status:
		/// Checked is 0, Indeterminate 1, Unchecked 2. The setter enables ThreeState only for 1, so
		/// the user can reach the indeterminate state only when it was loaded that way; any value
		/// other than 1 or 2 shows as Checked.
		/// </summary>
		private int WarningMessage
		{
			get
			{
				if (m_checkBoxWarning.CheckState == CheckState.Checked)
					return 0;
				else if (m_checkBoxWarning.CheckState == CheckState.Indeterminate)
					return 1;
				else
					return 2;
			}
			set
			{
				if (value == 1)
				{
					m_checkBoxWarning.ThreeState = true;
					m_checkBoxWarning.CheckState = CheckState.Indeterminate;
				}
				else
				{
					m_checkBoxWarning.ThreeState = false;

					if (value == 2)
						m_checkBoxWarning.CheckState = CheckState.Unchecked;
					else  
						m_checkBoxWarning.CheckState = CheckState.Checked;
				}
			}
		}

		/// <summary>
		/// Write-only loader; the finally block clears m_isInitializing even if reading from the
		/// engine throws. The clear-pen box is hidden when the local service is disabled and is
		/// never shown again here.
		/// </summary>
		public IEngine Engine
		{
			set
			{
				try
				{
					m_isInitializing = true;

					SynchronizeWhen = value.SynchronizeWhen;
					TransferMode = value.TransferMode;
					WarningMessage = (int) Configuration.Download.HideDownloadMsgStatus;

					if (!value.LocalServiceEnabled)
						m_checkBoxClearPen.Visible = false;
				}
				finally
				{
					m_isInitializing = false;
				}
			}
		}

		/// <summary>
		/// Sets the currently active PenSettingsEvent
		/// </summary>
		public PenSettingsEvent ActivePenSettingsEvent
		{
			set
			{
				// Handlers are added on every assignment and none are removed here, so each
				// assignment adds another full set of subscriptions.
				m_penSettingsEvent = value;

				if (m_penSettingsEvent != null)
				{
					m_penSettingsEvent.EngineChanged += new DeviceEngineHandler(OnEngineChanged);
					m_penSettingsEvent.LoadPenSelection += new PenHandler(OnLoadPenSelection);
					m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);
					m_penSettingsEvent.EnableControls += new PenHandler (OnEnableControls);
					m_penSettingsEvent.DisableControls += new PenHandler (OnDisableControls);
					m_penSettingsEvent.DownloadStarted += new SynchronizationHandler (OnDownloadStarted);
					m_penSettingsEvent.DownloadDone += new SynchronizationHandler (OnDownloadDone);
				}
			}
		}

		public Download()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Calbelia.Resources.IResourceTable resourceTable = Resources.Manager;

			// The four localized names are added after InitializeComponent; because Sorted is set,
			// their display order follows the text rather than this array.
			m_comboBoxConnection.Items.AddRange
				(
				new object[]
				{
					resourceTable.GetString ("Ask"),
					resourceTable.GetString ("ImmediateSilent"),
					resourceTable.GetString ("Later"),
					resourceTable.GetString ("ImmediateVerbose")
				}
				);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose (disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Download));
			this.m_labelPenConnection = new System.Windows.Forms.Label();
			this.m_comboBoxConnection = new System.Windows.Forms.ComboBox();
			this.m_checkBoxWarning = new System.Windows.Forms.CheckBox();
			this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
			this.m_checkBoxClearPen = new System.Windows.Forms.CheckBox();
			this.m_groupBoxGC = new System.Windows.Forms.GroupBox();
			this.m_buttonClearMemory = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_groupBoxGC.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_labelPenConnection
			// 
			this.m_labelPenConnection.AccessibleDescription = resources.GetString("m_labelPenConnection.AccessibleDescription");
			this.m_labelPenConnection.AccessibleName = resources.GetString("m_labelPenConnection.AccessibleName");
			this.m_labelPenConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPenConnection.Anchor")));
			this.m_labelPenConnection.AutoSize = ((bool)(resources.GetObject("m_labelPenConnection.AutoSize")));
			this.m_labelPenConnection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPenConnection.Dock")));
			this.m_labelPenConnection.Enabled = ((bool)(resources.GetObject("m_labelPenConnection.Enabled")));
			this.m_errorProvider.SetError(this.m_labelPenConnection, resources.GetString("m_labelPenConnection.Error"));
			this.m_labelPenConnection.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPenConnection.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelPenConnection, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelPenConnection.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelPenConnection, ((int)(resources.GetObject("m_labelPenConnection.IconPadding"))));
			this.m_labelPenConnection.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPenConnection.Image")));
			this.m_labelPenConnection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenConnection.ImageAlign")));
			this.m_labelPenConnection.ImageIndex = ((int)(resources.GetObject("m_labelPenConnection.ImageIndex")));
			this.m_labelPenConnection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPenConnection.ImeMode")));
			this.m_labelPenConnection.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPenConnection.Location")));
			this.m_labelPenConnection.Name = "m_labelPenConnection";
			this.m_labelPenConnection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPenConnection.RightToLeft")));
			this.m_labelPenConnection.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPenConnection.Size")));
			this.m_labelPenConnection.TabIndex = ((int)(resources.GetObject("m_labelPenConnection.TabIndex")));
			this.m_labelPenConnection.Text = resources.GetString("m_labelPenConnection.Text");
			this.m_labelPenConnection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenConnection.TextAlign")));
			this.m_labelPenConnection.Visible = ((bool)(resources.GetObject("m_labelPenConnection.Visible")));
			// 
			// m_comboBoxConnection
			// 
			this.m_comboBoxConnection.AccessibleDescription = resources.GetString("m_comboBoxConnection.AccessibleDescription");
			this.m_comboBoxConnection.AccessibleName = resources.GetString("m_comboBoxConnection.AccessibleName");
			this.m_comboBoxConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxConnection.Anchor")));
			this.m_comboBoxConnection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxConnection.BackgroundImage")));
			this.m_comboBoxConnection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxConnection.Dock")));
			this.m_comboBoxConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxConnection.Enabled = ((bool)(resources.GetObject("m_comboBoxConnection.Enabled")));
			this.m_errorProvider.SetError(this.m_comboBoxConnection, resources.GetString("m_comboBoxConnection.Error"));
			this.m_comboBoxConnection.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxConnection.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_comboBoxConnection, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_comboBoxConnection.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_comboBoxConnection, ((int)(resources.GetObject("m_comboBoxConnection.IconPadding"))));
			this.m_comboBoxConnection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxConnection.ImeMode")));
			this.m_comboBoxConnection.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxConnection.IntegralHeight")));
			this.m_comboBoxConnection.ItemHeight = ((int)(resources.GetObject("m_comboBoxConnection.ItemHeight")));
			this.m_comboBoxConnection.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxConnection.Location")));
			this.m_comboBoxConnection.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxConnection.MaxDropDownItems")));
			this.m_comboBoxConnection.MaxLength = ((int)(resources.GetObject("m_comboBoxConnection.MaxLength")));
			this.m_comboBoxConnection.Name = "m_comboBoxConnection";
			this.m_comboBoxConnection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxConnection.RightToLeft")));
			this.m_comboBoxConnection.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxConnection.Size")));
			this.m_comboBoxConnection.Sorted = true;
			this.m_comboBoxConnection.TabIndex = ((int)(resources.GetObject("m_comboBoxConnection.TabIndex")));
			this.m_comboBoxConnection.Text = resources.GetString("m_comboBoxConnection.Text");
			this.m_comboBoxConnection.Visible = ((bool)(resources.GetObject("m_comboBoxConnection.Visible")));
			this.m_comboBoxConnection.SelectedIndexChanged += new System.EventHandler(this.OnConnectionSelectionChanged);
			// 
			// m_checkBoxWarning
			// 
			this.m_checkBoxWarning.AccessibleDescription = resources.GetString("m_checkBoxWarning.AccessibleDescription");
			this.m_checkBoxWarning.AccessibleName = resources.GetString("m_checkBoxWarning.AccessibleName");
			this.m_checkBoxWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxWarning.Anchor")));
			this.m_checkBoxWarning.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxWarning.Appearance")));
			this.m_checkBoxWarning.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxWarning.BackgroundImage")));
			this.m_checkBoxWarning.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxWarning.CheckAlign")));
			this.m_checkBoxWarning.Checked = true;
			this.m_checkBoxWarning.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_checkBoxWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxWarning.Dock")));
			this.m_checkBoxWarning.Enabled = ((bool)(resources.GetObject("m_checkBoxWarning.Enabled")));
			this.m_errorProvider.SetError(this.m_checkBoxWarning, resources.GetString("m_checkBoxWarning.Error"));
			this.m_checkBoxWarning.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxWarning.FlatStyle")));
			this.m_checkBoxWarning.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxWarning.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_checkBoxWarning, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxWarning.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_checkBoxWarning, ((int)(resources.GetObject("m_checkBoxWarning.IconPadding"))));
			this.m_checkBoxWarning.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxWarning.Image")));
			this.m_checkBoxWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxWarning.ImageAlign")));
			this.m_checkBoxWarning.ImageIndex = ((int)(resources.GetObject("m_checkBoxWarning.ImageIndex")));
			this.m_checkBoxWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxWarning.ImeMode")));
			this.m_checkBoxWarning.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxWarning.Location")));
			this.m_checkBoxWarning.Name = "m_checkBoxWarning";
			this.m_checkBoxWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxWarning.RightToLeft")));
			this.m_checkBoxWarning.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxWarning.Size")));
			this.m_checkBoxWarning.TabIndex = ((int)(resources.GetObject("m_checkBoxWarning.TabIndex")));
			this.m_checkBoxWarning.Text = resources.GetString("m_checkBoxWarning.Text");
			this.m_checkBoxWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxWarning.TextAlign")));
			this.m_checkBoxWarning.ThreeState = true;
			this.m_checkBoxWarning.Visible = ((bool)(resources.GetObject("m_checkBoxWarning.Visible")));
			this.m_checkBoxWarning.CheckedChanged += new System.EventHandler(this.OnWarningCheckChanged);
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.ContainerControl = this;
			this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
			// 
			// m_checkBoxClearPen
			// 
			this.m_checkBoxClearPen.AccessibleDescription = resources.GetString("m_checkBoxClearPen.AccessibleDescription");
			this.m_checkBoxClearPen.AccessibleName = resources.GetString("m_checkBoxClearPen.AccessibleName");
			this.m_checkBoxClearPen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxClearPen.Anchor")));
			this.m_checkBoxClearPen.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxClearPen.Appearance")));
			this.m_checkBoxClearPen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxClearPen.BackgroundImage")));
			this.m_checkBoxClearPen.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxClearPen.CheckAlign")));
			this.m_checkBoxClearPen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxClearPen.Dock")));
			this.m_checkBoxClearPen.Enabled = ((bool)(resources.GetObject("m_checkBoxClearPen.Enabled")));
			this.m_errorProvider.SetError(this.m_checkBoxClearPen, resources.GetString("m_checkBoxClearPen.Error"));
			this.m_checkBoxClearPen.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxClearPen.FlatStyle")));
			this.m_checkBoxClearPen.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxClearPen.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_checkBoxClearPen, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxClearPen.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_checkBoxClearPen, ((int)(resources.GetObject("m_checkBoxClearPen.IconPadding"))));
			this.m_checkBoxClearPen.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxClearPen.Image")));
			this.m_checkBoxClearPen.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxClearPen.ImageAlign")));
			this.m_checkBoxClearPen.ImageIndex = ((int)(resources.GetObject("m_checkBoxClearPen.ImageIndex")));
			this.m_checkBoxClearPen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxClearPen.ImeMode")));
			this.m_checkBoxClearPen.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxClearPen.Location")));
			this.m_checkBoxClearPen.Name = "m_checkBoxClearPen";
			this.m_checkBoxClearPen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxClearPen.RightToLeft")));
			this.m_checkBoxClearPen.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxClearPen.Size")));
			this.m_checkBoxClearPen.TabIndex = ((int)(resources.GetObject("m_checkBoxClearPen.TabIndex")));
			this.m_checkBoxClearPen.Text = resources.GetString("m_checkBoxClearPen.Text");
			this.m_checkBoxClearPen.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxClearPen.TextAlign")));
			this.m_checkBoxClearPen.Visible = ((bool)(resources.GetObject("m_checkBoxClearPen.Visible")));
			this.m_checkBoxClearPen.CheckedChanged += new System.EventHandler(this.OnTransferModeChanged);
			// 
			// m_groupBoxGC
			// 
			this.m_groupBoxGC.AccessibleDescription = resources.GetString("m_groupBoxGC.AccessibleDescription");
			this.m_groupBoxGC.AccessibleName = resources.GetString("m_groupBoxGC.AccessibleName");
			this.m_groupBoxGC.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxGC.Anchor")));
			this.m_groupBoxGC.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxGC.BackgroundImage")));
			this.m_groupBoxGC.Controls.Add(this.m_buttonClearMemory);
			this.m_groupBoxGC.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxGC.Dock")));
			this.m_groupBoxGC.Enabled = ((bool)(resources.GetObject("m_groupBoxGC.Enabled")));
			this.m_errorProvider.SetError(this.m_groupBoxGC, resources.GetString("m_groupBoxGC.Error"));
			this.m_groupBoxGC.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxGC.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_groupBoxGC, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupBoxGC.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_groupBoxGC, ((int)(resources.GetObject("m_groupBoxGC.IconPadding"))));
			this.m_groupBoxGC.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxGC.ImeMode")));
			this.m_groupBoxGC.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxGC.Location")));
			this.m_groupBoxGC.Name = "m_groupBoxGC";
			this.m_groupBoxGC.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxGC.RightToLeft")));
			this.m_groupBoxGC.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxGC.Size")));
			this.m_groupBoxGC.TabIndex = ((int)(resources.GetObject("m_groupBoxGC.TabIndex")));
			this.m_groupBoxGC.TabStop = false;
			this.m_groupBoxGC.Text = resources.GetString("m_groupBoxGC.Text");
			this.m_groupBoxGC.Visible = ((bool)(resources.GetObject("m_groupBoxGC.Visible")));
			// 
			// m_buttonClearMemory
			// 
			this.m_buttonClearMemory.AccessibleDescription = resources.GetString("m_buttonClearMemory.AccessibleDescription");
			this.m_buttonClearMemory.AccessibleName = resources.GetString("m_buttonClearMemory.AccessibleName");
			this.m_buttonClearMemory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonClearMemory.Anchor")));
			this.m_buttonClearMemory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonClearMemory.BackgroundImage")));
			this.m_buttonClearMemory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonClearMemory.Dock")));
			this.m_buttonClearMemory.Enabled = ((bool)(resources.GetObject("m_buttonClearMemory.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonClearMemory, resources.GetString("m_buttonClearMemory.Error"));
			this.m_buttonClearMemory.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonClearMemory.FlatStyle")));
			this.m_buttonClearMemory.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonClearMemory.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_buttonClearMemory, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonClearMemory.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonClearMemory, ((int)(resources.GetObject("m_buttonClearMemory.IconPadding"))));
			this.m_buttonClearMemory.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonClearMemory.Image")));
			this.m_buttonClearMemory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClearMemory.ImageAlign")));
			this.m_buttonClearMemory.ImageIndex = ((int)(resources.GetObject("m_buttonClearMemory.ImageIndex")));
			this.m_buttonClearMemory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonClearMemory.ImeMode")));
			this.m_buttonClearMemory.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonClearMemory.Location")));
			this.m_buttonClearMemory.Name = "m_buttonClearMemory";
			this.m_buttonClearMemory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonClearMemory.RightToLeft")));
			this.m_buttonClearMemory.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonClearMemory.Size")));
			this.m_buttonClearMemory.TabIndex = ((int)(resources.GetObject("m_buttonClearMemory.TabIndex")));
			this.m_buttonClearMemory.Text = resources.GetString("m_buttonClearMemory.Text");
			this.m_buttonClearMemory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClearMemory.TextAlign")));
			this.m_buttonClearMemory.Visible = ((bool)(resources.GetObject("m_buttonClearMemory.Visible")));
			this.m_buttonClearMemory.Click += new System.EventHandler(this.OnClearMemory);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.m_checkBoxClearPen);
			this.groupBox1.Controls.Add(this.m_checkBoxWarning);
			this.groupBox1.Controls.Add(this.m_comboBoxConnection);
			this.groupBox1.Controls.Add(this.m_labelPenConnection);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.m_errorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.m_errorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// Download
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_groupBoxGC);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.m_errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.m_errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Download";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_groupBoxGC.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The control change handlers below all route to OnPenValuesUpdated, which decides whether
		/// a change counts as a user edit.
		/// </summary>
		private void OnConnectionSelectionChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated ();
		}

		private void OnTransferModeChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated ();
		}

		private void OnWarningCheckChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated ();
		}

		private void OnRememberPasswordTextChanged(object sender, EventArgs e)
		{
			OnPenValuesUpdated ();
		}

		private void OnClearMemory(object sender, System.EventArgs e)
		{
			try
			{
				// Acts only for a loaded, docked pen; the warning prompt defaults to No, and any
				// exception on this path is swallowed.
				if (m_pen != null && m_pen.IsDocked)
				{
					DialogResult result = MessageBox.Show ( this, 
						Resources.ClearMemory, Resources.ClearMemoryCaption, 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Warning, 
						MessageBoxDefaultButton.Button2);

					if (result == DialogResult.Yes)
					{
						// The wait cursor and the disabled button stay in place until
						// OnClearMemoryDone runs.
						Cursor = Cursors.WaitCursor;
						m_buttonClearMemory.Enabled = false;

						Delegates.AsyncInvoke(new Delegates.Void(AsyncClearPenMemory));
					}
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Runs through Delegates.AsyncInvoke; the finally block posts OnClearMemoryDone back with
		/// Control.BeginInvoke, so the button and cursor are restored after both success and
		/// PenNotAvailableException.
		/// </summary>
		private void AsyncClearPenMemory()
		{
			try
			{
				m_pen.ClearMemory();
			}
			catch (PenNotAvailableException)
			{}
			finally
			{
				BeginInvoke(new Delegates.Void(OnClearMemoryDone));
			}
		}

		private void OnClearMemoryDone()
		{
			m_buttonClearMemory.Enabled = true;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Only records the pen for OnClearMemory; no control value changes here.
		/// </summary>
		private void OnLoadPenSelection(IPen pen)
		{
			try
			{
				m_isInitializing = true;

				m_pen = pen;
			}
			finally
			{
				m_isInitializing = false;
			}
		}

		private void OnApplyPenSelection(IPen pen)
		{
			// Nothing is written unless a user edit was flagged; with no pen, the shared
			// DeviceEngine.Instance receives the values.
			if (m_isDataModified == false)
				return;

			IEngine engine = (pen != null) ? pen.Engine : DeviceEngine.Instance;

			engine.SynchronizeWhen = SynchronizeWhen;
			engine.TransferMode = TransferMode;
			Configuration.Download.HideDownloadMsgStatus = (Calbelia.Pen.Ink.Download.HideMsgStatus) WarningMessage;

			// Cleared only after all three values are written, so an exception above leaves the
			// data marked as modified.
			m_isDataModified = false;
		}

		/// <summary>
		/// Reloads the controls under the same initializing guard as the Engine setter, so the
		/// reload does not set the dirty flag.
		/// </summary>
		private void OnEngineChanged(IEngine engine)
		{
			try
			{
				m_isInitializing = true;

				SynchronizeWhen = engine.SynchronizeWhen;
				TransferMode = engine.TransferMode;
				WarningMessage = (int) Configuration.Download.HideDownloadMsgStatus;
			}
			finally
			{
				m_isInitializing = false;
			}
		}

		private void OnEnableControls(IPen pen)
		{
			try
			{
				// Enables the group only when both conditions hold; otherwise, or on
				// PenNotAvailableException, its current enabled state is left unchanged.
				if  (pen.HasNetworkServiceSupport && pen.IsUnlocked )
					m_groupBoxGC.Enabled = true;
			}
			catch (PenNotAvailableException)
			{}
		}

		private void OnDisableControls (IPen pen)
		{
			// Disables the group unconditionally, whatever the pen's state.
			m_groupBoxGC.Enabled = false;
		}

		/// <summary>
		/// Disable controls when downloading
		/// </summary>
		/// <param name="synch">Synchronization</param>
		public void OnDownloadStarted (ISynchronization synch)
		{
			m_buttonClearMemory.Enabled = false;
		}

		/// <summary>
		/// Enable controls when done downloading
		/// </summary>
		/// <param name="synch">Synchronization</param>
		public void OnDownloadDone (ISynchronization synch)
		{
			// OnClearMemoryDone also enables this same button, so whichever of the two runs last
			// leaves it enabled.
			m_buttonClearMemory.Enabled = true;
		}

		private void OnPenValuesUpdated()
		{
			// Changes made while loading, or before an event hub exists, are ignored; otherwise
			// the data is marked modified for OnApplyPenSelection and the hub is told through
			// OnDirtyData.
			if (m_isInitializing == false && m_penSettingsEvent != null)
			{
				m_isDataModified = true;
				m_penSettingsEvent.OnDirtyData(false);
			}
		}
	}
}
