using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Calbelia.Pen.PenSettings
{
	public partial class PenSettings : IoDialog
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support. Do not modify this method's contents. Use the Forms 
		/// designer to modify.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PenSettings));
			this.m_panelFooter = new System.Windows.Forms.Panel();
			this.m_buttonHelp = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_buttonOK = new System.Windows.Forms.Button();
			this.m_buttonApply = new System.Windows.Forms.Button();
			this.m_panelPenInfo = new System.Windows.Forms.Panel();
			this.m_pictureBoxStatus = new System.Windows.Forms.PictureBox();
			this.m_groupBoxStatus = new System.Windows.Forms.GroupBox();
			this.m_labelPenPhalVersion = new System.Windows.Forms.Label();
			this.m_labelPenSoftwareVersion = new System.Windows.Forms.Label();
			this.m_comboBoxAutoPower = new System.Windows.Forms.ComboBox();
			this.m_groupBoxLine1 = new System.Windows.Forms.GroupBox();
			this.m_labelDownloadDate = new System.Windows.Forms.Label();
			this.m_labelRecent = new System.Windows.Forms.Label();
			this.m_labelDownloadTime = new System.Windows.Forms.Label();
			this.m_groupBoxLine2 = new System.Windows.Forms.GroupBox();
			this.m_labelBatteryInfo = new System.Windows.Forms.Label();
			this.m_labelAutoPower = new System.Windows.Forms.Label();
			this.m_labelMemory = new System.Windows.Forms.Label();
			this.m_labelFirmwareVersion = new System.Windows.Forms.Label();
			this.m_labelPenDriverVersion = new System.Windows.Forms.Label();
			this.m_labelOwnerInfo = new System.Windows.Forms.Label();
			this.m_labelOwner = new System.Windows.Forms.Label();
			this.m_comboBoxPenIds = new ComboBox();
			this.m_labelSelectPen = new System.Windows.Forms.Label();
			this.m_labelPensConnected = new System.Windows.Forms.Label();
			this.m_panelContent = new System.Windows.Forms.Panel();
			this.m_tabControlConfig = new System.Windows.Forms.TabControl();
			this.m_tabPageDownload = new System.Windows.Forms.TabPage();
			this.m_downloadControl = new Calbelia.Pen.PenSettings.Download();
			this.m_tabPageBluetooth = new System.Windows.Forms.TabPage();
			this.m_bluetoothControl = new Calbelia.Pen.PenSettings.Bluetooth();
			this.m_tabPageUserInfo = new System.Windows.Forms.TabPage();
			this.m_panelUserInfo = new System.Windows.Forms.Panel();
			this.m_deliveryAddressControl = new Calbelia.Pen.PenSettings.DeliveryAddress();
			this.m_contactInfoControl = new Calbelia.Pen.PenSettings.ContactInfo();
			this.m_invoiceAddressControl = new Calbelia.Pen.PenSettings.InvoiceAddress();
			this.m_panelView = new System.Windows.Forms.Panel();
			this.m_helpLinkLabel = new System.Windows.Forms.LinkLabel();
			this.m_comboBoxViewList = new System.Windows.Forms.ComboBox();
			this.m_labelView = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.m_tabPageEService = new System.Windows.Forms.TabPage();
			this.m_eServiceControl = new Calbelia.Pen.PenSettings.EnterpriseService();
			this.m_tabPagePassword = new System.Windows.Forms.TabPage();
			this.m_passwordControl = new Calbelia.Pen.PenSettings.Password();
			this.m_tabPageTLog = new System.Windows.Forms.TabPage();
			this.m_tabTLog = new Calbelia.Pen.PenSettings.TransactionLog();
			this.m_tabPageClock = new System.Windows.Forms.TabPage();
			this.m_clockControl = new Calbelia.Pen.PenSettings.Clock();
			this.m_errorProvider = new TabPageErrorProvider();
			this.m_imageListStatus = new System.Windows.Forms.ImageList(this.components);
			this.m_panelFooter.SuspendLayout();
			this.m_panelPenInfo.SuspendLayout();
			this.m_groupBoxStatus.SuspendLayout();
			this.m_panelContent.SuspendLayout();
			this.m_tabControlConfig.SuspendLayout();
			this.m_tabPageDownload.SuspendLayout();
			this.m_tabPageBluetooth.SuspendLayout();
			this.m_tabPageUserInfo.SuspendLayout();
			this.m_panelUserInfo.SuspendLayout();
			this.m_panelView.SuspendLayout();
			this.m_tabPageEService.SuspendLayout();
			this.m_tabPagePassword.SuspendLayout();
			this.m_tabPageTLog.SuspendLayout();
			this.m_tabPageClock.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_panelFooter
			// 
			this.m_panelFooter.AccessibleDescription = resources.GetString("m_panelFooter.AccessibleDescription");
			this.m_panelFooter.AccessibleName = resources.GetString("m_panelFooter.AccessibleName");
			this.m_panelFooter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelFooter.Anchor")));
			this.m_panelFooter.AutoScroll = ((bool)(resources.GetObject("m_panelFooter.AutoScroll")));
			this.m_panelFooter.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelFooter.AutoScrollMargin")));
			this.m_panelFooter.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelFooter.AutoScrollMinSize")));
			this.m_panelFooter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelFooter.BackgroundImage")));
			this.m_panelFooter.Controls.Add(this.m_buttonHelp);
			this.m_panelFooter.Controls.Add(this.m_buttonCancel);
			this.m_panelFooter.Controls.Add(this.m_buttonOK);
			this.m_panelFooter.Controls.Add(this.m_buttonApply);
			this.m_panelFooter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelFooter.Dock")));
			this.m_panelFooter.Enabled = ((bool)(resources.GetObject("m_panelFooter.Enabled")));
			this.m_errorProvider.SetError(this.m_panelFooter, resources.GetString("m_panelFooter.Error"));
			this.m_panelFooter.Font = ((System.Drawing.Font)(resources.GetObject("m_panelFooter.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_panelFooter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_panelFooter.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_panelFooter, ((int)(resources.GetObject("m_panelFooter.IconPadding"))));
			this.m_panelFooter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelFooter.ImeMode")));
			this.m_panelFooter.Location = ((System.Drawing.Point)(resources.GetObject("m_panelFooter.Location")));
			this.m_panelFooter.Name = "m_panelFooter";
			this.m_panelFooter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelFooter.RightToLeft")));
			this.m_panelFooter.Size = ((System.Drawing.Size)(resources.GetObject("m_panelFooter.Size")));
			this.m_panelFooter.TabIndex = ((int)(resources.GetObject("m_panelFooter.TabIndex")));
			this.m_panelFooter.Text = resources.GetString("m_panelFooter.Text");
			this.m_panelFooter.Visible = ((bool)(resources.GetObject("m_panelFooter.Visible")));
			// 
			// m_buttonHelp
			// 
			this.m_buttonHelp.AccessibleDescription = resources.GetString("m_buttonHelp.AccessibleDescription");
			this.m_buttonHelp.AccessibleName = resources.GetString("m_buttonHelp.AccessibleName");
			this.m_buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonHelp.Anchor")));
			this.m_buttonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonHelp.BackgroundImage")));
			this.m_buttonHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonHelp.Dock")));
			this.m_buttonHelp.Enabled = ((bool)(resources.GetObject("m_buttonHelp.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonHelp, resources.GetString("m_buttonHelp.Error"));
			this.m_buttonHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonHelp.FlatStyle")));
			this.m_buttonHelp.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonHelp.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_buttonHelp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonHelp.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonHelp, ((int)(resources.GetObject("m_buttonHelp.IconPadding"))));
			this.m_buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonHelp.Image")));
			this.m_buttonHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonHelp.ImageAlign")));
			this.m_buttonHelp.ImageIndex = ((int)(resources.GetObject("m_buttonHelp.ImageIndex")));
			this.m_buttonHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonHelp.ImeMode")));
			this.m_buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonHelp.Location")));
			this.m_buttonHelp.Name = "m_buttonHelp";
			this.m_buttonHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonHelp.RightToLeft")));
			this.m_buttonHelp.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonHelp.Size")));
			this.m_buttonHelp.TabIndex = ((int)(resources.GetObject("m_buttonHelp.TabIndex")));
			this.m_buttonHelp.Text = resources.GetString("m_buttonHelp.Text");
			this.m_buttonHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonHelp.TextAlign")));
			this.m_buttonHelp.Visible = ((bool)(resources.GetObject("m_buttonHelp.Visible")));
			this.m_buttonHelp.Click += new System.EventHandler(this.OnHelpClicked);
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.AccessibleDescription = resources.GetString("m_buttonCancel.AccessibleDescription");
			this.m_buttonCancel.AccessibleName = resources.GetString("m_buttonCancel.AccessibleName");
			this.m_buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonCancel.Anchor")));
			this.m_buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.BackgroundImage")));
			this.m_buttonCancel.CausesValidation = false;
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonCancel.Dock")));
			this.m_buttonCancel.Enabled = ((bool)(resources.GetObject("m_buttonCancel.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonCancel, resources.GetString("m_buttonCancel.Error"));
			this.m_buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonCancel.FlatStyle")));
			this.m_buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonCancel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonCancel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonCancel, ((int)(resources.GetObject("m_buttonCancel.IconPadding"))));
			this.m_buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.Image")));
			this.m_buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCancel.ImageAlign")));
			this.m_buttonCancel.ImageIndex = ((int)(resources.GetObject("m_buttonCancel.ImageIndex")));
			this.m_buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonCancel.ImeMode")));
			this.m_buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonCancel.Location")));
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonCancel.RightToLeft")));
			this.m_buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonCancel.Size")));
			this.m_buttonCancel.TabIndex = ((int)(resources.GetObject("m_buttonCancel.TabIndex")));
			this.m_buttonCancel.Text = resources.GetString("m_buttonCancel.Text");
			this.m_buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCancel.TextAlign")));
			this.m_buttonCancel.Visible = ((bool)(resources.GetObject("m_buttonCancel.Visible")));
			this.m_buttonCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
			// 
			// m_buttonOK
			// 
			this.m_buttonOK.AccessibleDescription = resources.GetString("m_buttonOK.AccessibleDescription");
			this.m_buttonOK.AccessibleName = resources.GetString("m_buttonOK.AccessibleName");
			this.m_buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonOK.Anchor")));
			this.m_buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonOK.BackgroundImage")));
			this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_buttonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonOK.Dock")));
			this.m_buttonOK.Enabled = ((bool)(resources.GetObject("m_buttonOK.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonOK, resources.GetString("m_buttonOK.Error"));
			this.m_buttonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonOK.FlatStyle")));
			this.m_buttonOK.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonOK.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_buttonOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonOK.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonOK, ((int)(resources.GetObject("m_buttonOK.IconPadding"))));
			this.m_buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonOK.Image")));
			this.m_buttonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonOK.ImageAlign")));
			this.m_buttonOK.ImageIndex = ((int)(resources.GetObject("m_buttonOK.ImageIndex")));
			this.m_buttonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonOK.ImeMode")));
			this.m_buttonOK.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonOK.Location")));
			this.m_buttonOK.Name = "m_buttonOK";
			this.m_buttonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonOK.RightToLeft")));
			this.m_buttonOK.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonOK.Size")));
			this.m_buttonOK.TabIndex = ((int)(resources.GetObject("m_buttonOK.TabIndex")));
			this.m_buttonOK.Text = resources.GetString("m_buttonOK.Text");
			this.m_buttonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonOK.TextAlign")));
			this.m_buttonOK.Visible = ((bool)(resources.GetObject("m_buttonOK.Visible")));
			this.m_buttonOK.Click += new System.EventHandler(this.OnOKButtonClick);
			// 
			// m_buttonApply
			// 
			this.m_buttonApply.AccessibleDescription = resources.GetString("m_buttonApply.AccessibleDescription");
			this.m_buttonApply.AccessibleName = resources.GetString("m_buttonApply.AccessibleName");
			this.m_buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonApply.Anchor")));
			this.m_buttonApply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonApply.BackgroundImage")));
			this.m_buttonApply.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonApply.Dock")));
			this.m_buttonApply.Enabled = ((bool)(resources.GetObject("m_buttonApply.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonApply, resources.GetString("m_buttonApply.Error"));
			this.m_buttonApply.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonApply.FlatStyle")));
			this.m_buttonApply.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonApply.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_buttonApply, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonApply.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonApply, ((int)(resources.GetObject("m_buttonApply.IconPadding"))));
			this.m_buttonApply.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonApply.Image")));
			this.m_buttonApply.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonApply.ImageAlign")));
			this.m_buttonApply.ImageIndex = ((int)(resources.GetObject("m_buttonApply.ImageIndex")));
			this.m_buttonApply.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonApply.ImeMode")));
			this.m_buttonApply.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonApply.Location")));
			this.m_buttonApply.Name = "m_buttonApply";
			this.m_buttonApply.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonApply.RightToLeft")));
			this.m_buttonApply.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonApply.Size")));
			this.m_buttonApply.TabIndex = ((int)(resources.GetObject("m_buttonApply.TabIndex")));
			this.m_buttonApply.Text = resources.GetString("m_buttonApply.Text");
			this.m_buttonApply.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonApply.TextAlign")));
			this.m_buttonApply.Visible = ((bool)(resources.GetObject("m_buttonApply.Visible")));
			this.m_buttonApply.Click += new System.EventHandler(this.OnApplyButtonClick);
			// 
			// m_panelPenInfo
			// 
			this.m_panelPenInfo.AccessibleDescription = resources.GetString("m_panelPenInfo.AccessibleDescription");
			this.m_panelPenInfo.AccessibleName = resources.GetString("m_panelPenInfo.AccessibleName");
			this.m_panelPenInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelPenInfo.Anchor")));
			this.m_panelPenInfo.AutoScroll = ((bool)(resources.GetObject("m_panelPenInfo.AutoScroll")));
			this.m_panelPenInfo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelPenInfo.AutoScrollMargin")));
			this.m_panelPenInfo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelPenInfo.AutoScrollMinSize")));
			this.m_panelPenInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelPenInfo.BackgroundImage")));
			this.m_panelPenInfo.Controls.Add(this.m_pictureBoxStatus);
			this.m_panelPenInfo.Controls.Add(this.m_groupBoxStatus);
			this.m_panelPenInfo.Controls.Add(this.m_comboBoxPenIds);
			this.m_panelPenInfo.Controls.Add(this.m_labelSelectPen);
			this.m_panelPenInfo.Controls.Add(this.m_labelPensConnected);
			this.m_panelPenInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelPenInfo.Dock")));
			this.m_panelPenInfo.Enabled = ((bool)(resources.GetObject("m_panelPenInfo.Enabled")));
			this.m_errorProvider.SetError(this.m_panelPenInfo, resources.GetString("m_panelPenInfo.Error"));
			this.m_panelPenInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_panelPenInfo.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_panelPenInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_panelPenInfo.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_panelPenInfo, ((int)(resources.GetObject("m_panelPenInfo.IconPadding"))));
			this.m_panelPenInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelPenInfo.ImeMode")));
			this.m_panelPenInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_panelPenInfo.Location")));
			this.m_panelPenInfo.Name = "m_panelPenInfo";
			this.m_panelPenInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelPenInfo.RightToLeft")));
			this.m_panelPenInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_panelPenInfo.Size")));
			this.m_panelPenInfo.TabIndex = ((int)(resources.GetObject("m_panelPenInfo.TabIndex")));
			this.m_panelPenInfo.Text = resources.GetString("m_panelPenInfo.Text");
			this.m_panelPenInfo.Visible = ((bool)(resources.GetObject("m_panelPenInfo.Visible")));
			// 
			// m_pictureBoxStatus
			// 
			this.m_pictureBoxStatus.AccessibleDescription = resources.GetString("m_pictureBoxStatus.AccessibleDescription");
			this.m_pictureBoxStatus.AccessibleName = resources.GetString("m_pictureBoxStatus.AccessibleName");
			this.m_pictureBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pictureBoxStatus.Anchor")));
			this.m_pictureBoxStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pictureBoxStatus.BackgroundImage")));
			this.m_pictureBoxStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pictureBoxStatus.Dock")));
			this.m_pictureBoxStatus.Enabled = ((bool)(resources.GetObject("m_pictureBoxStatus.Enabled")));
			this.m_errorProvider.SetError(this.m_pictureBoxStatus, resources.GetString("m_pictureBoxStatus.Error"));
			this.m_pictureBoxStatus.Font = ((System.Drawing.Font)(resources.GetObject("m_pictureBoxStatus.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_pictureBoxStatus, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_pictureBoxStatus.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_pictureBoxStatus, ((int)(resources.GetObject("m_pictureBoxStatus.IconPadding"))));
			this.m_pictureBoxStatus.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureBoxStatus.Image")));
			this.m_pictureBoxStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pictureBoxStatus.ImeMode")));
			this.m_pictureBoxStatus.Location = ((System.Drawing.Point)(resources.GetObject("m_pictureBoxStatus.Location")));
			this.m_pictureBoxStatus.Name = "m_pictureBoxStatus";
			this.m_pictureBoxStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pictureBoxStatus.RightToLeft")));
			this.m_pictureBoxStatus.Size = ((System.Drawing.Size)(resources.GetObject("m_pictureBoxStatus.Size")));
			this.m_pictureBoxStatus.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_pictureBoxStatus.SizeMode")));
			this.m_pictureBoxStatus.TabIndex = ((int)(resources.GetObject("m_pictureBoxStatus.TabIndex")));
			this.m_pictureBoxStatus.TabStop = false;
			this.m_pictureBoxStatus.Text = resources.GetString("m_pictureBoxStatus.Text");
			this.m_pictureBoxStatus.Visible = ((bool)(resources.GetObject("m_pictureBoxStatus.Visible")));
			// 
			// m_groupBoxStatus
			// 
			this.m_groupBoxStatus.AccessibleDescription = resources.GetString("m_groupBoxStatus.AccessibleDescription");
			this.m_groupBoxStatus.AccessibleName = resources.GetString("m_groupBoxStatus.AccessibleName");
			this.m_groupBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxStatus.Anchor")));
			this.m_groupBoxStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxStatus.BackgroundImage")));
			this.m_groupBoxStatus.Controls.Add(this.m_labelPenPhalVersion);
			this.m_groupBoxStatus.Controls.Add(this.m_labelPenSoftwareVersion);
			this.m_groupBoxStatus.Controls.Add(this.m_comboBoxAutoPower);
			this.m_groupBoxStatus.Controls.Add(this.m_groupBoxLine1);
			this.m_groupBoxStatus.Controls.Add(this.m_labelDownloadDate);
			this.m_groupBoxStatus.Controls.Add(this.m_labelRecent);
			this.m_groupBoxStatus.Controls.Add(this.m_labelDownloadTime);
			this.m_groupBoxStatus.Controls.Add(this.m_groupBoxLine2);
			this.m_groupBoxStatus.Controls.Add(this.m_labelBatteryInfo);
			this.m_groupBoxStatus.Controls.Add(this.m_labelAutoPower);
			this.m_groupBoxStatus.Controls.Add(this.m_labelMemory);
			this.m_groupBoxStatus.Controls.Add(this.m_labelFirmwareVersion);
			this.m_groupBoxStatus.Controls.Add(this.m_labelPenDriverVersion);
			this.m_groupBoxStatus.Controls.Add(this.m_labelOwnerInfo);
			this.m_groupBoxStatus.Controls.Add(this.m_labelOwner);
			this.m_groupBoxStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxStatus.Dock")));
			this.m_groupBoxStatus.Enabled = ((bool)(resources.GetObject("m_groupBoxStatus.Enabled")));
			this.m_errorProvider.SetError(this.m_groupBoxStatus, resources.GetString("m_groupBoxStatus.Error"));
			this.m_groupBoxStatus.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxStatus.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_groupBoxStatus, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupBoxStatus.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_groupBoxStatus, ((int)(resources.GetObject("m_groupBoxStatus.IconPadding"))));
			this.m_groupBoxStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxStatus.ImeMode")));
			this.m_groupBoxStatus.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxStatus.Location")));
			this.m_groupBoxStatus.Name = "m_groupBoxStatus";
			this.m_groupBoxStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxStatus.RightToLeft")));
			this.m_groupBoxStatus.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxStatus.Size")));
			this.m_groupBoxStatus.TabIndex = ((int)(resources.GetObject("m_groupBoxStatus.TabIndex")));
			this.m_groupBoxStatus.TabStop = false;
			this.m_groupBoxStatus.Text = resources.GetString("m_groupBoxStatus.Text");
			this.m_groupBoxStatus.Visible = ((bool)(resources.GetObject("m_groupBoxStatus.Visible")));
			// 
			// m_labelPenPhalVersion
			// 
			this.m_labelPenPhalVersion.AccessibleDescription = resources.GetString("m_labelPenPhalVersion.AccessibleDescription");
			this.m_labelPenPhalVersion.AccessibleName = resources.GetString("m_labelPenPhalVersion.AccessibleName");
			this.m_labelPenPhalVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPenPhalVersion.Anchor")));
			this.m_labelPenPhalVersion.AutoSize = ((bool)(resources.GetObject("m_labelPenPhalVersion.AutoSize")));
			this.m_labelPenPhalVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPenPhalVersion.Dock")));
			this.m_labelPenPhalVersion.Enabled = ((bool)(resources.GetObject("m_labelPenPhalVersion.Enabled")));
			this.m_errorProvider.SetError(this.m_labelPenPhalVersion, resources.GetString("m_labelPenPhalVersion.Error"));
			this.m_labelPenPhalVersion.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPenPhalVersion.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelPenPhalVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelPenPhalVersion.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelPenPhalVersion, ((int)(resources.GetObject("m_labelPenPhalVersion.IconPadding"))));
			this.m_labelPenPhalVersion.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPenPhalVersion.Image")));
			this.m_labelPenPhalVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenPhalVersion.ImageAlign")));
			this.m_labelPenPhalVersion.ImageIndex = ((int)(resources.GetObject("m_labelPenPhalVersion.ImageIndex")));
			this.m_labelPenPhalVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPenPhalVersion.ImeMode")));
			this.m_labelPenPhalVersion.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPenPhalVersion.Location")));
			this.m_labelPenPhalVersion.Name = "m_labelPenPhalVersion";
			this.m_labelPenPhalVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPenPhalVersion.RightToLeft")));
			this.m_labelPenPhalVersion.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPenPhalVersion.Size")));
			this.m_labelPenPhalVersion.TabIndex = ((int)(resources.GetObject("m_labelPenPhalVersion.TabIndex")));
			this.m_labelPenPhalVersion.Text = resources.GetString("m_labelPenPhalVersion.Text");
			this.m_labelPenPhalVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenPhalVersion.TextAlign")));
			this.m_labelPenPhalVersion.Visible = ((bool)(resources.GetObject("m_labelPenPhalVersion.Visible")));
			// 
			// m_labelPenSoftwareVersion
			// 
			this.m_labelPenSoftwareVersion.AccessibleDescription = resources.GetString("m_labelPenSoftwareVersion.AccessibleDescription");
			this.m_labelPenSoftwareVersion.AccessibleName = resources.GetString("m_labelPenSoftwareVersion.AccessibleName");
			this.m_labelPenSoftwareVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPenSoftwareVersion.Anchor")));
			this.m_labelPenSoftwareVersion.AutoSize = ((bool)(resources.GetObject("m_labelPenSoftwareVersion.AutoSize")));
			this.m_labelPenSoftwareVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPenSoftwareVersion.Dock")));
			this.m_labelPenSoftwareVersion.Enabled = ((bool)(resources.GetObject("m_labelPenSoftwareVersion.Enabled")));
			this.m_errorProvider.SetError(this.m_labelPenSoftwareVersion, resources.GetString("m_labelPenSoftwareVersion.Error"));
			this.m_labelPenSoftwareVersion.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPenSoftwareVersion.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelPenSoftwareVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelPenSoftwareVersion.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelPenSoftwareVersion, ((int)(resources.GetObject("m_labelPenSoftwareVersion.IconPadding"))));
			this.m_labelPenSoftwareVersion.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPenSoftwareVersion.Image")));
			this.m_labelPenSoftwareVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenSoftwareVersion.ImageAlign")));
			this.m_labelPenSoftwareVersion.ImageIndex = ((int)(resources.GetObject("m_labelPenSoftwareVersion.ImageIndex")));
			this.m_labelPenSoftwareVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPenSoftwareVersion.ImeMode")));
			this.m_labelPenSoftwareVersion.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPenSoftwareVersion.Location")));
			this.m_labelPenSoftwareVersion.Name = "m_labelPenSoftwareVersion";
			this.m_labelPenSoftwareVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPenSoftwareVersion.RightToLeft")));
			this.m_labelPenSoftwareVersion.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPenSoftwareVersion.Size")));
			this.m_labelPenSoftwareVersion.TabIndex = ((int)(resources.GetObject("m_labelPenSoftwareVersion.TabIndex")));
			this.m_labelPenSoftwareVersion.Text = resources.GetString("m_labelPenSoftwareVersion.Text");
			this.m_labelPenSoftwareVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenSoftwareVersion.TextAlign")));
			this.m_labelPenSoftwareVersion.Visible = ((bool)(resources.GetObject("m_labelPenSoftwareVersion.Visible")));
			// 
			// m_comboBoxAutoPower
			// 
			this.m_comboBoxAutoPower.AccessibleDescription = resources.GetString("m_comboBoxAutoPower.AccessibleDescription");
			this.m_comboBoxAutoPower.AccessibleName = resources.GetString("m_comboBoxAutoPower.AccessibleName");
			this.m_comboBoxAutoPower.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxAutoPower.Anchor")));
			this.m_comboBoxAutoPower.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxAutoPower.BackgroundImage")));
			this.m_comboBoxAutoPower.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxAutoPower.Dock")));
			this.m_comboBoxAutoPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxAutoPower.Enabled = ((bool)(resources.GetObject("m_comboBoxAutoPower.Enabled")));
			this.m_errorProvider.SetError(this.m_comboBoxAutoPower, resources.GetString("m_comboBoxAutoPower.Error"));
			this.m_comboBoxAutoPower.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxAutoPower.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_comboBoxAutoPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_comboBoxAutoPower.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_comboBoxAutoPower, ((int)(resources.GetObject("m_comboBoxAutoPower.IconPadding"))));
			this.m_comboBoxAutoPower.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxAutoPower.ImeMode")));
			this.m_comboBoxAutoPower.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxAutoPower.IntegralHeight")));
			this.m_comboBoxAutoPower.ItemHeight = ((int)(resources.GetObject("m_comboBoxAutoPower.ItemHeight")));
			this.m_comboBoxAutoPower.Items.AddRange(new object[] {
																	 resources.GetString("m_comboBoxAutoPower.Items"),
																	 resources.GetString("m_comboBoxAutoPower.Items1"),
																	 resources.GetString("m_comboBoxAutoPower.Items2")});
			this.m_comboBoxAutoPower.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxAutoPower.Location")));
			this.m_comboBoxAutoPower.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxAutoPower.MaxDropDownItems")));
			this.m_comboBoxAutoPower.MaxLength = ((int)(resources.GetObject("m_comboBoxAutoPower.MaxLength")));
			this.m_comboBoxAutoPower.Name = "m_comboBoxAutoPower";
			this.m_comboBoxAutoPower.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxAutoPower.RightToLeft")));
			this.m_comboBoxAutoPower.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxAutoPower.Size")));
			this.m_comboBoxAutoPower.TabIndex = ((int)(resources.GetObject("m_comboBoxAutoPower.TabIndex")));
			this.m_comboBoxAutoPower.Text = resources.GetString("m_comboBoxAutoPower.Text");
			this.m_comboBoxAutoPower.Visible = ((bool)(resources.GetObject("m_comboBoxAutoPower.Visible")));
			this.m_comboBoxAutoPower.SelectedIndexChanged += new System.EventHandler(this.OnAutoPowerOffChanged);
			// 
			// m_groupBoxLine1
			// 
			this.m_groupBoxLine1.AccessibleDescription = resources.GetString("m_groupBoxLine1.AccessibleDescription");
			this.m_groupBoxLine1.AccessibleName = resources.GetString("m_groupBoxLine1.AccessibleName");
			this.m_groupBoxLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxLine1.Anchor")));
			this.m_groupBoxLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxLine1.BackgroundImage")));
			this.m_groupBoxLine1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxLine1.Dock")));
			this.m_groupBoxLine1.Enabled = ((bool)(resources.GetObject("m_groupBoxLine1.Enabled")));
			this.m_errorProvider.SetError(this.m_groupBoxLine1, resources.GetString("m_groupBoxLine1.Error"));
			this.m_groupBoxLine1.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxLine1.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_groupBoxLine1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupBoxLine1.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_groupBoxLine1, ((int)(resources.GetObject("m_groupBoxLine1.IconPadding"))));
			this.m_groupBoxLine1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxLine1.ImeMode")));
			this.m_groupBoxLine1.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxLine1.Location")));
			this.m_groupBoxLine1.Name = "m_groupBoxLine1";
			this.m_groupBoxLine1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxLine1.RightToLeft")));
			this.m_groupBoxLine1.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxLine1.Size")));
			this.m_groupBoxLine1.TabIndex = ((int)(resources.GetObject("m_groupBoxLine1.TabIndex")));
			this.m_groupBoxLine1.TabStop = false;
			this.m_groupBoxLine1.Text = resources.GetString("m_groupBoxLine1.Text");
			this.m_groupBoxLine1.Visible = ((bool)(resources.GetObject("m_groupBoxLine1.Visible")));
			// 
			// m_labelDownloadDate
			// 
			this.m_labelDownloadDate.AccessibleDescription = resources.GetString("m_labelDownloadDate.AccessibleDescription");
			this.m_labelDownloadDate.AccessibleName = resources.GetString("m_labelDownloadDate.AccessibleName");
			this.m_labelDownloadDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelDownloadDate.Anchor")));
			this.m_labelDownloadDate.AutoSize = ((bool)(resources.GetObject("m_labelDownloadDate.AutoSize")));
			this.m_labelDownloadDate.BackColor = System.Drawing.SystemColors.Control;
			this.m_labelDownloadDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelDownloadDate.Dock")));
			this.m_labelDownloadDate.Enabled = ((bool)(resources.GetObject("m_labelDownloadDate.Enabled")));
			this.m_errorProvider.SetError(this.m_labelDownloadDate, resources.GetString("m_labelDownloadDate.Error"));
			this.m_labelDownloadDate.Font = ((System.Drawing.Font)(resources.GetObject("m_labelDownloadDate.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelDownloadDate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelDownloadDate.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelDownloadDate, ((int)(resources.GetObject("m_labelDownloadDate.IconPadding"))));
			this.m_labelDownloadDate.Image = ((System.Drawing.Image)(resources.GetObject("m_labelDownloadDate.Image")));
			this.m_labelDownloadDate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDownloadDate.ImageAlign")));
			this.m_labelDownloadDate.ImageIndex = ((int)(resources.GetObject("m_labelDownloadDate.ImageIndex")));
			this.m_labelDownloadDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelDownloadDate.ImeMode")));
			this.m_labelDownloadDate.Location = ((System.Drawing.Point)(resources.GetObject("m_labelDownloadDate.Location")));
			this.m_labelDownloadDate.Name = "m_labelDownloadDate";
			this.m_labelDownloadDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelDownloadDate.RightToLeft")));
			this.m_labelDownloadDate.Size = ((System.Drawing.Size)(resources.GetObject("m_labelDownloadDate.Size")));
			this.m_labelDownloadDate.TabIndex = ((int)(resources.GetObject("m_labelDownloadDate.TabIndex")));
			this.m_labelDownloadDate.Text = resources.GetString("m_labelDownloadDate.Text");
			this.m_labelDownloadDate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDownloadDate.TextAlign")));
			this.m_labelDownloadDate.Visible = ((bool)(resources.GetObject("m_labelDownloadDate.Visible")));
			// 
			// m_labelRecent
			// 
			this.m_labelRecent.AccessibleDescription = resources.GetString("m_labelRecent.AccessibleDescription");
			this.m_labelRecent.AccessibleName = resources.GetString("m_labelRecent.AccessibleName");
			this.m_labelRecent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelRecent.Anchor")));
			this.m_labelRecent.AutoSize = ((bool)(resources.GetObject("m_labelRecent.AutoSize")));
			this.m_labelRecent.BackColor = System.Drawing.SystemColors.Control;
			this.m_labelRecent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelRecent.Dock")));
			this.m_labelRecent.Enabled = ((bool)(resources.GetObject("m_labelRecent.Enabled")));
			this.m_errorProvider.SetError(this.m_labelRecent, resources.GetString("m_labelRecent.Error"));
			this.m_labelRecent.Font = ((System.Drawing.Font)(resources.GetObject("m_labelRecent.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelRecent, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelRecent.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelRecent, ((int)(resources.GetObject("m_labelRecent.IconPadding"))));
			this.m_labelRecent.Image = ((System.Drawing.Image)(resources.GetObject("m_labelRecent.Image")));
			this.m_labelRecent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelRecent.ImageAlign")));
			this.m_labelRecent.ImageIndex = ((int)(resources.GetObject("m_labelRecent.ImageIndex")));
			this.m_labelRecent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelRecent.ImeMode")));
			this.m_labelRecent.Location = ((System.Drawing.Point)(resources.GetObject("m_labelRecent.Location")));
			this.m_labelRecent.Name = "m_labelRecent";
			this.m_labelRecent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelRecent.RightToLeft")));
			this.m_labelRecent.Size = ((System.Drawing.Size)(resources.GetObject("m_labelRecent.Size")));
			this.m_labelRecent.TabIndex = ((int)(resources.GetObject("m_labelRecent.TabIndex")));
			this.m_labelRecent.Text = resources.GetString("m_labelRecent.Text");
			this.m_labelRecent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelRecent.TextAlign")));
			this.m_labelRecent.Visible = ((bool)(resources.GetObject("m_labelRecent.Visible")));
			// 
			// m_labelDownloadTime
			// 
			this.m_labelDownloadTime.AccessibleDescription = resources.GetString("m_labelDownloadTime.AccessibleDescription");
			this.m_labelDownloadTime.AccessibleName = resources.GetString("m_labelDownloadTime.AccessibleName");
			this.m_labelDownloadTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelDownloadTime.Anchor")));
			this.m_labelDownloadTime.AutoSize = ((bool)(resources.GetObject("m_labelDownloadTime.AutoSize")));
			this.m_labelDownloadTime.BackColor = System.Drawing.SystemColors.Control;
			this.m_labelDownloadTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelDownloadTime.Dock")));
			this.m_labelDownloadTime.Enabled = ((bool)(resources.GetObject("m_labelDownloadTime.Enabled")));
			this.m_errorProvider.SetError(this.m_labelDownloadTime, resources.GetString("m_labelDownloadTime.Error"));
			this.m_labelDownloadTime.Font = ((System.Drawing.Font)(resources.GetObject("m_labelDownloadTime.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelDownloadTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelDownloadTime.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelDownloadTime, ((int)(resources.GetObject("m_labelDownloadTime.IconPadding"))));
			this.m_labelDownloadTime.Image = ((System.Drawing.Image)(resources.GetObject("m_labelDownloadTime.Image")));
			this.m_labelDownloadTime.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDownloadTime.ImageAlign")));
			this.m_labelDownloadTime.ImageIndex = ((int)(resources.GetObject("m_labelDownloadTime.ImageIndex")));
			this.m_labelDownloadTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelDownloadTime.ImeMode")));
			this.m_labelDownloadTime.Location = ((System.Drawing.Point)(resources.GetObject("m_labelDownloadTime.Location")));
			this.m_labelDownloadTime.Name = "m_labelDownloadTime";
			this.m_labelDownloadTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelDownloadTime.RightToLeft")));
			this.m_labelDownloadTime.Size = ((System.Drawing.Size)(resources.GetObject("m_labelDownloadTime.Size")));
			this.m_labelDownloadTime.TabIndex = ((int)(resources.GetObject("m_labelDownloadTime.TabIndex")));
			this.m_labelDownloadTime.Text = resources.GetString("m_labelDownloadTime.Text");
			this.m_labelDownloadTime.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelDownloadTime.TextAlign")));
			this.m_labelDownloadTime.Visible = ((bool)(resources.GetObject("m_labelDownloadTime.Visible")));
			// 
			// m_groupBoxLine2
			// 
			this.m_groupBoxLine2.AccessibleDescription = resources.GetString("m_groupBoxLine2.AccessibleDescription");
			this.m_groupBoxLine2.AccessibleName = resources.GetString("m_groupBoxLine2.AccessibleName");
			this.m_groupBoxLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxLine2.Anchor")));
			this.m_groupBoxLine2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxLine2.BackgroundImage")));
			this.m_groupBoxLine2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxLine2.Dock")));
			this.m_groupBoxLine2.Enabled = ((bool)(resources.GetObject("m_groupBoxLine2.Enabled")));
			this.m_errorProvider.SetError(this.m_groupBoxLine2, resources.GetString("m_groupBoxLine2.Error"));
			this.m_groupBoxLine2.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxLine2.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_groupBoxLine2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupBoxLine2.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_groupBoxLine2, ((int)(resources.GetObject("m_groupBoxLine2.IconPadding"))));
			this.m_groupBoxLine2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxLine2.ImeMode")));
			this.m_groupBoxLine2.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxLine2.Location")));
			this.m_groupBoxLine2.Name = "m_groupBoxLine2";
			this.m_groupBoxLine2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxLine2.RightToLeft")));
			this.m_groupBoxLine2.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxLine2.Size")));
			this.m_groupBoxLine2.TabIndex = ((int)(resources.GetObject("m_groupBoxLine2.TabIndex")));
			this.m_groupBoxLine2.TabStop = false;
			this.m_groupBoxLine2.Text = resources.GetString("m_groupBoxLine2.Text");
			this.m_groupBoxLine2.Visible = ((bool)(resources.GetObject("m_groupBoxLine2.Visible")));
			// 
			// m_labelBatteryInfo
			// 
			this.m_labelBatteryInfo.AccessibleDescription = resources.GetString("m_labelBatteryInfo.AccessibleDescription");
			this.m_labelBatteryInfo.AccessibleName = resources.GetString("m_labelBatteryInfo.AccessibleName");
			this.m_labelBatteryInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelBatteryInfo.Anchor")));
			this.m_labelBatteryInfo.AutoSize = ((bool)(resources.GetObject("m_labelBatteryInfo.AutoSize")));
			this.m_labelBatteryInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelBatteryInfo.Dock")));
			this.m_labelBatteryInfo.Enabled = ((bool)(resources.GetObject("m_labelBatteryInfo.Enabled")));
			this.m_errorProvider.SetError(this.m_labelBatteryInfo, resources.GetString("m_labelBatteryInfo.Error"));
			this.m_labelBatteryInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_labelBatteryInfo.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelBatteryInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelBatteryInfo.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelBatteryInfo, ((int)(resources.GetObject("m_labelBatteryInfo.IconPadding"))));
			this.m_labelBatteryInfo.Image = ((System.Drawing.Image)(resources.GetObject("m_labelBatteryInfo.Image")));
			this.m_labelBatteryInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelBatteryInfo.ImageAlign")));
			this.m_labelBatteryInfo.ImageIndex = ((int)(resources.GetObject("m_labelBatteryInfo.ImageIndex")));
			this.m_labelBatteryInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelBatteryInfo.ImeMode")));
			this.m_labelBatteryInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_labelBatteryInfo.Location")));
			this.m_labelBatteryInfo.Name = "m_labelBatteryInfo";
			this.m_labelBatteryInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelBatteryInfo.RightToLeft")));
			this.m_labelBatteryInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_labelBatteryInfo.Size")));
			this.m_labelBatteryInfo.TabIndex = ((int)(resources.GetObject("m_labelBatteryInfo.TabIndex")));
			this.m_labelBatteryInfo.Text = resources.GetString("m_labelBatteryInfo.Text");
			this.m_labelBatteryInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelBatteryInfo.TextAlign")));
			this.m_labelBatteryInfo.Visible = ((bool)(resources.GetObject("m_labelBatteryInfo.Visible")));
			// 
			// m_labelAutoPower
			// 
			this.m_labelAutoPower.AccessibleDescription = resources.GetString("m_labelAutoPower.AccessibleDescription");
			this.m_labelAutoPower.AccessibleName = resources.GetString("m_labelAutoPower.AccessibleName");
			this.m_labelAutoPower.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelAutoPower.Anchor")));
			this.m_labelAutoPower.AutoSize = ((bool)(resources.GetObject("m_labelAutoPower.AutoSize")));
			this.m_labelAutoPower.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelAutoPower.Dock")));
			this.m_labelAutoPower.Enabled = ((bool)(resources.GetObject("m_labelAutoPower.Enabled")));
			this.m_errorProvider.SetError(this.m_labelAutoPower, resources.GetString("m_labelAutoPower.Error"));
			this.m_labelAutoPower.Font = ((System.Drawing.Font)(resources.GetObject("m_labelAutoPower.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelAutoPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelAutoPower.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelAutoPower, ((int)(resources.GetObject("m_labelAutoPower.IconPadding"))));
			this.m_labelAutoPower.Image = ((System.Drawing.Image)(resources.GetObject("m_labelAutoPower.Image")));
			this.m_labelAutoPower.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelAutoPower.ImageAlign")));
			this.m_labelAutoPower.ImageIndex = ((int)(resources.GetObject("m_labelAutoPower.ImageIndex")));
			this.m_labelAutoPower.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelAutoPower.ImeMode")));
			this.m_labelAutoPower.Location = ((System.Drawing.Point)(resources.GetObject("m_labelAutoPower.Location")));
			this.m_labelAutoPower.Name = "m_labelAutoPower";
			this.m_labelAutoPower.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelAutoPower.RightToLeft")));
			this.m_labelAutoPower.Size = ((System.Drawing.Size)(resources.GetObject("m_labelAutoPower.Size")));
			this.m_labelAutoPower.TabIndex = ((int)(resources.GetObject("m_labelAutoPower.TabIndex")));
			this.m_labelAutoPower.Text = resources.GetString("m_labelAutoPower.Text");
			this.m_labelAutoPower.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelAutoPower.TextAlign")));
			this.m_labelAutoPower.Visible = ((bool)(resources.GetObject("m_labelAutoPower.Visible")));
			// 
			// m_labelMemory
			// 
			this.m_labelMemory.AccessibleDescription = resources.GetString("m_labelMemory.AccessibleDescription");
			this.m_labelMemory.AccessibleName = resources.GetString("m_labelMemory.AccessibleName");
			this.m_labelMemory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelMemory.Anchor")));
			this.m_labelMemory.AutoSize = ((bool)(resources.GetObject("m_labelMemory.AutoSize")));
			this.m_labelMemory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelMemory.Dock")));
			this.m_labelMemory.Enabled = ((bool)(resources.GetObject("m_labelMemory.Enabled")));
			this.m_errorProvider.SetError(this.m_labelMemory, resources.GetString("m_labelMemory.Error"));
			this.m_labelMemory.Font = ((System.Drawing.Font)(resources.GetObject("m_labelMemory.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelMemory, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelMemory.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelMemory, ((int)(resources.GetObject("m_labelMemory.IconPadding"))));
			this.m_labelMemory.Image = ((System.Drawing.Image)(resources.GetObject("m_labelMemory.Image")));
			this.m_labelMemory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelMemory.ImageAlign")));
			this.m_labelMemory.ImageIndex = ((int)(resources.GetObject("m_labelMemory.ImageIndex")));
			this.m_labelMemory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelMemory.ImeMode")));
			this.m_labelMemory.Location = ((System.Drawing.Point)(resources.GetObject("m_labelMemory.Location")));
			this.m_labelMemory.Name = "m_labelMemory";
			this.m_labelMemory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelMemory.RightToLeft")));
			this.m_labelMemory.Size = ((System.Drawing.Size)(resources.GetObject("m_labelMemory.Size")));
			this.m_labelMemory.TabIndex = ((int)(resources.GetObject("m_labelMemory.TabIndex")));
			this.m_labelMemory.Text = resources.GetString("m_labelMemory.Text");
			this.m_labelMemory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelMemory.TextAlign")));
			this.m_labelMemory.Visible = ((bool)(resources.GetObject("m_labelMemory.Visible")));
			// 
			// m_labelFirmwareVersion
			// 
			this.m_labelFirmwareVersion.AccessibleDescription = resources.GetString("m_labelFirmwareVersion.AccessibleDescription");
			this.m_labelFirmwareVersion.AccessibleName = resources.GetString("m_labelFirmwareVersion.AccessibleName");
			this.m_labelFirmwareVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelFirmwareVersion.Anchor")));
			this.m_labelFirmwareVersion.AutoSize = ((bool)(resources.GetObject("m_labelFirmwareVersion.AutoSize")));
			this.m_labelFirmwareVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelFirmwareVersion.Dock")));
			this.m_labelFirmwareVersion.Enabled = ((bool)(resources.GetObject("m_labelFirmwareVersion.Enabled")));
			this.m_errorProvider.SetError(this.m_labelFirmwareVersion, resources.GetString("m_labelFirmwareVersion.Error"));
			this.m_labelFirmwareVersion.Font = ((System.Drawing.Font)(resources.GetObject("m_labelFirmwareVersion.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelFirmwareVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelFirmwareVersion.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelFirmwareVersion, ((int)(resources.GetObject("m_labelFirmwareVersion.IconPadding"))));
			this.m_labelFirmwareVersion.Image = ((System.Drawing.Image)(resources.GetObject("m_labelFirmwareVersion.Image")));
			this.m_labelFirmwareVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelFirmwareVersion.ImageAlign")));
			this.m_labelFirmwareVersion.ImageIndex = ((int)(resources.GetObject("m_labelFirmwareVersion.ImageIndex")));
			this.m_labelFirmwareVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelFirmwareVersion.ImeMode")));
			this.m_labelFirmwareVersion.Location = ((System.Drawing.Point)(resources.GetObject("m_labelFirmwareVersion.Location")));
			this.m_labelFirmwareVersion.Name = "m_labelFirmwareVersion";
			this.m_labelFirmwareVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelFirmwareVersion.RightToLeft")));
			this.m_labelFirmwareVersion.Size = ((System.Drawing.Size)(resources.GetObject("m_labelFirmwareVersion.Size")));
			this.m_labelFirmwareVersion.TabIndex = ((int)(resources.GetObject("m_labelFirmwareVersion.TabIndex")));
			this.m_labelFirmwareVersion.Text = resources.GetString("m_labelFirmwareVersion.Text");
			this.m_labelFirmwareVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelFirmwareVersion.TextAlign")));
			this.m_labelFirmwareVersion.Visible = ((bool)(resources.GetObject("m_labelFirmwareVersion.Visible")));
			// 
			// m_labelPenDriverVersion
			// 
			this.m_labelPenDriverVersion.AccessibleDescription = resources.GetString("m_labelPenDriverVersion.AccessibleDescription");
			this.m_labelPenDriverVersion.AccessibleName = resources.GetString("m_labelPenDriverVersion.AccessibleName");
			this.m_labelPenDriverVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPenDriverVersion.Anchor")));
			this.m_labelPenDriverVersion.AutoSize = ((bool)(resources.GetObject("m_labelPenDriverVersion.AutoSize")));
			this.m_labelPenDriverVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPenDriverVersion.Dock")));
			this.m_labelPenDriverVersion.Enabled = ((bool)(resources.GetObject("m_labelPenDriverVersion.Enabled")));
			this.m_errorProvider.SetError(this.m_labelPenDriverVersion, resources.GetString("m_labelPenDriverVersion.Error"));
			this.m_labelPenDriverVersion.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPenDriverVersion.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelPenDriverVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelPenDriverVersion.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelPenDriverVersion, ((int)(resources.GetObject("m_labelPenDriverVersion.IconPadding"))));
			this.m_labelPenDriverVersion.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPenDriverVersion.Image")));
			this.m_labelPenDriverVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenDriverVersion.ImageAlign")));
			this.m_labelPenDriverVersion.ImageIndex = ((int)(resources.GetObject("m_labelPenDriverVersion.ImageIndex")));
			this.m_labelPenDriverVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPenDriverVersion.ImeMode")));
			this.m_labelPenDriverVersion.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPenDriverVersion.Location")));
			this.m_labelPenDriverVersion.Name = "m_labelPenDriverVersion";
			this.m_labelPenDriverVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPenDriverVersion.RightToLeft")));
			this.m_labelPenDriverVersion.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPenDriverVersion.Size")));
			this.m_labelPenDriverVersion.TabIndex = ((int)(resources.GetObject("m_labelPenDriverVersion.TabIndex")));
			this.m_labelPenDriverVersion.Text = resources.GetString("m_labelPenDriverVersion.Text");
			this.m_labelPenDriverVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenDriverVersion.TextAlign")));
			this.m_labelPenDriverVersion.Visible = ((bool)(resources.GetObject("m_labelPenDriverVersion.Visible")));
			// 
			// m_labelOwnerInfo
			// 
			this.m_labelOwnerInfo.AccessibleDescription = resources.GetString("m_labelOwnerInfo.AccessibleDescription");
			this.m_labelOwnerInfo.AccessibleName = resources.GetString("m_labelOwnerInfo.AccessibleName");
			this.m_labelOwnerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelOwnerInfo.Anchor")));
			this.m_labelOwnerInfo.AutoSize = ((bool)(resources.GetObject("m_labelOwnerInfo.AutoSize")));
			this.m_labelOwnerInfo.BackColor = System.Drawing.SystemColors.Control;
			this.m_labelOwnerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelOwnerInfo.Dock")));
			this.m_labelOwnerInfo.Enabled = ((bool)(resources.GetObject("m_labelOwnerInfo.Enabled")));
			this.m_errorProvider.SetError(this.m_labelOwnerInfo, resources.GetString("m_labelOwnerInfo.Error"));
			this.m_labelOwnerInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_labelOwnerInfo.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelOwnerInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelOwnerInfo.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelOwnerInfo, ((int)(resources.GetObject("m_labelOwnerInfo.IconPadding"))));
			this.m_labelOwnerInfo.Image = ((System.Drawing.Image)(resources.GetObject("m_labelOwnerInfo.Image")));
			this.m_labelOwnerInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwnerInfo.ImageAlign")));
			this.m_labelOwnerInfo.ImageIndex = ((int)(resources.GetObject("m_labelOwnerInfo.ImageIndex")));
			this.m_labelOwnerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelOwnerInfo.ImeMode")));
			this.m_labelOwnerInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_labelOwnerInfo.Location")));
			this.m_labelOwnerInfo.Name = "m_labelOwnerInfo";
			this.m_labelOwnerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelOwnerInfo.RightToLeft")));
			this.m_labelOwnerInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_labelOwnerInfo.Size")));
			this.m_labelOwnerInfo.TabIndex = ((int)(resources.GetObject("m_labelOwnerInfo.TabIndex")));
			this.m_labelOwnerInfo.Text = resources.GetString("m_labelOwnerInfo.Text");
			this.m_labelOwnerInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwnerInfo.TextAlign")));
			this.m_labelOwnerInfo.Visible = ((bool)(resources.GetObject("m_labelOwnerInfo.Visible")));
			// 
			// m_labelOwner
			// 
			this.m_labelOwner.AccessibleDescription = resources.GetString("m_labelOwner.AccessibleDescription");
			this.m_labelOwner.AccessibleName = resources.GetString("m_labelOwner.AccessibleName");
			this.m_labelOwner.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelOwner.Anchor")));
			this.m_labelOwner.AutoSize = ((bool)(resources.GetObject("m_labelOwner.AutoSize")));
			this.m_labelOwner.BackColor = System.Drawing.SystemColors.Control;
			this.m_labelOwner.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelOwner.Dock")));
			this.m_labelOwner.Enabled = ((bool)(resources.GetObject("m_labelOwner.Enabled")));
			this.m_errorProvider.SetError(this.m_labelOwner, resources.GetString("m_labelOwner.Error"));
			this.m_labelOwner.Font = ((System.Drawing.Font)(resources.GetObject("m_labelOwner.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelOwner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelOwner.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelOwner, ((int)(resources.GetObject("m_labelOwner.IconPadding"))));
			this.m_labelOwner.Image = ((System.Drawing.Image)(resources.GetObject("m_labelOwner.Image")));
			this.m_labelOwner.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwner.ImageAlign")));
			this.m_labelOwner.ImageIndex = ((int)(resources.GetObject("m_labelOwner.ImageIndex")));
			this.m_labelOwner.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelOwner.ImeMode")));
			this.m_labelOwner.Location = ((System.Drawing.Point)(resources.GetObject("m_labelOwner.Location")));
			this.m_labelOwner.Name = "m_labelOwner";
			this.m_labelOwner.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelOwner.RightToLeft")));
			this.m_labelOwner.Size = ((System.Drawing.Size)(resources.GetObject("m_labelOwner.Size")));
			this.m_labelOwner.TabIndex = ((int)(resources.GetObject("m_labelOwner.TabIndex")));
			this.m_labelOwner.Text = resources.GetString("m_labelOwner.Text");
			this.m_labelOwner.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwner.TextAlign")));
			this.m_labelOwner.Visible = ((bool)(resources.GetObject("m_labelOwner.Visible")));
			// 
			// m_comboBoxPenIds
			// 
			this.m_comboBoxPenIds.AccessibleDescription = resources.GetString("m_comboBoxPenIds.AccessibleDescription");
			this.m_comboBoxPenIds.AccessibleName = resources.GetString("m_comboBoxPenIds.AccessibleName");
			this.m_comboBoxPenIds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxPenIds.Anchor")));
			this.m_comboBoxPenIds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxPenIds.BackgroundImage")));
			this.m_comboBoxPenIds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxPenIds.Dock")));
			this.m_comboBoxPenIds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxPenIds.Enabled = ((bool)(resources.GetObject("m_comboBoxPenIds.Enabled")));
			this.m_errorProvider.SetError(this.m_comboBoxPenIds, resources.GetString("m_comboBoxPenIds.Error"));
			this.m_comboBoxPenIds.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxPenIds.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_comboBoxPenIds, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_comboBoxPenIds.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_comboBoxPenIds, ((int)(resources.GetObject("m_comboBoxPenIds.IconPadding"))));
			this.m_comboBoxPenIds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxPenIds.ImeMode")));
			this.m_comboBoxPenIds.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxPenIds.IntegralHeight")));
			this.m_comboBoxPenIds.ItemHeight = ((int)(resources.GetObject("m_comboBoxPenIds.ItemHeight")));
			this.m_comboBoxPenIds.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxPenIds.Location")));
			this.m_comboBoxPenIds.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxPenIds.MaxDropDownItems")));
			this.m_comboBoxPenIds.MaxLength = ((int)(resources.GetObject("m_comboBoxPenIds.MaxLength")));
			this.m_comboBoxPenIds.Name = "m_comboBoxPenIds";
			this.m_comboBoxPenIds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxPenIds.RightToLeft")));
			this.m_comboBoxPenIds.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxPenIds.Size")));
			this.m_comboBoxPenIds.TabIndex = ((int)(resources.GetObject("m_comboBoxPenIds.TabIndex")));
			this.m_comboBoxPenIds.Text = resources.GetString("m_comboBoxPenIds.Text");
			this.m_comboBoxPenIds.Visible = ((bool)(resources.GetObject("m_comboBoxPenIds.Visible")));
			this.m_comboBoxPenIds.SelectedIndexChanged += new System.EventHandler(this.OnPenSelectionIndexChanged);
			// 
			// m_labelSelectPen
			// 
			this.m_labelSelectPen.AccessibleDescription = resources.GetString("m_labelSelectPen.AccessibleDescription");
			this.m_labelSelectPen.AccessibleName = resources.GetString("m_labelSelectPen.AccessibleName");
			this.m_labelSelectPen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelSelectPen.Anchor")));
			this.m_labelSelectPen.AutoSize = ((bool)(resources.GetObject("m_labelSelectPen.AutoSize")));
			this.m_labelSelectPen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelSelectPen.Dock")));
			this.m_labelSelectPen.Enabled = ((bool)(resources.GetObject("m_labelSelectPen.Enabled")));
			this.m_errorProvider.SetError(this.m_labelSelectPen, resources.GetString("m_labelSelectPen.Error"));
			this.m_labelSelectPen.Font = ((System.Drawing.Font)(resources.GetObject("m_labelSelectPen.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelSelectPen, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelSelectPen.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelSelectPen, ((int)(resources.GetObject("m_labelSelectPen.IconPadding"))));
			this.m_labelSelectPen.Image = ((System.Drawing.Image)(resources.GetObject("m_labelSelectPen.Image")));
			this.m_labelSelectPen.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelSelectPen.ImageAlign")));
			this.m_labelSelectPen.ImageIndex = ((int)(resources.GetObject("m_labelSelectPen.ImageIndex")));
			this.m_labelSelectPen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelSelectPen.ImeMode")));
			this.m_labelSelectPen.Location = ((System.Drawing.Point)(resources.GetObject("m_labelSelectPen.Location")));
			this.m_labelSelectPen.Name = "m_labelSelectPen";
			this.m_labelSelectPen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelSelectPen.RightToLeft")));
			this.m_labelSelectPen.Size = ((System.Drawing.Size)(resources.GetObject("m_labelSelectPen.Size")));
			this.m_labelSelectPen.TabIndex = ((int)(resources.GetObject("m_labelSelectPen.TabIndex")));
			this.m_labelSelectPen.Text = resources.GetString("m_labelSelectPen.Text");
			this.m_labelSelectPen.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelSelectPen.TextAlign")));
			this.m_labelSelectPen.Visible = ((bool)(resources.GetObject("m_labelSelectPen.Visible")));
			// 
			// m_labelPensConnected
			// 
			this.m_labelPensConnected.AccessibleDescription = resources.GetString("m_labelPensConnected.AccessibleDescription");
			this.m_labelPensConnected.AccessibleName = resources.GetString("m_labelPensConnected.AccessibleName");
			this.m_labelPensConnected.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPensConnected.Anchor")));
			this.m_labelPensConnected.AutoSize = ((bool)(resources.GetObject("m_labelPensConnected.AutoSize")));
			this.m_labelPensConnected.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPensConnected.Dock")));
			this.m_labelPensConnected.Enabled = ((bool)(resources.GetObject("m_labelPensConnected.Enabled")));
			this.m_errorProvider.SetError(this.m_labelPensConnected, resources.GetString("m_labelPensConnected.Error"));
			this.m_labelPensConnected.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPensConnected.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelPensConnected, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelPensConnected.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelPensConnected, ((int)(resources.GetObject("m_labelPensConnected.IconPadding"))));
			this.m_labelPensConnected.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPensConnected.Image")));
			this.m_labelPensConnected.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPensConnected.ImageAlign")));
			this.m_labelPensConnected.ImageIndex = ((int)(resources.GetObject("m_labelPensConnected.ImageIndex")));
			this.m_labelPensConnected.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPensConnected.ImeMode")));
			this.m_labelPensConnected.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPensConnected.Location")));
			this.m_labelPensConnected.Name = "m_labelPensConnected";
			this.m_labelPensConnected.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPensConnected.RightToLeft")));
			this.m_labelPensConnected.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPensConnected.Size")));
			this.m_labelPensConnected.TabIndex = ((int)(resources.GetObject("m_labelPensConnected.TabIndex")));
			this.m_labelPensConnected.Text = resources.GetString("m_labelPensConnected.Text");
			this.m_labelPensConnected.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPensConnected.TextAlign")));
			this.m_labelPensConnected.Visible = ((bool)(resources.GetObject("m_labelPensConnected.Visible")));
			// 
			// m_panelContent
			// 
			this.m_panelContent.AccessibleDescription = resources.GetString("m_panelContent.AccessibleDescription");
			this.m_panelContent.AccessibleName = resources.GetString("m_panelContent.AccessibleName");
			this.m_panelContent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelContent.Anchor")));
			this.m_panelContent.AutoScroll = ((bool)(resources.GetObject("m_panelContent.AutoScroll")));
			this.m_panelContent.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelContent.AutoScrollMargin")));
			this.m_panelContent.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelContent.AutoScrollMinSize")));
			this.m_panelContent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelContent.BackgroundImage")));
			this.m_panelContent.Controls.Add(this.m_tabControlConfig);
			this.m_panelContent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelContent.Dock")));
			this.m_panelContent.Enabled = ((bool)(resources.GetObject("m_panelContent.Enabled")));
			this.m_errorProvider.SetError(this.m_panelContent, resources.GetString("m_panelContent.Error"));
			this.m_panelContent.Font = ((System.Drawing.Font)(resources.GetObject("m_panelContent.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_panelContent, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_panelContent.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_panelContent, ((int)(resources.GetObject("m_panelContent.IconPadding"))));
			this.m_panelContent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelContent.ImeMode")));
			this.m_panelContent.Location = ((System.Drawing.Point)(resources.GetObject("m_panelContent.Location")));
			this.m_panelContent.Name = "m_panelContent";
			this.m_panelContent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelContent.RightToLeft")));
			this.m_panelContent.Size = ((System.Drawing.Size)(resources.GetObject("m_panelContent.Size")));
			this.m_panelContent.TabIndex = ((int)(resources.GetObject("m_panelContent.TabIndex")));
			this.m_panelContent.Text = resources.GetString("m_panelContent.Text");
			this.m_panelContent.Visible = ((bool)(resources.GetObject("m_panelContent.Visible")));
			// 
			// m_tabControlConfig
			// 
			this.m_tabControlConfig.AccessibleDescription = resources.GetString("m_tabControlConfig.AccessibleDescription");
			this.m_tabControlConfig.AccessibleName = resources.GetString("m_tabControlConfig.AccessibleName");
			this.m_tabControlConfig.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("m_tabControlConfig.Alignment")));
			this.m_tabControlConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tabControlConfig.Anchor")));
			this.m_tabControlConfig.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("m_tabControlConfig.Appearance")));
			this.m_tabControlConfig.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tabControlConfig.BackgroundImage")));
			this.m_tabControlConfig.Controls.Add(this.m_tabPageDownload);
			this.m_tabControlConfig.Controls.Add(this.m_tabPageBluetooth);
			this.m_tabControlConfig.Controls.Add(this.m_tabPageUserInfo);
			this.m_tabControlConfig.Controls.Add(this.m_tabPageEService);
			this.m_tabControlConfig.Controls.Add(this.m_tabPagePassword);
			this.m_tabControlConfig.Controls.Add(this.m_tabPageTLog);
			this.m_tabControlConfig.Controls.Add(this.m_tabPageClock);
			this.m_tabControlConfig.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tabControlConfig.Dock")));
			this.m_tabControlConfig.Enabled = ((bool)(resources.GetObject("m_tabControlConfig.Enabled")));
			this.m_errorProvider.SetError(this.m_tabControlConfig, resources.GetString("m_tabControlConfig.Error"));
			this.m_tabControlConfig.Font = ((System.Drawing.Font)(resources.GetObject("m_tabControlConfig.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_tabControlConfig, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_tabControlConfig.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_tabControlConfig, ((int)(resources.GetObject("m_tabControlConfig.IconPadding"))));
			this.m_tabControlConfig.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tabControlConfig.ImeMode")));
			this.m_tabControlConfig.ItemSize = ((System.Drawing.Size)(resources.GetObject("m_tabControlConfig.ItemSize")));
			this.m_tabControlConfig.Location = ((System.Drawing.Point)(resources.GetObject("m_tabControlConfig.Location")));
			this.m_tabControlConfig.Name = "m_tabControlConfig";
			this.m_tabControlConfig.Padding = ((System.Drawing.Point)(resources.GetObject("m_tabControlConfig.Padding")));
			this.m_tabControlConfig.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tabControlConfig.RightToLeft")));
			this.m_tabControlConfig.SelectedIndex = 0;
			this.m_tabControlConfig.ShowToolTips = ((bool)(resources.GetObject("m_tabControlConfig.ShowToolTips")));
			this.m_tabControlConfig.Size = ((System.Drawing.Size)(resources.GetObject("m_tabControlConfig.Size")));
			this.m_tabControlConfig.TabIndex = ((int)(resources.GetObject("m_tabControlConfig.TabIndex")));
			this.m_tabControlConfig.Text = resources.GetString("m_tabControlConfig.Text");
			this.m_tabControlConfig.Visible = ((bool)(resources.GetObject("m_tabControlConfig.Visible")));
			// 
			// m_tabPageDownload
			// 
			this.m_tabPageDownload.AccessibleDescription = resources.GetString("m_tabPageDownload.AccessibleDescription");
			this.m_tabPageDownload.AccessibleName = resources.GetString("m_tabPageDownload.AccessibleName");
			this.m_tabPageDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tabPageDownload.Anchor")));
			this.m_tabPageDownload.AutoScroll = ((bool)(resources.GetObject("m_tabPageDownload.AutoScroll")));
			this.m_tabPageDownload.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_tabPageDownload.AutoScrollMargin")));
			this.m_tabPageDownload.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_tabPageDownload.AutoScrollMinSize")));
			this.m_tabPageDownload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tabPageDownload.BackgroundImage")));
			this.m_tabPageDownload.Controls.Add(this.m_downloadControl);
			this.m_tabPageDownload.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tabPageDownload.Dock")));
			this.m_tabPageDownload.Enabled = ((bool)(resources.GetObject("m_tabPageDownload.Enabled")));
			this.m_errorProvider.SetError(this.m_tabPageDownload, resources.GetString("m_tabPageDownload.Error"));
			this.m_tabPageDownload.Font = ((System.Drawing.Font)(resources.GetObject("m_tabPageDownload.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_tabPageDownload, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_tabPageDownload.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_tabPageDownload, ((int)(resources.GetObject("m_tabPageDownload.IconPadding"))));
			this.m_tabPageDownload.ImageIndex = ((int)(resources.GetObject("m_tabPageDownload.ImageIndex")));
			this.m_tabPageDownload.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tabPageDownload.ImeMode")));
			this.m_tabPageDownload.Location = ((System.Drawing.Point)(resources.GetObject("m_tabPageDownload.Location")));
			this.m_tabPageDownload.Name = "m_tabPageDownload";
			this.m_tabPageDownload.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tabPageDownload.RightToLeft")));
			this.m_tabPageDownload.Size = ((System.Drawing.Size)(resources.GetObject("m_tabPageDownload.Size")));
			this.m_tabPageDownload.TabIndex = ((int)(resources.GetObject("m_tabPageDownload.TabIndex")));
			this.m_tabPageDownload.Text = resources.GetString("m_tabPageDownload.Text");
			this.m_tabPageDownload.ToolTipText = resources.GetString("m_tabPageDownload.ToolTipText");
			this.m_tabPageDownload.Visible = ((bool)(resources.GetObject("m_tabPageDownload.Visible")));
			// 
			// m_downloadControl
			// 
			this.m_downloadControl.AccessibleDescription = resources.GetString("m_downloadControl.AccessibleDescription");
			this.m_downloadControl.AccessibleName = resources.GetString("m_downloadControl.AccessibleName");
			this.m_downloadControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_downloadControl.Anchor")));
			this.m_downloadControl.AutoScroll = ((bool)(resources.GetObject("m_downloadControl.AutoScroll")));
			this.m_downloadControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_downloadControl.AutoScrollMargin")));
			this.m_downloadControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_downloadControl.AutoScrollMinSize")));
			this.m_downloadControl.BackColor = System.Drawing.SystemColors.Control;
			this.m_downloadControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_downloadControl.BackgroundImage")));
			this.m_downloadControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_downloadControl.Dock")));
			this.m_downloadControl.Enabled = ((bool)(resources.GetObject("m_downloadControl.Enabled")));
			this.m_errorProvider.SetError(this.m_downloadControl, resources.GetString("m_downloadControl.Error"));
			this.m_downloadControl.Font = ((System.Drawing.Font)(resources.GetObject("m_downloadControl.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_downloadControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_downloadControl.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_downloadControl, ((int)(resources.GetObject("m_downloadControl.IconPadding"))));
			this.m_downloadControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_downloadControl.ImeMode")));
			this.m_downloadControl.Location = ((System.Drawing.Point)(resources.GetObject("m_downloadControl.Location")));
			this.m_downloadControl.Name = "m_downloadControl";
			this.m_downloadControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_downloadControl.RightToLeft")));
			this.m_downloadControl.Size = ((System.Drawing.Size)(resources.GetObject("m_downloadControl.Size")));
			this.m_downloadControl.TabIndex = ((int)(resources.GetObject("m_downloadControl.TabIndex")));
			this.m_downloadControl.Visible = ((bool)(resources.GetObject("m_downloadControl.Visible")));
			// 
			// m_tabPageBluetooth
			// 
			this.m_tabPageBluetooth.AccessibleDescription = resources.GetString("m_tabPageBluetooth.AccessibleDescription");
			this.m_tabPageBluetooth.AccessibleName = resources.GetString("m_tabPageBluetooth.AccessibleName");
			this.m_tabPageBluetooth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tabPageBluetooth.Anchor")));
			this.m_tabPageBluetooth.AutoScroll = ((bool)(resources.GetObject("m_tabPageBluetooth.AutoScroll")));
			this.m_tabPageBluetooth.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_tabPageBluetooth.AutoScrollMargin")));
			this.m_tabPageBluetooth.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_tabPageBluetooth.AutoScrollMinSize")));
			this.m_tabPageBluetooth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tabPageBluetooth.BackgroundImage")));
			this.m_tabPageBluetooth.Controls.Add(this.m_bluetoothControl);
			this.m_tabPageBluetooth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tabPageBluetooth.Dock")));
			this.m_tabPageBluetooth.Enabled = ((bool)(resources.GetObject("m_tabPageBluetooth.Enabled")));
			this.m_errorProvider.SetError(this.m_tabPageBluetooth, resources.GetString("m_tabPageBluetooth.Error"));
			this.m_tabPageBluetooth.Font = ((System.Drawing.Font)(resources.GetObject("m_tabPageBluetooth.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_tabPageBluetooth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_tabPageBluetooth.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_tabPageBluetooth, ((int)(resources.GetObject("m_tabPageBluetooth.IconPadding"))));
			this.m_tabPageBluetooth.ImageIndex = ((int)(resources.GetObject("m_tabPageBluetooth.ImageIndex")));
			this.m_tabPageBluetooth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tabPageBluetooth.ImeMode")));
			this.m_tabPageBluetooth.Location = ((System.Drawing.Point)(resources.GetObject("m_tabPageBluetooth.Location")));
			this.m_tabPageBluetooth.Name = "m_tabPageBluetooth";
			this.m_tabPageBluetooth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tabPageBluetooth.RightToLeft")));
			this.m_tabPageBluetooth.Size = ((System.Drawing.Size)(resources.GetObject("m_tabPageBluetooth.Size")));
			this.m_tabPageBluetooth.TabIndex = ((int)(resources.GetObject("m_tabPageBluetooth.TabIndex")));
			this.m_tabPageBluetooth.Text = resources.GetString("m_tabPageBluetooth.Text");
			this.m_tabPageBluetooth.ToolTipText = resources.GetString("m_tabPageBluetooth.ToolTipText");
			this.m_tabPageBluetooth.Visible = ((bool)(resources.GetObject("m_tabPageBluetooth.Visible")));
			// 
			// m_bluetoothControl
			// 
			this.m_bluetoothControl.AccessibleDescription = resources.GetString("m_bluetoothControl.AccessibleDescription");
			this.m_bluetoothControl.AccessibleName = resources.GetString("m_bluetoothControl.AccessibleName");
			this.m_bluetoothControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_bluetoothControl.Anchor")));
			this.m_bluetoothControl.AutoScroll = ((bool)(resources.GetObject("m_bluetoothControl.AutoScroll")));
			this.m_bluetoothControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_bluetoothControl.AutoScrollMargin")));
			this.m_bluetoothControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_bluetoothControl.AutoScrollMinSize")));
			this.m_bluetoothControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_bluetoothControl.BackgroundImage")));
			this.m_bluetoothControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_bluetoothControl.Dock")));
			this.m_bluetoothControl.Enabled = ((bool)(resources.GetObject("m_bluetoothControl.Enabled")));
			this.m_errorProvider.SetError(this.m_bluetoothControl, resources.GetString("m_bluetoothControl.Error"));
			this.m_bluetoothControl.Font = ((System.Drawing.Font)(resources.GetObject("m_bluetoothControl.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_bluetoothControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_bluetoothControl.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_bluetoothControl, ((int)(resources.GetObject("m_bluetoothControl.IconPadding"))));
			this.m_bluetoothControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_bluetoothControl.ImeMode")));
			this.m_bluetoothControl.Location = ((System.Drawing.Point)(resources.GetObject("m_bluetoothControl.Location")));
			this.m_bluetoothControl.Name = "m_bluetoothControl";
			this.m_bluetoothControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_bluetoothControl.RightToLeft")));
			this.m_bluetoothControl.Size = ((System.Drawing.Size)(resources.GetObject("m_bluetoothControl.Size")));
			this.m_bluetoothControl.TabIndex = ((int)(resources.GetObject("m_bluetoothControl.TabIndex")));
			this.m_bluetoothControl.Visible = ((bool)(resources.GetObject("m_bluetoothControl.Visible")));
			// 
			// m_tabPageUserInfo
			// 
			this.m_tabPageUserInfo.AccessibleDescription = resources.GetString("m_tabPageUserInfo.AccessibleDescription");
			this.m_tabPageUserInfo.AccessibleName = resources.GetString("m_tabPageUserInfo.AccessibleName");
			this.m_tabPageUserInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tabPageUserInfo.Anchor")));
			this.m_tabPageUserInfo.AutoScroll = ((bool)(resources.GetObject("m_tabPageUserInfo.AutoScroll")));
			this.m_tabPageUserInfo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_tabPageUserInfo.AutoScrollMargin")));
			this.m_tabPageUserInfo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_tabPageUserInfo.AutoScrollMinSize")));
			this.m_tabPageUserInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tabPageUserInfo.BackgroundImage")));
			this.m_tabPageUserInfo.Controls.Add(this.m_panelUserInfo);
			this.m_tabPageUserInfo.Controls.Add(this.m_panelView);
			this.m_tabPageUserInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tabPageUserInfo.Dock")));
			this.m_tabPageUserInfo.Enabled = ((bool)(resources.GetObject("m_tabPageUserInfo.Enabled")));
			this.m_errorProvider.SetError(this.m_tabPageUserInfo, resources.GetString("m_tabPageUserInfo.Error"));
			this.m_tabPageUserInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_tabPageUserInfo.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_tabPageUserInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_tabPageUserInfo.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_tabPageUserInfo, ((int)(resources.GetObject("m_tabPageUserInfo.IconPadding"))));
			this.m_tabPageUserInfo.ImageIndex = ((int)(resources.GetObject("m_tabPageUserInfo.ImageIndex")));
			this.m_tabPageUserInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tabPageUserInfo.ImeMode")));
			this.m_tabPageUserInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_tabPageUserInfo.Location")));
			this.m_tabPageUserInfo.Name = "m_tabPageUserInfo";
			this.m_tabPageUserInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tabPageUserInfo.RightToLeft")));
			this.m_tabPageUserInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_tabPageUserInfo.Size")));
			this.m_tabPageUserInfo.TabIndex = ((int)(resources.GetObject("m_tabPageUserInfo.TabIndex")));
			this.m_tabPageUserInfo.Text = resources.GetString("m_tabPageUserInfo.Text");
			this.m_tabPageUserInfo.ToolTipText = resources.GetString("m_tabPageUserInfo.ToolTipText");
			this.m_tabPageUserInfo.Visible = ((bool)(resources.GetObject("m_tabPageUserInfo.Visible")));
			// 
			// m_panelUserInfo
			// 
			this.m_panelUserInfo.AccessibleDescription = resources.GetString("m_panelUserInfo.AccessibleDescription");
			this.m_panelUserInfo.AccessibleName = resources.GetString("m_panelUserInfo.AccessibleName");
			this.m_panelUserInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelUserInfo.Anchor")));
			this.m_panelUserInfo.AutoScroll = ((bool)(resources.GetObject("m_panelUserInfo.AutoScroll")));
			this.m_panelUserInfo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelUserInfo.AutoScrollMargin")));
			this.m_panelUserInfo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelUserInfo.AutoScrollMinSize")));
			this.m_panelUserInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelUserInfo.BackgroundImage")));
			this.m_panelUserInfo.Controls.Add(this.m_deliveryAddressControl);
			this.m_panelUserInfo.Controls.Add(this.m_contactInfoControl);
			this.m_panelUserInfo.Controls.Add(this.m_invoiceAddressControl);
			this.m_panelUserInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelUserInfo.Dock")));
			this.m_panelUserInfo.Enabled = ((bool)(resources.GetObject("m_panelUserInfo.Enabled")));
			this.m_errorProvider.SetError(this.m_panelUserInfo, resources.GetString("m_panelUserInfo.Error"));
			this.m_panelUserInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_panelUserInfo.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_panelUserInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_panelUserInfo.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_panelUserInfo, ((int)(resources.GetObject("m_panelUserInfo.IconPadding"))));
			this.m_panelUserInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelUserInfo.ImeMode")));
			this.m_panelUserInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_panelUserInfo.Location")));
			this.m_panelUserInfo.Name = "m_panelUserInfo";
			this.m_panelUserInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelUserInfo.RightToLeft")));
			this.m_panelUserInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_panelUserInfo.Size")));
			this.m_panelUserInfo.TabIndex = ((int)(resources.GetObject("m_panelUserInfo.TabIndex")));
			this.m_panelUserInfo.Text = resources.GetString("m_panelUserInfo.Text");
			this.m_panelUserInfo.Visible = ((bool)(resources.GetObject("m_panelUserInfo.Visible")));
			// 
			// m_deliveryAddressControl
			// 
			this.m_deliveryAddressControl.AccessibleDescription = resources.GetString("m_deliveryAddressControl.AccessibleDescription");
			this.m_deliveryAddressControl.AccessibleName = resources.GetString("m_deliveryAddressControl.AccessibleName");
			this.m_deliveryAddressControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_deliveryAddressControl.Anchor")));
			this.m_deliveryAddressControl.AutoScroll = ((bool)(resources.GetObject("m_deliveryAddressControl.AutoScroll")));
			this.m_deliveryAddressControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_deliveryAddressControl.AutoScrollMargin")));
			this.m_deliveryAddressControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_deliveryAddressControl.AutoScrollMinSize")));
			this.m_deliveryAddressControl.BackColor = System.Drawing.SystemColors.Control;
			this.m_deliveryAddressControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_deliveryAddressControl.BackgroundImage")));
			this.m_deliveryAddressControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_deliveryAddressControl.Dock")));
			this.m_deliveryAddressControl.Enabled = ((bool)(resources.GetObject("m_deliveryAddressControl.Enabled")));
			this.m_errorProvider.SetError(this.m_deliveryAddressControl, resources.GetString("m_deliveryAddressControl.Error"));
			this.m_deliveryAddressControl.Font = ((System.Drawing.Font)(resources.GetObject("m_deliveryAddressControl.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_deliveryAddressControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_deliveryAddressControl.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_deliveryAddressControl, ((int)(resources.GetObject("m_deliveryAddressControl.IconPadding"))));
			this.m_deliveryAddressControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_deliveryAddressControl.ImeMode")));
			this.m_deliveryAddressControl.Location = ((System.Drawing.Point)(resources.GetObject("m_deliveryAddressControl.Location")));
			this.m_deliveryAddressControl.Name = "m_deliveryAddressControl";
			this.m_deliveryAddressControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_deliveryAddressControl.RightToLeft")));
			this.m_deliveryAddressControl.Size = ((System.Drawing.Size)(resources.GetObject("m_deliveryAddressControl.Size")));
			this.m_deliveryAddressControl.TabIndex = ((int)(resources.GetObject("m_deliveryAddressControl.TabIndex")));
			this.m_deliveryAddressControl.Visible = ((bool)(resources.GetObject("m_deliveryAddressControl.Visible")));
			// 
			// m_contactInfoControl
			// 
			this.m_contactInfoControl.AccessibleDescription = resources.GetString("m_contactInfoControl.AccessibleDescription");
			this.m_contactInfoControl.AccessibleName = resources.GetString("m_contactInfoControl.AccessibleName");
			this.m_contactInfoControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_contactInfoControl.Anchor")));
			this.m_contactInfoControl.AutoScroll = ((bool)(resources.GetObject("m_contactInfoControl.AutoScroll")));
			this.m_contactInfoControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_contactInfoControl.AutoScrollMargin")));
			this.m_contactInfoControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_contactInfoControl.AutoScrollMinSize")));
			this.m_contactInfoControl.BackColor = System.Drawing.SystemColors.Control;
			this.m_contactInfoControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_contactInfoControl.BackgroundImage")));
			this.m_contactInfoControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_contactInfoControl.Dock")));
			this.m_contactInfoControl.Enabled = ((bool)(resources.GetObject("m_contactInfoControl.Enabled")));
			this.m_errorProvider.SetError(this.m_contactInfoControl, resources.GetString("m_contactInfoControl.Error"));
			this.m_contactInfoControl.Font = ((System.Drawing.Font)(resources.GetObject("m_contactInfoControl.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_contactInfoControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_contactInfoControl.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_contactInfoControl, ((int)(resources.GetObject("m_contactInfoControl.IconPadding"))));
			this.m_contactInfoControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_contactInfoControl.ImeMode")));
			this.m_contactInfoControl.Location = ((System.Drawing.Point)(resources.GetObject("m_contactInfoControl.Location")));
			this.m_contactInfoControl.Name = "m_contactInfoControl";
			this.m_contactInfoControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_contactInfoControl.RightToLeft")));
			this.m_contactInfoControl.Size = ((System.Drawing.Size)(resources.GetObject("m_contactInfoControl.Size")));
			this.m_contactInfoControl.TabIndex = ((int)(resources.GetObject("m_contactInfoControl.TabIndex")));
			this.m_contactInfoControl.Visible = ((bool)(resources.GetObject("m_contactInfoControl.Visible")));
			// 
			// m_invoiceAddressControl
			// 
			this.m_invoiceAddressControl.AccessibleDescription = resources.GetString("m_invoiceAddressControl.AccessibleDescription");
			this.m_invoiceAddressControl.AccessibleName = resources.GetString("m_invoiceAddressControl.AccessibleName");
			this.m_invoiceAddressControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_invoiceAddressControl.Anchor")));
			this.m_invoiceAddressControl.AutoScroll = ((bool)(resources.GetObject("m_invoiceAddressControl.AutoScroll")));
			this.m_invoiceAddressControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_invoiceAddressControl.AutoScrollMargin")));
			this.m_invoiceAddressControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_invoiceAddressControl.AutoScrollMinSize")));
			this.m_invoiceAddressControl.BackColor = System.Drawing.SystemColors.Control;
			this.m_invoiceAddressControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_invoiceAddressControl.BackgroundImage")));
			this.m_invoiceAddressControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_invoiceAddressControl.Dock")));
			this.m_invoiceAddressControl.Enabled = ((bool)(resources.GetObject("m_invoiceAddressControl.Enabled")));
			this.m_errorProvider.SetError(this.m_invoiceAddressControl, resources.GetString("m_invoiceAddressControl.Error"));
			this.m_invoiceAddressControl.Font = ((System.Drawing.Font)(resources.GetObject("m_invoiceAddressControl.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_invoiceAddressControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_invoiceAddressControl.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_invoiceAddressControl, ((int)(resources.GetObject("m_invoiceAddressControl.IconPadding"))));
			this.m_invoiceAddressControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_invoiceAddressControl.ImeMode")));
			this.m_invoiceAddressControl.Location = ((System.Drawing.Point)(resources.GetObject("m_invoiceAddressControl.Location")));
			this.m_invoiceAddressControl.Name = "m_invoiceAddressControl";
			this.m_invoiceAddressControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_invoiceAddressControl.RightToLeft")));
			this.m_invoiceAddressControl.Size = ((System.Drawing.Size)(resources.GetObject("m_invoiceAddressControl.Size")));
			this.m_invoiceAddressControl.TabIndex = ((int)(resources.GetObject("m_invoiceAddressControl.TabIndex")));
			this.m_invoiceAddressControl.Visible = ((bool)(resources.GetObject("m_invoiceAddressControl.Visible")));
			// 
			// m_panelView
			// 
			this.m_panelView.AccessibleDescription = resources.GetString("m_panelView.AccessibleDescription");
			this.m_panelView.AccessibleName = resources.GetString("m_panelView.AccessibleName");
			this.m_panelView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelView.Anchor")));
			this.m_panelView.AutoScroll = ((bool)(resources.GetObject("m_panelView.AutoScroll")));
			this.m_panelView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelView.AutoScrollMargin")));
			this.m_panelView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelView.AutoScrollMinSize")));
			this.m_panelView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelView.BackgroundImage")));
			this.m_panelView.Controls.Add(this.m_helpLinkLabel);
			this.m_panelView.Controls.Add(this.m_comboBoxViewList);
			this.m_panelView.Controls.Add(this.m_labelView);
			this.m_panelView.Controls.Add(this.comboBox1);
			this.m_panelView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelView.Dock")));
			this.m_panelView.Enabled = ((bool)(resources.GetObject("m_panelView.Enabled")));
			this.m_errorProvider.SetError(this.m_panelView, resources.GetString("m_panelView.Error"));
			this.m_panelView.Font = ((System.Drawing.Font)(resources.GetObject("m_panelView.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_panelView, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_panelView.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_panelView, ((int)(resources.GetObject("m_panelView.IconPadding"))));
			this.m_panelView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelView.ImeMode")));
			this.m_panelView.Location = ((System.Drawing.Point)(resources.GetObject("m_panelView.Location")));
			this.m_panelView.Name = "m_panelView";
			this.m_panelView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelView.RightToLeft")));
			this.m_panelView.Size = ((System.Drawing.Size)(resources.GetObject("m_panelView.Size")));
			this.m_panelView.TabIndex = ((int)(resources.GetObject("m_panelView.TabIndex")));
			this.m_panelView.Text = resources.GetString("m_panelView.Text");
			this.m_panelView.Visible = ((bool)(resources.GetObject("m_panelView.Visible")));
			// 
			// m_helpLinkLabel
			// 
			this.m_helpLinkLabel.AccessibleDescription = resources.GetString("m_helpLinkLabel.AccessibleDescription");
			this.m_helpLinkLabel.AccessibleName = resources.GetString("m_helpLinkLabel.AccessibleName");
			this.m_helpLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_helpLinkLabel.Anchor")));
			this.m_helpLinkLabel.AutoSize = ((bool)(resources.GetObject("m_helpLinkLabel.AutoSize")));
			this.m_helpLinkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_helpLinkLabel.Dock")));
			this.m_helpLinkLabel.Enabled = ((bool)(resources.GetObject("m_helpLinkLabel.Enabled")));
			this.m_errorProvider.SetError(this.m_helpLinkLabel, resources.GetString("m_helpLinkLabel.Error"));
			this.m_helpLinkLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_helpLinkLabel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_helpLinkLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_helpLinkLabel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_helpLinkLabel, ((int)(resources.GetObject("m_helpLinkLabel.IconPadding"))));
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
			// m_comboBoxViewList
			// 
			this.m_comboBoxViewList.AccessibleDescription = resources.GetString("m_comboBoxViewList.AccessibleDescription");
			this.m_comboBoxViewList.AccessibleName = resources.GetString("m_comboBoxViewList.AccessibleName");
			this.m_comboBoxViewList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxViewList.Anchor")));
			this.m_comboBoxViewList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxViewList.BackgroundImage")));
			this.m_comboBoxViewList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxViewList.Dock")));
			this.m_comboBoxViewList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxViewList.Enabled = ((bool)(resources.GetObject("m_comboBoxViewList.Enabled")));
			this.m_errorProvider.SetError(this.m_comboBoxViewList, resources.GetString("m_comboBoxViewList.Error"));
			this.m_comboBoxViewList.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxViewList.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_comboBoxViewList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_comboBoxViewList.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_comboBoxViewList, ((int)(resources.GetObject("m_comboBoxViewList.IconPadding"))));
			this.m_comboBoxViewList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxViewList.ImeMode")));
			this.m_comboBoxViewList.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxViewList.IntegralHeight")));
			this.m_comboBoxViewList.ItemHeight = ((int)(resources.GetObject("m_comboBoxViewList.ItemHeight")));
			this.m_comboBoxViewList.Items.AddRange(new object[] {
																	resources.GetString("m_comboBoxViewList.Items"),
																	resources.GetString("m_comboBoxViewList.Items1"),
																	resources.GetString("m_comboBoxViewList.Items2")});
			this.m_comboBoxViewList.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxViewList.Location")));
			this.m_comboBoxViewList.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxViewList.MaxDropDownItems")));
			this.m_comboBoxViewList.MaxLength = ((int)(resources.GetObject("m_comboBoxViewList.MaxLength")));
			this.m_comboBoxViewList.Name = "m_comboBoxViewList";
			this.m_comboBoxViewList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxViewList.RightToLeft")));
			this.m_comboBoxViewList.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxViewList.Size")));
			this.m_comboBoxViewList.TabIndex = ((int)(resources.GetObject("m_comboBoxViewList.TabIndex")));
			this.m_comboBoxViewList.Text = resources.GetString("m_comboBoxViewList.Text");
			this.m_comboBoxViewList.Visible = ((bool)(resources.GetObject("m_comboBoxViewList.Visible")));
			this.m_comboBoxViewList.SelectedIndexChanged += new System.EventHandler(this.OnUserInfoSelectionChanged);
			// 
			// m_labelView
			// 
			this.m_labelView.AccessibleDescription = resources.GetString("m_labelView.AccessibleDescription");
			this.m_labelView.AccessibleName = resources.GetString("m_labelView.AccessibleName");
			this.m_labelView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelView.Anchor")));
			this.m_labelView.AutoSize = ((bool)(resources.GetObject("m_labelView.AutoSize")));
			this.m_labelView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelView.Dock")));
			this.m_labelView.Enabled = ((bool)(resources.GetObject("m_labelView.Enabled")));
			this.m_errorProvider.SetError(this.m_labelView, resources.GetString("m_labelView.Error"));
			this.m_labelView.Font = ((System.Drawing.Font)(resources.GetObject("m_labelView.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelView, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelView.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelView, ((int)(resources.GetObject("m_labelView.IconPadding"))));
			this.m_labelView.Image = ((System.Drawing.Image)(resources.GetObject("m_labelView.Image")));
			this.m_labelView.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelView.ImageAlign")));
			this.m_labelView.ImageIndex = ((int)(resources.GetObject("m_labelView.ImageIndex")));
			this.m_labelView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelView.ImeMode")));
			this.m_labelView.Location = ((System.Drawing.Point)(resources.GetObject("m_labelView.Location")));
			this.m_labelView.Name = "m_labelView";
			this.m_labelView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelView.RightToLeft")));
			this.m_labelView.Size = ((System.Drawing.Size)(resources.GetObject("m_labelView.Size")));
			this.m_labelView.TabIndex = ((int)(resources.GetObject("m_labelView.TabIndex")));
			this.m_labelView.Text = resources.GetString("m_labelView.Text");
			this.m_labelView.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelView.TextAlign")));
			this.m_labelView.Visible = ((bool)(resources.GetObject("m_labelView.Visible")));
			// 
			// comboBox1
			// 
			this.comboBox1.AccessibleDescription = resources.GetString("comboBox1.AccessibleDescription");
			this.comboBox1.AccessibleName = resources.GetString("comboBox1.AccessibleName");
			this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBox1.Anchor")));
			this.comboBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBox1.BackgroundImage")));
			this.comboBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBox1.Dock")));
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Enabled = ((bool)(resources.GetObject("comboBox1.Enabled")));
			this.m_errorProvider.SetError(this.comboBox1, resources.GetString("comboBox1.Error"));
			this.comboBox1.Font = ((System.Drawing.Font)(resources.GetObject("comboBox1.Font")));
			this.m_errorProvider.SetIconAlignment(this.comboBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox1.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.comboBox1, ((int)(resources.GetObject("comboBox1.IconPadding"))));
			this.comboBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBox1.ImeMode")));
			this.comboBox1.IntegralHeight = ((bool)(resources.GetObject("comboBox1.IntegralHeight")));
			this.comboBox1.ItemHeight = ((int)(resources.GetObject("comboBox1.ItemHeight")));
			this.comboBox1.Items.AddRange(new object[] {
														   resources.GetString("comboBox1.Items"),
														   resources.GetString("comboBox1.Items1"),
														   resources.GetString("comboBox1.Items2")});
			this.comboBox1.Location = ((System.Drawing.Point)(resources.GetObject("comboBox1.Location")));
			this.comboBox1.MaxDropDownItems = ((int)(resources.GetObject("comboBox1.MaxDropDownItems")));
			this.comboBox1.MaxLength = ((int)(resources.GetObject("comboBox1.MaxLength")));
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBox1.RightToLeft")));
			this.comboBox1.Size = ((System.Drawing.Size)(resources.GetObject("comboBox1.Size")));
			this.comboBox1.TabIndex = ((int)(resources.GetObject("comboBox1.TabIndex")));
			this.comboBox1.Text = resources.GetString("comboBox1.Text");
			this.comboBox1.Visible = ((bool)(resources.GetObject("comboBox1.Visible")));
			// 
			// m_tabPageEService
			// 
			this.m_tabPageEService.AccessibleDescription = resources.GetString("m_tabPageEService.AccessibleDescription");
			this.m_tabPageEService.AccessibleName = resources.GetString("m_tabPageEService.AccessibleName");
			this.m_tabPageEService.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tabPageEService.Anchor")));
			this.m_tabPageEService.AutoScroll = ((bool)(resources.GetObject("m_tabPageEService.AutoScroll")));
			this.m_tabPageEService.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_tabPageEService.AutoScrollMargin")));
			this.m_tabPageEService.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_tabPageEService.AutoScrollMinSize")));
			this.m_tabPageEService.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tabPageEService.BackgroundImage")));
			this.m_tabPageEService.Controls.Add(this.m_eServiceControl);
			this.m_tabPageEService.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tabPageEService.Dock")));
			this.m_tabPageEService.Enabled = ((bool)(resources.GetObject("m_tabPageEService.Enabled")));
			this.m_errorProvider.SetError(this.m_tabPageEService, resources.GetString("m_tabPageEService.Error"));
			this.m_tabPageEService.Font = ((System.Drawing.Font)(resources.GetObject("m_tabPageEService.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_tabPageEService, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_tabPageEService.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_tabPageEService, ((int)(resources.GetObject("m_tabPageEService.IconPadding"))));
			this.m_tabPageEService.ImageIndex = ((int)(resources.GetObject("m_tabPageEService.ImageIndex")));
			this.m_tabPageEService.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tabPageEService.ImeMode")));
			this.m_tabPageEService.Location = ((System.Drawing.Point)(resources.GetObject("m_tabPageEService.Location")));
			this.m_tabPageEService.Name = "m_tabPageEService";
			this.m_tabPageEService.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tabPageEService.RightToLeft")));
			this.m_tabPageEService.Size = ((System.Drawing.Size)(resources.GetObject("m_tabPageEService.Size")));
			this.m_tabPageEService.TabIndex = ((int)(resources.GetObject("m_tabPageEService.TabIndex")));
			this.m_tabPageEService.Text = resources.GetString("m_tabPageEService.Text");
			this.m_tabPageEService.ToolTipText = resources.GetString("m_tabPageEService.ToolTipText");
			this.m_tabPageEService.Visible = ((bool)(resources.GetObject("m_tabPageEService.Visible")));
			// 
			// m_eServiceControl
			// 
			this.m_eServiceControl.AccessibleDescription = resources.GetString("m_eServiceControl.AccessibleDescription");
			this.m_eServiceControl.AccessibleName = resources.GetString("m_eServiceControl.AccessibleName");
			this.m_eServiceControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_eServiceControl.Anchor")));
			this.m_eServiceControl.AutoScroll = ((bool)(resources.GetObject("m_eServiceControl.AutoScroll")));
			this.m_eServiceControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_eServiceControl.AutoScrollMargin")));
			this.m_eServiceControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_eServiceControl.AutoScrollMinSize")));
			this.m_eServiceControl.BackColor = System.Drawing.SystemColors.Control;
			this.m_eServiceControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_eServiceControl.BackgroundImage")));
			this.m_eServiceControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_eServiceControl.Dock")));
			this.m_eServiceControl.Enabled = ((bool)(resources.GetObject("m_eServiceControl.Enabled")));
			this.m_errorProvider.SetError(this.m_eServiceControl, resources.GetString("m_eServiceControl.Error"));
			this.m_eServiceControl.Font = ((System.Drawing.Font)(resources.GetObject("m_eServiceControl.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_eServiceControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_eServiceControl.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_eServiceControl, ((int)(resources.GetObject("m_eServiceControl.IconPadding"))));
			this.m_eServiceControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_eServiceControl.ImeMode")));
			this.m_eServiceControl.Location = ((System.Drawing.Point)(resources.GetObject("m_eServiceControl.Location")));
			this.m_eServiceControl.Name = "m_eServiceControl";
			this.m_eServiceControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_eServiceControl.RightToLeft")));
			this.m_eServiceControl.Size = ((System.Drawing.Size)(resources.GetObject("m_eServiceControl.Size")));
			this.m_eServiceControl.TabIndex = ((int)(resources.GetObject("m_eServiceControl.TabIndex")));
			this.m_eServiceControl.Visible = ((bool)(resources.GetObject("m_eServiceControl.Visible")));
			// 
			// m_tabPagePassword
			// 
			this.m_tabPagePassword.AccessibleDescription = resources.GetString("m_tabPagePassword.AccessibleDescription");
			this.m_tabPagePassword.AccessibleName = resources.GetString("m_tabPagePassword.AccessibleName");
			this.m_tabPagePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tabPagePassword.Anchor")));
			this.m_tabPagePassword.AutoScroll = ((bool)(resources.GetObject("m_tabPagePassword.AutoScroll")));
			this.m_tabPagePassword.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_tabPagePassword.AutoScrollMargin")));
			this.m_tabPagePassword.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_tabPagePassword.AutoScrollMinSize")));
			this.m_tabPagePassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tabPagePassword.BackgroundImage")));
			this.m_tabPagePassword.Controls.Add(this.m_passwordControl);
			this.m_tabPagePassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tabPagePassword.Dock")));
			this.m_tabPagePassword.Enabled = ((bool)(resources.GetObject("m_tabPagePassword.Enabled")));
			this.m_errorProvider.SetError(this.m_tabPagePassword, resources.GetString("m_tabPagePassword.Error"));
			this.m_tabPagePassword.Font = ((System.Drawing.Font)(resources.GetObject("m_tabPagePassword.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_tabPagePassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_tabPagePassword.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_tabPagePassword, ((int)(resources.GetObject("m_tabPagePassword.IconPadding"))));
			this.m_tabPagePassword.ImageIndex = ((int)(resources.GetObject("m_tabPagePassword.ImageIndex")));
			this.m_tabPagePassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tabPagePassword.ImeMode")));
			this.m_tabPagePassword.Location = ((System.Drawing.Point)(resources.GetObject("m_tabPagePassword.Location")));
			this.m_tabPagePassword.Name = "m_tabPagePassword";
			this.m_tabPagePassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tabPagePassword.RightToLeft")));
			this.m_tabPagePassword.Size = ((System.Drawing.Size)(resources.GetObject("m_tabPagePassword.Size")));
			this.m_tabPagePassword.TabIndex = ((int)(resources.GetObject("m_tabPagePassword.TabIndex")));
			this.m_tabPagePassword.Text = resources.GetString("m_tabPagePassword.Text");
			this.m_tabPagePassword.ToolTipText = resources.GetString("m_tabPagePassword.ToolTipText");
			this.m_tabPagePassword.Visible = ((bool)(resources.GetObject("m_tabPagePassword.Visible")));
			// 
			// m_passwordControl
			// 
			this.m_passwordControl.AccessibleDescription = resources.GetString("m_passwordControl.AccessibleDescription");
			this.m_passwordControl.AccessibleName = resources.GetString("m_passwordControl.AccessibleName");
			this.m_passwordControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_passwordControl.Anchor")));
			this.m_passwordControl.AutoScroll = ((bool)(resources.GetObject("m_passwordControl.AutoScroll")));
			this.m_passwordControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_passwordControl.AutoScrollMargin")));
			this.m_passwordControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_passwordControl.AutoScrollMinSize")));
			this.m_passwordControl.BackColor = System.Drawing.SystemColors.Control;
			this.m_passwordControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_passwordControl.BackgroundImage")));
			this.m_passwordControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_passwordControl.Dock")));
			this.m_passwordControl.Enabled = ((bool)(resources.GetObject("m_passwordControl.Enabled")));
			this.m_errorProvider.SetError(this.m_passwordControl, resources.GetString("m_passwordControl.Error"));
			this.m_passwordControl.Font = ((System.Drawing.Font)(resources.GetObject("m_passwordControl.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_passwordControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_passwordControl.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_passwordControl, ((int)(resources.GetObject("m_passwordControl.IconPadding"))));
			this.m_passwordControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_passwordControl.ImeMode")));
			this.m_passwordControl.Location = ((System.Drawing.Point)(resources.GetObject("m_passwordControl.Location")));
			this.m_passwordControl.Name = "m_passwordControl";
			this.m_passwordControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_passwordControl.RightToLeft")));
			this.m_passwordControl.Size = ((System.Drawing.Size)(resources.GetObject("m_passwordControl.Size")));
			this.m_passwordControl.TabIndex = ((int)(resources.GetObject("m_passwordControl.TabIndex")));
			this.m_passwordControl.Visible = ((bool)(resources.GetObject("m_passwordControl.Visible")));
			// 
			// m_tabPageTLog
			// 
			this.m_tabPageTLog.AccessibleDescription = resources.GetString("m_tabPageTLog.AccessibleDescription");
			this.m_tabPageTLog.AccessibleName = resources.GetString("m_tabPageTLog.AccessibleName");
			this.m_tabPageTLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tabPageTLog.Anchor")));
			this.m_tabPageTLog.AutoScroll = ((bool)(resources.GetObject("m_tabPageTLog.AutoScroll")));
			this.m_tabPageTLog.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_tabPageTLog.AutoScrollMargin")));
			this.m_tabPageTLog.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_tabPageTLog.AutoScrollMinSize")));
			this.m_tabPageTLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tabPageTLog.BackgroundImage")));
			this.m_tabPageTLog.Controls.Add(this.m_tabTLog);
			this.m_tabPageTLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tabPageTLog.Dock")));
			this.m_tabPageTLog.Enabled = ((bool)(resources.GetObject("m_tabPageTLog.Enabled")));
			this.m_errorProvider.SetError(this.m_tabPageTLog, resources.GetString("m_tabPageTLog.Error"));
			this.m_tabPageTLog.Font = ((System.Drawing.Font)(resources.GetObject("m_tabPageTLog.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_tabPageTLog, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_tabPageTLog.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_tabPageTLog, ((int)(resources.GetObject("m_tabPageTLog.IconPadding"))));
			this.m_tabPageTLog.ImageIndex = ((int)(resources.GetObject("m_tabPageTLog.ImageIndex")));
			this.m_tabPageTLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tabPageTLog.ImeMode")));
			this.m_tabPageTLog.Location = ((System.Drawing.Point)(resources.GetObject("m_tabPageTLog.Location")));
			this.m_tabPageTLog.Name = "m_tabPageTLog";
			this.m_tabPageTLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tabPageTLog.RightToLeft")));
			this.m_tabPageTLog.Size = ((System.Drawing.Size)(resources.GetObject("m_tabPageTLog.Size")));
			this.m_tabPageTLog.TabIndex = ((int)(resources.GetObject("m_tabPageTLog.TabIndex")));
			this.m_tabPageTLog.Text = resources.GetString("m_tabPageTLog.Text");
			this.m_tabPageTLog.ToolTipText = resources.GetString("m_tabPageTLog.ToolTipText");
			this.m_tabPageTLog.Visible = ((bool)(resources.GetObject("m_tabPageTLog.Visible")));
			// 
			// m_tabTLog
			// 
			this.m_tabTLog.AccessibleDescription = resources.GetString("m_tabTLog.AccessibleDescription");
			this.m_tabTLog.AccessibleName = resources.GetString("m_tabTLog.AccessibleName");
			this.m_tabTLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tabTLog.Anchor")));
			this.m_tabTLog.AutoScroll = ((bool)(resources.GetObject("m_tabTLog.AutoScroll")));
			this.m_tabTLog.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_tabTLog.AutoScrollMargin")));
			this.m_tabTLog.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_tabTLog.AutoScrollMinSize")));
			this.m_tabTLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tabTLog.BackgroundImage")));
			this.m_tabTLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tabTLog.Dock")));
			this.m_tabTLog.Enabled = ((bool)(resources.GetObject("m_tabTLog.Enabled")));
			this.m_errorProvider.SetError(this.m_tabTLog, resources.GetString("m_tabTLog.Error"));
			this.m_tabTLog.Font = ((System.Drawing.Font)(resources.GetObject("m_tabTLog.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_tabTLog, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_tabTLog.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_tabTLog, ((int)(resources.GetObject("m_tabTLog.IconPadding"))));
			this.m_tabTLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tabTLog.ImeMode")));
			this.m_tabTLog.Location = ((System.Drawing.Point)(resources.GetObject("m_tabTLog.Location")));
			this.m_tabTLog.Name = "m_tabTLog";
			this.m_tabTLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tabTLog.RightToLeft")));
			this.m_tabTLog.Size = ((System.Drawing.Size)(resources.GetObject("m_tabTLog.Size")));
			this.m_tabTLog.TabIndex = ((int)(resources.GetObject("m_tabTLog.TabIndex")));
			this.m_tabTLog.Visible = ((bool)(resources.GetObject("m_tabTLog.Visible")));
			// 
			// m_tabPageClock
			// 
			this.m_tabPageClock.AccessibleDescription = resources.GetString("m_tabPageClock.AccessibleDescription");
			this.m_tabPageClock.AccessibleName = resources.GetString("m_tabPageClock.AccessibleName");
			this.m_tabPageClock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tabPageClock.Anchor")));
			this.m_tabPageClock.AutoScroll = ((bool)(resources.GetObject("m_tabPageClock.AutoScroll")));
			this.m_tabPageClock.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_tabPageClock.AutoScrollMargin")));
			this.m_tabPageClock.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_tabPageClock.AutoScrollMinSize")));
			this.m_tabPageClock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tabPageClock.BackgroundImage")));
			this.m_tabPageClock.Controls.Add(this.m_clockControl);
			this.m_tabPageClock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tabPageClock.Dock")));
			this.m_tabPageClock.Enabled = ((bool)(resources.GetObject("m_tabPageClock.Enabled")));
			this.m_errorProvider.SetError(this.m_tabPageClock, resources.GetString("m_tabPageClock.Error"));
			this.m_tabPageClock.Font = ((System.Drawing.Font)(resources.GetObject("m_tabPageClock.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_tabPageClock, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_tabPageClock.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_tabPageClock, ((int)(resources.GetObject("m_tabPageClock.IconPadding"))));
			this.m_tabPageClock.ImageIndex = ((int)(resources.GetObject("m_tabPageClock.ImageIndex")));
			this.m_tabPageClock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tabPageClock.ImeMode")));
			this.m_tabPageClock.Location = ((System.Drawing.Point)(resources.GetObject("m_tabPageClock.Location")));
			this.m_tabPageClock.Name = "m_tabPageClock";
			this.m_tabPageClock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tabPageClock.RightToLeft")));
			this.m_tabPageClock.Size = ((System.Drawing.Size)(resources.GetObject("m_tabPageClock.Size")));
			this.m_tabPageClock.TabIndex = ((int)(resources.GetObject("m_tabPageClock.TabIndex")));
			this.m_tabPageClock.Text = resources.GetString("m_tabPageClock.Text");
			this.m_tabPageClock.ToolTipText = resources.GetString("m_tabPageClock.ToolTipText");
			this.m_tabPageClock.Visible = ((bool)(resources.GetObject("m_tabPageClock.Visible")));
			// 
			// m_clockControl
			// 
			this.m_clockControl.AccessibleDescription = resources.GetString("m_clockControl.AccessibleDescription");
			this.m_clockControl.AccessibleName = resources.GetString("m_clockControl.AccessibleName");
			this.m_clockControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_clockControl.Anchor")));
			this.m_clockControl.AutoScroll = ((bool)(resources.GetObject("m_clockControl.AutoScroll")));
			this.m_clockControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_clockControl.AutoScrollMargin")));
			this.m_clockControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_clockControl.AutoScrollMinSize")));
			this.m_clockControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_clockControl.BackgroundImage")));
			this.m_clockControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_clockControl.Dock")));
			this.m_clockControl.Enabled = ((bool)(resources.GetObject("m_clockControl.Enabled")));
			this.m_errorProvider.SetError(this.m_clockControl, resources.GetString("m_clockControl.Error"));
			this.m_clockControl.Font = ((System.Drawing.Font)(resources.GetObject("m_clockControl.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_clockControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_clockControl.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_clockControl, ((int)(resources.GetObject("m_clockControl.IconPadding"))));
			this.m_clockControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_clockControl.ImeMode")));
			this.m_clockControl.Location = ((System.Drawing.Point)(resources.GetObject("m_clockControl.Location")));
			this.m_clockControl.Name = "m_clockControl";
			this.m_clockControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_clockControl.RightToLeft")));
			this.m_clockControl.Size = ((System.Drawing.Size)(resources.GetObject("m_clockControl.Size")));
			this.m_clockControl.TabIndex = ((int)(resources.GetObject("m_clockControl.TabIndex")));
			this.m_clockControl.Visible = ((bool)(resources.GetObject("m_clockControl.Visible")));
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.ContainerControl = this;
			this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
			// 
			// m_imageListStatus
			// 
			this.m_imageListStatus.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_imageListStatus.ImageSize")));
			this.m_imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageListStatus.ImageStream")));
			this.m_imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// PenSettings
			// 
			this.AcceptButton = this.m_buttonOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_panelContent);
			this.Controls.Add(this.m_panelPenInfo);
			this.Controls.Add(this.m_panelFooter);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PenSettings";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnControlPanelLoad);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
			this.m_panelFooter.ResumeLayout(false);
			this.m_panelPenInfo.ResumeLayout(false);
			this.m_groupBoxStatus.ResumeLayout(false);
			this.m_panelContent.ResumeLayout(false);
			this.m_tabControlConfig.ResumeLayout(false);
			this.m_tabPageDownload.ResumeLayout(false);
			this.m_tabPageBluetooth.ResumeLayout(false);
			this.m_tabPageUserInfo.ResumeLayout(false);
			this.m_panelUserInfo.ResumeLayout(false);
			this.m_panelView.ResumeLayout(false);
			this.m_tabPageEService.ResumeLayout(false);
			this.m_tabPagePassword.ResumeLayout(false);
			this.m_tabPageTLog.ResumeLayout(false);
			this.m_tabPageClock.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
