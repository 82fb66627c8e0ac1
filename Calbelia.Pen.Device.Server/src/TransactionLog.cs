/*
 * Shows a pen's transactions, both outbox items and pages, in a sortable list with a details pane,
 * and keeps the rows current through pen and transaction events. On load it subscribes through
 * EventReceiver to the pen, its outbox and its page list. Each new transaction then gets its own
 * subscriptions for processing, state and disposal events, which restyle, refill or remove the
 * matching row. A data-ready event rebuilds the whole list from a transaction array, filtered by
 * relevance, the show-all checkbox and the configured multi-page style, then re-sorts it and
 * restores the selection. Each row carries an ItemData in its Tag that links it to its
 * transaction, and lookups scan the rows comparing transaction ids. Selecting a row fills the
 * details pane, and a double-click or the link completes an outbox item asynchronously.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen;
using Calbelia.Pen.Lpls;
using Calbelia.Resources;
using Calbelia.Runtime.Remoting;
using Calbelia.UI.Extensions;
using SortableListView=Calbelia.UI.Extensions.SortableListView;

namespace Calbelia.Pen.Device.Server
{
    // Error is the platform's (Calbelia.Pen.Lpls), not Calbelia.Pen.Device.Error, which the namespace would find first.
    using Error = Calbelia.Pen.Lpls.Error;

	/// <summary>
	/// Summary description for TransactionLog.
	/// </summary>
	internal class TransactionLog : IoDialog
	{
		#region Members
		/// <summary>
		/// The pen whose transactions are listed. It is set once in the constructor and read by
		/// loading, closing, the show-all refresh and the pen-id label.
		/// </summary>
		private IPen m_pen = null;
		#endregion

		#region UI Members
		private System.Windows.Forms.Panel m_panelHeading;
		private System.Windows.Forms.Panel panelList;
		private System.Windows.Forms.Panel panelControl;
		private System.Windows.Forms.Label m_labelSubtitle;
		/// <summary>
		/// Its text is the format argument for both the closing confirmation message and its
		/// caption.
		/// </summary>
		public System.Windows.Forms.Label m_labelTitle;
		private System.Windows.Forms.PictureBox m_pictureboxLogo;
		private System.Windows.Forms.GroupBox m_HeaderDivider;
		private System.Windows.Forms.Label m_labelMemoryUsage;
		private System.Windows.Forms.Panel panelDetails;
		private Calbelia.UI.Extensions.FramedControl framedControlDetails;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button m_buttonClose;
		private System.Windows.Forms.Panel panelName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Panel panelDate;
		private System.Windows.Forms.Label labelDate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panelStatus;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panelPageNumber;
		private System.Windows.Forms.Label labelPageNumber;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panelURL;
		private System.Windows.Forms.LinkLabel labelURL;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panelMessage;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Rows are created only by AddTransaction, each with an ItemData Tag and one sub-item per
		/// column; the Tag casts in GetTransaction and AtLeastOneToVisit rely on this.
		/// </summary>
		private Calbelia.UI.Extensions.SortableListView m_lvItems;
		private System.Windows.Forms.ColumnHeader m_columnPageAddress;
		private System.Windows.Forms.ColumnHeader m_columnTimeStamp;
		private System.Windows.Forms.Label labelError;
		private System.Windows.Forms.ColumnHeader m_columnStatus;
		private System.Windows.Forms.Panel panelItemDetails;
		private System.Windows.Forms.Panel panelAddress;
		private System.Windows.Forms.Label labelAddress;
		private System.Windows.Forms.ToolTip m_toolTipHeader;
		/// <summary>
		/// Rows set ImageIndex by casting the ImageIndex enum, so the image order in this list must
		/// follow that enum.
		/// </summary>
		private System.Windows.Forms.ImageList m_statusImageList;
		private System.Windows.Forms.Label labelNbTransactions;
		private System.Windows.Forms.Panel panelMessageText;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// When checked, rows that are not relevant are listed as well. Its state is loaded from,
		/// and saved to, configuration as the inverse of HideCompletedItems.
		/// </summary>
		private System.Windows.Forms.CheckBox m_checkBoxShowAll;
		private System.Windows.Forms.Label m_labelBatteryLevel;
		private System.Windows.Forms.Label m_labelPenId;
		private System.Windows.Forms.Label label8;
		#endregion

		#region Public methods

		/// <summary>
		/// Builds the dialog through the single-argument constructor first, then places it at the
		/// given screen point.
		/// </summary>
		public TransactionLog(IPen pen, Point location)
			: this(pen)
		{
			// Manual start position is required, or the form ignores the given Location.
			this.StartPosition = FormStartPosition.Manual;
			this.Location = location;
		}

		/// <summary>
		/// Order matters: the designer controls must exist before the brand resources, sort
		/// defaults and checkbox state are applied. m_pen must be set before PenId reads its Id,
		/// and a null pen fails at that read.
		/// </summary>
		public TransactionLog(IPen pen)
		{
			m_pen = pen;

			InitializeComponent();
			InitializeComponentBrand();

			//by default, sort descending on 'Time of creation'
			m_lvItems.DefaultColumnSortings[(int)Columns.TimeStamp] = SortOrder.Descending;
			// The remembered sort column is reused by RefreshView and by Refresh(ITransaction[])
			// to sort again on the same column.
			m_lvItems.SortColumnIndex = (int)Columns.TimeStamp;

			// A culture change leads to RefreshView, so dates and status texts are redrawn in the
			// new culture; Dispose removes this handler.
			Calbelia.Win32.CultureSynchronizer.Synchronized += new Delegates.Void(OnCultureSynchronized);

			// Configuration decides whether the user can see and toggle the filter at all.
			m_checkBoxShowAll.Visible = Calbelia.Pen.Device.Configuration.TransactionLog.ShowAllVisible;
			// The checkbox means "show all", which is the opposite of the stored setting.
			m_checkBoxShowAll.Checked = ! Calbelia.Pen.Device.Configuration.TransactionLog.HideCompletedItems;

			// Goes through the PenId setter, which formats the id with the PenID resource string.
			PenId = m_pen.Id;
		}

		#endregion

		#region Protected methods

		#region UI method

		/// <summary>
		/// The filter setting is saved and the culture and event-receiver hooks are removed
		/// whatever the value of disposing. This also runs when OnLoad disposes the dialog
		/// directly, without going through OnClosing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}

			// The inverted checkbox state is saved so the next dialog opens with the same filter.
			Calbelia.Pen.Device.Configuration.TransactionLog.HideCompletedItems = ! m_checkBoxShowAll.Checked;

			// This unhooks the culture event, since the static synchronizer would otherwise keep
			// calling into a disposed form.
			Calbelia.Win32.CultureSynchronizer.Synchronized -= new Delegates.Void(OnCultureSynchronized);
			EventReceiver.Close(this);

			base.Dispose( disposing );
		}

			#region ComponentModel Designer/Serialization-generated method

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TransactionLog));
			this.m_panelHeading = new System.Windows.Forms.Panel();
			this.m_pictureboxLogo = new System.Windows.Forms.PictureBox();
			this.m_labelSubtitle = new System.Windows.Forms.Label();
			this.m_labelTitle = new System.Windows.Forms.Label();
			this.m_HeaderDivider = new System.Windows.Forms.GroupBox();
			this.m_labelMemoryUsage = new System.Windows.Forms.Label();
			this.m_buttonClose = new System.Windows.Forms.Button();
			this.m_lvItems = new Calbelia.UI.Extensions.SortableListView();
			this.m_columnStatus = new System.Windows.Forms.ColumnHeader();
			this.m_columnPageAddress = new System.Windows.Forms.ColumnHeader();
			this.m_columnTimeStamp = new System.Windows.Forms.ColumnHeader();
			this.m_statusImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_labelBatteryLevel = new System.Windows.Forms.Label();
			this.m_labelPenId = new System.Windows.Forms.Label();
			this.m_toolTipHeader = new System.Windows.Forms.ToolTip(this.components);
			this.panelList = new System.Windows.Forms.Panel();
			this.labelNbTransactions = new System.Windows.Forms.Label();
			this.panelControl = new System.Windows.Forms.Panel();
			this.m_checkBoxShowAll = new System.Windows.Forms.CheckBox();
			this.panelDetails = new System.Windows.Forms.Panel();
			this.framedControlDetails = new Calbelia.UI.Extensions.FramedControl();
			this.panelItemDetails = new System.Windows.Forms.Panel();
			this.panelMessage = new System.Windows.Forms.Panel();
			this.panelMessageText = new System.Windows.Forms.Panel();
			this.labelError = new System.Windows.Forms.Label();
			this.labelMessage = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.panelURL = new System.Windows.Forms.Panel();
			this.labelURL = new System.Windows.Forms.LinkLabel();
			this.label6 = new System.Windows.Forms.Label();
			this.panelPageNumber = new System.Windows.Forms.Panel();
			this.labelPageNumber = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.panelAddress = new System.Windows.Forms.Panel();
			this.labelAddress = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.panelStatus = new System.Windows.Forms.Panel();
			this.labelStatus = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panelDate = new System.Windows.Forms.Panel();
			this.labelDate = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panelName = new System.Windows.Forms.Panel();
			this.labelName = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_panelHeading.SuspendLayout();
			this.panelList.SuspendLayout();
			this.panelControl.SuspendLayout();
			this.panelDetails.SuspendLayout();
			this.framedControlDetails.SuspendLayout();
			this.panelItemDetails.SuspendLayout();
			this.panelMessage.SuspendLayout();
			this.panelMessageText.SuspendLayout();
			this.panelURL.SuspendLayout();
			this.panelPageNumber.SuspendLayout();
			this.panelAddress.SuspendLayout();
			this.panelStatus.SuspendLayout();
			this.panelDate.SuspendLayout();
			this.panelName.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_panelHeading
			// 
			this.m_panelHeading.AccessibleDescription = resources.GetString("m_panelHeading.AccessibleDescription");
			this.m_panelHeading.AccessibleName = resources.GetString("m_panelHeading.AccessibleName");
			this.m_panelHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelHeading.Anchor")));
			this.m_panelHeading.AutoScroll = ((bool)(resources.GetObject("m_panelHeading.AutoScroll")));
			this.m_panelHeading.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelHeading.AutoScrollMargin")));
			this.m_panelHeading.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelHeading.AutoScrollMinSize")));
			this.m_panelHeading.BackColor = System.Drawing.SystemColors.Window;
			this.m_panelHeading.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelHeading.BackgroundImage")));
			this.m_panelHeading.Controls.Add(this.m_pictureboxLogo);
			this.m_panelHeading.Controls.Add(this.m_labelSubtitle);
			this.m_panelHeading.Controls.Add(this.m_labelTitle);
			this.m_panelHeading.Controls.Add(this.m_HeaderDivider);
			this.m_panelHeading.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelHeading.Dock")));
			this.m_panelHeading.Enabled = ((bool)(resources.GetObject("m_panelHeading.Enabled")));
			this.m_panelHeading.Font = ((System.Drawing.Font)(resources.GetObject("m_panelHeading.Font")));
			this.m_panelHeading.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_panelHeading.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelHeading.ImeMode")));
			this.m_panelHeading.Location = ((System.Drawing.Point)(resources.GetObject("m_panelHeading.Location")));
			this.m_panelHeading.Name = "m_panelHeading";
			this.m_panelHeading.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelHeading.RightToLeft")));
			this.m_panelHeading.Size = ((System.Drawing.Size)(resources.GetObject("m_panelHeading.Size")));
			this.m_panelHeading.TabIndex = ((int)(resources.GetObject("m_panelHeading.TabIndex")));
			this.m_panelHeading.Text = resources.GetString("m_panelHeading.Text");
			this.m_toolTipHeader.SetToolTip(this.m_panelHeading, resources.GetString("m_panelHeading.ToolTip"));
			this.m_panelHeading.Visible = ((bool)(resources.GetObject("m_panelHeading.Visible")));
			// 
			// m_pictureboxLogo
			// 
			this.m_pictureboxLogo.AccessibleDescription = resources.GetString("m_pictureboxLogo.AccessibleDescription");
			this.m_pictureboxLogo.AccessibleName = resources.GetString("m_pictureboxLogo.AccessibleName");
			this.m_pictureboxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pictureboxLogo.Anchor")));
			this.m_pictureboxLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pictureboxLogo.BackgroundImage")));
			this.m_pictureboxLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pictureboxLogo.Dock")));
			this.m_pictureboxLogo.Enabled = ((bool)(resources.GetObject("m_pictureboxLogo.Enabled")));
			this.m_pictureboxLogo.Font = ((System.Drawing.Font)(resources.GetObject("m_pictureboxLogo.Font")));
			this.m_pictureboxLogo.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureboxLogo.Image")));
			this.m_pictureboxLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pictureboxLogo.ImeMode")));
			this.m_pictureboxLogo.Location = ((System.Drawing.Point)(resources.GetObject("m_pictureboxLogo.Location")));
			this.m_pictureboxLogo.Name = "m_pictureboxLogo";
			this.m_pictureboxLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pictureboxLogo.RightToLeft")));
			this.m_pictureboxLogo.Size = ((System.Drawing.Size)(resources.GetObject("m_pictureboxLogo.Size")));
			this.m_pictureboxLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_pictureboxLogo.SizeMode")));
			this.m_pictureboxLogo.TabIndex = ((int)(resources.GetObject("m_pictureboxLogo.TabIndex")));
			this.m_pictureboxLogo.TabStop = false;
			this.m_pictureboxLogo.Text = resources.GetString("m_pictureboxLogo.Text");
			this.m_toolTipHeader.SetToolTip(this.m_pictureboxLogo, resources.GetString("m_pictureboxLogo.ToolTip"));
			this.m_pictureboxLogo.Visible = ((bool)(resources.GetObject("m_pictureboxLogo.Visible")));
			// 
			// m_labelSubtitle
			// 
			this.m_labelSubtitle.AccessibleDescription = resources.GetString("m_labelSubtitle.AccessibleDescription");
			this.m_labelSubtitle.AccessibleName = resources.GetString("m_labelSubtitle.AccessibleName");
			this.m_labelSubtitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelSubtitle.Anchor")));
			this.m_labelSubtitle.AutoSize = ((bool)(resources.GetObject("m_labelSubtitle.AutoSize")));
			this.m_labelSubtitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelSubtitle.Dock")));
			this.m_labelSubtitle.Enabled = ((bool)(resources.GetObject("m_labelSubtitle.Enabled")));
			this.m_labelSubtitle.Font = ((System.Drawing.Font)(resources.GetObject("m_labelSubtitle.Font")));
			this.m_labelSubtitle.Image = ((System.Drawing.Image)(resources.GetObject("m_labelSubtitle.Image")));
			this.m_labelSubtitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelSubtitle.ImageAlign")));
			this.m_labelSubtitle.ImageIndex = ((int)(resources.GetObject("m_labelSubtitle.ImageIndex")));
			this.m_labelSubtitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelSubtitle.ImeMode")));
			this.m_labelSubtitle.Location = ((System.Drawing.Point)(resources.GetObject("m_labelSubtitle.Location")));
			this.m_labelSubtitle.Name = "m_labelSubtitle";
			this.m_labelSubtitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelSubtitle.RightToLeft")));
			this.m_labelSubtitle.Size = ((System.Drawing.Size)(resources.GetObject("m_labelSubtitle.Size")));
			this.m_labelSubtitle.TabIndex = ((int)(resources.GetObject("m_labelSubtitle.TabIndex")));
			this.m_labelSubtitle.Text = resources.GetString("m_labelSubtitle.Text");
			this.m_labelSubtitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelSubtitle.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.m_labelSubtitle, resources.GetString("m_labelSubtitle.ToolTip"));
			this.m_labelSubtitle.Visible = ((bool)(resources.GetObject("m_labelSubtitle.Visible")));
			// 
			// m_labelTitle
			// 
			this.m_labelTitle.AccessibleDescription = resources.GetString("m_labelTitle.AccessibleDescription");
			this.m_labelTitle.AccessibleName = resources.GetString("m_labelTitle.AccessibleName");
			this.m_labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelTitle.Anchor")));
			this.m_labelTitle.AutoSize = ((bool)(resources.GetObject("m_labelTitle.AutoSize")));
			this.m_labelTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelTitle.Dock")));
			this.m_labelTitle.Enabled = ((bool)(resources.GetObject("m_labelTitle.Enabled")));
			this.m_labelTitle.Font = ((System.Drawing.Font)(resources.GetObject("m_labelTitle.Font")));
			this.m_labelTitle.Image = ((System.Drawing.Image)(resources.GetObject("m_labelTitle.Image")));
			this.m_labelTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTitle.ImageAlign")));
			this.m_labelTitle.ImageIndex = ((int)(resources.GetObject("m_labelTitle.ImageIndex")));
			this.m_labelTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelTitle.ImeMode")));
			this.m_labelTitle.Location = ((System.Drawing.Point)(resources.GetObject("m_labelTitle.Location")));
			this.m_labelTitle.Name = "m_labelTitle";
			this.m_labelTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelTitle.RightToLeft")));
			this.m_labelTitle.Size = ((System.Drawing.Size)(resources.GetObject("m_labelTitle.Size")));
			this.m_labelTitle.TabIndex = ((int)(resources.GetObject("m_labelTitle.TabIndex")));
			this.m_labelTitle.Text = resources.GetString("m_labelTitle.Text");
			this.m_labelTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTitle.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.m_labelTitle, resources.GetString("m_labelTitle.ToolTip"));
			this.m_labelTitle.Visible = ((bool)(resources.GetObject("m_labelTitle.Visible")));
			// 
			// m_HeaderDivider
			// 
			this.m_HeaderDivider.AccessibleDescription = resources.GetString("m_HeaderDivider.AccessibleDescription");
			this.m_HeaderDivider.AccessibleName = resources.GetString("m_HeaderDivider.AccessibleName");
			this.m_HeaderDivider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_HeaderDivider.Anchor")));
			this.m_HeaderDivider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_HeaderDivider.BackgroundImage")));
			this.m_HeaderDivider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_HeaderDivider.Dock")));
			this.m_HeaderDivider.Enabled = ((bool)(resources.GetObject("m_HeaderDivider.Enabled")));
			this.m_HeaderDivider.Font = ((System.Drawing.Font)(resources.GetObject("m_HeaderDivider.Font")));
			this.m_HeaderDivider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_HeaderDivider.ImeMode")));
			this.m_HeaderDivider.Location = ((System.Drawing.Point)(resources.GetObject("m_HeaderDivider.Location")));
			this.m_HeaderDivider.Name = "m_HeaderDivider";
			this.m_HeaderDivider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_HeaderDivider.RightToLeft")));
			this.m_HeaderDivider.Size = ((System.Drawing.Size)(resources.GetObject("m_HeaderDivider.Size")));
			this.m_HeaderDivider.TabIndex = ((int)(resources.GetObject("m_HeaderDivider.TabIndex")));
			this.m_HeaderDivider.TabStop = false;
			this.m_HeaderDivider.Text = resources.GetString("m_HeaderDivider.Text");
			this.m_toolTipHeader.SetToolTip(this.m_HeaderDivider, resources.GetString("m_HeaderDivider.ToolTip"));
			this.m_HeaderDivider.Visible = ((bool)(resources.GetObject("m_HeaderDivider.Visible")));
			// 
			// m_labelMemoryUsage
			// 
			this.m_labelMemoryUsage.AccessibleDescription = resources.GetString("m_labelMemoryUsage.AccessibleDescription");
			this.m_labelMemoryUsage.AccessibleName = resources.GetString("m_labelMemoryUsage.AccessibleName");
			this.m_labelMemoryUsage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelMemoryUsage.Anchor")));
			this.m_labelMemoryUsage.AutoSize = ((bool)(resources.GetObject("m_labelMemoryUsage.AutoSize")));
			this.m_labelMemoryUsage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_labelMemoryUsage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelMemoryUsage.Dock")));
			this.m_labelMemoryUsage.Enabled = ((bool)(resources.GetObject("m_labelMemoryUsage.Enabled")));
			this.m_labelMemoryUsage.Font = ((System.Drawing.Font)(resources.GetObject("m_labelMemoryUsage.Font")));
			this.m_labelMemoryUsage.Image = ((System.Drawing.Image)(resources.GetObject("m_labelMemoryUsage.Image")));
			this.m_labelMemoryUsage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelMemoryUsage.ImageAlign")));
			this.m_labelMemoryUsage.ImageIndex = ((int)(resources.GetObject("m_labelMemoryUsage.ImageIndex")));
			this.m_labelMemoryUsage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelMemoryUsage.ImeMode")));
			this.m_labelMemoryUsage.Location = ((System.Drawing.Point)(resources.GetObject("m_labelMemoryUsage.Location")));
			this.m_labelMemoryUsage.Name = "m_labelMemoryUsage";
			this.m_labelMemoryUsage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelMemoryUsage.RightToLeft")));
			this.m_labelMemoryUsage.Size = ((System.Drawing.Size)(resources.GetObject("m_labelMemoryUsage.Size")));
			this.m_labelMemoryUsage.TabIndex = ((int)(resources.GetObject("m_labelMemoryUsage.TabIndex")));
			this.m_labelMemoryUsage.Text = resources.GetString("m_labelMemoryUsage.Text");
			this.m_labelMemoryUsage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelMemoryUsage.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.m_labelMemoryUsage, resources.GetString("m_labelMemoryUsage.ToolTip"));
			this.m_labelMemoryUsage.Visible = ((bool)(resources.GetObject("m_labelMemoryUsage.Visible")));
			// 
			// m_buttonClose
			// 
			this.m_buttonClose.AccessibleDescription = resources.GetString("m_buttonClose.AccessibleDescription");
			this.m_buttonClose.AccessibleName = resources.GetString("m_buttonClose.AccessibleName");
			this.m_buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonClose.Anchor")));
			this.m_buttonClose.BackColor = System.Drawing.SystemColors.Control;
			this.m_buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonClose.BackgroundImage")));
			this.m_buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonClose.Dock")));
			this.m_buttonClose.Enabled = ((bool)(resources.GetObject("m_buttonClose.Enabled")));
			this.m_buttonClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonClose.FlatStyle")));
			this.m_buttonClose.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonClose.Font")));
			this.m_buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonClose.Image")));
			this.m_buttonClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClose.ImageAlign")));
			this.m_buttonClose.ImageIndex = ((int)(resources.GetObject("m_buttonClose.ImageIndex")));
			this.m_buttonClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonClose.ImeMode")));
			this.m_buttonClose.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonClose.Location")));
			this.m_buttonClose.Name = "m_buttonClose";
			this.m_buttonClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonClose.RightToLeft")));
			this.m_buttonClose.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonClose.Size")));
			this.m_buttonClose.TabIndex = ((int)(resources.GetObject("m_buttonClose.TabIndex")));
			this.m_buttonClose.Text = resources.GetString("m_buttonClose.Text");
			this.m_buttonClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClose.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.m_buttonClose, resources.GetString("m_buttonClose.ToolTip"));
			this.m_buttonClose.Visible = ((bool)(resources.GetObject("m_buttonClose.Visible")));
			this.m_buttonClose.Click += new System.EventHandler(this.OnClose);
			// 
			// m_lvItems
			// 
			this.m_lvItems.AccessibleDescription = resources.GetString("m_lvItems.AccessibleDescription");
			this.m_lvItems.AccessibleName = resources.GetString("m_lvItems.AccessibleName");
			this.m_lvItems.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.m_lvItems.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_lvItems.Alignment")));
			this.m_lvItems.AllowColumnReorder = true;
			this.m_lvItems.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lvItems.Anchor")));
			this.m_lvItems.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lvItems.BackgroundImage")));
			this.m_lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																								this.m_columnStatus,
																																								this.m_columnPageAddress,
																																								this.m_columnTimeStamp});
			this.m_lvItems.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lvItems.Dock")));
			this.m_lvItems.Enabled = ((bool)(resources.GetObject("m_lvItems.Enabled")));
			this.m_lvItems.Font = ((System.Drawing.Font)(resources.GetObject("m_lvItems.Font")));
			this.m_lvItems.FullRowSelect = true;
			this.m_lvItems.GridLines = true;
			this.m_lvItems.HideSelection = false;
			this.m_lvItems.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lvItems.ImeMode")));
			this.m_lvItems.LabelWrap = ((bool)(resources.GetObject("m_lvItems.LabelWrap")));
			this.m_lvItems.Location = ((System.Drawing.Point)(resources.GetObject("m_lvItems.Location")));
			this.m_lvItems.MultiSelect = false;
			this.m_lvItems.Name = "m_lvItems";
			this.m_lvItems.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lvItems.RightToLeft")));
			this.m_lvItems.Size = ((System.Drawing.Size)(resources.GetObject("m_lvItems.Size")));
			this.m_lvItems.SmallImageList = this.m_statusImageList;
			this.m_lvItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_lvItems.TabIndex = ((int)(resources.GetObject("m_lvItems.TabIndex")));
			this.m_lvItems.Text = resources.GetString("m_lvItems.Text");
			this.m_toolTipHeader.SetToolTip(this.m_lvItems, resources.GetString("m_lvItems.ToolTip"));
			this.m_lvItems.View = System.Windows.Forms.View.Details;
			this.m_lvItems.Visible = ((bool)(resources.GetObject("m_lvItems.Visible")));
			this.m_lvItems.DoubleClick += new System.EventHandler(this.OnItemsDoubleClick);
			this.m_lvItems.SelectedIndexChanged += new System.EventHandler(this.OnItemsSelectedIndexChanged);
			this.m_lvItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnItemsColumnClick);
			// 
			// m_columnStatus
			// 
			this.m_columnStatus.Text = resources.GetString("m_columnStatus.Text");
			this.m_columnStatus.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnStatus.TextAlign")));
			this.m_columnStatus.Width = ((int)(resources.GetObject("m_columnStatus.Width")));
			// 
			// m_columnPageAddress
			// 
			this.m_columnPageAddress.Text = resources.GetString("m_columnPageAddress.Text");
			this.m_columnPageAddress.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnPageAddress.TextAlign")));
			this.m_columnPageAddress.Width = ((int)(resources.GetObject("m_columnPageAddress.Width")));
			// 
			// m_columnTimeStamp
			// 
			this.m_columnTimeStamp.Text = resources.GetString("m_columnTimeStamp.Text");
			this.m_columnTimeStamp.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnTimeStamp.TextAlign")));
			this.m_columnTimeStamp.Width = ((int)(resources.GetObject("m_columnTimeStamp.Width")));
			// 
			// m_statusImageList
			// 
			this.m_statusImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_statusImageList.ImageSize")));
			this.m_statusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_statusImageList.ImageStream")));
			this.m_statusImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_labelBatteryLevel
			// 
			this.m_labelBatteryLevel.AccessibleDescription = resources.GetString("m_labelBatteryLevel.AccessibleDescription");
			this.m_labelBatteryLevel.AccessibleName = resources.GetString("m_labelBatteryLevel.AccessibleName");
			this.m_labelBatteryLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelBatteryLevel.Anchor")));
			this.m_labelBatteryLevel.AutoSize = ((bool)(resources.GetObject("m_labelBatteryLevel.AutoSize")));
			this.m_labelBatteryLevel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelBatteryLevel.Dock")));
			this.m_labelBatteryLevel.Enabled = ((bool)(resources.GetObject("m_labelBatteryLevel.Enabled")));
			this.m_labelBatteryLevel.Font = ((System.Drawing.Font)(resources.GetObject("m_labelBatteryLevel.Font")));
			this.m_labelBatteryLevel.Image = ((System.Drawing.Image)(resources.GetObject("m_labelBatteryLevel.Image")));
			this.m_labelBatteryLevel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelBatteryLevel.ImageAlign")));
			this.m_labelBatteryLevel.ImageIndex = ((int)(resources.GetObject("m_labelBatteryLevel.ImageIndex")));
			this.m_labelBatteryLevel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelBatteryLevel.ImeMode")));
			this.m_labelBatteryLevel.Location = ((System.Drawing.Point)(resources.GetObject("m_labelBatteryLevel.Location")));
			this.m_labelBatteryLevel.Name = "m_labelBatteryLevel";
			this.m_labelBatteryLevel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelBatteryLevel.RightToLeft")));
			this.m_labelBatteryLevel.Size = ((System.Drawing.Size)(resources.GetObject("m_labelBatteryLevel.Size")));
			this.m_labelBatteryLevel.TabIndex = ((int)(resources.GetObject("m_labelBatteryLevel.TabIndex")));
			this.m_labelBatteryLevel.Text = resources.GetString("m_labelBatteryLevel.Text");
			this.m_labelBatteryLevel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelBatteryLevel.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.m_labelBatteryLevel, resources.GetString("m_labelBatteryLevel.ToolTip"));
			this.m_labelBatteryLevel.Visible = ((bool)(resources.GetObject("m_labelBatteryLevel.Visible")));
			// 
			// m_labelPenId
			// 
			this.m_labelPenId.AccessibleDescription = resources.GetString("m_labelPenId.AccessibleDescription");
			this.m_labelPenId.AccessibleName = resources.GetString("m_labelPenId.AccessibleName");
			this.m_labelPenId.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPenId.Anchor")));
			this.m_labelPenId.AutoSize = ((bool)(resources.GetObject("m_labelPenId.AutoSize")));
			this.m_labelPenId.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPenId.Dock")));
			this.m_labelPenId.Enabled = ((bool)(resources.GetObject("m_labelPenId.Enabled")));
			this.m_labelPenId.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPenId.Font")));
			this.m_labelPenId.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPenId.Image")));
			this.m_labelPenId.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenId.ImageAlign")));
			this.m_labelPenId.ImageIndex = ((int)(resources.GetObject("m_labelPenId.ImageIndex")));
			this.m_labelPenId.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPenId.ImeMode")));
			this.m_labelPenId.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPenId.Location")));
			this.m_labelPenId.Name = "m_labelPenId";
			this.m_labelPenId.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPenId.RightToLeft")));
			this.m_labelPenId.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPenId.Size")));
			this.m_labelPenId.TabIndex = ((int)(resources.GetObject("m_labelPenId.TabIndex")));
			this.m_labelPenId.Text = resources.GetString("m_labelPenId.Text");
			this.m_labelPenId.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenId.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.m_labelPenId, resources.GetString("m_labelPenId.ToolTip"));
			this.m_labelPenId.Visible = ((bool)(resources.GetObject("m_labelPenId.Visible")));
			// 
			// panelList
			// 
			this.panelList.AccessibleDescription = resources.GetString("panelList.AccessibleDescription");
			this.panelList.AccessibleName = resources.GetString("panelList.AccessibleName");
			this.panelList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelList.Anchor")));
			this.panelList.AutoScroll = ((bool)(resources.GetObject("panelList.AutoScroll")));
			this.panelList.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelList.AutoScrollMargin")));
			this.panelList.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelList.AutoScrollMinSize")));
			this.panelList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelList.BackgroundImage")));
			this.panelList.Controls.Add(this.m_lvItems);
			this.panelList.Controls.Add(this.labelNbTransactions);
			this.panelList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelList.Dock")));
			this.panelList.DockPadding.Bottom = 15;
			this.panelList.DockPadding.Left = 15;
			this.panelList.DockPadding.Right = 15;
			this.panelList.DockPadding.Top = 5;
			this.panelList.Enabled = ((bool)(resources.GetObject("panelList.Enabled")));
			this.panelList.Font = ((System.Drawing.Font)(resources.GetObject("panelList.Font")));
			this.panelList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelList.ImeMode")));
			this.panelList.Location = ((System.Drawing.Point)(resources.GetObject("panelList.Location")));
			this.panelList.Name = "panelList";
			this.panelList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelList.RightToLeft")));
			this.panelList.Size = ((System.Drawing.Size)(resources.GetObject("panelList.Size")));
			this.panelList.TabIndex = ((int)(resources.GetObject("panelList.TabIndex")));
			this.panelList.Text = resources.GetString("panelList.Text");
			this.m_toolTipHeader.SetToolTip(this.panelList, resources.GetString("panelList.ToolTip"));
			this.panelList.Visible = ((bool)(resources.GetObject("panelList.Visible")));
			// 
			// labelNbTransactions
			// 
			this.labelNbTransactions.AccessibleDescription = resources.GetString("labelNbTransactions.AccessibleDescription");
			this.labelNbTransactions.AccessibleName = resources.GetString("labelNbTransactions.AccessibleName");
			this.labelNbTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNbTransactions.Anchor")));
			this.labelNbTransactions.AutoSize = ((bool)(resources.GetObject("labelNbTransactions.AutoSize")));
			this.labelNbTransactions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNbTransactions.Dock")));
			this.labelNbTransactions.Enabled = ((bool)(resources.GetObject("labelNbTransactions.Enabled")));
			this.labelNbTransactions.Font = ((System.Drawing.Font)(resources.GetObject("labelNbTransactions.Font")));
			this.labelNbTransactions.Image = ((System.Drawing.Image)(resources.GetObject("labelNbTransactions.Image")));
			this.labelNbTransactions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNbTransactions.ImageAlign")));
			this.labelNbTransactions.ImageIndex = ((int)(resources.GetObject("labelNbTransactions.ImageIndex")));
			this.labelNbTransactions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNbTransactions.ImeMode")));
			this.labelNbTransactions.Location = ((System.Drawing.Point)(resources.GetObject("labelNbTransactions.Location")));
			this.labelNbTransactions.Name = "labelNbTransactions";
			this.labelNbTransactions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNbTransactions.RightToLeft")));
			this.labelNbTransactions.Size = ((System.Drawing.Size)(resources.GetObject("labelNbTransactions.Size")));
			this.labelNbTransactions.TabIndex = ((int)(resources.GetObject("labelNbTransactions.TabIndex")));
			this.labelNbTransactions.Text = resources.GetString("labelNbTransactions.Text");
			this.labelNbTransactions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNbTransactions.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.labelNbTransactions, resources.GetString("labelNbTransactions.ToolTip"));
			this.labelNbTransactions.Visible = ((bool)(resources.GetObject("labelNbTransactions.Visible")));
			// 
			// panelControl
			// 
			this.panelControl.AccessibleDescription = resources.GetString("panelControl.AccessibleDescription");
			this.panelControl.AccessibleName = resources.GetString("panelControl.AccessibleName");
			this.panelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelControl.Anchor")));
			this.panelControl.AutoScroll = ((bool)(resources.GetObject("panelControl.AutoScroll")));
			this.panelControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelControl.AutoScrollMargin")));
			this.panelControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelControl.AutoScrollMinSize")));
			this.panelControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelControl.BackgroundImage")));
			this.panelControl.Controls.Add(this.m_checkBoxShowAll);
			this.panelControl.Controls.Add(this.m_buttonClose);
			this.panelControl.Controls.Add(this.m_labelMemoryUsage);
			this.panelControl.Controls.Add(this.m_labelBatteryLevel);
			this.panelControl.Controls.Add(this.m_labelPenId);
			this.panelControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelControl.Dock")));
			this.panelControl.Enabled = ((bool)(resources.GetObject("panelControl.Enabled")));
			this.panelControl.Font = ((System.Drawing.Font)(resources.GetObject("panelControl.Font")));
			this.panelControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelControl.ImeMode")));
			this.panelControl.Location = ((System.Drawing.Point)(resources.GetObject("panelControl.Location")));
			this.panelControl.Name = "panelControl";
			this.panelControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelControl.RightToLeft")));
			this.panelControl.Size = ((System.Drawing.Size)(resources.GetObject("panelControl.Size")));
			this.panelControl.TabIndex = ((int)(resources.GetObject("panelControl.TabIndex")));
			this.panelControl.Text = resources.GetString("panelControl.Text");
			this.m_toolTipHeader.SetToolTip(this.panelControl, resources.GetString("panelControl.ToolTip"));
			this.panelControl.Visible = ((bool)(resources.GetObject("panelControl.Visible")));
			// 
			// m_checkBoxShowAll
			// 
			this.m_checkBoxShowAll.AccessibleDescription = resources.GetString("m_checkBoxShowAll.AccessibleDescription");
			this.m_checkBoxShowAll.AccessibleName = resources.GetString("m_checkBoxShowAll.AccessibleName");
			this.m_checkBoxShowAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxShowAll.Anchor")));
			this.m_checkBoxShowAll.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxShowAll.Appearance")));
			this.m_checkBoxShowAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxShowAll.BackgroundImage")));
			this.m_checkBoxShowAll.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxShowAll.CheckAlign")));
			this.m_checkBoxShowAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxShowAll.Dock")));
			this.m_checkBoxShowAll.Enabled = ((bool)(resources.GetObject("m_checkBoxShowAll.Enabled")));
			this.m_checkBoxShowAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxShowAll.FlatStyle")));
			this.m_checkBoxShowAll.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxShowAll.Font")));
			this.m_checkBoxShowAll.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxShowAll.Image")));
			this.m_checkBoxShowAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxShowAll.ImageAlign")));
			this.m_checkBoxShowAll.ImageIndex = ((int)(resources.GetObject("m_checkBoxShowAll.ImageIndex")));
			this.m_checkBoxShowAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxShowAll.ImeMode")));
			this.m_checkBoxShowAll.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxShowAll.Location")));
			this.m_checkBoxShowAll.Name = "m_checkBoxShowAll";
			this.m_checkBoxShowAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxShowAll.RightToLeft")));
			this.m_checkBoxShowAll.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxShowAll.Size")));
			this.m_checkBoxShowAll.TabIndex = ((int)(resources.GetObject("m_checkBoxShowAll.TabIndex")));
			this.m_checkBoxShowAll.Text = resources.GetString("m_checkBoxShowAll.Text");
			this.m_checkBoxShowAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxShowAll.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.m_checkBoxShowAll, resources.GetString("m_checkBoxShowAll.ToolTip"));
			this.m_checkBoxShowAll.Visible = ((bool)(resources.GetObject("m_checkBoxShowAll.Visible")));
			this.m_checkBoxShowAll.CheckedChanged += new System.EventHandler(this.OnCheckBoxShowAllCheckedChanged);
			// 
			// panelDetails
			// 
			this.panelDetails.AccessibleDescription = resources.GetString("panelDetails.AccessibleDescription");
			this.panelDetails.AccessibleName = resources.GetString("panelDetails.AccessibleName");
			this.panelDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelDetails.Anchor")));
			this.panelDetails.AutoScroll = ((bool)(resources.GetObject("panelDetails.AutoScroll")));
			this.panelDetails.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelDetails.AutoScrollMargin")));
			this.panelDetails.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelDetails.AutoScrollMinSize")));
			this.panelDetails.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.panelDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDetails.BackgroundImage")));
			this.panelDetails.Controls.Add(this.framedControlDetails);
			this.panelDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelDetails.Dock")));
			this.panelDetails.DockPadding.Left = 15;
			this.panelDetails.DockPadding.Right = 15;
			this.panelDetails.Enabled = ((bool)(resources.GetObject("panelDetails.Enabled")));
			this.panelDetails.Font = ((System.Drawing.Font)(resources.GetObject("panelDetails.Font")));
			this.panelDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelDetails.ImeMode")));
			this.panelDetails.Location = ((System.Drawing.Point)(resources.GetObject("panelDetails.Location")));
			this.panelDetails.Name = "panelDetails";
			this.panelDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelDetails.RightToLeft")));
			this.panelDetails.Size = ((System.Drawing.Size)(resources.GetObject("panelDetails.Size")));
			this.panelDetails.TabIndex = ((int)(resources.GetObject("panelDetails.TabIndex")));
			this.panelDetails.Text = resources.GetString("panelDetails.Text");
			this.m_toolTipHeader.SetToolTip(this.panelDetails, resources.GetString("panelDetails.ToolTip"));
			this.panelDetails.Visible = ((bool)(resources.GetObject("panelDetails.Visible")));
			// 
			// framedControlDetails
			// 
			this.framedControlDetails.AccessibleDescription = resources.GetString("framedControlDetails.AccessibleDescription");
			this.framedControlDetails.AccessibleName = resources.GetString("framedControlDetails.AccessibleName");
			this.framedControlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("framedControlDetails.Anchor")));
			this.framedControlDetails.AutoScroll = ((bool)(resources.GetObject("framedControlDetails.AutoScroll")));
			this.framedControlDetails.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("framedControlDetails.AutoScrollMargin")));
			this.framedControlDetails.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("framedControlDetails.AutoScrollMinSize")));
			this.framedControlDetails.BackColor = System.Drawing.Color.Transparent;
			this.framedControlDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("framedControlDetails.BackgroundImage")));
			this.framedControlDetails.Button11Visible = false;
			this.framedControlDetails.Button12Visible = false;
			this.framedControlDetails.Button13Visible = false;
			this.framedControlDetails.Button21Visible = false;
			this.framedControlDetails.Button22Visible = false;
			this.framedControlDetails.Controls.Add(this.panelItemDetails);
			this.framedControlDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("framedControlDetails.Dock")));
			this.framedControlDetails.DockPadding.Bottom = 7;
			this.framedControlDetails.DockPadding.Left = 7;
			this.framedControlDetails.DockPadding.Right = 7;
			this.framedControlDetails.DockPadding.Top = 30;
			this.framedControlDetails.Enabled = ((bool)(resources.GetObject("framedControlDetails.Enabled")));
			this.framedControlDetails.Font = ((System.Drawing.Font)(resources.GetObject("framedControlDetails.Font")));
			this.framedControlDetails.GroupButton1Visible = false;
			this.framedControlDetails.GroupButton2Visible = false;
			this.framedControlDetails.Icon = null;
			this.framedControlDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("framedControlDetails.ImeMode")));
			this.framedControlDetails.Location = ((System.Drawing.Point)(resources.GetObject("framedControlDetails.Location")));
			this.framedControlDetails.Name = "framedControlDetails";
			this.framedControlDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("framedControlDetails.RightToLeft")));
			this.framedControlDetails.Size = ((System.Drawing.Size)(resources.GetObject("framedControlDetails.Size")));
			this.framedControlDetails.TabIndex = ((int)(resources.GetObject("framedControlDetails.TabIndex")));
			this.framedControlDetails.Title = "Details";
			this.framedControlDetails.TitleFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_toolTipHeader.SetToolTip(this.framedControlDetails, resources.GetString("framedControlDetails.ToolTip"));
			this.framedControlDetails.Visible = ((bool)(resources.GetObject("framedControlDetails.Visible")));
			// 
			// panelItemDetails
			// 
			this.panelItemDetails.AccessibleDescription = resources.GetString("panelItemDetails.AccessibleDescription");
			this.panelItemDetails.AccessibleName = resources.GetString("panelItemDetails.AccessibleName");
			this.panelItemDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelItemDetails.Anchor")));
			this.panelItemDetails.AutoScroll = ((bool)(resources.GetObject("panelItemDetails.AutoScroll")));
			this.panelItemDetails.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelItemDetails.AutoScrollMargin")));
			this.panelItemDetails.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelItemDetails.AutoScrollMinSize")));
			this.panelItemDetails.BackColor = System.Drawing.SystemColors.Window;
			this.panelItemDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelItemDetails.BackgroundImage")));
			this.panelItemDetails.Controls.Add(this.panelMessage);
			this.panelItemDetails.Controls.Add(this.panelURL);
			this.panelItemDetails.Controls.Add(this.panelPageNumber);
			this.panelItemDetails.Controls.Add(this.panelAddress);
			this.panelItemDetails.Controls.Add(this.panelStatus);
			this.panelItemDetails.Controls.Add(this.panelDate);
			this.panelItemDetails.Controls.Add(this.panelName);
			this.panelItemDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelItemDetails.Dock")));
			this.panelItemDetails.Enabled = ((bool)(resources.GetObject("panelItemDetails.Enabled")));
			this.panelItemDetails.Font = ((System.Drawing.Font)(resources.GetObject("panelItemDetails.Font")));
			this.panelItemDetails.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panelItemDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelItemDetails.ImeMode")));
			this.panelItemDetails.Location = ((System.Drawing.Point)(resources.GetObject("panelItemDetails.Location")));
			this.panelItemDetails.Name = "panelItemDetails";
			this.panelItemDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelItemDetails.RightToLeft")));
			this.panelItemDetails.Size = ((System.Drawing.Size)(resources.GetObject("panelItemDetails.Size")));
			this.panelItemDetails.TabIndex = ((int)(resources.GetObject("panelItemDetails.TabIndex")));
			this.panelItemDetails.Text = resources.GetString("panelItemDetails.Text");
			this.m_toolTipHeader.SetToolTip(this.panelItemDetails, resources.GetString("panelItemDetails.ToolTip"));
			this.panelItemDetails.Visible = ((bool)(resources.GetObject("panelItemDetails.Visible")));
			// 
			// panelMessage
			// 
			this.panelMessage.AccessibleDescription = resources.GetString("panelMessage.AccessibleDescription");
			this.panelMessage.AccessibleName = resources.GetString("panelMessage.AccessibleName");
			this.panelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelMessage.Anchor")));
			this.panelMessage.AutoScroll = ((bool)(resources.GetObject("panelMessage.AutoScroll")));
			this.panelMessage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelMessage.AutoScrollMargin")));
			this.panelMessage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelMessage.AutoScrollMinSize")));
			this.panelMessage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelMessage.BackgroundImage")));
			this.panelMessage.Controls.Add(this.panelMessageText);
			this.panelMessage.Controls.Add(this.label7);
			this.panelMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelMessage.Dock")));
			this.panelMessage.DockPadding.Top = 3;
			this.panelMessage.Enabled = ((bool)(resources.GetObject("panelMessage.Enabled")));
			this.panelMessage.Font = ((System.Drawing.Font)(resources.GetObject("panelMessage.Font")));
			this.panelMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelMessage.ImeMode")));
			this.panelMessage.Location = ((System.Drawing.Point)(resources.GetObject("panelMessage.Location")));
			this.panelMessage.Name = "panelMessage";
			this.panelMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelMessage.RightToLeft")));
			this.panelMessage.Size = ((System.Drawing.Size)(resources.GetObject("panelMessage.Size")));
			this.panelMessage.TabIndex = ((int)(resources.GetObject("panelMessage.TabIndex")));
			this.panelMessage.Text = resources.GetString("panelMessage.Text");
			this.m_toolTipHeader.SetToolTip(this.panelMessage, resources.GetString("panelMessage.ToolTip"));
			this.panelMessage.Visible = ((bool)(resources.GetObject("panelMessage.Visible")));
			// 
			// panelMessageText
			// 
			this.panelMessageText.AccessibleDescription = resources.GetString("panelMessageText.AccessibleDescription");
			this.panelMessageText.AccessibleName = resources.GetString("panelMessageText.AccessibleName");
			this.panelMessageText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelMessageText.Anchor")));
			this.panelMessageText.AutoScroll = ((bool)(resources.GetObject("panelMessageText.AutoScroll")));
			this.panelMessageText.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelMessageText.AutoScrollMargin")));
			this.panelMessageText.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelMessageText.AutoScrollMinSize")));
			this.panelMessageText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelMessageText.BackgroundImage")));
			this.panelMessageText.Controls.Add(this.labelError);
			this.panelMessageText.Controls.Add(this.labelMessage);
			this.panelMessageText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelMessageText.Dock")));
			this.panelMessageText.Enabled = ((bool)(resources.GetObject("panelMessageText.Enabled")));
			this.panelMessageText.Font = ((System.Drawing.Font)(resources.GetObject("panelMessageText.Font")));
			this.panelMessageText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelMessageText.ImeMode")));
			this.panelMessageText.Location = ((System.Drawing.Point)(resources.GetObject("panelMessageText.Location")));
			this.panelMessageText.Name = "panelMessageText";
			this.panelMessageText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelMessageText.RightToLeft")));
			this.panelMessageText.Size = ((System.Drawing.Size)(resources.GetObject("panelMessageText.Size")));
			this.panelMessageText.TabIndex = ((int)(resources.GetObject("panelMessageText.TabIndex")));
			this.panelMessageText.Text = resources.GetString("panelMessageText.Text");
			this.m_toolTipHeader.SetToolTip(this.panelMessageText, resources.GetString("panelMessageText.ToolTip"));
			this.panelMessageText.Visible = ((bool)(resources.GetObject("panelMessageText.Visible")));
			// 
			// labelError
			// 
			this.labelError.AccessibleDescription = resources.GetString("labelError.AccessibleDescription");
			this.labelError.AccessibleName = resources.GetString("labelError.AccessibleName");
			this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelError.Anchor")));
			this.labelError.AutoSize = ((bool)(resources.GetObject("labelError.AutoSize")));
			this.labelError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelError.Dock")));
			this.labelError.Enabled = ((bool)(resources.GetObject("labelError.Enabled")));
			this.labelError.Font = ((System.Drawing.Font)(resources.GetObject("labelError.Font")));
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Image = ((System.Drawing.Image)(resources.GetObject("labelError.Image")));
			this.labelError.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelError.ImageAlign")));
			this.labelError.ImageIndex = ((int)(resources.GetObject("labelError.ImageIndex")));
			this.labelError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelError.ImeMode")));
			this.labelError.Location = ((System.Drawing.Point)(resources.GetObject("labelError.Location")));
			this.labelError.Name = "labelError";
			this.labelError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelError.RightToLeft")));
			this.labelError.Size = ((System.Drawing.Size)(resources.GetObject("labelError.Size")));
			this.labelError.TabIndex = ((int)(resources.GetObject("labelError.TabIndex")));
			this.labelError.Text = resources.GetString("labelError.Text");
			this.labelError.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelError.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.labelError, resources.GetString("labelError.ToolTip"));
			this.labelError.Visible = ((bool)(resources.GetObject("labelError.Visible")));
			// 
			// labelMessage
			// 
			this.labelMessage.AccessibleDescription = resources.GetString("labelMessage.AccessibleDescription");
			this.labelMessage.AccessibleName = resources.GetString("labelMessage.AccessibleName");
			this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMessage.Anchor")));
			this.labelMessage.AutoSize = ((bool)(resources.GetObject("labelMessage.AutoSize")));
			this.labelMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMessage.Dock")));
			this.labelMessage.Enabled = ((bool)(resources.GetObject("labelMessage.Enabled")));
			this.labelMessage.Font = ((System.Drawing.Font)(resources.GetObject("labelMessage.Font")));
			this.labelMessage.Image = ((System.Drawing.Image)(resources.GetObject("labelMessage.Image")));
			this.labelMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMessage.ImageAlign")));
			this.labelMessage.ImageIndex = ((int)(resources.GetObject("labelMessage.ImageIndex")));
			this.labelMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMessage.ImeMode")));
			this.labelMessage.Location = ((System.Drawing.Point)(resources.GetObject("labelMessage.Location")));
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMessage.RightToLeft")));
			this.labelMessage.Size = ((System.Drawing.Size)(resources.GetObject("labelMessage.Size")));
			this.labelMessage.TabIndex = ((int)(resources.GetObject("labelMessage.TabIndex")));
			this.labelMessage.Text = resources.GetString("labelMessage.Text");
			this.labelMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMessage.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.labelMessage, resources.GetString("labelMessage.ToolTip"));
			this.labelMessage.Visible = ((bool)(resources.GetObject("labelMessage.Visible")));
			// 
			// label7
			// 
			this.label7.AccessibleDescription = resources.GetString("label7.AccessibleDescription");
			this.label7.AccessibleName = resources.GetString("label7.AccessibleName");
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
			this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
			this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
			this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
			this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
			this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
			this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
			this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
			this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
			this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
			this.label7.Name = "label7";
			this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
			this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
			this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
			this.label7.Text = resources.GetString("label7.Text");
			this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
			this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
			// 
			// panelURL
			// 
			this.panelURL.AccessibleDescription = resources.GetString("panelURL.AccessibleDescription");
			this.panelURL.AccessibleName = resources.GetString("panelURL.AccessibleName");
			this.panelURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelURL.Anchor")));
			this.panelURL.AutoScroll = ((bool)(resources.GetObject("panelURL.AutoScroll")));
			this.panelURL.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelURL.AutoScrollMargin")));
			this.panelURL.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelURL.AutoScrollMinSize")));
			this.panelURL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelURL.BackgroundImage")));
			this.panelURL.Controls.Add(this.labelURL);
			this.panelURL.Controls.Add(this.label6);
			this.panelURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelURL.Dock")));
			this.panelURL.Enabled = ((bool)(resources.GetObject("panelURL.Enabled")));
			this.panelURL.Font = ((System.Drawing.Font)(resources.GetObject("panelURL.Font")));
			this.panelURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelURL.ImeMode")));
			this.panelURL.Location = ((System.Drawing.Point)(resources.GetObject("panelURL.Location")));
			this.panelURL.Name = "panelURL";
			this.panelURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelURL.RightToLeft")));
			this.panelURL.Size = ((System.Drawing.Size)(resources.GetObject("panelURL.Size")));
			this.panelURL.TabIndex = ((int)(resources.GetObject("panelURL.TabIndex")));
			this.panelURL.Text = resources.GetString("panelURL.Text");
			this.m_toolTipHeader.SetToolTip(this.panelURL, resources.GetString("panelURL.ToolTip"));
			this.panelURL.Visible = ((bool)(resources.GetObject("panelURL.Visible")));
			// 
			// labelURL
			// 
			this.labelURL.AccessibleDescription = resources.GetString("labelURL.AccessibleDescription");
			this.labelURL.AccessibleName = resources.GetString("labelURL.AccessibleName");
			this.labelURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelURL.Anchor")));
			this.labelURL.AutoSize = ((bool)(resources.GetObject("labelURL.AutoSize")));
			this.labelURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelURL.Dock")));
			this.labelURL.Enabled = ((bool)(resources.GetObject("labelURL.Enabled")));
			this.labelURL.Font = ((System.Drawing.Font)(resources.GetObject("labelURL.Font")));
			this.labelURL.Image = ((System.Drawing.Image)(resources.GetObject("labelURL.Image")));
			this.labelURL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelURL.ImageAlign")));
			this.labelURL.ImageIndex = ((int)(resources.GetObject("labelURL.ImageIndex")));
			this.labelURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelURL.ImeMode")));
			this.labelURL.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("labelURL.LinkArea")));
			this.labelURL.Location = ((System.Drawing.Point)(resources.GetObject("labelURL.Location")));
			this.labelURL.Name = "labelURL";
			this.labelURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelURL.RightToLeft")));
			this.labelURL.Size = ((System.Drawing.Size)(resources.GetObject("labelURL.Size")));
			this.labelURL.TabIndex = ((int)(resources.GetObject("labelURL.TabIndex")));
			this.labelURL.Text = resources.GetString("labelURL.Text");
			this.labelURL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelURL.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.labelURL, resources.GetString("labelURL.ToolTip"));
			this.labelURL.Visible = ((bool)(resources.GetObject("labelURL.Visible")));
			this.labelURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnUrlLinkClicked);
			// 
			// label6
			// 
			this.label6.AccessibleDescription = resources.GetString("label6.AccessibleDescription");
			this.label6.AccessibleName = resources.GetString("label6.AccessibleName");
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label6.Anchor")));
			this.label6.AutoSize = ((bool)(resources.GetObject("label6.AutoSize")));
			this.label6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label6.Dock")));
			this.label6.Enabled = ((bool)(resources.GetObject("label6.Enabled")));
			this.label6.Font = ((System.Drawing.Font)(resources.GetObject("label6.Font")));
			this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
			this.label6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.ImageAlign")));
			this.label6.ImageIndex = ((int)(resources.GetObject("label6.ImageIndex")));
			this.label6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label6.ImeMode")));
			this.label6.Location = ((System.Drawing.Point)(resources.GetObject("label6.Location")));
			this.label6.Name = "label6";
			this.label6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label6.RightToLeft")));
			this.label6.Size = ((System.Drawing.Size)(resources.GetObject("label6.Size")));
			this.label6.TabIndex = ((int)(resources.GetObject("label6.TabIndex")));
			this.label6.Text = resources.GetString("label6.Text");
			this.label6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
			this.label6.Visible = ((bool)(resources.GetObject("label6.Visible")));
			// 
			// panelPageNumber
			// 
			this.panelPageNumber.AccessibleDescription = resources.GetString("panelPageNumber.AccessibleDescription");
			this.panelPageNumber.AccessibleName = resources.GetString("panelPageNumber.AccessibleName");
			this.panelPageNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelPageNumber.Anchor")));
			this.panelPageNumber.AutoScroll = ((bool)(resources.GetObject("panelPageNumber.AutoScroll")));
			this.panelPageNumber.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelPageNumber.AutoScrollMargin")));
			this.panelPageNumber.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelPageNumber.AutoScrollMinSize")));
			this.panelPageNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelPageNumber.BackgroundImage")));
			this.panelPageNumber.Controls.Add(this.labelPageNumber);
			this.panelPageNumber.Controls.Add(this.label5);
			this.panelPageNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelPageNumber.Dock")));
			this.panelPageNumber.Enabled = ((bool)(resources.GetObject("panelPageNumber.Enabled")));
			this.panelPageNumber.Font = ((System.Drawing.Font)(resources.GetObject("panelPageNumber.Font")));
			this.panelPageNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelPageNumber.ImeMode")));
			this.panelPageNumber.Location = ((System.Drawing.Point)(resources.GetObject("panelPageNumber.Location")));
			this.panelPageNumber.Name = "panelPageNumber";
			this.panelPageNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelPageNumber.RightToLeft")));
			this.panelPageNumber.Size = ((System.Drawing.Size)(resources.GetObject("panelPageNumber.Size")));
			this.panelPageNumber.TabIndex = ((int)(resources.GetObject("panelPageNumber.TabIndex")));
			this.panelPageNumber.Text = resources.GetString("panelPageNumber.Text");
			this.m_toolTipHeader.SetToolTip(this.panelPageNumber, resources.GetString("panelPageNumber.ToolTip"));
			this.panelPageNumber.Visible = ((bool)(resources.GetObject("panelPageNumber.Visible")));
			// 
			// labelPageNumber
			// 
			this.labelPageNumber.AccessibleDescription = resources.GetString("labelPageNumber.AccessibleDescription");
			this.labelPageNumber.AccessibleName = resources.GetString("labelPageNumber.AccessibleName");
			this.labelPageNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPageNumber.Anchor")));
			this.labelPageNumber.AutoSize = ((bool)(resources.GetObject("labelPageNumber.AutoSize")));
			this.labelPageNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPageNumber.Dock")));
			this.labelPageNumber.Enabled = ((bool)(resources.GetObject("labelPageNumber.Enabled")));
			this.labelPageNumber.Font = ((System.Drawing.Font)(resources.GetObject("labelPageNumber.Font")));
			this.labelPageNumber.Image = ((System.Drawing.Image)(resources.GetObject("labelPageNumber.Image")));
			this.labelPageNumber.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageNumber.ImageAlign")));
			this.labelPageNumber.ImageIndex = ((int)(resources.GetObject("labelPageNumber.ImageIndex")));
			this.labelPageNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPageNumber.ImeMode")));
			this.labelPageNumber.Location = ((System.Drawing.Point)(resources.GetObject("labelPageNumber.Location")));
			this.labelPageNumber.Name = "labelPageNumber";
			this.labelPageNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPageNumber.RightToLeft")));
			this.labelPageNumber.Size = ((System.Drawing.Size)(resources.GetObject("labelPageNumber.Size")));
			this.labelPageNumber.TabIndex = ((int)(resources.GetObject("labelPageNumber.TabIndex")));
			this.labelPageNumber.Text = resources.GetString("labelPageNumber.Text");
			this.labelPageNumber.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageNumber.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.labelPageNumber, resources.GetString("labelPageNumber.ToolTip"));
			this.labelPageNumber.Visible = ((bool)(resources.GetObject("labelPageNumber.Visible")));
			// 
			// label5
			// 
			this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			// 
			// panelAddress
			// 
			this.panelAddress.AccessibleDescription = resources.GetString("panelAddress.AccessibleDescription");
			this.panelAddress.AccessibleName = resources.GetString("panelAddress.AccessibleName");
			this.panelAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelAddress.Anchor")));
			this.panelAddress.AutoScroll = ((bool)(resources.GetObject("panelAddress.AutoScroll")));
			this.panelAddress.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelAddress.AutoScrollMargin")));
			this.panelAddress.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelAddress.AutoScrollMinSize")));
			this.panelAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelAddress.BackgroundImage")));
			this.panelAddress.Controls.Add(this.labelAddress);
			this.panelAddress.Controls.Add(this.label8);
			this.panelAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelAddress.Dock")));
			this.panelAddress.Enabled = ((bool)(resources.GetObject("panelAddress.Enabled")));
			this.panelAddress.Font = ((System.Drawing.Font)(resources.GetObject("panelAddress.Font")));
			this.panelAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelAddress.ImeMode")));
			this.panelAddress.Location = ((System.Drawing.Point)(resources.GetObject("panelAddress.Location")));
			this.panelAddress.Name = "panelAddress";
			this.panelAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelAddress.RightToLeft")));
			this.panelAddress.Size = ((System.Drawing.Size)(resources.GetObject("panelAddress.Size")));
			this.panelAddress.TabIndex = ((int)(resources.GetObject("panelAddress.TabIndex")));
			this.panelAddress.Text = resources.GetString("panelAddress.Text");
			this.m_toolTipHeader.SetToolTip(this.panelAddress, resources.GetString("panelAddress.ToolTip"));
			this.panelAddress.Visible = ((bool)(resources.GetObject("panelAddress.Visible")));
			// 
			// labelAddress
			// 
			this.labelAddress.AccessibleDescription = resources.GetString("labelAddress.AccessibleDescription");
			this.labelAddress.AccessibleName = resources.GetString("labelAddress.AccessibleName");
			this.labelAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelAddress.Anchor")));
			this.labelAddress.AutoSize = ((bool)(resources.GetObject("labelAddress.AutoSize")));
			this.labelAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelAddress.Dock")));
			this.labelAddress.Enabled = ((bool)(resources.GetObject("labelAddress.Enabled")));
			this.labelAddress.Font = ((System.Drawing.Font)(resources.GetObject("labelAddress.Font")));
			this.labelAddress.Image = ((System.Drawing.Image)(resources.GetObject("labelAddress.Image")));
			this.labelAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAddress.ImageAlign")));
			this.labelAddress.ImageIndex = ((int)(resources.GetObject("labelAddress.ImageIndex")));
			this.labelAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelAddress.ImeMode")));
			this.labelAddress.Location = ((System.Drawing.Point)(resources.GetObject("labelAddress.Location")));
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelAddress.RightToLeft")));
			this.labelAddress.Size = ((System.Drawing.Size)(resources.GetObject("labelAddress.Size")));
			this.labelAddress.TabIndex = ((int)(resources.GetObject("labelAddress.TabIndex")));
			this.labelAddress.Text = resources.GetString("labelAddress.Text");
			this.labelAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAddress.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.labelAddress, resources.GetString("labelAddress.ToolTip"));
			this.labelAddress.Visible = ((bool)(resources.GetObject("labelAddress.Visible")));
			// 
			// label8
			// 
			this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
			this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
			this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
			this.label8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label8.Dock")));
			this.label8.Enabled = ((bool)(resources.GetObject("label8.Enabled")));
			this.label8.Font = ((System.Drawing.Font)(resources.GetObject("label8.Font")));
			this.label8.Image = ((System.Drawing.Image)(resources.GetObject("label8.Image")));
			this.label8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.ImageAlign")));
			this.label8.ImageIndex = ((int)(resources.GetObject("label8.ImageIndex")));
			this.label8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label8.ImeMode")));
			this.label8.Location = ((System.Drawing.Point)(resources.GetObject("label8.Location")));
			this.label8.Name = "label8";
			this.label8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label8.RightToLeft")));
			this.label8.Size = ((System.Drawing.Size)(resources.GetObject("label8.Size")));
			this.label8.TabIndex = ((int)(resources.GetObject("label8.TabIndex")));
			this.label8.Text = resources.GetString("label8.Text");
			this.label8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
			this.label8.Visible = ((bool)(resources.GetObject("label8.Visible")));
			// 
			// panelStatus
			// 
			this.panelStatus.AccessibleDescription = resources.GetString("panelStatus.AccessibleDescription");
			this.panelStatus.AccessibleName = resources.GetString("panelStatus.AccessibleName");
			this.panelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelStatus.Anchor")));
			this.panelStatus.AutoScroll = ((bool)(resources.GetObject("panelStatus.AutoScroll")));
			this.panelStatus.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelStatus.AutoScrollMargin")));
			this.panelStatus.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelStatus.AutoScrollMinSize")));
			this.panelStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelStatus.BackgroundImage")));
			this.panelStatus.Controls.Add(this.labelStatus);
			this.panelStatus.Controls.Add(this.label4);
			this.panelStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelStatus.Dock")));
			this.panelStatus.Enabled = ((bool)(resources.GetObject("panelStatus.Enabled")));
			this.panelStatus.Font = ((System.Drawing.Font)(resources.GetObject("panelStatus.Font")));
			this.panelStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelStatus.ImeMode")));
			this.panelStatus.Location = ((System.Drawing.Point)(resources.GetObject("panelStatus.Location")));
			this.panelStatus.Name = "panelStatus";
			this.panelStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelStatus.RightToLeft")));
			this.panelStatus.Size = ((System.Drawing.Size)(resources.GetObject("panelStatus.Size")));
			this.panelStatus.TabIndex = ((int)(resources.GetObject("panelStatus.TabIndex")));
			this.panelStatus.Text = resources.GetString("panelStatus.Text");
			this.m_toolTipHeader.SetToolTip(this.panelStatus, resources.GetString("panelStatus.ToolTip"));
			this.panelStatus.Visible = ((bool)(resources.GetObject("panelStatus.Visible")));
			// 
			// labelStatus
			// 
			this.labelStatus.AccessibleDescription = resources.GetString("labelStatus.AccessibleDescription");
			this.labelStatus.AccessibleName = resources.GetString("labelStatus.AccessibleName");
			this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelStatus.Anchor")));
			this.labelStatus.AutoSize = ((bool)(resources.GetObject("labelStatus.AutoSize")));
			this.labelStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelStatus.Dock")));
			this.labelStatus.Enabled = ((bool)(resources.GetObject("labelStatus.Enabled")));
			this.labelStatus.Font = ((System.Drawing.Font)(resources.GetObject("labelStatus.Font")));
			this.labelStatus.Image = ((System.Drawing.Image)(resources.GetObject("labelStatus.Image")));
			this.labelStatus.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatus.ImageAlign")));
			this.labelStatus.ImageIndex = ((int)(resources.GetObject("labelStatus.ImageIndex")));
			this.labelStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelStatus.ImeMode")));
			this.labelStatus.Location = ((System.Drawing.Point)(resources.GetObject("labelStatus.Location")));
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelStatus.RightToLeft")));
			this.labelStatus.Size = ((System.Drawing.Size)(resources.GetObject("labelStatus.Size")));
			this.labelStatus.TabIndex = ((int)(resources.GetObject("labelStatus.TabIndex")));
			this.labelStatus.Text = resources.GetString("labelStatus.Text");
			this.labelStatus.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatus.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.labelStatus, resources.GetString("labelStatus.ToolTip"));
			this.labelStatus.Visible = ((bool)(resources.GetObject("labelStatus.Visible")));
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// panelDate
			// 
			this.panelDate.AccessibleDescription = resources.GetString("panelDate.AccessibleDescription");
			this.panelDate.AccessibleName = resources.GetString("panelDate.AccessibleName");
			this.panelDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelDate.Anchor")));
			this.panelDate.AutoScroll = ((bool)(resources.GetObject("panelDate.AutoScroll")));
			this.panelDate.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelDate.AutoScrollMargin")));
			this.panelDate.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelDate.AutoScrollMinSize")));
			this.panelDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDate.BackgroundImage")));
			this.panelDate.Controls.Add(this.labelDate);
			this.panelDate.Controls.Add(this.label3);
			this.panelDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelDate.Dock")));
			this.panelDate.Enabled = ((bool)(resources.GetObject("panelDate.Enabled")));
			this.panelDate.Font = ((System.Drawing.Font)(resources.GetObject("panelDate.Font")));
			this.panelDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelDate.ImeMode")));
			this.panelDate.Location = ((System.Drawing.Point)(resources.GetObject("panelDate.Location")));
			this.panelDate.Name = "panelDate";
			this.panelDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelDate.RightToLeft")));
			this.panelDate.Size = ((System.Drawing.Size)(resources.GetObject("panelDate.Size")));
			this.panelDate.TabIndex = ((int)(resources.GetObject("panelDate.TabIndex")));
			this.panelDate.Text = resources.GetString("panelDate.Text");
			this.m_toolTipHeader.SetToolTip(this.panelDate, resources.GetString("panelDate.ToolTip"));
			this.panelDate.Visible = ((bool)(resources.GetObject("panelDate.Visible")));
			// 
			// labelDate
			// 
			this.labelDate.AccessibleDescription = resources.GetString("labelDate.AccessibleDescription");
			this.labelDate.AccessibleName = resources.GetString("labelDate.AccessibleName");
			this.labelDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDate.Anchor")));
			this.labelDate.AutoSize = ((bool)(resources.GetObject("labelDate.AutoSize")));
			this.labelDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDate.Dock")));
			this.labelDate.Enabled = ((bool)(resources.GetObject("labelDate.Enabled")));
			this.labelDate.Font = ((System.Drawing.Font)(resources.GetObject("labelDate.Font")));
			this.labelDate.Image = ((System.Drawing.Image)(resources.GetObject("labelDate.Image")));
			this.labelDate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDate.ImageAlign")));
			this.labelDate.ImageIndex = ((int)(resources.GetObject("labelDate.ImageIndex")));
			this.labelDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDate.ImeMode")));
			this.labelDate.Location = ((System.Drawing.Point)(resources.GetObject("labelDate.Location")));
			this.labelDate.Name = "labelDate";
			this.labelDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDate.RightToLeft")));
			this.labelDate.Size = ((System.Drawing.Size)(resources.GetObject("labelDate.Size")));
			this.labelDate.TabIndex = ((int)(resources.GetObject("labelDate.TabIndex")));
			this.labelDate.Text = resources.GetString("labelDate.Text");
			this.labelDate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDate.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.labelDate, resources.GetString("labelDate.ToolTip"));
			this.labelDate.Visible = ((bool)(resources.GetObject("labelDate.Visible")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// panelName
			// 
			this.panelName.AccessibleDescription = resources.GetString("panelName.AccessibleDescription");
			this.panelName.AccessibleName = resources.GetString("panelName.AccessibleName");
			this.panelName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelName.Anchor")));
			this.panelName.AutoScroll = ((bool)(resources.GetObject("panelName.AutoScroll")));
			this.panelName.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelName.AutoScrollMargin")));
			this.panelName.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelName.AutoScrollMinSize")));
			this.panelName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelName.BackgroundImage")));
			this.panelName.Controls.Add(this.labelName);
			this.panelName.Controls.Add(this.label1);
			this.panelName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelName.Dock")));
			this.panelName.Enabled = ((bool)(resources.GetObject("panelName.Enabled")));
			this.panelName.Font = ((System.Drawing.Font)(resources.GetObject("panelName.Font")));
			this.panelName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelName.ImeMode")));
			this.panelName.Location = ((System.Drawing.Point)(resources.GetObject("panelName.Location")));
			this.panelName.Name = "panelName";
			this.panelName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelName.RightToLeft")));
			this.panelName.Size = ((System.Drawing.Size)(resources.GetObject("panelName.Size")));
			this.panelName.TabIndex = ((int)(resources.GetObject("panelName.TabIndex")));
			this.panelName.Text = resources.GetString("panelName.Text");
			this.m_toolTipHeader.SetToolTip(this.panelName, resources.GetString("panelName.ToolTip"));
			this.panelName.Visible = ((bool)(resources.GetObject("panelName.Visible")));
			// 
			// labelName
			// 
			this.labelName.AccessibleDescription = resources.GetString("labelName.AccessibleDescription");
			this.labelName.AccessibleName = resources.GetString("labelName.AccessibleName");
			this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelName.Anchor")));
			this.labelName.AutoSize = ((bool)(resources.GetObject("labelName.AutoSize")));
			this.labelName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelName.Dock")));
			this.labelName.Enabled = ((bool)(resources.GetObject("labelName.Enabled")));
			this.labelName.Font = ((System.Drawing.Font)(resources.GetObject("labelName.Font")));
			this.labelName.Image = ((System.Drawing.Image)(resources.GetObject("labelName.Image")));
			this.labelName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelName.ImageAlign")));
			this.labelName.ImageIndex = ((int)(resources.GetObject("labelName.ImageIndex")));
			this.labelName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelName.ImeMode")));
			this.labelName.Location = ((System.Drawing.Point)(resources.GetObject("labelName.Location")));
			this.labelName.Name = "labelName";
			this.labelName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelName.RightToLeft")));
			this.labelName.Size = ((System.Drawing.Size)(resources.GetObject("labelName.Size")));
			this.labelName.TabIndex = ((int)(resources.GetObject("labelName.TabIndex")));
			this.labelName.Text = resources.GetString("labelName.Text");
			this.labelName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelName.TextAlign")));
			this.m_toolTipHeader.SetToolTip(this.labelName, resources.GetString("labelName.ToolTip"));
			this.labelName.Visible = ((bool)(resources.GetObject("labelName.Visible")));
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
			this.m_toolTipHeader.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// TransactionLog
			// 
			this.AcceptButton = this.m_buttonClose;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_buttonClose;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.panelList);
			this.Controls.Add(this.panelDetails);
			this.Controls.Add(this.panelControl);
			this.Controls.Add(this.m_panelHeading);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "TransactionLog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.m_toolTipHeader.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_panelHeading.ResumeLayout(false);
			this.panelList.ResumeLayout(false);
			this.panelControl.ResumeLayout(false);
			this.panelDetails.ResumeLayout(false);
			this.framedControlDetails.ResumeLayout(false);
			this.panelItemDetails.ResumeLayout(false);
			this.panelMessage.ResumeLayout(false);
			this.panelMessageText.ResumeLayout(false);
			this.panelURL.ResumeLayout(false);
			this.panelPageNumber.ResumeLayout(false);
			this.panelAddress.ResumeLayout(false);
			this.panelStatus.ResumeLayout(false);
			this.panelDate.ResumeLayout(false);
			this.panelName.ResumeLayout(false);
			this.ResumeLayout(false);
		}

			#endregion

		/// <summary>
		/// Replaces the logo, title and caption set by InitializeComponent with entries from the
		/// shared Resources.Manager table under the TransactionLog section, so it must run after
		/// InitializeComponent.
		/// </summary>
		private void InitializeComponentBrand()
		{
			IResourceTable resources = Resources.Manager;
			m_pictureboxLogo.Image = (System.Drawing.Image)resources.GetObject("TransactionLog", "m_pictureboxLogo.Image");
			m_labelTitle.Text = resources.GetString("TransactionLog", "m_labelTitle.Text");
			// The caption here is the unformatted string. OnPenFriendlyNameChanged later formats
			// the same entry with the pen's friendly name.
			this.Text = resources.GetString("TransactionLog", "$this.Text");
		}

		#endregion

		/// <summary>
		/// Reads the same entry as the initial caption. string.Format fills it with the friendly
		/// name in OnPenFriendlyNameChanged.
		/// </summary>
		private string TitleFormat
		{
			get
			{
				return Resources.Manager.GetString("TransactionLog", "$this.Text");
			}
		}

		/// <summary>
		/// One static log shared by every dialog. It traces entry into OnPenDataNewTransaction.
		/// </summary>
		[NonSerialized]
		private static Log Log = new Log();

		#endregion

		#region Event handlers

		//called when culture changes trigger visibly by user
		private void OnCultureSynchronized()
		{
			// Culture changes may arrive on another thread, so the redraw is marshalled to the UI
			// thread.
			this.BeginInvoke( new Delegates.Void(RefreshView) );
		}

		/// <summary>
		/// Handler given to Subscribe in OnLoad, and the cast assumes the sender is the IPen. Each
		/// of the six pen events is registered with true and this as the extra arguments, the same
		/// form the transaction events use.
		/// </summary>
		private void OnPenSubscribe(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;

			EventReceiver eventReceiver = EventReceiver.Get(pen);

			eventReceiver.SubscribeEvent( EventId.PenDocked, 				new EventHandler(OnPenDocked), true, this );
			eventReceiver.SubscribeEvent( EventId.PenDataReady, 		new EventHandler(OnPenDataReady), true, this );
			eventReceiver.SubscribeEvent( EventId.PenBatteryChanged,	new EventHandler(OnPenBatteryChanged), true, this );
			eventReceiver.SubscribeEvent( EventId.PenFriendlyNameChanged,	new EventHandler(OnPenFriendlyNameChanged), true, this );
			eventReceiver.SubscribeEvent( EventId.PenMemoryChanged,		new EventHandler(OnPenMemoryChanged), true, this	);
			eventReceiver.SubscribeEvent( EventId.PenUndocked, 					new EventHandler(OnPenUndocked), true, this );
		}

		/// <summary>
		/// Re-shows the selected row on docking. ShowDetails hides the pane while the pen is
		/// undocked, so this refills it.
		/// </summary>
		private void OnPenDocked(object sender, EventArgs args)
		{
			if ( m_lvItems.SelectedItems.Count > 0 )
				ShowDetails(GetSelectedTransaction());
		}

		/// <summary>
		/// The data-ready arguments carry the full transaction set, so the list is rebuilt from it
		/// rather than patched row by row.
		/// </summary>
		private void OnPenDataReady(object sender, EventArgs args)
		{
			DataReadyArgs dataReadyArgs = (DataReadyArgs)args;

			ITransaction[] transactions = dataReadyArgs.Transactions;

			Refresh(transactions);
		}

		private void OnPenBatteryChanged(object sender, EventArgs args)
		{
			BatteryChangeArgs batteryArgs = (BatteryChangeArgs)args;
			// The BatteryLevel setter formats the capacity into the battery label.
			BatteryLevel = batteryArgs.Capacity;
		}

		private void OnPenMemoryChanged(object sender, EventArgs args)
		{
			MemoryChangeArgs memoryArgs = (MemoryChangeArgs)args;
			// The memory label shows the free-stroke level, formatted by the MemoryLevel setter.
			MemoryLevel = memoryArgs.FreeStrokeLevel;
		}

		private void OnPenFriendlyNameChanged(object sender, EventArgs args)
		{
			FriendlyNameChangeArgs memoryArgs = (FriendlyNameChangeArgs)args;
			// Only the window caption changes: TitleFormat with the friendly name filled in.
			// m_labelTitle keeps its text.
			this.Text = string.Format(TitleFormat, memoryArgs.FriendlyName);
		}

		/// <summary>
		/// Configuration chooses between closing the dialog, which goes through OnClosing, and only
		/// hiding the details pane.
		/// </summary>
		private void OnPenUndocked(object sender, EventArgs args)
		{
			if ( Calbelia.Pen.Device.Configuration.TransactionLog.CloseOnUndocked )
			{
				Close();
			}
			else
			{
				HideDetails();
			}
		}
		#region cleanup related
		private void DoCleanup()
		{
		}
		#endregion
		/// <summary>
		/// Shared by the outbox and the page list, so the sender is whichever IPenData was
		/// subscribed. Only the new-transaction event is registered, with the two-argument
		/// SubscribeEvent form.
		/// </summary>
		private void OnPenDataSubscribe(object sender, EventArgs args)
		{
			IPenData penData = (IPenData)sender;
			
			EventReceiver eventReceiver = EventReceiver.Get(penData);

			eventReceiver.SubscribeEvent( EventId.PenDataNewTransaction, new EventHandler(OnPenDataNewTransaction) );
		}

		/// <summary>
		/// A new transaction gets no row here. This only subscribes to the transaction so that
		/// later events can refresh its row; rows are added only by a full Refresh(ITransaction[]).
		/// </summary>
		private void OnPenDataNewTransaction(object sender, EventArgs args)
		{
			Log.MethodEntry();

			IPenData penData = (IPenData)sender;

			TransactionArgs transactionArgs = (TransactionArgs)args;
			ITransaction transaction = transactionArgs.Transaction;

			EventReceiver eventReceiver = EventReceiver.Get(transaction);

			eventReceiver.Subscribe( new EventHandler(OnTransactionSubscribe), true );
		}

		/// <summary>
		/// The sender is the transaction that OnPenDataNewTransaction passed to EventReceiver.Get.
		/// </summary>
		private void OnTransactionSubscribe(object sender, EventArgs args)
		{
			ITransaction transaction = (ITransaction)sender;

			EventReceiver eventReceiver = EventReceiver.Get(transaction);
			// Unlike the other transaction events, processing is subscribed with false as the
			// third argument.
			eventReceiver.SubscribeEvent( EventId.TransactionProcessing, new EventHandler(OnTransactionProcessing), false, this );
			eventReceiver.SubscribeEvent( EventId.TransactionProcessed, new EventHandler(OnTransactionProcessed), true, this );
			eventReceiver.SubscribeEvent( EventId.TransactionStateChanged, new EventHandler(OnTransactionStateChanged), true, this );
			// Disposing is registered with AddEvent, not SubscribeEvent, and removes the row when
			// the transaction goes away.
			eventReceiver.AddEvent( EventId.Disposing, new EventHandler(OnTransactionDisposing), true, this );
		}

		/// <summary>
		/// Transactions with no row, because they were filtered out or not yet listed, are ignored.
		/// </summary>
		private void OnTransactionProcessing( object sender, EventArgs args )
		{
			ITransaction transaction = (ITransaction)sender;

			ListViewItem lvItem = GetListViewItem(transaction);

			if ( lvItem != null )
			{
				lvItem.ImageIndex = (int)ImageIndex.Processing;
				// Only the icon and status text change for processing. The font and the other
				// columns wait for the Processed event.
				lvItem.SubItems[(int)Columns.Status].Text = GetStatusDescription(Status.Processing);

				// Forces an immediate repaint, since this path does not use BeginUpdate and
				// EndUpdate.
				m_lvItems.Refresh();
			}
		}

		/// <summary>
		/// Processed and state-changed both go through Refresh(ITransaction), which refills the
		/// row, or removes it when the multi-page rule now hides it.
		/// </summary>
		private void OnTransactionProcessed( object sender, EventArgs args )
		{
			ITransaction transaction = (ITransaction)sender;

			Refresh(transaction);
		}

		private void OnTransactionStateChanged( object sender, EventArgs args )
		{
			ITransaction transaction = (ITransaction)sender;

			Refresh(transaction);
		}

		/// <summary>
		/// A transaction with no row is harmless: the lookup returns null and Remove(ListViewItem)
		/// returns on null.
		/// </summary>
		private void OnTransactionDisposing( object sender, EventArgs args )
		{
			ITransaction transaction = (ITransaction)sender;

			Remove(transaction);
		}

		#region IEventSink Members

		private void OnLoad( object sender, EventArgs e )
		{
			// Opening for an undocked pen disposes the dialog at once, before any subscription is
			// made.
			if ( ! m_pen.IsDocked )
			{
				Dispose();
				// Returning here keeps the subscriptions below from running on a disposed dialog.
				return;
			}

			// Details stay hidden until a row is selected.
			panelItemDetails.Visible = false;

			try
			{
				// If any of the three Subscribe calls throws PenNotAvailableException, the dialog
				// disposes itself.
				EventReceiver.Get(m_pen).Subscribe( new EventHandler(OnPenSubscribe), true );

				// The outbox and the page list share one handler; both raise new-transaction
				// events.
				EventReceiver.Get(m_pen.Outbox).Subscribe( new EventHandler(OnPenDataSubscribe), true );
				EventReceiver.Get(m_pen.PageList).Subscribe( new EventHandler(OnPenDataSubscribe), true );
			}
			catch(PenNotAvailableException)
			{
				Dispose();
			}
		}

		private void OnClosing(object sender, CancelEventArgs e)
		{
			// Confirmation is asked only while the pen is unlocked and not being disposed. The
			// same state is checked again after the message box, because the pen can change while
			// the box is open.
			if ( AtLeastOneToVisit() && m_pen.IsUnlocked && ! m_pen.Disposing )
			{
				// The message text and the caption both come from resource strings that take the
				// title label text as their format argument.
				DialogResult dr = MessageBox.Show(
					string.Format(Resources.Manager.GetString("URLWarning"), m_labelTitle.Text),
					string.Format(Resources.Manager.GetString("URLWarningCaption"), m_labelTitle.Text),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question
					);
				if ( dr == DialogResult.No && m_pen.IsUnlocked && ! m_pen.Disposing )
				{
					e.Cancel = true;
					return;
				}
			}
			// The dialog is hidden and unsubscribed before the close completes, so pen events no
			// longer update it.
			Cursor = Cursors.WaitCursor;
			// This is reached when there was nothing to confirm, when the user answered Yes, or
			// when the pen locked or began disposing while the box was open.
			Visible = false;
			EventReceiver.Close(this);
		}

		#endregion

		/// <summary>
		/// The link and a double-click on a row both complete the selected item;
		/// CompleteSelectedItem ignores pages.
		/// </summary>
		private void OnUrlLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			CompleteSelectedItem();
		}

		private void OnItemsDoubleClick(object sender, EventArgs e)
		{
			CompleteSelectedItem();
		}

		/// <summary>
		/// Sorts by the clicked column index in whatever Sorting direction the list view holds at
		/// that moment.
		/// </summary>
		private void OnItemsColumnClick(object sender, ColumnClickEventArgs e)
		{
			Sort((SortableListView)sender, e.Column);
		}

		/// <summary>
		/// MultiSelect is off, so this shows the single selected row. When the selection is
		/// cleared, the null transaction hides the details.
		/// </summary>
		private void OnItemsSelectedIndexChanged(object sender, EventArgs e)
		{
			ShowDetails(GetSelectedTransaction());
		}

		private void OnClose(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Rebuilds from the pen's full transaction list, so the new filter is applied to every
		/// transaction and not only to the rows already shown.
		/// </summary>
		private void OnCheckBoxShowAllCheckedChanged(object sender, EventArgs e)
		{
			Refresh(m_pen.Transactions);
		}
		#endregion

		#region Auxilliary methods

		private ListViewItem GetListViewItem( ITransaction transaction )
		{
			return GetListViewItem(transaction.Id);
		}

		/// <summary>
		/// A linear scan comparing ids with Equals, so each lookup costs one pass over the rows.
		/// The first matching row wins, and null is returned when no row has the id.
		/// </summary>
		private ListViewItem GetListViewItem(ITransactionId itemId)
		{
			foreach( ListViewItem lvItem in m_lvItems.Items )
			{
				if ( itemId.Equals(GetTransaction(lvItem).Id) )
					return lvItem;
			}
			return null;
		}

		/// <summary>
		/// Assumes the Tag holds an ItemData, which AddTransaction sets on every row.
		/// </summary>
		private ITransaction GetTransaction( ListViewItem lvItem )
		{
			ItemData itemData = (ItemData)lvItem.Tag;
			return itemData.Transaction;
		}

		private ListViewItem GetSelectedListViewItem()
		{
			if ( m_lvItems.SelectedItems.Count > 0 )
				return m_lvItems.SelectedItems[0];
			return null;
		}

		private ITransaction GetSelectedTransaction()
		{
			ListViewItem lvItem = GetSelectedListViewItem();
			if ( lvItem != null )
				return GetTransaction(lvItem);
			return null;
		}

		private ITransaction GetTopTransaction()
		{
			ListViewItem lvItem = m_lvItems.TopItem;
			if ( lvItem != null )
				return GetTransaction(lvItem);
			return null;
		}

		#region transaction filtering

		/// <summary>
		/// Read live from the checkbox, so a change applies at the next full refresh.
		/// </summary>
		private bool ShowAllTransactions
		{
			get 
			{
				return m_checkBoxShowAll.Checked;
			}
		}

		private bool ShouldBeDisplayed(ITransaction transaction)
		{
			// "Show all" lifts only the relevance filter. The multi-page rule still applies.
			return (ShowAllTransactions || RelevantForDisplay(transaction)) && ! ShouldBeHiddenFromMultiPageForm(transaction);
		}

		/// <summary>
		/// Any one of the three flags is enough. For example, a completed item stays listed while
		/// RecentlyCompleted is true.
		/// </summary>
		private bool RelevantForDisplay(ITransaction transaction)
		{
			return transaction.HasRecentData || transaction.ToBeVisited || transaction.RecentlyCompleted;
		}

		private bool ShouldBeHiddenFromMultiPageForm(ITransaction transaction)
		{
			// Any MultiPageStyle that is not handled hides the transaction.
			try
			{
				// The configuration is read on every call, so a change applies at the next refresh
				// or row update.
				switch ( Calbelia.Pen.Device.Configuration.TransactionLog.MultiPageStyle )
				{
					case Calbelia.Pen.Device.TransactionLog.MultiPageStyle.ShowAllPages:
						return false;

					case Calbelia.Pen.Device.TransactionLog.MultiPageStyle.ShowRootOnly:
						return ! transaction.IsRoot;

					case Calbelia.Pen.Device.TransactionLog.MultiPageStyle.ShowLastPage:
						return ! transaction.IsLastPage;

					default:
						return true;
				}
			}
			catch(PenNotAvailableException)
			{
				// exception is thrown when you try to access a page of a backup pen
				//  this is a workaround to avoid the exception
				return true;
			}
		}
		
		/// <summary>
		/// Only OnClosing uses this, to decide whether to warn. Only listed rows are checked, so
		/// filtered-out transactions never trigger the warning.
		/// </summary>
		private bool AtLeastOneToVisit()
		{
			try
			{
				foreach( ListViewItem lvItem in m_lvItems.Items )
				{
					// This reads the cached ItemData flag, which is only refreshed by
					// Refresh(ITransaction), rather than asking the transaction live.
					ItemData itemData = (ItemData)lvItem.Tag;
					if ( itemData.ToBeVisited )
						return true;
				}
			}
			catch(PenNotAvailableException){}
			return false;
		}
		#endregion

		#region transaction status

		/// <summary>
		/// Flags are checked in a fixed priority: disabled, processing, problem, completed,
		/// committed, queued. Anything left over shows as failed. GetStatus must keep the same
		/// order so that the icon and text agree.
		/// </summary>
		private ImageIndex GetStatusImageIndex( ITransaction transaction )
		{
			if ( transaction.Disabled )
				return ImageIndex.Disabled;

			if ( transaction.Processing )
				return ImageIndex.Processing;

			if ( transaction.HasProblem )
				return ImageIndex.Failed;

			if ( transaction.Completed )
				return ImageIndex.Completed;

			if ( transaction.Committed )
				return ImageIndex.Committed;

			if ( transaction.Queued )
				return ImageIndex.Queued;

			return ImageIndex.Failed;
		}

		/// <summary>
		/// This mirrors GetStatusImageIndex in order and outcome. Completed maps to Clicked here.
		/// </summary>
		private Status GetStatus( ITransaction transaction )
		{
			if ( transaction.Disabled )
				return Status.Disabled;

			if ( transaction.Processing )
				return Status.Processing;

			if ( transaction.HasProblem )
				return Status.Failed;

			if ( transaction.Completed )
				return Status.Clicked;

			if ( transaction.Committed )
				return Status.Committed;

			if ( transaction.Queued )
				return Status.Queued;

			return Status.Failed;
		}

		private string GetStatusDescription( Status status )
		{
			// The resource key is "OutboxItem" followed by the enum name, so renaming a Status
			// member needs a matching resource key.
			return Resources.Manager.GetString("OutboxItem"+status.ToString());
		}

		private string GetStatusDescription( ITransaction transaction )
		{
			return GetStatusDescription(GetStatus(transaction));
		}
		#endregion

		/// <summary>
		/// Bold marks rows that still need attention: to be processed, committed but not completed,
		/// or with a problem. Every other row is regular, and a new Font is created on each call.
		/// </summary>
		private Font GetFont( ListViewItem lvItem, ITransaction transaction )
		{
			if ( transaction.ToBeProcessed ||
				(transaction.Committed && ! transaction.Completed) ||
				(transaction.HasProblem) )
				return new Font(lvItem.Font, FontStyle.Bold);
			else
				return new Font(lvItem.Font, FontStyle.Regular);
		}

		private string GetName( ITransaction transaction )
		{
			string name = transaction.Name;
			if ( transaction.IsPartOfMultiPageForm 
				&& Calbelia.Pen.Device.Configuration.TransactionLog.MultiPageStyle != Calbelia.Pen.Device.TransactionLog.MultiPageStyle.ShowAllPages )
			{
				// The page count is the root plus its children. A child page counts its siblings
				// through the parent, plus one for the root.
				int pageCount = (transaction.IsRoot) ? ((IOutboxItem)transaction).Children.Length + 1
					: ((IOutboxItem)transaction).Parent.Children.Length + 1;
				// For example, a root with two children under ShowRootOnly shows its name followed
				// by the NbPages text formatted with 3.
				name += string.Format(Resources.Manager.GetString("NbPages"), pageCount);
			}

			return name;
		}

		private string GetTimeStamp( ITransaction transaction )
		{
			DateTime timeStamp = transaction.TimeStamp;
			// ToLocalTime treats an Unspecified value as UTC and returns a Local value unchanged.
			timeStamp = timeStamp.ToLocalTime();
			return timeStamp.ToString("G", CultureInfo.CurrentCulture.DateTimeFormat);
		}

		/// <summary>
		/// Write-only. Each set formats the value with a resource string and replaces the label
		/// text; the same pattern is used for BatteryLevel and PenId below.
		/// </summary>
		private int MemoryLevel
		{
			set
			{
				m_labelMemoryUsage.Text = string.Format( Resources.Manager.GetString("MemoryUsage"), value);
			}
		}

		private int BatteryLevel
		{
			set
			{
				m_labelBatteryLevel.Text = string.Format( Resources.Manager.GetString("BatteryLevel"), value );
			}
		}

		private string PenId
		{
			set
			{
				m_labelPenId.Text = string.Format( Resources.Manager.GetString("PenID"), value);
			}
		}

		#region updating methods

		/// Refresh the whole view
		private void RefreshView()
		{
			// Refills every row with the current culture's texts, sorts again on the remembered
			// column, and re-shows the selected details. Rows are not filtered again, so a row the
			// filter would now drop stays until the next full refresh.
			m_lvItems.BeginUpdate();

			foreach( ListViewItem lvItem in m_lvItems.Items )
			{
				Fill(lvItem, GetTransaction(lvItem));
			}
			Sort(m_lvItems, m_lvItems.SortColumnIndex);

			m_lvItems.EndUpdate();

			ShowDetails(GetSelectedTransaction());
		}

		/// Refresh an item, remove the item from the list if it shouldn't have been in the list
		private void Refresh( ITransaction transaction )
		{
			
			// This method never adds rows, so a transaction that becomes relevant appears only
			// after a full refresh. It also refreshes the cached visit flag that AtLeastOneToVisit
			// reads.
			ListViewItem lvItem = GetListViewItem(transaction);
			if ( lvItem == null )
				return;

			((ItemData)lvItem.Tag).Refresh();

			// A page that no longer passes the multi-page rule is removed rather than refilled.
			if ( ShouldBeHiddenFromMultiPageForm(transaction) )
			{
				Remove(lvItem);
				return;
			}

			m_lvItems.BeginUpdate();
			Fill(lvItem, transaction);
			m_lvItems.EndUpdate();

			// Details are redrawn only when this row is the selected one.
			if (GetSelectedListViewItem() == lvItem)
				ShowDetails(transaction);
		}

		/// Completely refresh the item list
		private void Refresh( ITransaction[] transactions )
		{
			// A PenNotAvailableException can leave the list partly rebuilt; finally still ends the
			// update and restores the cursor.
			try
			{
				Cursor = Cursors.WaitCursor;

				//saves selected transaction to select it again after refresh
				ITransaction selectedTransaction = GetSelectedTransaction();

				// This is the Control repaint with no arguments, not one of this class's Refresh
				// overloads.
				Refresh();
				m_lvItems.BeginUpdate();
				m_lvItems.Items.Clear();

				// The count is shown after the clear and then updated by each AddTransaction, so
				// it ends equal to the number of rows added.
				UpdateTransactionsCount();

				foreach( ITransaction transaction in transactions )
				{
					if ( ShouldBeDisplayed(transaction) )
					{
						// AddTransaction inserts at index 0, so rows are in reverse array order
						// until the Sort below.
						AddTransaction(transaction);
					}
				}

				Sort(m_lvItems, m_lvItems.SortColumnIndex);

				// When nothing was selected before, or the previous item is gone, the first row
				// after sorting is selected. An empty list selects nothing because of the count
				// check.
				int selectedItem = 0;
				if ( selectedTransaction != null )
				{
					ListViewItem lvNewSelectedItem = GetListViewItem(selectedTransaction.Id);
					if ( lvNewSelectedItem == null )
					{
						HideDetails();
					}
					else
					{
						// For example, if the previous selection is the fourth row after sorting,
						// selectedItem becomes 3. If it is gone, the details are hidden and row 0
						// is selected.
						selectedItem = lvNewSelectedItem.Index;
					}
				}

				if ( selectedItem < m_lvItems.Items.Count )
				{
					m_lvItems.Items[selectedItem].Selected = true;
					m_lvItems.Items[selectedItem].EnsureVisible();
				}
			}
			catch(PenNotAvailableException){}
			finally
			{
				m_lvItems.EndUpdate();
				Cursor = Cursors.Default;
			}
		}

		/// fill any item with relevant information on this transaction. Any change
		///  on the transaction should be reflected here
		private void Fill(ListViewItem lvItem, ITransaction transaction)
		{
			// A PenNotAvailableException stops the filling at that step; earlier columns keep
			// their new text and later ones keep their old text.
			try
			{
				lvItem.Font = GetFont(lvItem, transaction);
				lvItem.ImageIndex = (int) GetStatusImageIndex(transaction);
				lvItem.SubItems[(int)Columns.Status].Text = GetStatusDescription(transaction);
				// Sub-items follow the designer's column order (status, page address, time stamp),
				// so index 1 receives the name.
				lvItem.SubItems[(int)Columns.ServiceName].Text = GetName(transaction);
				lvItem.SubItems[(int)Columns.TimeStamp].Text = GetTimeStamp(transaction);
			}
			catch(PenNotAvailableException){}
		}

		private void ShowDetails( ITransaction transaction )
		{
			// An undocked pen hides details instead of reading from it.
			if ( transaction == null || transaction.Owner.Pen.IsUndocked )
			{
				HideDetails();
				return;
			}
			
			try
			{
				// Name, date and status use the same helpers as the list row, so the pane and the
				// row show the same text.
				labelName.Text = GetName(transaction);
				labelDate.Text = GetTimeStamp(transaction);
				labelStatus.Text = GetStatusDescription(transaction);
				labelAddress.Text = transaction.PageAddress;

				// Pages show a page number and error; outbox items show a URL and message. Each
				// branch hides the other kind's panel.
				if ( transaction is IPage )
				{
					panelURL.Visible = false;
					RefreshPageNumber(transaction as IPage);
					RefreshErrorMessage(transaction as IPage);
				}
				else if ( transaction is IOutboxItem )
				{
					panelPageNumber.Visible = false;
					RefreshUrl(transaction as IOutboxItem);
					RefreshMessage(transaction as IOutboxItem);
				}

				panelItemDetails.Visible = true;
				// Repaints the form so the resized labels and toggled panels show at once.
				Refresh();
			}
			catch(PenNotAvailableException){}
		}

		/// <summary>
		/// An empty page number hides the whole panel instead of showing a blank row.
		/// </summary>
		private void RefreshPageNumber(IPage page)
		{
			string number = page.PaperPage.PageNumber;
			if ( number.Length > 0 )
			{
				panelPageNumber.Visible = true;
				labelPageNumber.Text = number;
			}
			else
				panelPageNumber.Visible = false;
		}

		private void RefreshErrorMessage(IPage page)
		{
			string errorMsg = page.ErrorMessage;
			if ( errorMsg != null && errorMsg.Length > 0 )
			{
				panelMessage.Visible = true;
				// For pages only the error label is used; the message label is hidden.
				labelMessage.Visible = false;
				labelError.Visible = true;
				labelError.Text = errorMsg;
				// GetRealHeight estimates the height, so a long error gets room for wrapped lines.
				labelError.Height = GetRealHeight(labelError);
			}
			else
				panelMessage.Visible = false;
		}

		private void RefreshUrl(IOutboxItem item)
		{
			string url = item.Url;
			// The link covers the whole URL text. It is shown only when the item has no error and
			// a non-empty URL.
			int urlLen = url.Length;
			// Any error code other than ErrorCode.NoError hides the link, even when a URL is
			// present.
			bool noError = item.Error == ErrorCode.NoError;
			if ( noError && urlLen > 0 )
			{
				panelURL.Visible = true;
				labelURL.Text = url;
				labelURL.Visible = true;
				labelURL.LinkArea = new LinkArea(0, urlLen);
			}
			else
				panelURL.Visible = false;
		}

		private void RefreshMessage(IOutboxItem item)
		{
			string message = item.Message;
			// The error text comes from the platform Error type for the item's code. An empty
			// description counts as no error, so a label is shown only when it has text.
			string errorMsg = Error.GetDescription(item.Error);

			bool aMessage = message.Length > 0;
			bool anError = errorMsg.Length > 0;

			if ( aMessage || anError )
			{
				panelMessage.Visible = true;
				labelMessage.Visible = aMessage;
				labelError.Visible = anError;
				if ( aMessage )
				{ 
					labelMessage.Text = message;
					labelMessage.Height = GetRealHeight(labelMessage);
				}
				if ( anError )
				{
					labelError.Text = errorMsg;
					labelError.Height = GetRealHeight(labelError);
				}
			}
			else
				panelMessage.Visible = false;
		}

		private int GetRealHeight(Label label)
		{
			// A throwaway auto-sized label measures the text at its natural single-line width
			// without resizing the visible label.
			Label tmpLabel = new Label();
			tmpLabel.Font = label.Font;
			tmpLabel.AutoSize = true;
			tmpLabel.Text = label.Text;

			// This estimates the wrapped line count as the single-line width over the visible
			// width, rounded up. For example, 250 px of text in a 100 px label gives 3. Any
			// non-zero count gets one more line, so 3 becomes 4.
			int newlines = (int)System.Math.Ceiling((float)tmpLabel.Width / (float)label.Width);
			if ( newlines > 0 ) newlines++;
			// For example, 4 lines at a 13 px line height give 52 px.
			return newlines * tmpLabel.Height;
		}

		private void HideDetails()
		{
			panelItemDetails.Visible = false;
		}

		private ListViewItem AddTransaction( ITransaction transaction )
		{
			// New rows go in at index 0 with one blank sub-item per column. Fill writes sub-items
			// by Columns index, so the count must match Columns.Size.
			ListViewItem lvItem = m_lvItems.Items.Insert(0, string.Empty);
			// Columns.Size is a count and not a column; the first column already exists from
			// Insert, so Size - 1 more are added.
			for( int ii = 0; ii < (int)Columns.Size - 1; ii++ )
				lvItem.SubItems.Add(string.Empty);

			// The ItemData links the row to its transaction for every later lookup and caches its
			// visit flag. With Size equal to 3, the loop above adds two blanks after the first
			// cell, giving three sub-items.
			lvItem.Tag = new ItemData(transaction);
			Fill(lvItem, transaction);

			UpdateTransactionsCount();

			return lvItem;
		}

		private void Remove(ITransaction transaction)
		{
			Remove(GetListViewItem(transaction));
		}

		/// <summary>
		/// A null row is ignored, which covers a transaction that has no row.
		/// </summary>
		private void Remove(ListViewItem lvItem)
		{
			if ( lvItem == null )
				return;

			m_lvItems.Items.Remove(lvItem);

			UpdateTransactionsCount();
		}

		/// <summary>
		/// Shows the number of rows, which after filtering can be less than the pen's transaction
		/// count.
		/// </summary>
		private void UpdateTransactionsCount()
		{
			labelNbTransactions.Text = string.Format( 
				Resources.Manager.GetString("NbTransactions"),
				m_lvItems.Items.Count );
		}
		#endregion

		/// <summary>
		/// Does nothing when no row is selected or when the selection is a page.
		/// </summary>
		private void CompleteSelectedItem()
		{
			ITransaction transaction = GetSelectedTransaction();
			if ( transaction is IOutboxItem )
			{
				// Completion runs asynchronously so that opening the URL does not block the UI.
				// Only outbox items can be completed.
				new OutboxItemHandler(CompleteOutboxItem).BeginInvoke((IOutboxItem)transaction,
					new AsyncCallback(Delegates.Done), null);
			}
		}

		/// <summary>
		/// Delegate type used only to run CompleteOutboxItem on a thread-pool thread through
		/// BeginInvoke, with Delegates.Done as the completion callback.
		/// </summary>
		private delegate void OutboxItemHandler( IOutboxItem transaction );
		/// <summary>
		/// Runs off the UI thread and touches only the transaction and the shell, not any control.
		/// If ProcessUrl throws PenNotAvailableException, the item is not marked completed.
		/// </summary>
		private void CompleteOutboxItem( IOutboxItem transaction )
		{
			try
			{
				OS.Shell.ProcessUrl(transaction.Url);
				// The item is marked completed only after the URL has been processed.
				transaction.Completed = true;
			}
			catch(PenNotAvailableException){}
		}

		/// <summary>
		/// Builds a comparer for this one sort. The time-stamp column uses the date comparer, and
		/// every other column compares text.
		/// </summary>
		private void Sort(ListView listView, int column)
		{
			ListViewItemComparer itemComparer = null;

			if ( column == (int)Columns.TimeStamp )
			{
				//special date sorting
				itemComparer = new ListViewItemDateComparer(column, listView.Sorting);
			}
			else
			{
				itemComparer = new ListViewItemComparer(column, listView.Sorting);
			}
			listView.ListViewItemSorter = itemComparer;
			listView.Sort();

			// The sorter is cleared after one sort so that later inserts do not re-sort
			// automatically. Sorting happens only on explicit calls.
			listView.ListViewItemSorter = null;
		}

		/// <summary>
		/// Orders rows by the text of one sub-item using culture-sensitive string.Compare, with the
		/// sign flipped for descending.
		/// </summary>
		private class ListViewItemComparer : System.Collections.IComparer
		{
			protected int m_column;
			protected SortOrder m_order;

			protected ListViewItemComparer()
			{
				m_column = 0;
				m_order = SortOrder.Ascending;
			}

			public ListViewItemComparer( int column, SortOrder order)
			{
				// SortOrder.None is rejected, so the list view's Sorting must be Ascending or
				// Descending whenever Sort runs; the designer sets Ascending.
				Require.IsTrue( order == SortOrder.Descending || order == SortOrder.Ascending );

				m_column = column;
				m_order = order;
			}

			public virtual int Compare( object x, object y )
			{
				// Ascending gives +1 and descending gives -1. The constructor accepts no other
				// order.
				int sign = (m_order == SortOrder.Ascending) ? 1: -1;

				// For example, Compare("Queued", "Failed") is positive, so in ascending order
				// "Failed" comes first; descending flips that.
				return sign * string.Compare(((ListViewItem)x).SubItems[m_column].Text, 
												((ListViewItem)y).SubItems[m_column].Text);
			}
		}

		private class ListViewItemDateComparer : ListViewItemComparer
		{
			protected ListViewItemDateComparer(){}

			public ListViewItemDateComparer( int column, SortOrder order) : base(column, order) {}

			/// <summary>
			/// Dates are compared as DateTime values rather than text, so a time-stamp string for
			/// day 10 does not land before day 9 as plain text order could place it.
			/// </summary>
			public override int Compare( object x, object y )
			{
				int sign = (m_order == SortOrder.Ascending) ? 1: -1;

				// Text that does not parse as a "G" date falls back to the current time, so such
				// rows sort as if they were newest. Two unparsable rows compare equal.
				DateTime dateTime1 = DateTime.Now;
				DateTime dateTime2 = dateTime1;

				try
				{
					// The column text was written by GetTimeStamp with the same "G" pattern and
					// current culture. Changing either side alone breaks date sorting.
					dateTime1 = DateTime.ParseExact(((ListViewItem)x).SubItems[m_column].Text, "G", CultureInfo.CurrentCulture.DateTimeFormat);
				}
				catch(FormatException){}
				
				try
				{
					dateTime2 = DateTime.ParseExact(((ListViewItem)y).SubItems[m_column].Text, "G", CultureInfo.CurrentCulture.DateTimeFormat);
				}
				catch(FormatException){}

				return sign * DateTime.Compare(dateTime1, dateTime2);
			}
		}

		#endregion

	#region message and layout handler
	protected override void WndProc(ref System.Windows.Forms.Message m)
	{
		// Message 0x0011 (WM_QUERYENDSESSION) is answered here with a result of 1 and never reaches the base window
		// procedure; every other message goes through the normal handling.
		if (m.Msg == 0x0011)
		{
			m.Result = new System.IntPtr(1);
		}
		else
		{
			base.WndProc (ref m);
		}
	}
	#endregion
	
		#region Subtypes

		/// <summary>
		/// Row Tag pairing a transaction with a cached visit flag. The flag changes only through
		/// Refresh, which Refresh(ITransaction) calls on processed and state-changed events.
		/// </summary>
		private class ItemData
		{
			private ITransaction m_transaction;
			private bool m_toBeVisited;

			public ItemData( ITransaction transaction )
			{
				m_transaction = transaction;
				// The visit flag is captured at construction so it can be read later without
				// querying the transaction.
				m_toBeVisited = transaction.ToBeVisited;
			}

			public ITransaction Transaction
			{
				get
				{
					return m_transaction;
				}
			}

			public bool ToBeVisited
			{
				get
				{
					return m_toBeVisited;
				}
			}

			public void Refresh()
			{
				m_toBeVisited = m_transaction.ToBeVisited;
			}
		}

		/// <summary>
		/// Member values are sub-item indexes and Size is the count. A new column goes before Size
		/// and needs a matching designer header.
		/// </summary>
		private enum Columns
		{
			Status,
			ServiceName,
			TimeStamp,
			Size
		}

		/// <summary>
		/// Values index m_statusImageList, so this order must match the images in that list.
		/// </summary>
		private enum ImageIndex
		{
			Committed,
			Completed,
			Failed,
			Processing,
			Queued,
			Disabled
		}

		/// <summary>
		/// Member names build resource keys in GetStatusDescription; for example, Clicked reads the
		/// key OutboxItemClicked.
		/// </summary>
		private enum Status
		{
			Committed,
			Clicked,
			Failed,
			Processing,
			Queued,
			Disabled
		}

		#endregion
	}
}
