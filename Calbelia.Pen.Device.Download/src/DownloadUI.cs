/*
 * Drives a dialog that downloads a pen device's outbox items and local pages through an
 * ISynchronization and shows the progress. The constructor takes a sponsor reference on the
 * synchronization, builds the controls, and registers handlers with EventReceiver on the engine,
 * the synchronization and the pen. It then reads the pending counts that size the progress bar,
 * and for NoAnswer it starts at once. The synchronization's stage events then move one shared
 * label and one bar through three bands in turn: outbox items, local copy and page processing.
 * Dispose drops every handler this dialog owns and releases the synchronization once, guarded by a
 * flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Calbelia.Diagnostics.Log;
using Calbelia.Runtime.Remoting;
using Calbelia.Windows.Forms;

using Calbelia.Pen.Device;
using Calbelia.Pen;
//---------------------------------------------------------------
namespace Calbelia.Pen.Device.Download
{
	/// <summary>
	/// Description résumée de DownloadUI.
	/// </summary>
	internal partial class DownloadUI : Calbelia.Pen.IoDialog
	{
		#region Constant
		/// <summary>
		/// Progress weights in bar units: 4 per outbox item, 4 per local page, and a copy band of
		/// pages * 4 / 5.
		/// </summary>
		private const int MaximumProgressionFactor = 4;
		/// <summary>
		/// Every Value and Maximum computation below uses these three weights, so changing one
		/// moves all band boundaries together. The copy band is an integer quotient and is zero for
		/// zero or one page.
		/// </summary>
		private const int ITEM_PROCESS_SPEED		= 4;
		private const int LOCAL_PAGE_PROCESS_SPEED	= 4;
		private const int LOCAL_COPY_FACTOR			= 5;
		#endregion Constant

		#region Field
		private System.Windows.Forms.PictureBox m_pictureboxLogo;
		private System.Windows.Forms.Panel m_panelContent;
		private System.Windows.Forms.ErrorProvider m_errorProvider;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.ProgressBar m_progressBarTransaction;
		private System.Windows.Forms.LinkLabel m_linkLabelOutboxItems;
		private System.Windows.Forms.Button m_buttonStart;
		private System.Windows.Forms.GroupBox m_groupboxOwnerInfo;
		private System.Windows.Forms.TextBox m_textBoxOwnerInfo;
		private Calbelia.Pen.FramedControl m_controlArtwork;
		private System.Windows.Forms.Button m_buttonClose;
		private System.Windows.Forms.LinkLabel m_linkLabelInfo;
		private System.Windows.Forms.GroupBox m_groupBoxDownloadStatus;
		private System.Windows.Forms.Panel panelOption;
		private System.Windows.Forms.Panel panelDownloadStatus;
		private System.Windows.Forms.Label labelProgression;
		private System.Windows.Forms.PictureBox pictureBoxDownloadStatus;
		private System.Windows.Forms.PictureBox pictureBoxIo;
		private System.Windows.Forms.CheckBox m_checkBoxSilentDownload;
		private System.Windows.Forms.Label labelSilentDownload;
		private System.ComponentModel.IContainer components;

		[NonSerialized]
		private static Log Log = new Log();
		/// <summary>
		/// Set once in the constructor and never replaced. Pen, the engine, Start and the event
		/// subscriptions all reach the device through it, and Dispose releases it.
		/// </summary>
		private ISynchronization	m_deviceSynch		= null;
		/// <summary>
		/// Width of the copy band in bar units, recomputed whenever the page count is read. The
		/// copy and page handlers add it as an offset past the outbox band.
		/// </summary>
		private int					m_localCopyDuration	= 0;
		/// <summary>
		/// Total strokes announced by LocalCopyStarted. It is the divisor in
		/// OnSynchLocalCopyProgress, so that event must come before any copy progress.
		/// </summary>
		private int					m_localStrokeCount	= 0;
		private int					m_localPageCount	= 0;
		/// <summary>
		/// Pages finished so far in the current page phase. SubscribersStarted resets it and each
		/// PageCompleted raises it by one.
		/// </summary>
		private int					m_localPageReceived	= 0;
		private int					m_outboxItemCount	= 0;
		/// <summary>
		/// Items finished in the current outbox pass, taken directly from the Progress value of
		/// each progress event.
		/// </summary>
		private int					m_outboxItemProcessed	= 0;
		/// <summary>
		/// Keeps the synchronization from being released more than once when Dispose runs again,
		/// for example after InitData has already disposed the dialog.
		/// </summary>
		private bool				m_synchReleased		= false;
		#endregion Field

		#region Delegation
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			Log.MethodEntry(disposing);
			// Drops every handler registered with this dialog as owner before the controls below
			// are disposed.
			EventReceiver.Close(this);
			//--------------------------------------------------------------
			if(disposing)
			{
				if(components != null) 
				{
					components.Dispose();
				}
			}
			//--------------------------------------------------------------
			if(!m_synchReleased)
			{
				// The flag is set before Release is called, so a later Dispose does not attempt a
				// Release that threw.
				m_synchReleased	= true;
				m_deviceSynch.Release();
				// Releases the sponsor reference taken in the constructor, after the synchronization
				// itself is released.
				ClientSponsor.Release(m_deviceSynch);
			}
			//--------------------------------------------------------------
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DownloadUI));
            this.m_pictureboxLogo = new System.Windows.Forms.PictureBox();
            this.m_panelContent = new System.Windows.Forms.Panel();
            this.panelOption = new System.Windows.Forms.Panel();
            this.m_checkBoxSilentDownload = new System.Windows.Forms.CheckBox();
            this.m_controlArtwork = new Calbelia.Pen.FramedControl();
            this.m_groupBoxDownloadStatus = new System.Windows.Forms.GroupBox();
            this.panelDownloadStatus = new System.Windows.Forms.Panel();
            this.labelProgression = new System.Windows.Forms.Label();
            this.pictureBoxDownloadStatus = new System.Windows.Forms.PictureBox();
            this.m_progressBarTransaction = new System.Windows.Forms.ProgressBar();
            this.m_linkLabelOutboxItems = new System.Windows.Forms.LinkLabel();
            this.m_groupboxOwnerInfo = new System.Windows.Forms.GroupBox();
            this.m_textBoxOwnerInfo = new System.Windows.Forms.TextBox();
            this.m_linkLabelInfo = new System.Windows.Forms.LinkLabel();
            this.m_buttonStart = new System.Windows.Forms.Button();
            this.m_buttonClose = new System.Windows.Forms.Button();
            this.pictureBoxIo = new System.Windows.Forms.PictureBox();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.labelSilentDownload = new System.Windows.Forms.Label();
            this.m_panelContent.SuspendLayout();
            this.panelOption.SuspendLayout();
            this.m_controlArtwork.SuspendLayout();
            this.m_groupBoxDownloadStatus.SuspendLayout();
            this.panelDownloadStatus.SuspendLayout();
            this.m_groupboxOwnerInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pictureboxLogo
            // 
            this.m_pictureboxLogo.AccessibleDescription = resources.GetString("m_pictureboxLogo.AccessibleDescription");
            this.m_pictureboxLogo.AccessibleName = resources.GetString("m_pictureboxLogo.AccessibleName");
            this.m_pictureboxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pictureboxLogo.Anchor")));
            this.m_pictureboxLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pictureboxLogo.BackgroundImage")));
            this.m_pictureboxLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pictureboxLogo.Dock")));
            this.m_pictureboxLogo.Enabled = ((bool)(resources.GetObject("m_pictureboxLogo.Enabled")));
            this.m_errorProvider.SetError(this.m_pictureboxLogo, resources.GetString("m_pictureboxLogo.Error"));
            this.m_pictureboxLogo.Font = ((System.Drawing.Font)(resources.GetObject("m_pictureboxLogo.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_pictureboxLogo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_pictureboxLogo.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_pictureboxLogo, ((int)(resources.GetObject("m_pictureboxLogo.IconPadding"))));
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
            this.m_toolTip.SetToolTip(this.m_pictureboxLogo, resources.GetString("m_pictureboxLogo.ToolTip"));
            this.m_pictureboxLogo.Visible = ((bool)(resources.GetObject("m_pictureboxLogo.Visible")));
            // 
            // m_panelContent
            // 
            this.m_panelContent.AccessibleDescription = resources.GetString("m_panelContent.AccessibleDescription");
            this.m_panelContent.AccessibleName = resources.GetString("m_panelContent.AccessibleName");
            this.m_panelContent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelContent.Anchor")));
            this.m_panelContent.AutoScroll = ((bool)(resources.GetObject("m_panelContent.AutoScroll")));
            this.m_panelContent.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelContent.AutoScrollMargin")));
            this.m_panelContent.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelContent.AutoScrollMinSize")));
            this.m_panelContent.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
            this.m_panelContent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelContent.BackgroundImage")));
            this.m_panelContent.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.panelOption,
                                                                                          this.m_controlArtwork,
                                                                                          this.m_buttonStart,
                                                                                          this.m_buttonClose});
            this.m_panelContent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelContent.Dock")));
            this.m_panelContent.DockPadding.Left = 6;
            this.m_panelContent.DockPadding.Right = 6;
            this.m_panelContent.DockPadding.Top = 6;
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
            this.m_toolTip.SetToolTip(this.m_panelContent, resources.GetString("m_panelContent.ToolTip"));
            this.m_panelContent.Visible = ((bool)(resources.GetObject("m_panelContent.Visible")));
            // 
            // panelOption
            // 
            this.panelOption.AccessibleDescription = resources.GetString("panelOption.AccessibleDescription");
            this.panelOption.AccessibleName = resources.GetString("panelOption.AccessibleName");
            this.panelOption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelOption.Anchor")));
            this.panelOption.AutoScroll = ((bool)(resources.GetObject("panelOption.AutoScroll")));
            this.panelOption.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelOption.AutoScrollMargin")));
            this.panelOption.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelOption.AutoScrollMinSize")));
            this.panelOption.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelOption.BackgroundImage")));
            this.panelOption.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.labelSilentDownload,
                                                                                      this.m_checkBoxSilentDownload});
            this.panelOption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelOption.Dock")));
            this.panelOption.DockPadding.All = 6;
            this.panelOption.Enabled = ((bool)(resources.GetObject("panelOption.Enabled")));
            this.m_errorProvider.SetError(this.panelOption, resources.GetString("panelOption.Error"));
            this.panelOption.Font = ((System.Drawing.Font)(resources.GetObject("panelOption.Font")));
            this.m_errorProvider.SetIconAlignment(this.panelOption, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelOption.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.panelOption, ((int)(resources.GetObject("panelOption.IconPadding"))));
            this.panelOption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelOption.ImeMode")));
            this.panelOption.Location = ((System.Drawing.Point)(resources.GetObject("panelOption.Location")));
            this.panelOption.Name = "panelOption";
            this.panelOption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelOption.RightToLeft")));
            this.panelOption.Size = ((System.Drawing.Size)(resources.GetObject("panelOption.Size")));
            this.panelOption.TabIndex = ((int)(resources.GetObject("panelOption.TabIndex")));
            this.panelOption.Text = resources.GetString("panelOption.Text");
            this.m_toolTip.SetToolTip(this.panelOption, resources.GetString("panelOption.ToolTip"));
            this.panelOption.Visible = ((bool)(resources.GetObject("panelOption.Visible")));
            // 
            // m_checkBoxSilentDownload
            // 
            this.m_checkBoxSilentDownload.AccessibleDescription = resources.GetString("m_checkBoxSilentDownload.AccessibleDescription");
            this.m_checkBoxSilentDownload.AccessibleName = resources.GetString("m_checkBoxSilentDownload.AccessibleName");
            this.m_checkBoxSilentDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxSilentDownload.Anchor")));
            this.m_checkBoxSilentDownload.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxSilentDownload.Appearance")));
            this.m_checkBoxSilentDownload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxSilentDownload.BackgroundImage")));
            this.m_checkBoxSilentDownload.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxSilentDownload.CheckAlign")));
            this.m_checkBoxSilentDownload.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxSilentDownload.Dock")));
            this.m_checkBoxSilentDownload.Enabled = ((bool)(resources.GetObject("m_checkBoxSilentDownload.Enabled")));
            this.m_errorProvider.SetError(this.m_checkBoxSilentDownload, resources.GetString("m_checkBoxSilentDownload.Error"));
            this.m_checkBoxSilentDownload.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxSilentDownload.FlatStyle")));
            this.m_checkBoxSilentDownload.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxSilentDownload.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_checkBoxSilentDownload, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxSilentDownload.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_checkBoxSilentDownload, ((int)(resources.GetObject("m_checkBoxSilentDownload.IconPadding"))));
            this.m_checkBoxSilentDownload.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxSilentDownload.Image")));
            this.m_checkBoxSilentDownload.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxSilentDownload.ImageAlign")));
            this.m_checkBoxSilentDownload.ImageIndex = ((int)(resources.GetObject("m_checkBoxSilentDownload.ImageIndex")));
            this.m_checkBoxSilentDownload.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxSilentDownload.ImeMode")));
            this.m_checkBoxSilentDownload.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxSilentDownload.Location")));
            this.m_checkBoxSilentDownload.Name = "m_checkBoxSilentDownload";
            this.m_checkBoxSilentDownload.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxSilentDownload.RightToLeft")));
            this.m_checkBoxSilentDownload.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxSilentDownload.Size")));
            this.m_checkBoxSilentDownload.TabIndex = ((int)(resources.GetObject("m_checkBoxSilentDownload.TabIndex")));
            this.m_checkBoxSilentDownload.Text = resources.GetString("m_checkBoxSilentDownload.Text");
            this.m_checkBoxSilentDownload.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxSilentDownload.TextAlign")));
            this.m_toolTip.SetToolTip(this.m_checkBoxSilentDownload, resources.GetString("m_checkBoxSilentDownload.ToolTip"));
            this.m_checkBoxSilentDownload.Visible = ((bool)(resources.GetObject("m_checkBoxSilentDownload.Visible")));
            this.m_checkBoxSilentDownload.Click += new System.EventHandler(this.OnSilentDownloadClick);
            // 
            // m_controlArtwork
            // 
            this.m_controlArtwork.AccessibleDescription = resources.GetString("m_controlArtwork.AccessibleDescription");
            this.m_controlArtwork.AccessibleName = resources.GetString("m_controlArtwork.AccessibleName");
            this.m_controlArtwork.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_controlArtwork.Anchor")));
            this.m_controlArtwork.AutoScroll = ((bool)(resources.GetObject("m_controlArtwork.AutoScroll")));
            this.m_controlArtwork.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_controlArtwork.AutoScrollMargin")));
            this.m_controlArtwork.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_controlArtwork.AutoScrollMinSize")));
            this.m_controlArtwork.BackColor = System.Drawing.Color.SteelBlue;
            this.m_controlArtwork.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_controlArtwork.BackgroundImage")));
            this.m_controlArtwork.Button11Visible = false;
            this.m_controlArtwork.Button12Visible = false;
            this.m_controlArtwork.Button13Visible = false;
            this.m_controlArtwork.Button21Visible = false;
            this.m_controlArtwork.Button22Visible = false;
            this.m_controlArtwork.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.m_groupBoxDownloadStatus,
                                                                                           this.m_groupboxOwnerInfo});
            this.m_controlArtwork.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_controlArtwork.Dock")));
            this.m_controlArtwork.DockPadding.Bottom = 7;
            this.m_controlArtwork.DockPadding.Left = 7;
            this.m_controlArtwork.DockPadding.Right = 7;
            this.m_controlArtwork.DockPadding.Top = 30;
            this.m_controlArtwork.Enabled = ((bool)(resources.GetObject("m_controlArtwork.Enabled")));
            this.m_errorProvider.SetError(this.m_controlArtwork, resources.GetString("m_controlArtwork.Error"));
            this.m_controlArtwork.Font = ((System.Drawing.Font)(resources.GetObject("m_controlArtwork.Font")));
            this.m_controlArtwork.GroupButton1Visible = false;
            this.m_controlArtwork.GroupButton2Visible = false;
            this.m_controlArtwork.Icon = null;
            this.m_errorProvider.SetIconAlignment(this.m_controlArtwork, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_controlArtwork.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_controlArtwork, ((int)(resources.GetObject("m_controlArtwork.IconPadding"))));
            this.m_controlArtwork.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_controlArtwork.ImeMode")));
            this.m_controlArtwork.Location = ((System.Drawing.Point)(resources.GetObject("m_controlArtwork.Location")));
            this.m_controlArtwork.Name = "m_controlArtwork";
            this.m_controlArtwork.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_controlArtwork.RightToLeft")));
            this.m_controlArtwork.Size = ((System.Drawing.Size)(resources.GetObject("m_controlArtwork.Size")));
            this.m_controlArtwork.TabIndex = ((int)(resources.GetObject("m_controlArtwork.TabIndex")));
            this.m_controlArtwork.Title = "";
            this.m_controlArtwork.TitleFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_toolTip.SetToolTip(this.m_controlArtwork, resources.GetString("m_controlArtwork.ToolTip"));
            this.m_controlArtwork.Visible = ((bool)(resources.GetObject("m_controlArtwork.Visible")));
            // 
            // m_groupBoxDownloadStatus
            // 
            this.m_groupBoxDownloadStatus.AccessibleDescription = resources.GetString("m_groupBoxDownloadStatus.AccessibleDescription");
            this.m_groupBoxDownloadStatus.AccessibleName = resources.GetString("m_groupBoxDownloadStatus.AccessibleName");
            this.m_groupBoxDownloadStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxDownloadStatus.Anchor")));
            this.m_groupBoxDownloadStatus.BackColor = System.Drawing.Color.White;
            this.m_groupBoxDownloadStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxDownloadStatus.BackgroundImage")));
            this.m_groupBoxDownloadStatus.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                   this.panelDownloadStatus});
            this.m_groupBoxDownloadStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxDownloadStatus.Dock")));
            this.m_groupBoxDownloadStatus.Enabled = ((bool)(resources.GetObject("m_groupBoxDownloadStatus.Enabled")));
            this.m_errorProvider.SetError(this.m_groupBoxDownloadStatus, resources.GetString("m_groupBoxDownloadStatus.Error"));
            this.m_groupBoxDownloadStatus.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxDownloadStatus.Font")));
            this.m_groupBoxDownloadStatus.ForeColor = System.Drawing.Color.Black;
            this.m_errorProvider.SetIconAlignment(this.m_groupBoxDownloadStatus, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupBoxDownloadStatus.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_groupBoxDownloadStatus, ((int)(resources.GetObject("m_groupBoxDownloadStatus.IconPadding"))));
            this.m_groupBoxDownloadStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxDownloadStatus.ImeMode")));
            this.m_groupBoxDownloadStatus.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxDownloadStatus.Location")));
            this.m_groupBoxDownloadStatus.Name = "m_groupBoxDownloadStatus";
            this.m_groupBoxDownloadStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxDownloadStatus.RightToLeft")));
            this.m_groupBoxDownloadStatus.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxDownloadStatus.Size")));
            this.m_groupBoxDownloadStatus.TabIndex = ((int)(resources.GetObject("m_groupBoxDownloadStatus.TabIndex")));
            this.m_groupBoxDownloadStatus.TabStop = false;
            this.m_groupBoxDownloadStatus.Text = resources.GetString("m_groupBoxDownloadStatus.Text");
            this.m_toolTip.SetToolTip(this.m_groupBoxDownloadStatus, resources.GetString("m_groupBoxDownloadStatus.ToolTip"));
            this.m_groupBoxDownloadStatus.Visible = ((bool)(resources.GetObject("m_groupBoxDownloadStatus.Visible")));
            // 
            // panelDownloadStatus
            // 
            this.panelDownloadStatus.AccessibleDescription = resources.GetString("panelDownloadStatus.AccessibleDescription");
            this.panelDownloadStatus.AccessibleName = resources.GetString("panelDownloadStatus.AccessibleName");
            this.panelDownloadStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelDownloadStatus.Anchor")));
            this.panelDownloadStatus.AutoScroll = ((bool)(resources.GetObject("panelDownloadStatus.AutoScroll")));
            this.panelDownloadStatus.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelDownloadStatus.AutoScrollMargin")));
            this.panelDownloadStatus.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelDownloadStatus.AutoScrollMinSize")));
            this.panelDownloadStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDownloadStatus.BackgroundImage")));
            this.panelDownloadStatus.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                              this.labelProgression,
                                                                                              this.pictureBoxDownloadStatus,
                                                                                              this.m_progressBarTransaction,
                                                                                              this.m_linkLabelOutboxItems});
            this.panelDownloadStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelDownloadStatus.Dock")));
            this.panelDownloadStatus.DockPadding.Bottom = 6;
            this.panelDownloadStatus.DockPadding.Left = 6;
            this.panelDownloadStatus.DockPadding.Right = 6;
            this.panelDownloadStatus.Enabled = ((bool)(resources.GetObject("panelDownloadStatus.Enabled")));
            this.m_errorProvider.SetError(this.panelDownloadStatus, resources.GetString("panelDownloadStatus.Error"));
            this.panelDownloadStatus.Font = ((System.Drawing.Font)(resources.GetObject("panelDownloadStatus.Font")));
            this.panelDownloadStatus.ForeColor = System.Drawing.Color.Black;
            this.m_errorProvider.SetIconAlignment(this.panelDownloadStatus, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelDownloadStatus.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.panelDownloadStatus, ((int)(resources.GetObject("panelDownloadStatus.IconPadding"))));
            this.panelDownloadStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelDownloadStatus.ImeMode")));
            this.panelDownloadStatus.Location = ((System.Drawing.Point)(resources.GetObject("panelDownloadStatus.Location")));
            this.panelDownloadStatus.Name = "panelDownloadStatus";
            this.panelDownloadStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelDownloadStatus.RightToLeft")));
            this.panelDownloadStatus.Size = ((System.Drawing.Size)(resources.GetObject("panelDownloadStatus.Size")));
            this.panelDownloadStatus.TabIndex = ((int)(resources.GetObject("panelDownloadStatus.TabIndex")));
            this.panelDownloadStatus.Text = resources.GetString("panelDownloadStatus.Text");
            this.m_toolTip.SetToolTip(this.panelDownloadStatus, resources.GetString("panelDownloadStatus.ToolTip"));
            this.panelDownloadStatus.Visible = ((bool)(resources.GetObject("panelDownloadStatus.Visible")));
            // 
            // labelProgression
            // 
            this.labelProgression.AccessibleDescription = resources.GetString("labelProgression.AccessibleDescription");
            this.labelProgression.AccessibleName = resources.GetString("labelProgression.AccessibleName");
            this.labelProgression.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelProgression.Anchor")));
            this.labelProgression.AutoSize = ((bool)(resources.GetObject("labelProgression.AutoSize")));
            this.labelProgression.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelProgression.Dock")));
            this.labelProgression.Enabled = ((bool)(resources.GetObject("labelProgression.Enabled")));
            this.m_errorProvider.SetError(this.labelProgression, resources.GetString("labelProgression.Error"));
            this.labelProgression.Font = ((System.Drawing.Font)(resources.GetObject("labelProgression.Font")));
            this.m_errorProvider.SetIconAlignment(this.labelProgression, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelProgression.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.labelProgression, ((int)(resources.GetObject("labelProgression.IconPadding"))));
            this.labelProgression.Image = ((System.Drawing.Image)(resources.GetObject("labelProgression.Image")));
            this.labelProgression.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelProgression.ImageAlign")));
            this.labelProgression.ImageIndex = ((int)(resources.GetObject("labelProgression.ImageIndex")));
            this.labelProgression.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelProgression.ImeMode")));
            this.labelProgression.Location = ((System.Drawing.Point)(resources.GetObject("labelProgression.Location")));
            this.labelProgression.Name = "labelProgression";
            this.labelProgression.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelProgression.RightToLeft")));
            this.labelProgression.Size = ((System.Drawing.Size)(resources.GetObject("labelProgression.Size")));
            this.labelProgression.TabIndex = ((int)(resources.GetObject("labelProgression.TabIndex")));
            this.labelProgression.Text = resources.GetString("labelProgression.Text");
            this.labelProgression.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelProgression.TextAlign")));
            this.m_toolTip.SetToolTip(this.labelProgression, resources.GetString("labelProgression.ToolTip"));
            this.labelProgression.Visible = ((bool)(resources.GetObject("labelProgression.Visible")));
            // 
            // pictureBoxDownloadStatus
            // 
            this.pictureBoxDownloadStatus.AccessibleDescription = resources.GetString("pictureBoxDownloadStatus.AccessibleDescription");
            this.pictureBoxDownloadStatus.AccessibleName = resources.GetString("pictureBoxDownloadStatus.AccessibleName");
            this.pictureBoxDownloadStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxDownloadStatus.Anchor")));
            this.pictureBoxDownloadStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxDownloadStatus.BackgroundImage")));
            this.pictureBoxDownloadStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxDownloadStatus.Dock")));
            this.pictureBoxDownloadStatus.Enabled = ((bool)(resources.GetObject("pictureBoxDownloadStatus.Enabled")));
            this.m_errorProvider.SetError(this.pictureBoxDownloadStatus, resources.GetString("pictureBoxDownloadStatus.Error"));
            this.pictureBoxDownloadStatus.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxDownloadStatus.Font")));
            this.m_errorProvider.SetIconAlignment(this.pictureBoxDownloadStatus, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBoxDownloadStatus.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.pictureBoxDownloadStatus, ((int)(resources.GetObject("pictureBoxDownloadStatus.IconPadding"))));
            this.pictureBoxDownloadStatus.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDownloadStatus.Image")));
            this.pictureBoxDownloadStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxDownloadStatus.ImeMode")));
            this.pictureBoxDownloadStatus.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxDownloadStatus.Location")));
            this.pictureBoxDownloadStatus.Name = "pictureBoxDownloadStatus";
            this.pictureBoxDownloadStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxDownloadStatus.RightToLeft")));
            this.pictureBoxDownloadStatus.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxDownloadStatus.Size")));
            this.pictureBoxDownloadStatus.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxDownloadStatus.SizeMode")));
            this.pictureBoxDownloadStatus.TabIndex = ((int)(resources.GetObject("pictureBoxDownloadStatus.TabIndex")));
            this.pictureBoxDownloadStatus.TabStop = false;
            this.pictureBoxDownloadStatus.Text = resources.GetString("pictureBoxDownloadStatus.Text");
            this.m_toolTip.SetToolTip(this.pictureBoxDownloadStatus, resources.GetString("pictureBoxDownloadStatus.ToolTip"));
            this.pictureBoxDownloadStatus.Visible = ((bool)(resources.GetObject("pictureBoxDownloadStatus.Visible")));
            // 
            // m_progressBarTransaction
            // 
            this.m_progressBarTransaction.AccessibleDescription = resources.GetString("m_progressBarTransaction.AccessibleDescription");
            this.m_progressBarTransaction.AccessibleName = resources.GetString("m_progressBarTransaction.AccessibleName");
            this.m_progressBarTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_progressBarTransaction.Anchor")));
            this.m_progressBarTransaction.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_progressBarTransaction.BackgroundImage")));
            this.m_progressBarTransaction.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_progressBarTransaction.Dock")));
            this.m_progressBarTransaction.Enabled = ((bool)(resources.GetObject("m_progressBarTransaction.Enabled")));
            this.m_errorProvider.SetError(this.m_progressBarTransaction, resources.GetString("m_progressBarTransaction.Error"));
            this.m_progressBarTransaction.Font = ((System.Drawing.Font)(resources.GetObject("m_progressBarTransaction.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_progressBarTransaction, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_progressBarTransaction.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_progressBarTransaction, ((int)(resources.GetObject("m_progressBarTransaction.IconPadding"))));
            this.m_progressBarTransaction.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_progressBarTransaction.ImeMode")));
            this.m_progressBarTransaction.Location = ((System.Drawing.Point)(resources.GetObject("m_progressBarTransaction.Location")));
            this.m_progressBarTransaction.Name = "m_progressBarTransaction";
            this.m_progressBarTransaction.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_progressBarTransaction.RightToLeft")));
            this.m_progressBarTransaction.Size = ((System.Drawing.Size)(resources.GetObject("m_progressBarTransaction.Size")));
            this.m_progressBarTransaction.TabIndex = ((int)(resources.GetObject("m_progressBarTransaction.TabIndex")));
            this.m_progressBarTransaction.Text = resources.GetString("m_progressBarTransaction.Text");
            this.m_toolTip.SetToolTip(this.m_progressBarTransaction, resources.GetString("m_progressBarTransaction.ToolTip"));
            this.m_progressBarTransaction.Visible = ((bool)(resources.GetObject("m_progressBarTransaction.Visible")));
            // 
            // m_linkLabelOutboxItems
            // 
            this.m_linkLabelOutboxItems.AccessibleDescription = resources.GetString("m_linkLabelOutboxItems.AccessibleDescription");
            this.m_linkLabelOutboxItems.AccessibleName = resources.GetString("m_linkLabelOutboxItems.AccessibleName");
            this.m_linkLabelOutboxItems.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_linkLabelOutboxItems.Anchor")));
            this.m_linkLabelOutboxItems.AutoSize = ((bool)(resources.GetObject("m_linkLabelOutboxItems.AutoSize")));
            this.m_linkLabelOutboxItems.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_linkLabelOutboxItems.Dock")));
            this.m_linkLabelOutboxItems.Enabled = ((bool)(resources.GetObject("m_linkLabelOutboxItems.Enabled")));
            this.m_errorProvider.SetError(this.m_linkLabelOutboxItems, resources.GetString("m_linkLabelOutboxItems.Error"));
            this.m_linkLabelOutboxItems.Font = ((System.Drawing.Font)(resources.GetObject("m_linkLabelOutboxItems.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_linkLabelOutboxItems, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_linkLabelOutboxItems.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_linkLabelOutboxItems, ((int)(resources.GetObject("m_linkLabelOutboxItems.IconPadding"))));
            this.m_linkLabelOutboxItems.Image = ((System.Drawing.Image)(resources.GetObject("m_linkLabelOutboxItems.Image")));
            this.m_linkLabelOutboxItems.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelOutboxItems.ImageAlign")));
            this.m_linkLabelOutboxItems.ImageIndex = ((int)(resources.GetObject("m_linkLabelOutboxItems.ImageIndex")));
            this.m_linkLabelOutboxItems.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_linkLabelOutboxItems.ImeMode")));
            this.m_linkLabelOutboxItems.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_linkLabelOutboxItems.LinkArea")));
            this.m_linkLabelOutboxItems.LinkColor = System.Drawing.Color.Blue;
            this.m_linkLabelOutboxItems.Location = ((System.Drawing.Point)(resources.GetObject("m_linkLabelOutboxItems.Location")));
            this.m_linkLabelOutboxItems.Name = "m_linkLabelOutboxItems";
            this.m_linkLabelOutboxItems.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_linkLabelOutboxItems.RightToLeft")));
            this.m_linkLabelOutboxItems.Size = ((System.Drawing.Size)(resources.GetObject("m_linkLabelOutboxItems.Size")));
            this.m_linkLabelOutboxItems.TabIndex = ((int)(resources.GetObject("m_linkLabelOutboxItems.TabIndex")));
            this.m_linkLabelOutboxItems.Text = resources.GetString("m_linkLabelOutboxItems.Text");
            this.m_linkLabelOutboxItems.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelOutboxItems.TextAlign")));
            this.m_toolTip.SetToolTip(this.m_linkLabelOutboxItems, resources.GetString("m_linkLabelOutboxItems.ToolTip"));
            this.m_linkLabelOutboxItems.Visible = ((bool)(resources.GetObject("m_linkLabelOutboxItems.Visible")));
            this.m_linkLabelOutboxItems.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOutboxItemLinkClicked);
            // 
            // m_groupboxOwnerInfo
            // 
            this.m_groupboxOwnerInfo.AccessibleDescription = resources.GetString("m_groupboxOwnerInfo.AccessibleDescription");
            this.m_groupboxOwnerInfo.AccessibleName = resources.GetString("m_groupboxOwnerInfo.AccessibleName");
            this.m_groupboxOwnerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupboxOwnerInfo.Anchor")));
            this.m_groupboxOwnerInfo.BackColor = System.Drawing.Color.White;
            this.m_groupboxOwnerInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupboxOwnerInfo.BackgroundImage")));
            this.m_groupboxOwnerInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                              this.m_textBoxOwnerInfo,
                                                                                              this.m_linkLabelInfo,
                                                                                              this.m_pictureboxLogo});
            this.m_groupboxOwnerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupboxOwnerInfo.Dock")));
            this.m_groupboxOwnerInfo.Enabled = ((bool)(resources.GetObject("m_groupboxOwnerInfo.Enabled")));
            this.m_errorProvider.SetError(this.m_groupboxOwnerInfo, resources.GetString("m_groupboxOwnerInfo.Error"));
            this.m_groupboxOwnerInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_groupboxOwnerInfo.Font")));
            this.m_groupboxOwnerInfo.ForeColor = System.Drawing.Color.Black;
            this.m_errorProvider.SetIconAlignment(this.m_groupboxOwnerInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupboxOwnerInfo.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_groupboxOwnerInfo, ((int)(resources.GetObject("m_groupboxOwnerInfo.IconPadding"))));
            this.m_groupboxOwnerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupboxOwnerInfo.ImeMode")));
            this.m_groupboxOwnerInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_groupboxOwnerInfo.Location")));
            this.m_groupboxOwnerInfo.Name = "m_groupboxOwnerInfo";
            this.m_groupboxOwnerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupboxOwnerInfo.RightToLeft")));
            this.m_groupboxOwnerInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_groupboxOwnerInfo.Size")));
            this.m_groupboxOwnerInfo.TabIndex = ((int)(resources.GetObject("m_groupboxOwnerInfo.TabIndex")));
            this.m_groupboxOwnerInfo.TabStop = false;
            this.m_groupboxOwnerInfo.Text = resources.GetString("m_groupboxOwnerInfo.Text");
            this.m_toolTip.SetToolTip(this.m_groupboxOwnerInfo, resources.GetString("m_groupboxOwnerInfo.ToolTip"));
            this.m_groupboxOwnerInfo.Visible = ((bool)(resources.GetObject("m_groupboxOwnerInfo.Visible")));
            // 
            // m_textBoxOwnerInfo
            // 
            this.m_textBoxOwnerInfo.AccessibleDescription = resources.GetString("m_textBoxOwnerInfo.AccessibleDescription");
            this.m_textBoxOwnerInfo.AccessibleName = resources.GetString("m_textBoxOwnerInfo.AccessibleName");
            this.m_textBoxOwnerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxOwnerInfo.Anchor")));
            this.m_textBoxOwnerInfo.AutoSize = ((bool)(resources.GetObject("m_textBoxOwnerInfo.AutoSize")));
            this.m_textBoxOwnerInfo.BackColor = System.Drawing.Color.White;
            this.m_textBoxOwnerInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxOwnerInfo.BackgroundImage")));
            this.m_textBoxOwnerInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_textBoxOwnerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxOwnerInfo.Dock")));
            this.m_textBoxOwnerInfo.Enabled = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Enabled")));
            this.m_errorProvider.SetError(this.m_textBoxOwnerInfo, resources.GetString("m_textBoxOwnerInfo.Error"));
            this.m_textBoxOwnerInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxOwnerInfo.Font")));
            this.m_textBoxOwnerInfo.ForeColor = System.Drawing.Color.Black;
            this.m_errorProvider.SetIconAlignment(this.m_textBoxOwnerInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxOwnerInfo.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_textBoxOwnerInfo, ((int)(resources.GetObject("m_textBoxOwnerInfo.IconPadding"))));
            this.m_textBoxOwnerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxOwnerInfo.ImeMode")));
            this.m_textBoxOwnerInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxOwnerInfo.Location")));
            this.m_textBoxOwnerInfo.MaxLength = ((int)(resources.GetObject("m_textBoxOwnerInfo.MaxLength")));
            this.m_textBoxOwnerInfo.Multiline = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Multiline")));
            this.m_textBoxOwnerInfo.Name = "m_textBoxOwnerInfo";
            this.m_textBoxOwnerInfo.PasswordChar = ((char)(resources.GetObject("m_textBoxOwnerInfo.PasswordChar")));
            this.m_textBoxOwnerInfo.ReadOnly = true;
            this.m_textBoxOwnerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxOwnerInfo.RightToLeft")));
            this.m_textBoxOwnerInfo.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxOwnerInfo.ScrollBars")));
            this.m_textBoxOwnerInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxOwnerInfo.Size")));
            this.m_textBoxOwnerInfo.TabIndex = ((int)(resources.GetObject("m_textBoxOwnerInfo.TabIndex")));
            this.m_textBoxOwnerInfo.TabStop = false;
            this.m_textBoxOwnerInfo.Text = resources.GetString("m_textBoxOwnerInfo.Text");
            this.m_textBoxOwnerInfo.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxOwnerInfo.TextAlign")));
            this.m_toolTip.SetToolTip(this.m_textBoxOwnerInfo, resources.GetString("m_textBoxOwnerInfo.ToolTip"));
            this.m_textBoxOwnerInfo.Visible = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Visible")));
            this.m_textBoxOwnerInfo.WordWrap = ((bool)(resources.GetObject("m_textBoxOwnerInfo.WordWrap")));
            // 
            // m_linkLabelInfo
            // 
            this.m_linkLabelInfo.AccessibleDescription = resources.GetString("m_linkLabelInfo.AccessibleDescription");
            this.m_linkLabelInfo.AccessibleName = resources.GetString("m_linkLabelInfo.AccessibleName");
            this.m_linkLabelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_linkLabelInfo.Anchor")));
            this.m_linkLabelInfo.AutoSize = ((bool)(resources.GetObject("m_linkLabelInfo.AutoSize")));
            this.m_linkLabelInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_linkLabelInfo.Dock")));
            this.m_linkLabelInfo.Enabled = ((bool)(resources.GetObject("m_linkLabelInfo.Enabled")));
            this.m_errorProvider.SetError(this.m_linkLabelInfo, resources.GetString("m_linkLabelInfo.Error"));
            this.m_linkLabelInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_linkLabelInfo.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_linkLabelInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_linkLabelInfo.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_linkLabelInfo, ((int)(resources.GetObject("m_linkLabelInfo.IconPadding"))));
            this.m_linkLabelInfo.Image = ((System.Drawing.Image)(resources.GetObject("m_linkLabelInfo.Image")));
            this.m_linkLabelInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelInfo.ImageAlign")));
            this.m_linkLabelInfo.ImageIndex = ((int)(resources.GetObject("m_linkLabelInfo.ImageIndex")));
            this.m_linkLabelInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_linkLabelInfo.ImeMode")));
            this.m_linkLabelInfo.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_linkLabelInfo.LinkArea")));
            this.m_linkLabelInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_linkLabelInfo.Location")));
            this.m_linkLabelInfo.Name = "m_linkLabelInfo";
            this.m_linkLabelInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_linkLabelInfo.RightToLeft")));
            this.m_linkLabelInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_linkLabelInfo.Size")));
            this.m_linkLabelInfo.TabIndex = ((int)(resources.GetObject("m_linkLabelInfo.TabIndex")));
            this.m_linkLabelInfo.TabStop = true;
            this.m_linkLabelInfo.Text = resources.GetString("m_linkLabelInfo.Text");
            this.m_linkLabelInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelInfo.TextAlign")));
            this.m_toolTip.SetToolTip(this.m_linkLabelInfo, resources.GetString("m_linkLabelInfo.ToolTip"));
            this.m_linkLabelInfo.Visible = ((bool)(resources.GetObject("m_linkLabelInfo.Visible")));
            this.m_linkLabelInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnAddOwnerInfo);
            // 
            // m_buttonStart
            // 
            this.m_buttonStart.AccessibleDescription = resources.GetString("m_buttonStart.AccessibleDescription");
            this.m_buttonStart.AccessibleName = resources.GetString("m_buttonStart.AccessibleName");
            this.m_buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonStart.Anchor")));
            this.m_buttonStart.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
            this.m_buttonStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonStart.BackgroundImage")));
            this.m_buttonStart.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonStart.Dock")));
            this.m_buttonStart.Enabled = ((bool)(resources.GetObject("m_buttonStart.Enabled")));
            this.m_errorProvider.SetError(this.m_buttonStart, resources.GetString("m_buttonStart.Error"));
            this.m_buttonStart.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonStart.FlatStyle")));
            this.m_buttonStart.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonStart.Font")));
            this.m_buttonStart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_errorProvider.SetIconAlignment(this.m_buttonStart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonStart.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_buttonStart, ((int)(resources.GetObject("m_buttonStart.IconPadding"))));
            this.m_buttonStart.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonStart.Image")));
            this.m_buttonStart.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonStart.ImageAlign")));
            this.m_buttonStart.ImageIndex = ((int)(resources.GetObject("m_buttonStart.ImageIndex")));
            this.m_buttonStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonStart.ImeMode")));
            this.m_buttonStart.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonStart.Location")));
            this.m_buttonStart.Name = "m_buttonStart";
            this.m_buttonStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonStart.RightToLeft")));
            this.m_buttonStart.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonStart.Size")));
            this.m_buttonStart.TabIndex = ((int)(resources.GetObject("m_buttonStart.TabIndex")));
            this.m_buttonStart.Text = resources.GetString("m_buttonStart.Text");
            this.m_buttonStart.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonStart.TextAlign")));
            this.m_toolTip.SetToolTip(this.m_buttonStart, resources.GetString("m_buttonStart.ToolTip"));
            this.m_buttonStart.Visible = ((bool)(resources.GetObject("m_buttonStart.Visible")));
            this.m_buttonStart.Click += new System.EventHandler(this.OnStartDownload);
            // 
            // m_buttonClose
            // 
            this.m_buttonClose.AccessibleDescription = resources.GetString("m_buttonClose.AccessibleDescription");
            this.m_buttonClose.AccessibleName = resources.GetString("m_buttonClose.AccessibleName");
            this.m_buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonClose.Anchor")));
            this.m_buttonClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
            this.m_buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonClose.BackgroundImage")));
            this.m_buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonClose.Dock")));
            this.m_buttonClose.Enabled = ((bool)(resources.GetObject("m_buttonClose.Enabled")));
            this.m_errorProvider.SetError(this.m_buttonClose, resources.GetString("m_buttonClose.Error"));
            this.m_buttonClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonClose.FlatStyle")));
            this.m_buttonClose.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonClose.Font")));
            this.m_buttonClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_errorProvider.SetIconAlignment(this.m_buttonClose, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonClose.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_buttonClose, ((int)(resources.GetObject("m_buttonClose.IconPadding"))));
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
            this.m_toolTip.SetToolTip(this.m_buttonClose, resources.GetString("m_buttonClose.ToolTip"));
            this.m_buttonClose.Visible = ((bool)(resources.GetObject("m_buttonClose.Visible")));
            this.m_buttonClose.Click += new System.EventHandler(this.OnClose);
            // 
            // pictureBoxIo
            // 
            this.pictureBoxIo.AccessibleDescription = resources.GetString("pictureBoxIo.AccessibleDescription");
            this.pictureBoxIo.AccessibleName = resources.GetString("pictureBoxIo.AccessibleName");
            this.pictureBoxIo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxIo.Anchor")));
            this.pictureBoxIo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxIo.BackgroundImage")));
            this.pictureBoxIo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxIo.Dock")));
            this.pictureBoxIo.Enabled = ((bool)(resources.GetObject("pictureBoxIo.Enabled")));
            this.m_errorProvider.SetError(this.pictureBoxIo, resources.GetString("pictureBoxIo.Error"));
            this.pictureBoxIo.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxIo.Font")));
            this.m_errorProvider.SetIconAlignment(this.pictureBoxIo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBoxIo.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.pictureBoxIo, ((int)(resources.GetObject("pictureBoxIo.IconPadding"))));
            this.pictureBoxIo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxIo.Image")));
            this.pictureBoxIo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxIo.ImeMode")));
            this.pictureBoxIo.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxIo.Location")));
            this.pictureBoxIo.Name = "pictureBoxIo";
            this.pictureBoxIo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxIo.RightToLeft")));
            this.pictureBoxIo.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxIo.Size")));
            this.pictureBoxIo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxIo.SizeMode")));
            this.pictureBoxIo.TabIndex = ((int)(resources.GetObject("pictureBoxIo.TabIndex")));
            this.pictureBoxIo.TabStop = false;
            this.pictureBoxIo.Text = resources.GetString("pictureBoxIo.Text");
            this.m_toolTip.SetToolTip(this.pictureBoxIo, resources.GetString("pictureBoxIo.ToolTip"));
            this.pictureBoxIo.Visible = ((bool)(resources.GetObject("pictureBoxIo.Visible")));
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
            // 
            // m_toolTip
            // 
            this.m_toolTip.ShowAlways = true;
            // 
            // labelSilentDownload
            // 
            this.labelSilentDownload.AccessibleDescription = resources.GetString("labelSilentDownload.AccessibleDescription");
            this.labelSilentDownload.AccessibleName = resources.GetString("labelSilentDownload.AccessibleName");
            this.labelSilentDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSilentDownload.Anchor")));
            this.labelSilentDownload.AutoSize = ((bool)(resources.GetObject("labelSilentDownload.AutoSize")));
            this.labelSilentDownload.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSilentDownload.Dock")));
            this.labelSilentDownload.Enabled = ((bool)(resources.GetObject("labelSilentDownload.Enabled")));
            this.m_errorProvider.SetError(this.labelSilentDownload, resources.GetString("labelSilentDownload.Error"));
            this.labelSilentDownload.Font = ((System.Drawing.Font)(resources.GetObject("labelSilentDownload.Font")));
            this.m_errorProvider.SetIconAlignment(this.labelSilentDownload, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelSilentDownload.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.labelSilentDownload, ((int)(resources.GetObject("labelSilentDownload.IconPadding"))));
            this.labelSilentDownload.Image = ((System.Drawing.Image)(resources.GetObject("labelSilentDownload.Image")));
            this.labelSilentDownload.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSilentDownload.ImageAlign")));
            this.labelSilentDownload.ImageIndex = ((int)(resources.GetObject("labelSilentDownload.ImageIndex")));
            this.labelSilentDownload.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSilentDownload.ImeMode")));
            this.labelSilentDownload.Location = ((System.Drawing.Point)(resources.GetObject("labelSilentDownload.Location")));
            this.labelSilentDownload.Name = "labelSilentDownload";
            this.labelSilentDownload.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSilentDownload.RightToLeft")));
            this.labelSilentDownload.Size = ((System.Drawing.Size)(resources.GetObject("labelSilentDownload.Size")));
            this.labelSilentDownload.TabIndex = ((int)(resources.GetObject("labelSilentDownload.TabIndex")));
            this.labelSilentDownload.Text = resources.GetString("labelSilentDownload.Text");
            this.labelSilentDownload.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSilentDownload.TextAlign")));
            this.m_toolTip.SetToolTip(this.labelSilentDownload, resources.GetString("labelSilentDownload.ToolTip"));
            this.labelSilentDownload.Visible = ((bool)(resources.GetObject("labelSilentDownload.Visible")));
            // 
            // DownloadUI
            // 
            this.AcceptButton = this.m_buttonStart;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.m_buttonClose;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.m_panelContent});
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "DownloadUI";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.OnLoad);
            this.m_panelContent.ResumeLayout(false);
            this.panelOption.ResumeLayout(false);
            this.m_controlArtwork.ResumeLayout(false);
            this.m_groupBoxDownloadStatus.ResumeLayout(false);
            this.panelDownloadStatus.ResumeLayout(false);
            this.m_groupboxOwnerInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// Initialisation des champs graphiques (spécifiques à la compagnie)
		/// </summary>
		private void InitializeComponentBrand()
		{
			// Initialisation de l'aspect selon la compagnie
			Calbelia.Resources.IResourceTable aResourceTable = Resources.Manager;
			//--------------------------------------------------------------
			// Logo
			this.m_pictureboxLogo.Image = (System.Drawing.Image) aResourceTable.GetObject("DownloadUI", "m_pictureboxLogo.Image");
			// Titre
			this.Text = aResourceTable.GetString("DownloadUI", "$this.Text");
		}

		/// <summary>
		/// Read from the synchronization on every access rather than cached. The load, link,
		/// owner-info, memory-cleared and completion handlers all go through it.
		/// </summary>
		public Pen.Device.IPen Pen {
			get {
				// Returns null when the synchronized device is not an IPen.
				return (m_deviceSynch.Synchronizee as Pen.Device.IPen);
			}
		}

		/// <summary>
		/// Callback given to Subscribe for the engine in the constructor, with the engine as
		/// sender. Its SynchronizeWhenChanged handler is registered with this dialog as owner,
		/// which lets EventReceiver.Close(this) in Dispose remove it.
		/// </summary>
		private void OnEngineSubscribe(object sender, EventArgs args)
		{
			Pen.Device.IEngine	aSynchronizee	= (Pen.Device.IEngine) sender;
			EventReceiver		aEventReceiver	= EventReceiver.Get(aSynchronizee);
			//--------------------------------------------------------------
			aEventReceiver.AddEvent(Calbelia.Pen.Device.IEngine.SynchronizeWhenChanged, new EventHandler(OnEngineSynchronizeWhenChanged), true, this);
		}

		/// <summary>
		/// Same pattern for the synchronization: one handler per stage event, each owned by this
		/// dialog, so closing the receiver for this owner detaches them all.
		/// </summary>
		private void OnSynchSubscribe(object sender, EventArgs args)
		{
			Pen.Device.ISynchronization	aSynchronization	= (Pen.Device.ISynchronization) sender;
			EventReceiver				aEventReceiver		= EventReceiver.Get(aSynchronization);
			//--------------------------------------------------------------
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.AllowComplete		, new EventHandler(OnSynchAllowComplete), this);
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.OutboxStarted		, new EventHandler(OnSynchOutboxStarted), true, this);
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.OutboxProgress		, new EventHandler(OnSynchOutboxProgress), true, this);
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.OutboxDone			, new EventHandler(OnSynchOutboxDone), true, this);
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.PageListStarted		, new EventHandler(OnSynchPageListStarted), true, this);
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.LocalCopyStarted	, new EventHandler(OnSynchLocalCopyStarted), true, this);
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.LocalCopyProgress	, new EventHandler(OnSynchLocalCopyProgress), true, this);
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.SubscribersStarted	, new EventHandler(OnSynchSubscribersStarted), true, this);
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.PageCompleted		, new EventHandler(OnSynchPageCompleted), true, this);
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.DownloadDone		, new EventHandler(OnSynchDownloadDone), true, this);
			aEventReceiver.AddEvent(Calbelia.Pen.Device.ISynchronization.Completed			, new EventHandler(OnSynchCompleted), true, this);
		}

		/// <summary>
		/// The pen events are registered only when the synchronizee is an IPen. Any other
		/// synchronizable gets no owner, name, memory or undock handling here.
		/// </summary>
		private void OnSynchronizeeSubscribe(object sender, EventArgs args)
		{
			Pen.Device.IPen	aPen		= (sender as Pen.Device.IPen);
			if(aPen != null)
			{
				EventReceiver	aEventReceiver	= EventReceiver.Get(aPen);
				//--------------------------------------------------------------
				aEventReceiver.SubscribeEvent(Calbelia.Pen.Device.IPen.OwnerInfoChanged		, new EventHandler(OnPenOwnerInfoChanged), true, this);
				aEventReceiver.SubscribeEvent(Calbelia.Pen.Device.IPen.FriendlyNameChanged	, new EventHandler(OnPenFriendlyNameChanged), true, this);
				aEventReceiver.SubscribeEvent(Calbelia.Pen.Device.IPen.MemoryClearing		, new EventHandler(OnPenMemoryClearing), true, this);
				aEventReceiver.SubscribeEvent(Calbelia.Pen.Device.IPen.MemoryCleared			, new EventHandler(OnPenMemoryCleared), true, this);
				aEventReceiver.SubscribeEvent(Calbelia.Pen.Device.IPen.Undocked				, new EventHandler(OnPenUndocked), true, this);
			}
		}

		/// <summary>
		/// Feeds the engine's new mode into the SynchronizeWhen setter, which moves the check box
		/// only for Always or Ask.
		/// </summary>
		public void OnEngineSynchronizeWhenChanged(object sender, EventArgs args)
		{
			this.SynchronizeWhen	= ((Pen.Device.SynchronizeWhenChangeArgs) args).SynchronizeWhen;
			//--------------------------------------------------------------
		}

		/// <summary>
		/// The link reads Set when the new owner info is empty and Change otherwise. InitData makes
		/// the same choice by comparing the friendly name with the pen Id instead.
		/// </summary>
		private void OnPenOwnerInfoChanged(object sender, EventArgs args)
		{
			Pen.Device.IPen	aSynchronizee	= (Pen.Device.IPen) sender;
			string			aOwnerInfo		= ((Pen.Device.OwnerInfoChangeArgs) args).OwnerInfo;
			//--------------------------------------------------------------
			m_linkLabelInfo.Text	= Resources.Manager.GetString((aOwnerInfo.Length == 0) ? "Set" : "Change");
		}

		/// <summary>
		/// Only the text box changes here. The Set or Change link is left to OnPenOwnerInfoChanged.
		/// </summary>
		private void OnPenFriendlyNameChanged(object sender, EventArgs args)
		{
			Pen.Device.IPen	aSynchronizee	= (Pen.Device.IPen) sender;
			//--------------------------------------------------------------
			OwnerInfo	= ((Pen.Device.FriendlyNameChangeArgs)args).FriendlyName;
		}

		private void OnPenUndocked(object sender, EventArgs args)
		{
			// Undocking the pen closes the dialog at any stage.
			Close();
		}

		private void OnSynchOutboxStarted(object sender, EventArgs args)
		{
			// Each outbox pass restarts its item count at zero, so the bar goes back to the start
			// of the outbox band.
			m_outboxItemProcessed	= 0;
			//--------------------------------------------------------------
			if(m_outboxItemCount != 0)
			{
				// Right after the reset this reads as item 1 of the total. With no outbox items
				// the label keeps its earlier text, which avoids an item 1 of 0 message.
				string	aString	= string.Format(Resources.Manager.GetString("ProcessingTransaction"), m_outboxItemProcessed+1, m_outboxItemCount);
				labelProgression.Text				= aString;
			}
			// Evaluates to zero after the reset, which returns the bar to the start of the outbox
			// band.
			m_progressBarTransaction.Value	= m_outboxItemProcessed * ITEM_PROCESS_SPEED;
			//--------------------------------------------------------------
			Refresh();
		}
		
		private void OnSynchOutboxProgress(object sender, EventArgs args)
		{
			// Progress is used as the count of items already finished, not as a percentage.
			m_outboxItemProcessed	= ((Pen.Device.TransactionsProgressArgs) args).Progress;

			// Math.Min keeps the shown item number from passing the total once Progress reports
			// that every item is done. For example, Progress 3 of 3 shows "3 of 3", not "4 of 3".
			string	aString	= string.Format(Resources.Manager.GetString("ProcessingTransaction"),  Math.Min(m_outboxItemProcessed+1, m_outboxItemCount), m_outboxItemCount);
			//--------------------------------------------------------------
			labelProgression.Text	= aString;
			// For example, Progress 2 gives 2 * 4 = 8, the end of the second item's slice of the
			// outbox band.
			m_progressBarTransaction.Value	= m_outboxItemProcessed * ITEM_PROCESS_SPEED;
			//--------------------------------------------------------------
			Refresh();
		}
		
		/// <summary>
		/// Only repaints. The bar stays where the last outbox progress left it until the copy or
		/// page events move it.
		/// </summary>
		private void OnSynchOutboxDone(object sender, EventArgs args)
		{
			Pen.Device.SynchCompletionStatus	aSynchCompletionStatus	= ((Pen.Device.SynchCompletionStatusArgs) args).Status;
			//--------------------------------------------------------------
			Refresh();
		}
		
		private void OnSynchPageListStarted(object sender, EventArgs args)
		{
		}
		
		private void OnSynchLocalCopyStarted(object sender, EventArgs args)
		{
			labelProgression.Text	= Resources.Manager.GetString("DownloadingData");
			// Stored for the copy progress handler, which scales the strokes received against this
			// total.
			m_localStrokeCount		= ((Pen.Device.LocalCopyStartedArgs) args).StrokeCount;

			Refresh();
		}
		
		private void OnSynchLocalCopyProgress(object sender, EventArgs args)
		{
			Pen.Device.ISynchronization	aSynchronization	= (Pen.Device.ISynchronization) sender;
			// Value is the full outbox band plus the received share of the copy band. With 3
			// items, a copy band of 8 and 500 strokes, 250 received gives 12 + 250 * 8 / 500 = 16.
			// Multiplying before dividing leaves the integer truncation to the last step.
			int							aStrokesReceived	= ((Pen.Device.LocalCopyProgressArgs) args).StrokesReceived;
			//--------------------------------------------------------------
			m_progressBarTransaction.Value	= m_outboxItemCount * ITEM_PROCESS_SPEED + aStrokesReceived * m_localCopyDuration / m_localStrokeCount;
			//--------------------------------------------------------------
			Refresh();
		}
		
		private void RefreshProgressionLabelForPageCompletion()
		{
			// Called at the start of the page phase and after each completed page, so the label
			// form follows the pen's transaction-log support each time.
			Pen.Device.IPen	aPen		= m_deviceSynch.Synchronizee as Pen.Device.IPen;
			if( (aPen != null) && (aPen.HasTransactionLogSupport == true) )
			{
				// Caps the shown page number at the page count, as for outbox items. Pens without
				// transaction-log support get only a generic label, set once on the first page.
				int		aCurrentPageNo	= Math.Min(m_localPageReceived+1, m_localPageCount);
				labelProgression.Text   = string.Format(Resources.Manager.GetString("ProcessingLocalPage"), aCurrentPageNo, m_localPageCount);
			}
			else
			{
				if(m_localPageReceived == 0)
				{
					labelProgression.Text   = Resources.Manager.GetString("ProcessingLocalPages");
				}
			}
		}

		private void OnSynchSubscribersStarted(object sender, EventArgs args)
		{
			m_localPageReceived		= 0;
			// With no local pages counted, the label is not changed here.
			if(m_localPageCount != 0)
			{
				RefreshProgressionLabelForPageCompletion();
			}
			// Places the bar at the start of the page band, past the whole outbox and copy bands,
			// whatever progress they last reported.
			m_progressBarTransaction.Value			= m_outboxItemCount * ITEM_PROCESS_SPEED + m_localCopyDuration;
			//--------------------------------------------------------------
			Refresh();
		}
		
		private void OnSynchPageCompleted(object sender, EventArgs args)
		{
			// Increment the received page count
			m_localPageReceived++;
			// A ProgressBar throws ArgumentOutOfRangeException when Value goes past Maximum. The
			// empty catch keeps that from ending the handler and leaves the bar at its last value.
			try
			{
				// The label is refreshed before the bar, so it already shows the new page even if
				// the Value assignment throws.
				RefreshProgressionLabelForPageCompletion();

				// Each completed page advances one page unit past the first two bands. With 60 as
				// Maximum, the last of 10 pages lands exactly on 60.
				m_progressBarTransaction.Value = m_outboxItemCount * ITEM_PROCESS_SPEED + m_localCopyDuration + m_localPageReceived * LOCAL_PAGE_PROCESS_SPEED;
			}
			catch
			{
				// Can throw an exception when ISynchronization.PageCount is zero and PageCompleted event
				// is called last time. When a received page is added to the sync in device, its count dont
				// increase immediatly. It increase only a big cost operation is done on the pen.
			}
			//--------------------------------------------------------------
			Refresh();
		}
		
		/// <summary>
		/// Start stays disabled while the pen memory is being cleared. OnPenMemoryCleared turns it
		/// back on only when something is left to download.
		/// </summary>
		private void OnPenMemoryClearing(object sender, EventArgs args)
		{
			m_buttonStart.Enabled	= false;
		}
		
		private void OnPenMemoryCleared(object sender, EventArgs args)
		{
			// Counts are read again after the pen memory is cleared. When both are zero, Start
			// stays disabled from OnPenMemoryClearing.
			m_localPageCount		= Pen.PageList.ToBeProcessed.Length;
			m_outboxItemCount		= Pen.Outbox.ToBeProcessed.Length;
			//--------------------------------------------------------------
			if(m_localPageCount + m_outboxItemCount == 0)
			{
				// Maximum and Value are left unchanged in this case, since there is nothing to
				// show on the bar.
				labelProgression.Text	= Resources.Manager.GetString("NothingToDownload");
			}
			else
			{
				m_buttonStart.Enabled					= true;
				string	aPenString						= string.Format(Resources.Manager.GetString("PenContent"), m_localPageCount+m_outboxItemCount);
				labelProgression.Text					= aPenString + "\n\n" + Resources.Manager.GetString("BeginDownload");
				// The copy phase is weighted as a fraction of the page phase, using integer
				// division. For example, 10 pages give 10 * 4 / 5 = 8 units, and 3 pages give 12 /
				// 5 = 2.
				m_localCopyDuration 					= m_localPageCount * LOCAL_PAGE_PROCESS_SPEED / LOCAL_COPY_FACTOR;
				// The bar is split into three consecutive bands: outbox items, then local copy,
				// then per-page processing. For example, 3 items and 10 pages give 3*4 + 8 + 10*4
				// = 60.
				m_progressBarTransaction.Maximum		= m_outboxItemCount * ITEM_PROCESS_SPEED + m_localCopyDuration + m_localPageCount * LOCAL_PAGE_PROCESS_SPEED;
				// The progress restarts at zero against the new Maximum.
				m_progressBarTransaction.Value			= 0;
				//--------------------------------------------------------------
				Refresh();
			}
		}
		
		private void OnSynchDownloadDone(object sender, EventArgs args)
		{
			// Hides the bar and the status picture. The label keeps its last progress text until
			// completion.
			Downloading	= false;
			//--------------------------------------------------------------
			Refresh();
		}
		
		/// <summary>
		/// Closes the dialog unless the synchronization was interrupted with outbox items still not
		/// completed. In that case the dialog stays open showing the complete label, and only this
		/// dialog's handlers on the synchronization are dropped, so later synchronization events no
		/// longer update it.
		/// </summary>
		private void OnSynchCompleted(object sender, EventArgs args)
		{
			labelProgression.Text					= Resources.Manager.GetString("DownloadComplete");

			Pen.Device.ISynchronization			aSynchronization						= (Pen.Device.ISynchronization)sender;
			Pen.Device.SynchCompletionStatus	aSynchCompletionStatus	= ((Pen.Device.SynchCompletionStatusArgs) args).Status;
			//--------------------------------------------------------------
			if(aSynchCompletionStatus != Calbelia.Pen.Device.SynchCompletionStatus.Interrupted || Pen.Outbox.NotCompleted.Length == 0)
			{
				Close();
			}
			else
			{
				EventReceiver.Close(aSynchronization, this);
			}
		}

		/// <summary>
		/// Runs when the form loads, after the constructor has subscribed and, for NoAnswer,
		/// already called StartDownload. It also brings the dialog to the foreground.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			// Afficher seulement quand le stylo le "supporte"
			m_linkLabelOutboxItems.Visible	= (Pen != null) && Pen.HasTransactionLogSupport;
			//--------------------------------------------------------------
			ControlServices.SetForeground(this);
			//--------------------------------------------------------------
			Refresh();
		}

		/// <summary>
		/// Callback du click sur un item de l'outbox
		/// </summary>
		private void OnOutboxItemLinkClicked(object sender, LinkLabelLinkClickedEventArgs args)
		{
			Point	aPoint	= Location;
			//--------------------------------------------------------------
			aPoint.Offset(20, 20);
			// The transaction log opens 20 pixels right of and below the dialog's top-left corner.
			Calbelia.Pen.Device.PenServices.ShowTransactionLog(Pen, aPoint);
		}

		// Permet d'éditer l'information du propriétaire.
		private void OnAddOwnerInfo(object sender, LinkLabelLinkClickedEventArgs args)
		{
			// Ouvrir la boîte de dialogue affichant les informations du propriétaire.
			try
			{
				// The current owner info is read from the pen to fill the dialog. A
				// PenNotAvailableException during the read, the dialog or the write is swallowed,
				// and nothing on screen changes.
				OwnerInfoUI aOwnerInfoUI = new OwnerInfoUI(Pen.OwnerInfo);
				// The owner name is written to the pen only when the user confirms. Cancel leaves
				// it unchanged.
				if(aOwnerInfoUI.ShowDialog(this) == DialogResult.OK)
				{
					Pen.OwnerInfo	= aOwnerInfoUI.OwnerInformation;
				}
				aOwnerInfoUI.Dispose();
			}
			catch(Pen.Device.PenNotAvailableException)
			{
			}
		}

		/// <summary>
		/// Sends the mode on every click, so the engine gets the new value at once rather than when
		/// the dialog closes.
		/// </summary>
		private void OnSilentDownloadClick(object sender, System.EventArgs args)
		{
			//--------------------------------------------------------------
			m_deviceSynch.Engine.SynchronizeWhen	= SynchronizeWhen;
		}

		/// <summary>
		/// The Close button is also the form's CancelButton, so pressing Escape reaches this
		/// handler and closes the dialog the same way.
		/// </summary>
		private void OnClose(object sender, EventArgs args)
		{
			Close();
		}
		#endregion

		#region Instance initialization

		public DownloadUI(ISynchronization deviceSynch)
		{
			//
			// Required for Windows Form Designer support
			//
			m_deviceSynch	= deviceSynch;
			// The reference taken here is given back by ClientSponsor.Release in Dispose. Both
			// calls must stay paired for every construction.
			ClientSponsor.AddRef(m_deviceSynch);
			// InitializeComponent must run first, because InitializeComponentBrand overwrites the
			// designer's logo and title and InitData writes to the controls it creates.
			InitializeComponent();
			InitializeComponentBrand();

			try
			{
				// The engine, the synchronization and the pen each get their own subscription. If
				// any of them throws, the rest, including InitData, is skipped.
				EventReceiver.Get(m_deviceSynch.Engine).Subscribe(new EventHandler(OnEngineSubscribe), true);
				EventReceiver.Get(m_deviceSynch).Subscribe(new EventHandler(OnSynchSubscribe), true);

				// The synchronizee is read once here and passed to InitData, which does nothing
				// unless it is an IPen.
				Pen.Device.ISynchronizable	aSynchronizee	= m_deviceSynch.Synchronizee;
				EventReceiver.Get(aSynchronizee).Subscribe(new EventHandler(OnSynchronizeeSubscribe), true);

				// Initialiser les données à visualiser
				InitData(aSynchronizee);
				// With NoAnswer the download starts from the constructor, before the dialog is
				// shown and without waiting for the Start button.
				if(aSynchronizee.SynchronizeWhen == Calbelia.Pen.Device.SynchronizeWhen.NoAnswer)
				{
					// StartDownload disables Start and calls the synchronization's Start before
					// the constructor returns.
					StartDownload();
				}
			}
			catch
			{
				// Can't connect on event because not support by this synchronizer (PenBoardSynchronizer for example)
			}
		}

		/// <summary>
		/// Fills the owner, link and progress controls and sizes the bar from the pen's pending
		/// counts. For a synchronizee that is not an IPen, the counts stay zero and the controls
		/// keep their designer values.
		/// </summary>
		private void InitData(Pen.Device.ISynchronizable	synchronizee)
		{
			Calbelia.Resources.IResourceTable	aResourceTable	= Resources.Manager;
			Pen.Device.IPen						aPen			= synchronizee as Pen.Device.IPen;
			if(aPen != null)
			{
				try
				{
					// The text box shows the friendly name, which equals the pen Id when no owner
					// name was set.
					OwnerInfo	= aPen.FriendlyName;

					// A friendly name equal to the pen Id means no owner name was set, so the link
					// offers "Set" instead of "Change".
					if(aPen.FriendlyName.Equals(aPen.Id))
					{
						m_linkLabelInfo.Text		= aResourceTable.GetString("Set");
					}
					else
					{
						m_linkLabelInfo.Text		= aResourceTable.GetString("Change");
					}

					// The transaction log title is localized for the current UI culture and
					// inserted into the OutboxItems resource text.
					string	aOutboxTitle				= string.Format(Resources.Manager.GetString("OutboxItems"), aPen.Engine.GetTransactionLogTitle(Thread.CurrentThread.CurrentUICulture));
					// The resource text marks the clickable words between two '#' characters. The
					// link starts at the first '#' and spans the characters between the marks,
					// which matches the text once both marks are removed. For example, "See #log#
					// now" gives start 4 and length 3, and "See log now" links "log".
					m_linkLabelOutboxItems.LinkArea	= new LinkArea(aOutboxTitle.IndexOf("#"), (aOutboxTitle.LastIndexOf("#")-aOutboxTitle.IndexOf("#")-1));
					// Both '#' marks must be removed after LinkArea is computed from the marked
					// text, or the link offsets would shift.
					m_linkLabelOutboxItems.Text		= aOutboxTitle.Replace("#", "");

					// Hides the bar and the status picture until a download starts.
					Downloading				= false;
					m_localPageCount		= aPen.PageList.ToBeProcessed.Length;
					m_outboxItemCount		= aPen.Outbox.ToBeProcessed.Length;
				
					string	aDownloadString			= aResourceTable.GetString("BeginDownload");
					// Only pens with transaction-log support show the pending item count above the
					// begin prompt.
					if(aPen.HasTransactionLogSupport == true)
					{
						string	aPenString				= string.Format(aResourceTable.GetString("PenContent"), m_localPageCount+m_outboxItemCount);
						labelProgression.Text	= aPenString + "\n\n" + aDownloadString;
					}
					else
					{
						labelProgression.Text	= aDownloadString;
					}

					// Same weighting as in OnPenMemoryCleared. Both places must stay in step, or
					// the bands no longer line up with Maximum.
					m_localCopyDuration 					= m_localPageCount * LOCAL_PAGE_PROCESS_SPEED / LOCAL_COPY_FACTOR;
					// Maximum is the sum of the three bands, so each handler below sets Value as
					// the bands already finished plus its own partial amount.
					m_progressBarTransaction.Maximum		= m_outboxItemCount * ITEM_PROCESS_SPEED + m_localCopyDuration + m_localPageCount * LOCAL_PAGE_PROCESS_SPEED;
					m_progressBarTransaction.Value			= 0;
				}
				catch(Pen.Device.PenNotAvailableException)
				{
					// The dialog is disposed when the pen cannot be reached while its data is
					// being read.
					Dispose();
				}
			}
		}
		#endregion Instance initialization

		#region Property
		/// <summary>
		/// Propriétaire du PenBoard.
		/// </summary>
		private string OwnerInfo {
			// There is no separate field, so the owner text lives only in the read-only text box.
			get {
				return m_textBoxOwnerInfo.Text;
			}
			set {
				m_textBoxOwnerInfo.Text = value;
			}
		}

		/// <summary>
		/// Translates in both directions between the engine's mode and the single check box.
		/// </summary>
		private Pen.Device.SynchronizeWhen SynchronizeWhen {
			set {
				Pen.Device.SynchronizeWhen	aSynchronizeWhen	= value;
				if(aSynchronizeWhen == Calbelia.Pen.Device.SynchronizeWhen.Always || aSynchronizeWhen == Calbelia.Pen.Device.SynchronizeWhen.Ask)
				{
					// Only Always and Ask map to the check box. Any other value, such as NoAnswer,
					// leaves the box as it was.
					m_checkBoxSilentDownload.Checked			= (aSynchronizeWhen != Calbelia.Pen.Device.SynchronizeWhen.Ask);
				}
			}
			// The check box maps back to only two values, so the engine never receives anything
			// but Always or Ask from this dialog.
			get {
				Pen.Device.SynchronizeWhen	aSynchronizeWhen;
				//--------------------------------------------------------------
				if(m_checkBoxSilentDownload.Checked == true)
				{
					aSynchronizeWhen = Calbelia.Pen.Device.SynchronizeWhen.Always;
				}
				else
				{
					aSynchronizeWhen = Calbelia.Pen.Device.SynchronizeWhen.Ask;
				}
				//--------------------------------------------------------------
				return aSynchronizeWhen;
			}
		}
		#endregion Property

		/// <summary>
		/// The Start button and the NoAnswer path in the constructor share StartDownload.
		/// </summary>
		private void OnStartDownload(object sender, System.EventArgs args)
		{
			StartDownload();
		}
		//--------------------------------------------------------------
		/// <summary>
		///		Téléchargement des données du stylo.
		/// </summary>
		private bool Downloading
		{
			// Set-only and stores no state: true shows the bar and the status picture, false hides
			// them.
			set
			{
				m_progressBarTransaction.Visible		= value;
				pictureBoxDownloadStatus.Visible		= value;
			}
		}

		private void StartDownload()
		{
			// Shows the progress bar and status picture for the duration of the download.
			// OnSynchDownloadDone hides them.
			Downloading			= true;
			// Start is disabled once the download begins, so a second click cannot start it again.
			m_buttonStart.Enabled	= false;

			// The controls are switched before Start, so the bar is already visible when the first
			// stage handler sets its Value.
			m_deviceSynch.Start();
		}
	}
}
