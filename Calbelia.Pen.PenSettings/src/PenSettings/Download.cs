/*
 * Shows a pen-settings tab that edits when and how pen data is synchronized, the download warning
 * level, and the watched folder for incoming PGC files, then writes those choices back on apply.
 * The Engine setter and OnEngineChanged fill the controls with m_isInitializing set, so the change
 * handlers they trigger do not count as edits, while user changes reach OnPenValuesUpdated, which
 * sets m_isDataModified and the event object's IsGlobalDataDirty. OnApplyPenSelection later copies
 * the controls, plus the user's stored transfer mode, into an engine and into Settings, then
 * clears the flag. ActivePenSettingsEvent must be set before edits are tracked, and it wires the
 * tab to the events that drive loading, applying, enabling and download start and end. The
 * clear-memory button wipes a docked pen through a background call and restores the UI when that
 * call returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Calbelia.Pen.Device;
using Calbelia.Pen.Device.Download;
using Calbelia.Resources;

namespace Calbelia.Pen.PenSettings
{
	/// <summary>
	/// Download tab control
	/// </summary>
	public class Download : UserControl
	{
		/// <summary>
		/// Layout and text for these controls come from the resource file in InitializeComponent;
		/// only the combo box, three of the check boxes, the folder text box and the two buttons
		/// have handlers attached there.
		/// </summary>
		private System.Windows.Forms.Label m_labelPenConnection;
		private System.Windows.Forms.ComboBox m_comboBoxConnection;
		private System.Windows.Forms.CheckBox m_checkBoxWarning;
		private System.Windows.Forms.ErrorProvider m_errorProvider;
		/// <summary>
		/// Shows the transfer mode, but OnNewPenSelected can force its state, so m_transferMode
		/// rather than this box holds the user's own choice.
		/// </summary>
		private System.Windows.Forms.CheckBox m_checkBoxClearPen;
		private System.Windows.Forms.GroupBox m_groupBoxGC;
		private System.Windows.Forms.Button m_buttonClearMemory;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox m_groupBoxPgcImport;
		/// <summary>
		/// Drives the Enabled state of the folder text box, browse button and delete box, both when
		/// settings are loaded and when the user toggles it.
		/// </summary>
		private System.Windows.Forms.CheckBox m_checkBoxProcessIncomingPgcFiles;
		private System.Windows.Forms.Label m_labelWatchingFolder;
		/// <summary>
		/// Read-only in the designer, so the path changes only through the browse dialog or when
		/// settings are loaded; every change raises OnIncomingPgcFilesFolderChanged.
		/// </summary>
		private System.Windows.Forms.TextBox m_textBoxWatchingFolder;
		private System.Windows.Forms.Button m_buttonBrowseWatchingFolder;
		/// <summary>
		/// No change handler is attached to this box, so its value is read only at apply time and
		/// toggling it on its own does not set m_isDataModified.
		/// </summary>
		private System.Windows.Forms.CheckBox m_checkBoxDeleteFileAfterProcessing;

		/// <summary>
		/// The pen currently loaded in the tab
		/// </summary>
		private IPen m_pen;

		/// <summary>
		/// The transfer mode selected by the user
		/// </summary>
		private TransferMode m_transferMode;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The PenSettingsEvent properties
		/// </summary>
		private PenSettingsEvent m_penSettingsEvent = null;

		/// <summary>
		/// Variable indicating if the user has modified the data
		/// </summary>
		private bool m_isDataModified = false;

		/// <summary>
		/// Variables indicating that these controls are in the state of initializing
		/// data
		/// </summary>
		private bool m_isInitializing = false;
		
		/// <summary>
		/// SynchronizeWhen wrapper property...
		/// </summary>
		private SynchronizeWhen SynchronizeWhen
		{
			// Each branch reads the selected item again and the first matching string wins, so if
			// two resource strings were equal, the earlier enum value in this chain would be
			// returned.
			get
			{
				IResourceTable list = Resources.Manager;

				// The combo box is sorted, so an item's index does not follow the order it was
				// added in. The choice is therefore mapped by comparing the displayed text with
				// the resource strings. Any text that matches none of them falls back to Ask.
				if ((string) m_comboBoxConnection.Items[m_comboBoxConnection.SelectedIndex] == list.GetString("Ask"))
					return SynchronizeWhen.Ask;
				else if ((string) m_comboBoxConnection.Items[m_comboBoxConnection.SelectedIndex] == list.GetString("ImmediateSilent"))
					return SynchronizeWhen.ImmediateSilent;
				else if ((string) m_comboBoxConnection.Items[m_comboBoxConnection.SelectedIndex] == list.GetString("Later"))
					return SynchronizeWhen.Later;
				else if ((string) m_comboBoxConnection.Items[m_comboBoxConnection.SelectedIndex] == list.GetString("ImmediateVerbose"))
					return SynchronizeWhen.ImmediateVerbose;
				else
					return SynchronizeWhen.Ask;
			}
			set
			{
				IResourceTable list = Resources.Manager;
				// Every assignment below raises SelectedIndexChanged when the index changes, which
				// runs OnPenValuesUpdated; callers set m_isInitializing first so that loading is
				// not counted as an edit.
				switch (value)
				{ 
					case SynchronizeWhen.Ask:
						// FindString returns -1 when no item starts with the string. In that case
						// the selection is cleared rather than an exception being thrown.
						m_comboBoxConnection.SelectedIndex = m_comboBoxConnection.FindString(list.GetString("Ask"));
						break;
					case SynchronizeWhen.ImmediateSilent:
						// FindString matches the start of an item's text without regard to case,
						// so a resource string that begins another item's text selects the first
						// such item in sorted order.
						m_comboBoxConnection.SelectedIndex = m_comboBoxConnection.FindString(list.GetString("ImmediateSilent"));
						break;
					case SynchronizeWhen.Later:
						m_comboBoxConnection.SelectedIndex = m_comboBoxConnection.FindString(list.GetString("Later"));
						break;
					case SynchronizeWhen.ImmediateVerbose:
						m_comboBoxConnection.SelectedIndex = m_comboBoxConnection.FindString(list.GetString("ImmediateVerbose"));
						break;
					default:
						// Enum values outside the four known ones clear the selection instead of
						// choosing an item.
						m_comboBoxConnection.SelectedIndex = -1;
						break;
				}
			}
		}

		/// <summary>
		/// TransferMode wrapper property...
		/// </summary>
		private TransferMode TransferMode
		{
			// A checked box means the pen is cleared after transfer. Unchecked means a plain
			// device-to-PC transfer.
			get { return m_checkBoxClearPen.Checked ? TransferMode.Move : TransferMode.Copy; }
			// Assigning Checked raises CheckedChanged only when the value actually changes, and
			// that event runs OnTransferModeChanged.
			set	{ m_checkBoxClearPen.Checked = value == TransferMode.Move; }
		}

        /// <summary>
        /// WarningMode wrapper property...
        /// </summary>
        private WarningMode WarningMode
        {
            get
            {
                // The three check states map to three warning modes: Indeterminate means warnings
                // are disabled on download, Unchecked means warn on archive, and Checked means
                // warn on download.
                if (m_checkBoxWarning.CheckState == CheckState.Indeterminate)
                    return WarningMode.NoWarnings;
                else if (m_checkBoxWarning.CheckState != CheckState.Checked)
                    return WarningMode.SomeWarnings;
                else
                    return WarningMode.AllWarnings;
            }
            set
            {
                if (value == WarningMode.NoWarnings)
                {
                    // ThreeState is turned on only to show the disabled mode. In every other mode
                    // it is off, so user clicks toggle between checked and unchecked and cannot
                    // bring back Indeterminate.
                    m_checkBoxWarning.ThreeState = true;
                    m_checkBoxWarning.CheckState = CheckState.Indeterminate;
                }
                else 
                {
                    // ThreeState is cleared before CheckState is assigned, so the explicit
                    // assignment below decides the final state.
                    m_checkBoxWarning.ThreeState = false;

                    // A check box reports Checked as true for both Checked and Indeterminate, so
                    // moving between those two states does not raise CheckedChanged and does not
                    // reach OnWarningCheckChanged; only changes to or from Unchecked do.
                    m_checkBoxWarning.CheckState = value == WarningMode.SomeWarnings 
                                                   ? CheckState.Unchecked : CheckState.Checked;
                }
            }
        }

		/// <summary>
		/// Public constructor
		/// </summary>
		public Download()
		{
			// Required for designer support.
			InitializeComponent();

            // Items are added after InitializeComponent has turned on Sorted, so their positions
            // follow the sort, and no item is selected until SynchronizeWhen is assigned.
            IResourceTable resTable = Resources.Manager;

			// These strings must be the same ones the SynchronizeWhen property compares against. A
			// mismatch makes the getter report Ask.
			m_comboBoxConnection.Items.AddRange(
			    new object[] { 
				resTable.GetString("Ask"),
				resTable.GetString("ImmediateSilent"),
				resTable.GetString("Later"),
				resTable.GetString("ImmediateVerbose")});
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is null unless the designer created container-owned components, so the
			// check covers that case before the base class releases the control's own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for designer support.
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
			this.m_groupBoxPgcImport = new System.Windows.Forms.GroupBox();
			this.m_checkBoxDeleteFileAfterProcessing = new System.Windows.Forms.CheckBox();
			this.m_buttonBrowseWatchingFolder = new System.Windows.Forms.Button();
			this.m_textBoxWatchingFolder = new System.Windows.Forms.TextBox();
			this.m_labelWatchingFolder = new System.Windows.Forms.Label();
			this.m_checkBoxProcessIncomingPgcFiles = new System.Windows.Forms.CheckBox();
			this.m_groupBoxGC.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.m_groupBoxPgcImport.SuspendLayout();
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
			// m_groupBoxPgcImport
			// 
			this.m_groupBoxPgcImport.AccessibleDescription = resources.GetString("m_groupBoxPgcImport.AccessibleDescription");
			this.m_groupBoxPgcImport.AccessibleName = resources.GetString("m_groupBoxPgcImport.AccessibleName");
			this.m_groupBoxPgcImport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxPgcImport.Anchor")));
			this.m_groupBoxPgcImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxPgcImport.BackgroundImage")));
			this.m_groupBoxPgcImport.Controls.Add(this.m_checkBoxDeleteFileAfterProcessing);
			this.m_groupBoxPgcImport.Controls.Add(this.m_buttonBrowseWatchingFolder);
			this.m_groupBoxPgcImport.Controls.Add(this.m_textBoxWatchingFolder);
			this.m_groupBoxPgcImport.Controls.Add(this.m_labelWatchingFolder);
			this.m_groupBoxPgcImport.Controls.Add(this.m_checkBoxProcessIncomingPgcFiles);
			this.m_groupBoxPgcImport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxPgcImport.Dock")));
			this.m_groupBoxPgcImport.Enabled = ((bool)(resources.GetObject("m_groupBoxPgcImport.Enabled")));
			this.m_errorProvider.SetError(this.m_groupBoxPgcImport, resources.GetString("m_groupBoxPgcImport.Error"));
			this.m_groupBoxPgcImport.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxPgcImport.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_groupBoxPgcImport, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupBoxPgcImport.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_groupBoxPgcImport, ((int)(resources.GetObject("m_groupBoxPgcImport.IconPadding"))));
			this.m_groupBoxPgcImport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxPgcImport.ImeMode")));
			this.m_groupBoxPgcImport.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxPgcImport.Location")));
			this.m_groupBoxPgcImport.Name = "m_groupBoxPgcImport";
			this.m_groupBoxPgcImport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxPgcImport.RightToLeft")));
			this.m_groupBoxPgcImport.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxPgcImport.Size")));
			this.m_groupBoxPgcImport.TabIndex = ((int)(resources.GetObject("m_groupBoxPgcImport.TabIndex")));
			this.m_groupBoxPgcImport.TabStop = false;
			this.m_groupBoxPgcImport.Text = resources.GetString("m_groupBoxPgcImport.Text");
			this.m_groupBoxPgcImport.Visible = ((bool)(resources.GetObject("m_groupBoxPgcImport.Visible")));
			// 
			// m_checkBoxDeleteFileAfterProcessing
			// 
			this.m_checkBoxDeleteFileAfterProcessing.AccessibleDescription = resources.GetString("m_checkBoxDeleteFileAfterProcessing.AccessibleDescription");
			this.m_checkBoxDeleteFileAfterProcessing.AccessibleName = resources.GetString("m_checkBoxDeleteFileAfterProcessing.AccessibleName");
			this.m_checkBoxDeleteFileAfterProcessing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.Anchor")));
			this.m_checkBoxDeleteFileAfterProcessing.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.Appearance")));
			this.m_checkBoxDeleteFileAfterProcessing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.BackgroundImage")));
			this.m_checkBoxDeleteFileAfterProcessing.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.CheckAlign")));
			this.m_checkBoxDeleteFileAfterProcessing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.Dock")));
			this.m_checkBoxDeleteFileAfterProcessing.Enabled = ((bool)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.Enabled")));
			this.m_errorProvider.SetError(this.m_checkBoxDeleteFileAfterProcessing, resources.GetString("m_checkBoxDeleteFileAfterProcessing.Error"));
			this.m_checkBoxDeleteFileAfterProcessing.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.FlatStyle")));
			this.m_checkBoxDeleteFileAfterProcessing.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_checkBoxDeleteFileAfterProcessing, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_checkBoxDeleteFileAfterProcessing, ((int)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.IconPadding"))));
			this.m_checkBoxDeleteFileAfterProcessing.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.Image")));
			this.m_checkBoxDeleteFileAfterProcessing.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.ImageAlign")));
			this.m_checkBoxDeleteFileAfterProcessing.ImageIndex = ((int)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.ImageIndex")));
			this.m_checkBoxDeleteFileAfterProcessing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.ImeMode")));
			this.m_checkBoxDeleteFileAfterProcessing.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.Location")));
			this.m_checkBoxDeleteFileAfterProcessing.Name = "m_checkBoxDeleteFileAfterProcessing";
			this.m_checkBoxDeleteFileAfterProcessing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.RightToLeft")));
			this.m_checkBoxDeleteFileAfterProcessing.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.Size")));
			this.m_checkBoxDeleteFileAfterProcessing.TabIndex = ((int)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.TabIndex")));
			this.m_checkBoxDeleteFileAfterProcessing.Text = resources.GetString("m_checkBoxDeleteFileAfterProcessing.Text");
			this.m_checkBoxDeleteFileAfterProcessing.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.TextAlign")));
			this.m_checkBoxDeleteFileAfterProcessing.Visible = ((bool)(resources.GetObject("m_checkBoxDeleteFileAfterProcessing.Visible")));
			// 
			// m_buttonBrowseWatchingFolder
			// 
			this.m_buttonBrowseWatchingFolder.AccessibleDescription = resources.GetString("m_buttonBrowseWatchingFolder.AccessibleDescription");
			this.m_buttonBrowseWatchingFolder.AccessibleName = resources.GetString("m_buttonBrowseWatchingFolder.AccessibleName");
			this.m_buttonBrowseWatchingFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonBrowseWatchingFolder.Anchor")));
			this.m_buttonBrowseWatchingFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonBrowseWatchingFolder.BackgroundImage")));
			this.m_buttonBrowseWatchingFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonBrowseWatchingFolder.Dock")));
			this.m_buttonBrowseWatchingFolder.Enabled = ((bool)(resources.GetObject("m_buttonBrowseWatchingFolder.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonBrowseWatchingFolder, resources.GetString("m_buttonBrowseWatchingFolder.Error"));
			this.m_buttonBrowseWatchingFolder.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonBrowseWatchingFolder.FlatStyle")));
			this.m_buttonBrowseWatchingFolder.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonBrowseWatchingFolder.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_buttonBrowseWatchingFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonBrowseWatchingFolder.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonBrowseWatchingFolder, ((int)(resources.GetObject("m_buttonBrowseWatchingFolder.IconPadding"))));
			this.m_buttonBrowseWatchingFolder.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonBrowseWatchingFolder.Image")));
			this.m_buttonBrowseWatchingFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonBrowseWatchingFolder.ImageAlign")));
			this.m_buttonBrowseWatchingFolder.ImageIndex = ((int)(resources.GetObject("m_buttonBrowseWatchingFolder.ImageIndex")));
			this.m_buttonBrowseWatchingFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonBrowseWatchingFolder.ImeMode")));
			this.m_buttonBrowseWatchingFolder.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonBrowseWatchingFolder.Location")));
			this.m_buttonBrowseWatchingFolder.Name = "m_buttonBrowseWatchingFolder";
			this.m_buttonBrowseWatchingFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonBrowseWatchingFolder.RightToLeft")));
			this.m_buttonBrowseWatchingFolder.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonBrowseWatchingFolder.Size")));
			this.m_buttonBrowseWatchingFolder.TabIndex = ((int)(resources.GetObject("m_buttonBrowseWatchingFolder.TabIndex")));
			this.m_buttonBrowseWatchingFolder.Text = resources.GetString("m_buttonBrowseWatchingFolder.Text");
			this.m_buttonBrowseWatchingFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonBrowseWatchingFolder.TextAlign")));
			this.m_buttonBrowseWatchingFolder.Visible = ((bool)(resources.GetObject("m_buttonBrowseWatchingFolder.Visible")));
			this.m_buttonBrowseWatchingFolder.Click += new System.EventHandler(this.OnButtonBrowseWatchingFolderClick);
			// 
			// m_textBoxWatchingFolder
			// 
			this.m_textBoxWatchingFolder.AccessibleDescription = resources.GetString("m_textBoxWatchingFolder.AccessibleDescription");
			this.m_textBoxWatchingFolder.AccessibleName = resources.GetString("m_textBoxWatchingFolder.AccessibleName");
			this.m_textBoxWatchingFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxWatchingFolder.Anchor")));
			this.m_textBoxWatchingFolder.AutoSize = ((bool)(resources.GetObject("m_textBoxWatchingFolder.AutoSize")));
			this.m_textBoxWatchingFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxWatchingFolder.BackgroundImage")));
			this.m_textBoxWatchingFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxWatchingFolder.Dock")));
			this.m_textBoxWatchingFolder.Enabled = ((bool)(resources.GetObject("m_textBoxWatchingFolder.Enabled")));
			this.m_errorProvider.SetError(this.m_textBoxWatchingFolder, resources.GetString("m_textBoxWatchingFolder.Error"));
			this.m_textBoxWatchingFolder.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxWatchingFolder.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_textBoxWatchingFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxWatchingFolder.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_textBoxWatchingFolder, ((int)(resources.GetObject("m_textBoxWatchingFolder.IconPadding"))));
			this.m_textBoxWatchingFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxWatchingFolder.ImeMode")));
			this.m_textBoxWatchingFolder.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxWatchingFolder.Location")));
			this.m_textBoxWatchingFolder.MaxLength = ((int)(resources.GetObject("m_textBoxWatchingFolder.MaxLength")));
			this.m_textBoxWatchingFolder.Multiline = ((bool)(resources.GetObject("m_textBoxWatchingFolder.Multiline")));
			this.m_textBoxWatchingFolder.Name = "m_textBoxWatchingFolder";
			this.m_textBoxWatchingFolder.PasswordChar = ((char)(resources.GetObject("m_textBoxWatchingFolder.PasswordChar")));
			this.m_textBoxWatchingFolder.ReadOnly = true;
			this.m_textBoxWatchingFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxWatchingFolder.RightToLeft")));
			this.m_textBoxWatchingFolder.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxWatchingFolder.ScrollBars")));
			this.m_textBoxWatchingFolder.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxWatchingFolder.Size")));
			this.m_textBoxWatchingFolder.TabIndex = ((int)(resources.GetObject("m_textBoxWatchingFolder.TabIndex")));
			this.m_textBoxWatchingFolder.Text = resources.GetString("m_textBoxWatchingFolder.Text");
			this.m_textBoxWatchingFolder.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxWatchingFolder.TextAlign")));
			this.m_textBoxWatchingFolder.Visible = ((bool)(resources.GetObject("m_textBoxWatchingFolder.Visible")));
			this.m_textBoxWatchingFolder.WordWrap = ((bool)(resources.GetObject("m_textBoxWatchingFolder.WordWrap")));
			this.m_textBoxWatchingFolder.TextChanged += new System.EventHandler(this.OnIncomingPgcFilesFolderChanged);
			// 
			// m_labelWatchingFolder
			// 
			this.m_labelWatchingFolder.AccessibleDescription = resources.GetString("m_labelWatchingFolder.AccessibleDescription");
			this.m_labelWatchingFolder.AccessibleName = resources.GetString("m_labelWatchingFolder.AccessibleName");
			this.m_labelWatchingFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelWatchingFolder.Anchor")));
			this.m_labelWatchingFolder.AutoSize = ((bool)(resources.GetObject("m_labelWatchingFolder.AutoSize")));
			this.m_labelWatchingFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelWatchingFolder.Dock")));
			this.m_labelWatchingFolder.Enabled = ((bool)(resources.GetObject("m_labelWatchingFolder.Enabled")));
			this.m_errorProvider.SetError(this.m_labelWatchingFolder, resources.GetString("m_labelWatchingFolder.Error"));
			this.m_labelWatchingFolder.Font = ((System.Drawing.Font)(resources.GetObject("m_labelWatchingFolder.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelWatchingFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelWatchingFolder.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelWatchingFolder, ((int)(resources.GetObject("m_labelWatchingFolder.IconPadding"))));
			this.m_labelWatchingFolder.Image = ((System.Drawing.Image)(resources.GetObject("m_labelWatchingFolder.Image")));
			this.m_labelWatchingFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelWatchingFolder.ImageAlign")));
			this.m_labelWatchingFolder.ImageIndex = ((int)(resources.GetObject("m_labelWatchingFolder.ImageIndex")));
			this.m_labelWatchingFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelWatchingFolder.ImeMode")));
			this.m_labelWatchingFolder.Location = ((System.Drawing.Point)(resources.GetObject("m_labelWatchingFolder.Location")));
			this.m_labelWatchingFolder.Name = "m_labelWatchingFolder";
			this.m_labelWatchingFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelWatchingFolder.RightToLeft")));
			this.m_labelWatchingFolder.Size = ((System.Drawing.Size)(resources.GetObject("m_labelWatchingFolder.Size")));
			this.m_labelWatchingFolder.TabIndex = ((int)(resources.GetObject("m_labelWatchingFolder.TabIndex")));
			this.m_labelWatchingFolder.Text = resources.GetString("m_labelWatchingFolder.Text");
			this.m_labelWatchingFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelWatchingFolder.TextAlign")));
			this.m_labelWatchingFolder.Visible = ((bool)(resources.GetObject("m_labelWatchingFolder.Visible")));
			// 
			// m_checkBoxProcessIncomingPgcFiles
			// 
			this.m_checkBoxProcessIncomingPgcFiles.AccessibleDescription = resources.GetString("m_checkBoxProcessIncomingPgcFiles.AccessibleDescription");
			this.m_checkBoxProcessIncomingPgcFiles.AccessibleName = resources.GetString("m_checkBoxProcessIncomingPgcFiles.AccessibleName");
			this.m_checkBoxProcessIncomingPgcFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.Anchor")));
			this.m_checkBoxProcessIncomingPgcFiles.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.Appearance")));
			this.m_checkBoxProcessIncomingPgcFiles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.BackgroundImage")));
			this.m_checkBoxProcessIncomingPgcFiles.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.CheckAlign")));
			this.m_checkBoxProcessIncomingPgcFiles.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.Dock")));
			this.m_checkBoxProcessIncomingPgcFiles.Enabled = ((bool)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.Enabled")));
			this.m_errorProvider.SetError(this.m_checkBoxProcessIncomingPgcFiles, resources.GetString("m_checkBoxProcessIncomingPgcFiles.Error"));
			this.m_checkBoxProcessIncomingPgcFiles.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.FlatStyle")));
			this.m_checkBoxProcessIncomingPgcFiles.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_checkBoxProcessIncomingPgcFiles, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_checkBoxProcessIncomingPgcFiles, ((int)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.IconPadding"))));
			this.m_checkBoxProcessIncomingPgcFiles.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.Image")));
			this.m_checkBoxProcessIncomingPgcFiles.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.ImageAlign")));
			this.m_checkBoxProcessIncomingPgcFiles.ImageIndex = ((int)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.ImageIndex")));
			this.m_checkBoxProcessIncomingPgcFiles.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.ImeMode")));
			this.m_checkBoxProcessIncomingPgcFiles.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.Location")));
			this.m_checkBoxProcessIncomingPgcFiles.Name = "m_checkBoxProcessIncomingPgcFiles";
			this.m_checkBoxProcessIncomingPgcFiles.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.RightToLeft")));
			this.m_checkBoxProcessIncomingPgcFiles.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.Size")));
			this.m_checkBoxProcessIncomingPgcFiles.TabIndex = ((int)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.TabIndex")));
			this.m_checkBoxProcessIncomingPgcFiles.Text = resources.GetString("m_checkBoxProcessIncomingPgcFiles.Text");
			this.m_checkBoxProcessIncomingPgcFiles.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.TextAlign")));
			this.m_checkBoxProcessIncomingPgcFiles.Visible = ((bool)(resources.GetObject("m_checkBoxProcessIncomingPgcFiles.Visible")));
			this.m_checkBoxProcessIncomingPgcFiles.CheckedChanged += new System.EventHandler(this.OnProcessIncomingPgcFilesCheckBoxChanged);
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
			this.Controls.Add(this.m_groupBoxPgcImport);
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
			this.m_groupBoxPgcImport.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Engine accessor
		/// </summary>
		public IEngine Engine
		{
			// value must not be null, since its first member access would throw; the finally block
			// still clears the initializing flag in that case.
			set
			{
				try
				{
					// While this flag is set, the change handlers fired by the assignments below
					// do not mark the tab as modified. The finally block resets it even if an
					// engine value throws.
					m_isInitializing = true;

					//  Get default values
					SynchronizeWhen = value.SynchronizeWhen;
					// The warning mode is read from the application Settings, not from the engine,
					// and OnApplyPenSelection writes it back to the same place.
					WarningMode = Settings.Download.WarningMode;
					// The stored mode is set before the check box because OnTransferModeChanged
					// ignores changes made during initialization. It would not pick the value up
					// on its own.
					m_transferMode = value.TransferMode;
					TransferMode = m_transferMode;

					// The import group is filled in only when the engine supports PGC files.
					// Otherwise its controls keep their designer values.
					if (value.HasPgcSupport == true)
					{
						// The dependent controls are enabled explicitly because CheckedChanged
						// fires only when Checked really changes, so
						// OnProcessIncomingPgcFilesCheckBoxChanged would not run if the loaded
						// value matched the current one.
						m_groupBoxPgcImport.Visible = true;
						bool pgcWatching = value.PgcWatching;
						m_checkBoxProcessIncomingPgcFiles.Checked = pgcWatching;
						m_textBoxWatchingFolder.Enabled = pgcWatching;
						m_buttonBrowseWatchingFolder.Enabled = pgcWatching;
						m_checkBoxDeleteFileAfterProcessing.Enabled = pgcWatching;
						// Assigning Text raises TextChanged, and the initializing flag keeps that
						// from counting as an edit.
						m_textBoxWatchingFolder.Text = value.PgcFolder;
						m_checkBoxDeleteFileAfterProcessing.Checked = value.DeletePgcFileAfterImport;
					}

					if (value.LocalServiceEnabled == false)
					{
						// The clear-pen check box is hidden when the local service is off.
						// ShowClearPenCheckBox is the only place shown here that brings it back.
						m_checkBoxClearPen.Visible = false;
					}
				}
				finally
				{
					m_isInitializing = false;
				}
			}
		}

		/// <summary>
		/// PenSettingsEvent is a set only. Once the PenSettingsEvent property is set, we register the doc tab 
		/// to the events it needs to hook to. 
		/// </summary>
		public PenSettingsEvent ActivePenSettingsEvent
		{
			set
			{
				// The field is replaced even with null, which turns off change tracking in
				// OnPenValuesUpdated; handlers already attached to an earlier event object remain
				// attached.
				m_penSettingsEvent = value;
				if (m_penSettingsEvent != null)
				{
					// Each assignment adds another set of handlers, and none are removed here.
					// Assigning the same event object twice makes every handler run twice.
					m_penSettingsEvent.EngineChanged += new DeviceEngineHandler(OnEngineChanged);
					m_penSettingsEvent.NewPenSelected += new PenHandler(OnNewPenSelected);
					m_penSettingsEvent.LoadPenSelection +=new LoadPenHandler(OnLoadPenSelection);
					m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);
					m_penSettingsEvent.EnableControls += new PenHandler(OnEnableControls);
					m_penSettingsEvent.DisableControls += new PenHandler(OnDisableControls);
					m_penSettingsEvent.DownloadStarted += new SynchronizationHandler(OnDownloadStarted);
					m_penSettingsEvent.DownloadDone += new SynchronizationHandler(OnDownloadDone);
				}
			}
		}

		/// <summary>
		/// Show the clear pen check box.
		/// </summary>
		public void ShowClearPenCheckBox()
		{
			// Show only sets Visible to true; the box's Enabled state stays as OnNewPenSelected
			// last set it.
			m_checkBoxClearPen.Show();
		}

		#region call back methods
		/// <summary>
		/// this tells that the connection selection has changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnConnectionSelectionChanged(object sender, System.EventArgs e)
		{
			// Also raised by the SynchronizeWhen setter, but that setter is only called from the
			// two loaders, which both set m_isInitializing.
			OnPenValuesUpdated();
		}

		/// <summary>
		/// Transfer mode checkboxes event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTransferModeChanged(object sender, System.EventArgs e)
		{
			// This condition is useful because it tell us that we do not log
			// the fact that the user is modifying the data, but a programmed
			// method is doing so...
			if (!m_isInitializing) m_transferMode = TransferMode;
			// This call still runs during initialization, but OnPenValuesUpdated ignores it while
			// the flag is set.
			OnPenValuesUpdated();
        }

		/// <summary>
		/// this tells that the warning check has changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnWarningCheckChanged(object sender, System.EventArgs e)
		{
			// Raised by user clicks and by the WarningMode setter, which is only called inside the
			// flagged loaders.
			OnPenValuesUpdated();
		}

		/// <summary>
		/// this tells that the text changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnRememberPasswordTextChanged(object sender, System.EventArgs e)
		{
            OnPenValuesUpdated();
		}
		
		/// <summary>
		/// this tells that the text changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnIncomingPgcFilesFolderChanged(object sender, System.EventArgs e)
		{
			// Fires for each Text assignment, so a folder accepted in the browse dialog counts as
			// a user edit.
			OnPenValuesUpdated();
		}

		/// <summary>
		/// this tells that the checkbox has changed and enables the relevent textboxes and buttons.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnProcessIncomingPgcFilesCheckBoxChanged(object sender, System.EventArgs e)
		{
			// The modified flag is handled first, and the enabling that follows runs whether or
			// not m_isInitializing is set.
			OnPenValuesUpdated();
			// The folder, browse and delete controls follow the check box, so they are usable only
			// while watching is on.
			bool state = m_checkBoxProcessIncomingPgcFiles.Checked;
			m_textBoxWatchingFolder.Enabled = state;
			m_buttonBrowseWatchingFolder.Enabled = state;
			m_checkBoxDeleteFileAfterProcessing.Enabled = state;
		}

		/// <summary>
		/// Clear memory click event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClearMemory(object sender, System.EventArgs e)
		{
			// Any exception from the checks, the prompt or the dispatch is swallowed, so a click
			// never propagates an error out of this handler.
			try
			{
				// Clearing is offered only for a loaded pen that is docked. Otherwise the click
				// does nothing.
				if ((m_pen != null) && (m_pen.IsDocked == true))
				{
					// No is the default button, so pressing Enter does not wipe the pen.
					if (MessageBox.Show(this, Resources.ClearMemory, Resources.ClearMemoryCaption,
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						// The cursor and button are changed before the dispatch, so the user
						// cannot start a second wipe while the first one is running.
						this.Cursor = Cursors.WaitCursor;
						m_buttonClearMemory.Enabled = false;
						// The wipe runs off the UI thread. The button stays disabled and the wait
						// cursor stays up until OnClearMemoryDone runs.
						Delegates.AsyncInvoke(new Delegates.Void(AsyncClearPenMemory));
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Clear memory...
		/// </summary>
		private void AsyncClearPenMemory()
		{
			// No control is touched here; all UI work is handed to OnClearMemoryDone through
			// BeginInvoke.
			try
			{
				try
				{
					// A pen that went away is ignored. Any other exception still reaches the
					// finally block, so the UI is restored either way.
					m_pen.ClearMemory();
				}
				catch (PenNotAvailableException)
				{
				}
			}
			finally
			{
				// BeginInvoke moves the completion back to the UI thread, which is required before
				// the controls can be touched.
				BeginInvoke(new Delegates.Void(OnClearMemoryDone));
			}
		}

		/// <summary>
		/// Called when asynchronous ClearMemory is done...
		/// </summary>
		private void OnClearMemoryDone()
		{
			// Undoes both UI changes made in OnClearMemory, and it runs whether the wipe
			// succeeded, found the pen gone, or threw.
			m_buttonClearMemory.Enabled = true;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Opens a Folder Dialog to allow the user to select the folder that is watched for incoming PGC files.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnButtonBrowseWatchingFolderClick(object sender, System.EventArgs e)
		{
			// The using block disposes the dialog on every exit, including the early return once a
			// folder is accepted.
			using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				// The dialog offers no button for creating folders, and Directory.Exists below
				// checks the choice again before it is used.
				folderBrowserDialog.ShowNewFolderButton = false;
				if (m_textBoxWatchingFolder.Text != null) folderBrowserDialog.SelectedPath = m_textBoxWatchingFolder.Text;

				// The dialog reopens until the user picks a folder that exists or cancels.
				// Cancelling leaves the current folder unchanged.
				while (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					string folder = folderBrowserDialog.SelectedPath;
					// For example, a folder removed between browsing and pressing OK fails this
					// check, and the loop shows the dialog again.
					if (Directory.Exists(folder))
					{
						// This assignment raises TextChanged, which marks the tab as modified.
						m_textBoxWatchingFolder.Text = folder;
						return;
					}

					// After a folder that does not exist, the dialog starts again from the last
					// accepted folder.
					folderBrowserDialog.SelectedPath = m_textBoxWatchingFolder.Text;
				}
			}
		}

		/// <summary>
		/// Process the new pen
		/// </summary>
		/// <param name="pen"></param>
		private void OnNewPenSelected(IPen pen)
		{
			try
			{
				// pen must not be null, because HasBluetoothSupport is read without a check; the
				// flag stops the check-box assignments from overwriting m_transferMode.
				m_isInitializing = true;
				if (pen.HasBluetoothSupport)
				{
					// Bluetooth pens are always cleared after transfer, so the box is forced on
					// and locked. The user's own choice in m_transferMode is kept because the flag
					// is set.
					TransferMode = TransferMode.Move;
					// The box is disabled but stays visible unless the engine's local service is
					// off.
					m_checkBoxClearPen.Enabled = false;
				}
				else
				{
					// For other pens, the mode the user chose last is restored.
					TransferMode = m_transferMode;
					// Example: the user chose Copy, a Bluetooth pen then forced Move, and
					// selecting a non-Bluetooth pen shows Copy again because m_transferMode was
					// never overwritten.
					m_checkBoxClearPen.Enabled = true;
				}
			}
			finally
			{
				m_isInitializing = false;
			}
		}

		/// <summary>
		/// Load the pen settings into the tab control
		/// </summary>
		/// <param name="pen">The pen setting to load, if null, the default setting will be loaded</param>
		/// <param name="overloadPenEditedData"></param>
		private void OnLoadPenSelection(IPen pen, bool overloadPenEditedData)
		{
			// This only records the pen for OnClearMemory. It loads no values into the controls.
			m_pen = pen;
		}

		/// <summary>
		/// Save our tab settings...
		/// </summary>
		/// <param name="pen">The pen...</param>
		private void OnApplyPenSelection(IPen pen)
		{
			// Settings are written only after a user change. Applying an unchanged tab does
			// nothing.
			if (m_isDataModified)
			{
				// A null pen means the global engine. Otherwise the pen is cast to ISynchronizable
				// to reach its own engine.
				IEngine engine = (pen != null) ? ((ISynchronizable) pen).Engine : DeviceEngine.Instance;
				// The combo value is read now, at apply time, through the SynchronizeWhen getter.
				engine.SynchronizeWhen = SynchronizeWhen;
				// The saved mode comes from m_transferMode, not the check box. A forced Bluetooth
				// value is therefore never stored as the user's choice.
				engine.TransferMode = m_transferMode;
				// The watching flag, folder and delete choice are written together in one call,
				// even when only one of them was changed.
				engine.EnablePgcWatching(m_checkBoxProcessIncomingPgcFiles.Checked, m_textBoxWatchingFolder.Text,
					m_checkBoxDeleteFileAfterProcessing.Checked);

				// Written to Settings rather than to the engine, matching where the Engine setter
				// and OnEngineChanged read it.
				Settings.Download.WarningMode = WarningMode;

				// Clearing the flag here means a second apply with no new edits does not write
				// again.
				m_isDataModified = false;
			}
		}

		/// <summary>
		/// Process the engine change
		/// </summary>
		/// <param name="engine"></param>
		private void OnEngineChanged(IEngine engine)
		{
			try
			{
				// This is the same guard as in the Engine setter, so refreshed values are not
				// counted as edits.
				m_isInitializing = true;
				// Unlike the Engine setter, this path does not check HasPgcSupport or
				// LocalServiceEnabled. It only refreshes the values.
				SynchronizeWhen = engine.SynchronizeWhen;
				// The check box follows the engine's value here even while a Bluetooth pen has it
				// locked; only OnNewPenSelected forces Move.
				m_transferMode = engine.TransferMode;
				TransferMode = m_transferMode;
				bool pgcWatching = engine.PgcWatching;
				// As in the Engine setter, the dependent controls are enabled explicitly, because
				// an unchanged Checked value raises no event.
				m_checkBoxProcessIncomingPgcFiles.Checked = pgcWatching;
				m_textBoxWatchingFolder.Enabled = pgcWatching;
				m_buttonBrowseWatchingFolder.Enabled = pgcWatching;
				m_checkBoxDeleteFileAfterProcessing.Enabled = pgcWatching;
				m_textBoxWatchingFolder.Text = engine.PgcFolder;
				m_checkBoxDeleteFileAfterProcessing.Checked = engine.DeletePgcFileAfterImport;
				WarningMode = Settings.Download.WarningMode;
			}
			finally
			{
				m_isInitializing = false;
			}
		}

        /// <summary>
        /// Runs through the EnableControls event; the pen argument is not used.
        /// </summary>
        private void OnEnableControls(IPen pen)
        {
            try
            {
                // Enables the clear-memory group when a pen becomes usable.
                m_groupBoxGC.Enabled = true;
            }
            catch (PenNotAvailableException)
            {
            }
        }

        /// <summary>
        /// Runs through the DisableControls event; the group is enabled again only in
        /// OnEnableControls.
        /// </summary>
        private void OnDisableControls(IPen pen)
        {
            // Disabling the group also blocks the clear-memory button inside it.
            m_groupBoxGC.Enabled = false;
        }

        /// <summary>
        /// Disable some controls that should not be used
        /// while download is occuring
        /// </summary>
        /// <param name="synch"></param>
        private void OnDownloadStarted(ISynchronization synch)
        {
            // The pen memory cannot be wiped while a download is running.
            m_buttonClearMemory.Enabled = false;
        }

        /// <summary>
        /// Re-enable the controls that were disabled
        /// while download was occuring
        /// </summary>
        /// <param name="synch"></param>
        private void OnDownloadDone(ISynchronization synch)
        {
            // The button is re-enabled whether or not the group box around it is currently
            // enabled.
            m_buttonClearMemory.Enabled = true;
        }

		/// <summary>
		/// this function tells that data entry fields have changed.
		/// </summary>
		private void OnPenValuesUpdated()
		{
			// This condition is useful because values set by code while initializing
			// must not mark the data as modified.
			if (!m_isInitializing && (m_penSettingsEvent != null))
			{
				// Nothing is recorded until ActivePenSettingsEvent has been set. Edits made before
				// that are not saved on apply.
				m_isDataModified = true;
				// we also tell our caller that we did a modification.
				m_penSettingsEvent.IsGlobalDataDirty = true;
			}
		}
		#endregion
	}
}
