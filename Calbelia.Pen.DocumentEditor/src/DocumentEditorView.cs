using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using Calbelia.UI.Extensions;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Executors;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.IO;
using Calbelia.Logic;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.PageEditor;
using static Calbelia.Pen.PageEditor.Selection;
using Calbelia.Pen.Ink.Sdk;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using ILayer = Calbelia.Pen.Ink.HandwrittenData.ILayer;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// Represents the visual component of the edition tool.
	/// Its role is to construct and destruct the view.
	/// It intializes the view, as well as serving as an event forwarder for the controller.
	/// </summary>		
	public class DocumentEditorView : System.Windows.Forms.UserControl, IDocumentEditorView
	{
		/// <summary>
		/// Defines the logging object.
		/// </summary>
		protected static Log m_trace = null;

		#region Administrative properties
		/// <summary>
		/// Logger accessor.
		/// </summary>
		protected static Log Trace
		{
			get
			{
				// The logger is created on first use and shared by all instances.
				return m_trace ?? (m_trace = new Log());
			}
		}
		#endregion

		#region Construction / Destruction
		private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
		private DocumentEditorController m_controller = null;
        private ICommandManager m_commandManager = null;

		private Calbelia.Pen.DocumentEditor.FilmStrip m_filmStrip;
		private Calbelia.Pen.DocumentEditor.TimeLine m_timeLine;
		private Calbelia.UI.Extensions.PanelEx m_panel;
		private Calbelia.UI.Extensions.FramedControl m_framedControl;
		private System.Windows.Forms.MenuItem menuItemEditPage;
		private System.Windows.Forms.MenuItem menuItemRemovePage;
		private System.Windows.Forms.MenuItem menuItemRotateLeft;
		private System.Windows.Forms.MenuItem menuItemRotateRight;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.ContextMenu contextMenuFilmStripItem;
		private System.Windows.Forms.ContextMenu contextMenuFilmStripFrame;
		private System.Windows.Forms.MenuItem menuItemInsertPage;
		private System.Windows.Forms.MenuItem menuItemProperties;
		private System.Windows.Forms.MenuItem menuItemInsertBlankPage;
		public System.Windows.Forms.ContextMenu contextMenuPreview;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.ContextMenu contextMenuPageControl;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menuItemPreviewInsertBlankPage;
		private System.Windows.Forms.MenuItem menuItemPreviewInsertPage;
		private System.Windows.Forms.MenuItem menuItemPreview2PageView;
		private System.Windows.Forms.MenuItem menuItemPreviewAddKeywords;
		private System.Windows.Forms.MenuItem menuItemPreviewProperties;
		private System.Windows.Forms.MenuItem menuItemPageEdit;
		private System.Windows.Forms.MenuItem menuItemPageSelectAll;
		private System.Windows.Forms.MenuItem menuItemPageUnselectAll;
		private System.Windows.Forms.MenuItem menuItemPageInvertSelection;
		private System.Windows.Forms.MenuItem menuItemPage2PageView;
		private System.Windows.Forms.MenuItem menuItemPageRotatePageLeft;
		private System.Windows.Forms.MenuItem menuItemPageRotatePageRight;
		private System.Windows.Forms.MenuItem menuItemPageRotateSelectionLeft;
		private System.Windows.Forms.MenuItem menuItemPageRotateSelectionRight;
		private System.Windows.Forms.MenuItem menuItemPageAddKeywords;
		private System.Windows.Forms.MenuItem menuItemPageProperties;
		private System.Windows.Forms.MenuItem menuItemPageRemovePage;
		private System.Windows.Forms.MenuItem menuItemPageRotateSelection;
		private System.Windows.Forms.MenuItem menuItemEditPageSeparator;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.VScrollBar vScrollBar1;


		/// <summary>
		/// Constructor.
		/// </summary>
        public DocumentEditorView() : this(Calbelia.CommandManagement.CommandManager.Instance) { }

        /// <summary>
        /// Constructor that takes a custom controller
        /// </summary>
        public DocumentEditorView(DocumentEditorController controller)
            : this(controller, Calbelia.CommandManagement.CommandManager.Instance) { }

        /// <summary>
        /// The chained constructor receives a null controller and stores it. The controller is
        /// created only afterwards, so commands must not be initialised before this body has run.
        /// </summary>
        public DocumentEditorView(ICommandManager commandManager)
            : this(null, commandManager)
		{
            Controller = new DocumentEditorController(); // initializes this.Document
            Controller.View = this;
            Controller.Persistence = new DocumentEditorPersistence();
        }

        /// <summary>
		/// Constructor used to create a view linked to the controller.
		/// </summary>
		/// <param name="controller">Document controller.</param>
        public DocumentEditorView(DocumentEditorController controller, ICommandManager commandManager)
		{
            // The command manager must be set before InitializeComponent, because the film strip
            // and the time line are constructed with it.
            SetCommandManager(commandManager);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Painting is double-buffered and done entirely in WM_PAINT to avoid flicker while
			// pages are redrawn.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			
			// Creates the 2 page controls contained in the edition page
			m_pageControl = new PageControl[2]{new PageControl(false), new PageControl(false)};

			// Creates the 2 pictures shown while a document is synchronizing
			m_syncronizingPictureBox = new PictureBox[2]{new PictureBox(), new PictureBox()};

			// Add the page controls to the panel
			AddPageControlsToPanel();

			// envoi des valeurs par defaut des attributs
			SetDefaultValues();
			
			// Set the controller
			Controller = controller;

			// selectioner la page par defaut (en mode 1 pages))
			SelectedPageControlIndex = 0;

			//
			// Filmstrip context menu
			//
			m_filmStrip.ContextMenu = this.contextMenuFilmStripItem;
		}

		/// <summary>
		/// Set the default values of the view
		/// </summary>
		protected void SetDefaultValues()
		{
            // Fill the control with the default prefs
            Color lineColor = Color.FromArgb(Configuration.PageEditor.LineColor);
            float lineWidth = Configuration.PageEditor.LineWidth;
            Color commentColor = Configuration.PageEditor.CommentColor;
            Font font = Configuration.PageEditor.CommentFont;

            foreach (PageControl pageControl in m_pageControl)
            {
                // Draw color and line width
                pageControl.DrawingPen = new System.Drawing.Pen(lineColor, lineWidth);
                
                // Comment color
                pageControl.CommentColor = commentColor;

                // Comment font
                pageControl.Font = font;
            }

            // Previous / next document buttons of the frame
            m_framedControl.GroupButton1Visible = true;
            m_framedControl.Button11Visible = true;
            m_framedControl.Button11Style = FramedControl.ButtonStyleEnum.Previous;
            m_framedControl.Button12Visible = true;
            m_framedControl.Button12Style = FramedControl.ButtonStyleEnum.Next;
            m_framedControl.Button13Visible = false;
            m_framedControl.GroupButton2Visible = false;

            m_filmStrip.DockPadding.Top = 6;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DocumentEditorView));
            this.m_filmStrip = new Calbelia.Pen.DocumentEditor.FilmStrip(this.CommandManager);
            this.m_timeLine = new Calbelia.Pen.DocumentEditor.TimeLine(this.CommandManager);
            this.m_panel = new Calbelia.UI.Extensions.PanelEx();
            this.contextMenuPreview = new System.Windows.Forms.ContextMenu();
            this.menuItemPreviewInsertBlankPage = new System.Windows.Forms.MenuItem();
            this.menuItemPreviewInsertPage = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItemPreview2PageView = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItemPreviewAddKeywords = new System.Windows.Forms.MenuItem();
            this.menuItemPreviewProperties = new System.Windows.Forms.MenuItem();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.m_framedControl = new Calbelia.UI.Extensions.FramedControl();
            this.contextMenuFilmStripItem = new System.Windows.Forms.ContextMenu();
            this.menuItemEditPage = new System.Windows.Forms.MenuItem();
            this.menuItemRemovePage = new System.Windows.Forms.MenuItem();
            this.menuItemRotateLeft = new System.Windows.Forms.MenuItem();
            this.menuItemRotateRight = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.contextMenuFilmStripFrame = new System.Windows.Forms.ContextMenu();
            this.menuItemInsertPage = new System.Windows.Forms.MenuItem();
            this.menuItemInsertBlankPage = new System.Windows.Forms.MenuItem();
            this.menuItemProperties = new System.Windows.Forms.MenuItem();
            this.contextMenuPageControl = new System.Windows.Forms.ContextMenu();
            this.menuItemPageEdit = new System.Windows.Forms.MenuItem();
            this.menuItemEditPageSeparator = new System.Windows.Forms.MenuItem();
            this.menuItemPageSelectAll = new System.Windows.Forms.MenuItem();
            this.menuItemPageUnselectAll = new System.Windows.Forms.MenuItem();
            this.menuItemPageInvertSelection = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItemPage2PageView = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItemPageRotatePageLeft = new System.Windows.Forms.MenuItem();
            this.menuItemPageRotatePageRight = new System.Windows.Forms.MenuItem();
            this.menuItemPageRotateSelection = new System.Windows.Forms.MenuItem();
            this.menuItemPageRotateSelectionLeft = new System.Windows.Forms.MenuItem();
            this.menuItemPageRotateSelectionRight = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.menuItemPageAddKeywords = new System.Windows.Forms.MenuItem();
            this.menuItemPageProperties = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.menuItemPageRemovePage = new System.Windows.Forms.MenuItem();
            this.m_framedControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_filmStrip
            // 
            this.m_filmStrip.AccessibleDescription = resources.GetString("m_filmStrip.AccessibleDescription");
            this.m_filmStrip.AccessibleName = resources.GetString("m_filmStrip.AccessibleName");
            this.m_filmStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_filmStrip.Anchor")));
            this.m_filmStrip.AutoScroll = ((bool)(resources.GetObject("m_filmStrip.AutoScroll")));
            this.m_filmStrip.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_filmStrip.AutoScrollMargin")));
            this.m_filmStrip.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_filmStrip.AutoScrollMinSize")));
            this.m_filmStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(174)))), ((int)(((byte)(204)))));
            this.m_filmStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_filmStrip.BackgroundImage")));
            this.m_filmStrip.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_filmStrip.Dock")));
            this.m_filmStrip.DockPadding.Top = 6;
            this.m_filmStrip.DragDropInitiated = false;
            this.m_filmStrip.DropOccured = false;
            this.m_filmStrip.Enabled = ((bool)(resources.GetObject("m_filmStrip.Enabled")));
            this.m_filmStrip.Font = ((System.Drawing.Font)(resources.GetObject("m_filmStrip.Font")));
            this.m_filmStrip.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_filmStrip.ImeMode")));
            this.m_filmStrip.Location = ((System.Drawing.Point)(resources.GetObject("m_filmStrip.Location")));
            this.m_filmStrip.Name = "m_filmStrip";
            this.m_filmStrip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_filmStrip.RightToLeft")));
            this.m_filmStrip.SelectedPageIndexes = new int[0];
            this.m_filmStrip.Size = ((System.Drawing.Size)(resources.GetObject("m_filmStrip.Size")));
            this.m_filmStrip.TabIndex = ((int)(resources.GetObject("m_filmStrip.TabIndex")));
            this.m_filmStrip.Title = "";
            this.m_filmStrip.Visible = ((bool)(resources.GetObject("m_filmStrip.Visible")));
            this.m_filmStrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFilmStripMouseDown);
            // 
            // m_timeLine
            // 
            this.m_timeLine.AccessibleDescription = resources.GetString("m_timeLine.AccessibleDescription");
            this.m_timeLine.AccessibleName = resources.GetString("m_timeLine.AccessibleName");
            this.m_timeLine.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_timeLine.Anchor")));
            this.m_timeLine.AutoScroll = ((bool)(resources.GetObject("m_timeLine.AutoScroll")));
            this.m_timeLine.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_timeLine.AutoScrollMargin")));
            this.m_timeLine.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_timeLine.AutoScrollMinSize")));
            this.m_timeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.m_timeLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_timeLine.BackgroundImage")));
            this.m_timeLine.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_timeLine.Dock")));
            this.m_timeLine.Enabled = ((bool)(resources.GetObject("m_timeLine.Enabled")));
            this.m_timeLine.Font = ((System.Drawing.Font)(resources.GetObject("m_timeLine.Font")));
            this.m_timeLine.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_timeLine.ImeMode")));
            this.m_timeLine.Location = ((System.Drawing.Point)(resources.GetObject("m_timeLine.Location")));
            this.m_timeLine.Name = "m_timeLine";
            this.m_timeLine.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_timeLine.RightToLeft")));
            this.m_timeLine.Size = ((System.Drawing.Size)(resources.GetObject("m_timeLine.Size")));
            this.m_timeLine.TabIndex = ((int)(resources.GetObject("m_timeLine.TabIndex")));
            this.m_timeLine.Visible = ((bool)(resources.GetObject("m_timeLine.Visible")));
            // 
            // m_panel
            // 
            this.m_panel.AccessibleDescription = resources.GetString("m_panel.AccessibleDescription");
            this.m_panel.AccessibleName = resources.GetString("m_panel.AccessibleName");
            this.m_panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panel.Anchor")));
            this.m_panel.AutoScroll = ((bool)(resources.GetObject("m_panel.AutoScroll")));
            this.m_panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panel.AutoScrollMargin")));
            this.m_panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panel.AutoScrollMinSize")));
            this.m_panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.m_panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panel.BackgroundImage")));
            this.m_panel.ContextMenu = this.contextMenuPreview;
            this.m_panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panel.Dock")));
            this.m_panel.Enabled = ((bool)(resources.GetObject("m_panel.Enabled")));
            this.m_panel.Font = ((System.Drawing.Font)(resources.GetObject("m_panel.Font")));
            this.m_panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panel.ImeMode")));
            this.m_panel.Location = ((System.Drawing.Point)(resources.GetObject("m_panel.Location")));
            this.m_panel.Name = "m_panel";
            this.m_panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panel.RightToLeft")));
            this.m_panel.Size = ((System.Drawing.Size)(resources.GetObject("m_panel.Size")));
            this.m_panel.TabIndex = ((int)(resources.GetObject("m_panel.TabIndex")));
            this.m_panel.Text = resources.GetString("m_panel.Text");
            this.m_panel.Visible = ((bool)(resources.GetObject("m_panel.Visible")));
            // 
            // contextMenuPreview
            // 
            this.contextMenuPreview.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPreviewInsertBlankPage,
            this.menuItemPreviewInsertPage,
            this.menuItem5,
            this.menuItemPreview2PageView,
            this.menuItem6,
            this.menuItem7,
            this.menuItemPreviewAddKeywords,
            this.menuItemPreviewProperties});
            this.contextMenuPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuPreview.RightToLeft")));
            // 
            // menuItemPreviewInsertBlankPage
            // 
            this.menuItemPreviewInsertBlankPage.Enabled = ((bool)(resources.GetObject("menuItemPreviewInsertBlankPage.Enabled")));
            this.menuItemPreviewInsertBlankPage.Index = 0;
            this.menuItemPreviewInsertBlankPage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPreviewInsertBlankPage.Shortcut")));
            this.menuItemPreviewInsertBlankPage.ShowShortcut = ((bool)(resources.GetObject("menuItemPreviewInsertBlankPage.ShowShortcut")));
            this.menuItemPreviewInsertBlankPage.Text = resources.GetString("menuItemPreviewInsertBlankPage.Text");
            this.menuItemPreviewInsertBlankPage.Visible = ((bool)(resources.GetObject("menuItemPreviewInsertBlankPage.Visible")));
            // 
            // menuItemPreviewInsertPage
            // 
            this.menuItemPreviewInsertPage.Enabled = ((bool)(resources.GetObject("menuItemPreviewInsertPage.Enabled")));
            this.menuItemPreviewInsertPage.Index = 1;
            this.menuItemPreviewInsertPage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPreviewInsertPage.Shortcut")));
            this.menuItemPreviewInsertPage.ShowShortcut = ((bool)(resources.GetObject("menuItemPreviewInsertPage.ShowShortcut")));
            this.menuItemPreviewInsertPage.Text = resources.GetString("menuItemPreviewInsertPage.Text");
            this.menuItemPreviewInsertPage.Visible = ((bool)(resources.GetObject("menuItemPreviewInsertPage.Visible")));
            // 
            // menuItem5
            // 
            this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
            this.menuItem5.Index = 2;
            this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
            this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
            this.menuItem5.Text = resources.GetString("menuItem5.Text");
            this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
            // 
            // menuItemPreview2PageView
            // 
            this.menuItemPreview2PageView.Enabled = ((bool)(resources.GetObject("menuItemPreview2PageView.Enabled")));
            this.menuItemPreview2PageView.Index = 3;
            this.menuItemPreview2PageView.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPreview2PageView.Shortcut")));
            this.menuItemPreview2PageView.ShowShortcut = ((bool)(resources.GetObject("menuItemPreview2PageView.ShowShortcut")));
            this.menuItemPreview2PageView.Text = resources.GetString("menuItemPreview2PageView.Text");
            this.menuItemPreview2PageView.Visible = ((bool)(resources.GetObject("menuItemPreview2PageView.Visible")));
            // 
            // menuItem6
            // 
            this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
            this.menuItem6.Index = 4;
            this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
            this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
            this.menuItem6.Text = resources.GetString("menuItem6.Text");
            this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
            // 
            // menuItem7
            // 
            this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
            this.menuItem7.Index = 5;
            this.menuItem7.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem7.Shortcut")));
            this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
            this.menuItem7.Text = resources.GetString("menuItem7.Text");
            this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
            // 
            // menuItemPreviewAddKeywords
            // 
            this.menuItemPreviewAddKeywords.Enabled = ((bool)(resources.GetObject("menuItemPreviewAddKeywords.Enabled")));
            this.menuItemPreviewAddKeywords.Index = 6;
            this.menuItemPreviewAddKeywords.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPreviewAddKeywords.Shortcut")));
            this.menuItemPreviewAddKeywords.ShowShortcut = ((bool)(resources.GetObject("menuItemPreviewAddKeywords.ShowShortcut")));
            this.menuItemPreviewAddKeywords.Text = resources.GetString("menuItemPreviewAddKeywords.Text");
            this.menuItemPreviewAddKeywords.Visible = ((bool)(resources.GetObject("menuItemPreviewAddKeywords.Visible")));
            // 
            // menuItemPreviewProperties
            // 
            this.menuItemPreviewProperties.Enabled = ((bool)(resources.GetObject("menuItemPreviewProperties.Enabled")));
            this.menuItemPreviewProperties.Index = 7;
            this.menuItemPreviewProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPreviewProperties.Shortcut")));
            this.menuItemPreviewProperties.ShowShortcut = ((bool)(resources.GetObject("menuItemPreviewProperties.ShowShortcut")));
            this.menuItemPreviewProperties.Text = resources.GetString("menuItemPreviewProperties.Text");
            this.menuItemPreviewProperties.Visible = ((bool)(resources.GetObject("menuItemPreviewProperties.Visible")));
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.AccessibleDescription = resources.GetString("vScrollBar1.AccessibleDescription");
            this.vScrollBar1.AccessibleName = resources.GetString("vScrollBar1.AccessibleName");
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("vScrollBar1.Anchor")));
            this.vScrollBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("vScrollBar1.BackgroundImage")));
            this.vScrollBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("vScrollBar1.Dock")));
            this.vScrollBar1.Enabled = ((bool)(resources.GetObject("vScrollBar1.Enabled")));
            this.vScrollBar1.Font = ((System.Drawing.Font)(resources.GetObject("vScrollBar1.Font")));
            this.vScrollBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("vScrollBar1.ImeMode")));
            this.vScrollBar1.Location = ((System.Drawing.Point)(resources.GetObject("vScrollBar1.Location")));
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("vScrollBar1.RightToLeft")));
            this.vScrollBar1.Size = ((System.Drawing.Size)(resources.GetObject("vScrollBar1.Size")));
            this.vScrollBar1.TabIndex = ((int)(resources.GetObject("vScrollBar1.TabIndex")));
            this.vScrollBar1.Visible = ((bool)(resources.GetObject("vScrollBar1.Visible")));
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.AccessibleDescription = resources.GetString("hScrollBar1.AccessibleDescription");
            this.hScrollBar1.AccessibleName = resources.GetString("hScrollBar1.AccessibleName");
            this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hScrollBar1.Anchor")));
            this.hScrollBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hScrollBar1.BackgroundImage")));
            this.hScrollBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hScrollBar1.Dock")));
            this.hScrollBar1.Enabled = ((bool)(resources.GetObject("hScrollBar1.Enabled")));
            this.hScrollBar1.Font = ((System.Drawing.Font)(resources.GetObject("hScrollBar1.Font")));
            this.hScrollBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hScrollBar1.ImeMode")));
            this.hScrollBar1.Location = ((System.Drawing.Point)(resources.GetObject("hScrollBar1.Location")));
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hScrollBar1.RightToLeft")));
            this.hScrollBar1.Size = ((System.Drawing.Size)(resources.GetObject("hScrollBar1.Size")));
            this.hScrollBar1.TabIndex = ((int)(resources.GetObject("hScrollBar1.TabIndex")));
            this.hScrollBar1.Visible = ((bool)(resources.GetObject("hScrollBar1.Visible")));
            // 
            // m_framedControl
            // 
            this.m_framedControl.AccessibleDescription = resources.GetString("m_framedControl.AccessibleDescription");
            this.m_framedControl.AccessibleName = resources.GetString("m_framedControl.AccessibleName");
            this.m_framedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_framedControl.Anchor")));
            this.m_framedControl.AutoScroll = ((bool)(resources.GetObject("m_framedControl.AutoScroll")));
            this.m_framedControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_framedControl.AutoScrollMargin")));
            this.m_framedControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_framedControl.AutoScrollMinSize")));
            this.m_framedControl.BackColor = System.Drawing.Color.Transparent;
            this.m_framedControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_framedControl.BackgroundImage")));
            this.m_framedControl.Button12Visible = false;
            this.m_framedControl.Button21Visible = false;
            this.m_framedControl.Button22Visible = false;
            this.m_framedControl.CausesValidation = false;
            this.m_framedControl.Controls.Add(this.m_panel);
            this.m_framedControl.Controls.Add(this.vScrollBar1);
            this.m_framedControl.Controls.Add(this.hScrollBar1);
            this.m_framedControl.Controls.Add(this.m_timeLine);
            this.m_framedControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_framedControl.Dock")));
            this.m_framedControl.DockPadding.Bottom = 7;
            this.m_framedControl.DockPadding.Left = 7;
            this.m_framedControl.DockPadding.Right = 7;
            this.m_framedControl.DockPadding.Top = 30;
            this.m_framedControl.Enabled = ((bool)(resources.GetObject("m_framedControl.Enabled")));
            this.m_framedControl.Font = ((System.Drawing.Font)(resources.GetObject("m_framedControl.Font")));
            this.m_framedControl.GroupButton2Visible = false;
            this.m_framedControl.Icon = ((System.Drawing.Icon)(resources.GetObject("m_framedControl.Icon")));
            this.m_framedControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_framedControl.ImeMode")));
            this.m_framedControl.Location = ((System.Drawing.Point)(resources.GetObject("m_framedControl.Location")));
            this.m_framedControl.Name = "m_framedControl";
            this.m_framedControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_framedControl.RightToLeft")));
            this.m_framedControl.Size = ((System.Drawing.Size)(resources.GetObject("m_framedControl.Size")));
            this.m_framedControl.TabIndex = ((int)(resources.GetObject("m_framedControl.TabIndex")));
            this.m_framedControl.Title = "";
            this.m_framedControl.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_framedControl.Visible = ((bool)(resources.GetObject("m_framedControl.Visible")));
            // 
            // contextMenuFilmStripItem
            // 
            this.contextMenuFilmStripItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemEditPage,
            this.menuItemRemovePage,
            this.menuItemRotateLeft,
            this.menuItemRotateRight,
            this.menuItem2});
            this.contextMenuFilmStripItem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuFilmStripItem.RightToLeft")));
            // 
            // menuItemEditPage
            // 
            this.menuItemEditPage.Enabled = ((bool)(resources.GetObject("menuItemEditPage.Enabled")));
            this.menuItemEditPage.Index = 0;
            this.menuItemEditPage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemEditPage.Shortcut")));
            this.menuItemEditPage.ShowShortcut = ((bool)(resources.GetObject("menuItemEditPage.ShowShortcut")));
            this.menuItemEditPage.Text = resources.GetString("menuItemEditPage.Text");
            this.menuItemEditPage.Visible = ((bool)(resources.GetObject("menuItemEditPage.Visible")));
            // 
            // menuItemRemovePage
            // 
            this.menuItemRemovePage.Enabled = ((bool)(resources.GetObject("menuItemRemovePage.Enabled")));
            this.menuItemRemovePage.Index = 1;
            this.menuItemRemovePage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRemovePage.Shortcut")));
            this.menuItemRemovePage.ShowShortcut = ((bool)(resources.GetObject("menuItemRemovePage.ShowShortcut")));
            this.menuItemRemovePage.Text = resources.GetString("menuItemRemovePage.Text");
            this.menuItemRemovePage.Visible = ((bool)(resources.GetObject("menuItemRemovePage.Visible")));
            // 
            // menuItemRotateLeft
            // 
            this.menuItemRotateLeft.Enabled = ((bool)(resources.GetObject("menuItemRotateLeft.Enabled")));
            this.menuItemRotateLeft.Index = 2;
            this.menuItemRotateLeft.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRotateLeft.Shortcut")));
            this.menuItemRotateLeft.ShowShortcut = ((bool)(resources.GetObject("menuItemRotateLeft.ShowShortcut")));
            this.menuItemRotateLeft.Text = resources.GetString("menuItemRotateLeft.Text");
            this.menuItemRotateLeft.Visible = ((bool)(resources.GetObject("menuItemRotateLeft.Visible")));
            // 
            // menuItemRotateRight
            // 
            this.menuItemRotateRight.Enabled = ((bool)(resources.GetObject("menuItemRotateRight.Enabled")));
            this.menuItemRotateRight.Index = 3;
            this.menuItemRotateRight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRotateRight.Shortcut")));
            this.menuItemRotateRight.ShowShortcut = ((bool)(resources.GetObject("menuItemRotateRight.ShowShortcut")));
            this.menuItemRotateRight.Text = resources.GetString("menuItemRotateRight.Text");
            this.menuItemRotateRight.Visible = ((bool)(resources.GetObject("menuItemRotateRight.Visible")));
            // 
            // menuItem2
            // 
            this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
            this.menuItem2.Index = 4;
            this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
            this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
            this.menuItem2.Text = resources.GetString("menuItem2.Text");
            this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
            // 
            // contextMenuFilmStripFrame
            // 
            this.contextMenuFilmStripFrame.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemInsertPage,
            this.menuItemInsertBlankPage,
            this.menuItemProperties});
            this.contextMenuFilmStripFrame.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuFilmStripFrame.RightToLeft")));
            // 
            // menuItemInsertPage
            // 
            this.menuItemInsertPage.Enabled = ((bool)(resources.GetObject("menuItemInsertPage.Enabled")));
            this.menuItemInsertPage.Index = 0;
            this.menuItemInsertPage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemInsertPage.Shortcut")));
            this.menuItemInsertPage.ShowShortcut = ((bool)(resources.GetObject("menuItemInsertPage.ShowShortcut")));
            this.menuItemInsertPage.Text = resources.GetString("menuItemInsertPage.Text");
            this.menuItemInsertPage.Visible = ((bool)(resources.GetObject("menuItemInsertPage.Visible")));
            // 
            // menuItemInsertBlankPage
            // 
            this.menuItemInsertBlankPage.Enabled = ((bool)(resources.GetObject("menuItemInsertBlankPage.Enabled")));
            this.menuItemInsertBlankPage.Index = 1;
            this.menuItemInsertBlankPage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemInsertBlankPage.Shortcut")));
            this.menuItemInsertBlankPage.ShowShortcut = ((bool)(resources.GetObject("menuItemInsertBlankPage.ShowShortcut")));
            this.menuItemInsertBlankPage.Text = resources.GetString("menuItemInsertBlankPage.Text");
            this.menuItemInsertBlankPage.Visible = ((bool)(resources.GetObject("menuItemInsertBlankPage.Visible")));
            // 
            // menuItemProperties
            // 
            this.menuItemProperties.Enabled = ((bool)(resources.GetObject("menuItemProperties.Enabled")));
            this.menuItemProperties.Index = 2;
            this.menuItemProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemProperties.Shortcut")));
            this.menuItemProperties.ShowShortcut = ((bool)(resources.GetObject("menuItemProperties.ShowShortcut")));
            this.menuItemProperties.Text = resources.GetString("menuItemProperties.Text");
            this.menuItemProperties.Visible = ((bool)(resources.GetObject("menuItemProperties.Visible")));
            // 
            // contextMenuPageControl
            // 
            this.contextMenuPageControl.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPageEdit,
            this.menuItemEditPageSeparator,
            this.menuItemPageSelectAll,
            this.menuItemPageUnselectAll,
            this.menuItemPageInvertSelection,
            this.menuItem18,
            this.menuItemPage2PageView,
            this.menuItem12,
            this.menuItemPageRotateSelection,
            this.menuItem19,
            this.menuItem24,
            this.menuItemPageAddKeywords,
            this.menuItemPageProperties,
            this.menuItem27,
            this.menuItemPageRemovePage});
            this.contextMenuPageControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuPageControl.RightToLeft")));
            // 
            // menuItemPageEdit
            // 
            this.menuItemPageEdit.Enabled = ((bool)(resources.GetObject("menuItemPageEdit.Enabled")));
            this.menuItemPageEdit.Index = 0;
            this.menuItemPageEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageEdit.Shortcut")));
            this.menuItemPageEdit.ShowShortcut = ((bool)(resources.GetObject("menuItemPageEdit.ShowShortcut")));
            this.menuItemPageEdit.Text = resources.GetString("menuItemPageEdit.Text");
            this.menuItemPageEdit.Visible = ((bool)(resources.GetObject("menuItemPageEdit.Visible")));
            // 
            // menuItemEditPageSeparator
            // 
            this.menuItemEditPageSeparator.Enabled = ((bool)(resources.GetObject("menuItemEditPageSeparator.Enabled")));
            this.menuItemEditPageSeparator.Index = 1;
            this.menuItemEditPageSeparator.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemEditPageSeparator.Shortcut")));
            this.menuItemEditPageSeparator.ShowShortcut = ((bool)(resources.GetObject("menuItemEditPageSeparator.ShowShortcut")));
            this.menuItemEditPageSeparator.Text = resources.GetString("menuItemEditPageSeparator.Text");
            this.menuItemEditPageSeparator.Visible = ((bool)(resources.GetObject("menuItemEditPageSeparator.Visible")));
            // 
            // menuItemPageSelectAll
            // 
            this.menuItemPageSelectAll.Enabled = ((bool)(resources.GetObject("menuItemPageSelectAll.Enabled")));
            this.menuItemPageSelectAll.Index = 2;
            this.menuItemPageSelectAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageSelectAll.Shortcut")));
            this.menuItemPageSelectAll.ShowShortcut = ((bool)(resources.GetObject("menuItemPageSelectAll.ShowShortcut")));
            this.menuItemPageSelectAll.Text = resources.GetString("menuItemPageSelectAll.Text");
            this.menuItemPageSelectAll.Visible = ((bool)(resources.GetObject("menuItemPageSelectAll.Visible")));
            // 
            // menuItemPageUnselectAll
            // 
            this.menuItemPageUnselectAll.Enabled = ((bool)(resources.GetObject("menuItemPageUnselectAll.Enabled")));
            this.menuItemPageUnselectAll.Index = 3;
            this.menuItemPageUnselectAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageUnselectAll.Shortcut")));
            this.menuItemPageUnselectAll.ShowShortcut = ((bool)(resources.GetObject("menuItemPageUnselectAll.ShowShortcut")));
            this.menuItemPageUnselectAll.Text = resources.GetString("menuItemPageUnselectAll.Text");
            this.menuItemPageUnselectAll.Visible = ((bool)(resources.GetObject("menuItemPageUnselectAll.Visible")));
            // 
            // menuItemPageInvertSelection
            // 
            this.menuItemPageInvertSelection.Enabled = ((bool)(resources.GetObject("menuItemPageInvertSelection.Enabled")));
            this.menuItemPageInvertSelection.Index = 4;
            this.menuItemPageInvertSelection.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageInvertSelection.Shortcut")));
            this.menuItemPageInvertSelection.ShowShortcut = ((bool)(resources.GetObject("menuItemPageInvertSelection.ShowShortcut")));
            this.menuItemPageInvertSelection.Text = resources.GetString("menuItemPageInvertSelection.Text");
            this.menuItemPageInvertSelection.Visible = ((bool)(resources.GetObject("menuItemPageInvertSelection.Visible")));
            // 
            // menuItem18
            // 
            this.menuItem18.Enabled = ((bool)(resources.GetObject("menuItem18.Enabled")));
            this.menuItem18.Index = 5;
            this.menuItem18.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem18.Shortcut")));
            this.menuItem18.ShowShortcut = ((bool)(resources.GetObject("menuItem18.ShowShortcut")));
            this.menuItem18.Text = resources.GetString("menuItem18.Text");
            this.menuItem18.Visible = ((bool)(resources.GetObject("menuItem18.Visible")));
            // 
            // menuItemPage2PageView
            // 
            this.menuItemPage2PageView.Enabled = ((bool)(resources.GetObject("menuItemPage2PageView.Enabled")));
            this.menuItemPage2PageView.Index = 6;
            this.menuItemPage2PageView.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPage2PageView.Shortcut")));
            this.menuItemPage2PageView.ShowShortcut = ((bool)(resources.GetObject("menuItemPage2PageView.ShowShortcut")));
            this.menuItemPage2PageView.Text = resources.GetString("menuItemPage2PageView.Text");
            this.menuItemPage2PageView.Visible = ((bool)(resources.GetObject("menuItemPage2PageView.Visible")));
            // 
            // menuItem12
            // 
            this.menuItem12.Enabled = ((bool)(resources.GetObject("menuItem12.Enabled")));
            this.menuItem12.Index = 7;
            this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPageRotatePageLeft,
            this.menuItemPageRotatePageRight});
            this.menuItem12.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem12.Shortcut")));
            this.menuItem12.ShowShortcut = ((bool)(resources.GetObject("menuItem12.ShowShortcut")));
            this.menuItem12.Text = resources.GetString("menuItem12.Text");
            this.menuItem12.Visible = ((bool)(resources.GetObject("menuItem12.Visible")));
            // 
            // menuItemPageRotatePageLeft
            // 
            this.menuItemPageRotatePageLeft.Enabled = ((bool)(resources.GetObject("menuItemPageRotatePageLeft.Enabled")));
            this.menuItemPageRotatePageLeft.Index = 0;
            this.menuItemPageRotatePageLeft.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRotatePageLeft.Shortcut")));
            this.menuItemPageRotatePageLeft.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRotatePageLeft.ShowShortcut")));
            this.menuItemPageRotatePageLeft.Text = resources.GetString("menuItemPageRotatePageLeft.Text");
            this.menuItemPageRotatePageLeft.Visible = ((bool)(resources.GetObject("menuItemPageRotatePageLeft.Visible")));
            // 
            // menuItemPageRotatePageRight
            // 
            this.menuItemPageRotatePageRight.Enabled = ((bool)(resources.GetObject("menuItemPageRotatePageRight.Enabled")));
            this.menuItemPageRotatePageRight.Index = 1;
            this.menuItemPageRotatePageRight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRotatePageRight.Shortcut")));
            this.menuItemPageRotatePageRight.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRotatePageRight.ShowShortcut")));
            this.menuItemPageRotatePageRight.Text = resources.GetString("menuItemPageRotatePageRight.Text");
            this.menuItemPageRotatePageRight.Visible = ((bool)(resources.GetObject("menuItemPageRotatePageRight.Visible")));
            // 
            // menuItemPageRotateSelection
            // 
            this.menuItemPageRotateSelection.Enabled = ((bool)(resources.GetObject("menuItemPageRotateSelection.Enabled")));
            this.menuItemPageRotateSelection.Index = 8;
            this.menuItemPageRotateSelection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPageRotateSelectionLeft,
            this.menuItemPageRotateSelectionRight});
            this.menuItemPageRotateSelection.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRotateSelection.Shortcut")));
            this.menuItemPageRotateSelection.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRotateSelection.ShowShortcut")));
            this.menuItemPageRotateSelection.Text = resources.GetString("menuItemPageRotateSelection.Text");
            this.menuItemPageRotateSelection.Visible = ((bool)(resources.GetObject("menuItemPageRotateSelection.Visible")));
            // 
            // menuItemPageRotateSelectionLeft
            // 
            this.menuItemPageRotateSelectionLeft.Enabled = ((bool)(resources.GetObject("menuItemPageRotateSelectionLeft.Enabled")));
            this.menuItemPageRotateSelectionLeft.Index = 0;
            this.menuItemPageRotateSelectionLeft.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRotateSelectionLeft.Shortcut")));
            this.menuItemPageRotateSelectionLeft.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRotateSelectionLeft.ShowShortcut")));
            this.menuItemPageRotateSelectionLeft.Text = resources.GetString("menuItemPageRotateSelectionLeft.Text");
            this.menuItemPageRotateSelectionLeft.Visible = ((bool)(resources.GetObject("menuItemPageRotateSelectionLeft.Visible")));
            // 
            // menuItemPageRotateSelectionRight
            // 
            this.menuItemPageRotateSelectionRight.Enabled = ((bool)(resources.GetObject("menuItemPageRotateSelectionRight.Enabled")));
            this.menuItemPageRotateSelectionRight.Index = 1;
            this.menuItemPageRotateSelectionRight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRotateSelectionRight.Shortcut")));
            this.menuItemPageRotateSelectionRight.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRotateSelectionRight.ShowShortcut")));
            this.menuItemPageRotateSelectionRight.Text = resources.GetString("menuItemPageRotateSelectionRight.Text");
            this.menuItemPageRotateSelectionRight.Visible = ((bool)(resources.GetObject("menuItemPageRotateSelectionRight.Visible")));
            // 
            // menuItem19
            // 
            this.menuItem19.Enabled = ((bool)(resources.GetObject("menuItem19.Enabled")));
            this.menuItem19.Index = 9;
            this.menuItem19.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem19.Shortcut")));
            this.menuItem19.ShowShortcut = ((bool)(resources.GetObject("menuItem19.ShowShortcut")));
            this.menuItem19.Text = resources.GetString("menuItem19.Text");
            this.menuItem19.Visible = ((bool)(resources.GetObject("menuItem19.Visible")));
            // 
            // menuItem24
            // 
            this.menuItem24.Enabled = ((bool)(resources.GetObject("menuItem24.Enabled")));
            this.menuItem24.Index = 10;
            this.menuItem24.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem24.Shortcut")));
            this.menuItem24.ShowShortcut = ((bool)(resources.GetObject("menuItem24.ShowShortcut")));
            this.menuItem24.Text = resources.GetString("menuItem24.Text");
            this.menuItem24.Visible = ((bool)(resources.GetObject("menuItem24.Visible")));
            // 
            // menuItemPageAddKeywords
            // 
            this.menuItemPageAddKeywords.Enabled = ((bool)(resources.GetObject("menuItemPageAddKeywords.Enabled")));
            this.menuItemPageAddKeywords.Index = 11;
            this.menuItemPageAddKeywords.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageAddKeywords.Shortcut")));
            this.menuItemPageAddKeywords.ShowShortcut = ((bool)(resources.GetObject("menuItemPageAddKeywords.ShowShortcut")));
            this.menuItemPageAddKeywords.Text = resources.GetString("menuItemPageAddKeywords.Text");
            this.menuItemPageAddKeywords.Visible = ((bool)(resources.GetObject("menuItemPageAddKeywords.Visible")));
            // 
            // menuItemPageProperties
            // 
            this.menuItemPageProperties.Enabled = ((bool)(resources.GetObject("menuItemPageProperties.Enabled")));
            this.menuItemPageProperties.Index = 12;
            this.menuItemPageProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageProperties.Shortcut")));
            this.menuItemPageProperties.ShowShortcut = ((bool)(resources.GetObject("menuItemPageProperties.ShowShortcut")));
            this.menuItemPageProperties.Text = resources.GetString("menuItemPageProperties.Text");
            this.menuItemPageProperties.Visible = ((bool)(resources.GetObject("menuItemPageProperties.Visible")));
            // 
            // menuItem27
            // 
            this.menuItem27.Enabled = ((bool)(resources.GetObject("menuItem27.Enabled")));
            this.menuItem27.Index = 13;
            this.menuItem27.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem27.Shortcut")));
            this.menuItem27.ShowShortcut = ((bool)(resources.GetObject("menuItem27.ShowShortcut")));
            this.menuItem27.Text = resources.GetString("menuItem27.Text");
            this.menuItem27.Visible = ((bool)(resources.GetObject("menuItem27.Visible")));
            // 
            // menuItemPageRemovePage
            // 
            this.menuItemPageRemovePage.Enabled = ((bool)(resources.GetObject("menuItemPageRemovePage.Enabled")));
            this.menuItemPageRemovePage.Index = 14;
            this.menuItemPageRemovePage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRemovePage.Shortcut")));
            this.menuItemPageRemovePage.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRemovePage.ShowShortcut")));
            this.menuItemPageRemovePage.Text = resources.GetString("menuItemPageRemovePage.Text");
            this.menuItemPageRemovePage.Visible = ((bool)(resources.GetObject("menuItemPageRemovePage.Visible")));
            // 
            // DocumentEditorView
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(174)))), ((int)(((byte)(204)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_framedControl);
            this.Controls.Add(this.m_filmStrip);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "DocumentEditorView";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_framedControl.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Constants
		/// <summary>
		/// fige_a_fer : juste_constante_en... ce qui devrait etre_configurable_en_principe... 
		/// On pense a la creation d'une methode de Configuration statique qui sera appelee l'ouverture du Document Editor
		/// </summary>
		protected const int MIN_MARGIN = 10;
		
		/// <summary>
		/// fige_a_fer : definition_interdite_en_dur_de... nombre_de_pages_visibles_dans_le_document_editor_a_la_fois
		/// On pense a la creation d'une methode de Configuration statique qui sera appelee l'ouverture du Document Editor
		/// </summary>
		protected const int MAX_NUMBER_OF_PAGES = 2;

		/// <summary>
		/// Modification mark, it should be a localized version of '*'
		/// </summary>
		private const string MODIFICATION_MARK = "*";
		#endregion

		#region Attributes management
		/// <summary>
		/// Controleur du composant
		/// </summary>
		public DocumentEditorController Controller
		{
			get 
			{
				return m_controller;
			}
			set 
			{
				m_controller = value;
			}
		}

        /// <summary>
        /// set the View's Command resgistry
        /// </summary>
        /// <param name="commandManager"></param>
        private void SetCommandManager(ICommandManager commandManager)
        {
            m_commandManager = commandManager;
            m_commandManager.RegisterCommandExecutor(typeof(IDocumentEditorView), new DocumentEditorViewCommandExecutor());
        }

        /// <summary>
        /// Command Registry for this view
        /// </summary>
        public ICommandManager CommandManager
        {
            get
            {
                return m_commandManager;
            }
        }

        /// <summary>
        /// Retrieves the command whose name is passed in parameter
        /// </summary>
        /// <param name="command">Command name</param>
        /// <returns>Command if exists, else null</returns>
        public AbstractCommand GetCommand(string command)
        {
            return CommandManager.GetCommand(command);
        }


        /// <summary>
        /// Create the editor's commands
        /// </summary>
        public void InitializeCommands()
        {
            // Document Editor commands
            CommandManager.Commands.Add(new CommandSelectPage(DocumentEditorCommands.SelectPage, Controller));
            CommandManager.Commands.Add(new CommandNextPage(DocumentEditorCommands.NextPage, Controller));
            CommandManager.Commands.Add(new CommandPreviousPage(DocumentEditorCommands.PreviousPage, Controller));
            CommandManager.Commands.Add(new CommandShowHideFilmStrip(DocumentEditorCommands.ShowHideFilmStrip, Controller));
            CommandManager.Commands.Add(new CommandTwoPage(DocumentEditorCommands.TwoPage, Controller));
            CommandManager.Commands.Add(new CommandAddPage(DocumentEditorCommands.AddPage, Controller));
            CommandManager.Commands.Add(new CommandRemovePage(DocumentEditorCommands.RemovePage, Controller));
            CommandManager.Commands.Add(new CommandOpen(DocumentEditorCommands.Open, Controller));
            CommandManager.Commands.Add(new CommandSave(DocumentEditorCommands.Save, Controller));
            CommandManager.Commands.Add(new CommandSaveAs(DocumentEditorCommands.SaveAs, Controller));

            CommandManager.Commands.Add(new Calbelia.CommandManagement.UndoCommand(PredefinedCommands.Undo));
            CommandManager.Commands.Add(new Calbelia.CommandManagement.RedoCommand(PredefinedCommands.Redo));

            // PageControl commands
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.SelectRegion, Controller, Effect.None));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.SelectPoint, Controller, Effect.None));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.DeleteSelection, Controller, Effect.PageIsUnsynchronizable));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.StretchSelection, Controller, Effect.PageIsUnsynchronizable));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.RotateSelection, Controller, Effect.PageIsUnsynchronizable));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.InflateSelection, Controller, Effect.PageIsUnsynchronizable));

            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.ResizePage, Controller, Effect.None));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.RotatePage, Controller, Effect.DocumentIsModified, true));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.RotateResizePage, Controller, Effect.DocumentIsModified));

            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.SelectType, Controller, Effect.None));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.InvertSelection, Controller, Effect.None));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.SetAreaFilter, Controller, Effect.None));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.SetBounds, Controller, Effect.None));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.TranslateSelection, Controller, Effect.PageIsUnsynchronizable));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.SelectTimeSpan, Controller, Effect.None));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.DragSelection, Controller, Effect.None));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.DropSelection, Controller, Effect.PageIsUnsynchronizable));

            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.AddComment, Controller, Effect.PageIsUnsynchronizable));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.AddStroke, Controller, Effect.PageIsUnsynchronizable));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.ModifyComment, Controller, Effect.PageIsUnsynchronizable));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.SelectComment, Controller, Effect.None));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.SetSelectionFont, Controller, Effect.PageIsUnsynchronizable));

            CommandManager.Commands.Add(new GenericCommand(PageControlCommands.CopySelection, Controller, false));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.PasteSelection, Controller, Effect.PageIsUnsynchronizable));
            CommandManager.Commands.Add(new GenericReversibleCommand(PageControlCommands.CutSelection, Controller, Effect.PageIsUnsynchronizable));

            CommandManager.Commands.Add(new CommandRescalePage(Controller));

            CommandManager.Commands.Add(new CommandAdaptScaleToView(DocumentEditorCommands.AdaptScaleToView, Controller));
            CommandManager.Commands.Add(new CommandToggleFitToWindow(DocumentEditorCommands.ToggleFitToWindow, Controller));
            CommandManager.Commands.Add(new CommandToggleFitToWidth(DocumentEditorCommands.ToggleFitToWidth, Controller));
            CommandManager.Commands.Add(new CommandCenterPages(DocumentEditorCommands.CenterPages, Controller));
            CommandManager.Commands.Add(new GlobalDocumentGenericCommand(PageControlCommands.SetDrawingPen, Controller));
            CommandManager.Commands.Add(new CommandSplitPage(DocumentEditorCommands.SplitPage, Controller));
            CommandManager.Commands.Add(new CommandAddPagesFromFile(DocumentEditorCommands.AddPagesFromFile, Controller));
            CommandManager.Commands.Add(new CommandDragPage(DocumentEditorCommands.DragPage, Controller));
            CommandManager.Commands.Add(new CommandDropPage(DocumentEditorCommands.DropPage, Controller));
            CommandManager.Commands.Add(new CommandProperties(DocumentEditorCommands.DocumentProperties, Controller));
            CommandManager.Commands.Add(new CommandEditPage(DocumentEditorCommands.EditPage, Controller));
            CommandManager.Commands.Add(new CommandAddKeywords(DocumentEditorCommands.AddKeywords, Controller));
            
            // Default command
            CommandManager.Commands.Add(new NopCommand(PredefinedCommands.Nop));

            // FilmStrip commands
            CommandManager.Commands.Add(new CommandRefreshUI(DocumentEditorCommands.RefreshFilmStrip, Controller));
            CommandManager.Commands.Add(new CommandInfos(DocumentEditorCommands.Infos));

            CommandManager.Commands.Add(new CommandVScrollPage(DocumentEditorCommands.VScrollPage, Controller));
			CommandManager.Commands.Add(new CommandHScrollPage(DocumentEditorCommands.HScrollPage, Controller));
            CommandManager.Commands.Add(new CommandVLargeScrollPage(Controller));

            // Bind the View to the controls
		    SelectedPageControl.RegisterContexts(CommandManager, false);
            UnselectedPageControl.RegisterContexts(CommandManager, false);

            // Command's dependencies
            GetCommand(PageControlCommands.DeleteSelection).InvocationContexts.Add(
                new DefaultKeyBasedInvocationContext(SelectedPageControl, ControlEvents.KeyUp, new KeyEventArgs(Keys.Delete)));
            GetCommand(PageControlCommands.DeleteSelection).InvocationContexts.Add(
                new DefaultKeyBasedInvocationContext(UnselectedPageControl, ControlEvents.KeyUp, new KeyEventArgs(Keys.Delete)));

            GetCommand(PageControlCommands.TranslateSelection).InvocationContexts.Add(
                new CommandTranslateSelectionInvocationContext(SelectedPageControl, ControlEvents.KeyDown));
            GetCommand(PageControlCommands.TranslateSelection).InvocationContexts.Add(
                new CommandTranslateSelectionInvocationContext(UnselectedPageControl, ControlEvents.KeyDown));

			// Set the invocation contexts for the specified commands
			// The drag page command is invoked when the user drag a page in preview
			GetCommand(DocumentEditorCommands.DragPage).InvocationContexts.Add(
				m_filmStrip, DragDropEvents.Drag);

			GetCommand(DocumentEditorCommands.DropPage).InvocationContexts.Add(
				new CommandDropPageContext(
				m_filmStrip, 
				DragDropEvents.Drop, 
				Controller));
			
			// The remove page command is invoked when the user hit the delete key on the keyboard
			GetCommand(DocumentEditorCommands.RemovePage).InvocationContexts.Add(
                new CommandRemovePageContext(
                m_filmStrip, 
                ControlEvents.KeyUp
                ));
			
			// The refresh film strip command is invoked on a key release in the film strip
			GetCommand(DocumentEditorCommands.RefreshFilmStrip).InvocationContexts.Add(
                new CommandRefreshFilmStripContext(
                m_filmStrip, 
                ControlEvents.KeyUp
                ));
			
            
            GetCommand(DocumentEditorCommands.VLargeScrollPage).InvocationContexts.Add(
                new CommandVLargeScrollPageContext(
                SelectedPageControl,
                ControlEvents.KeyDown
                ));

            GetCommand(DocumentEditorCommands.VLargeScrollPage).InvocationContexts.Add(
                new CommandVLargeScrollPageContext(
                UnselectedPageControl,
                ControlEvents.KeyDown
                ));

            GetCommand(DocumentEditorCommands.VLargeScrollPage).InvocationContexts.Add(
                new CommandVLargeScrollPageContext(
                SelectedPageControl,
                ControlEvents.MouseWheel
                ));

            GetCommand(DocumentEditorCommands.VLargeScrollPage).InvocationContexts.Add(
                new CommandVLargeScrollPageContext(
                UnselectedPageControl,
                ControlEvents.MouseWheel
                ));

			// The select page command is invoked when the user clicks on a page thumbnail
			GetCommand(DocumentEditorCommands.SelectPage).InvocationContexts.Add(
				new CommandSelectPageContext(
				FilmStrip, 
				FilmStripEvents.PageSelected,
				Controller, ContextualHelpPanel));
			
			// The show/hide command is invoked when the user clicks on the film strip hide button
			GetCommand(DocumentEditorCommands.ShowHideFilmStrip).InvocationContexts.Add(
				new CommandShowHideFilmStripContext(this.FilmStrip.HideButton, 
				ControlEvents.Click,
				Controller, ContextualHelpPanel));

			// The add page command is invoked when the user clicks on the film strip frame
			GetCommand(DocumentEditorCommands.AddPagesFromFile).InvocationContexts.Add(
				new CommandAddPagesFilmStripContext(this.menuItemInsertPage, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));

			// The add page command is invoked when the user clicks on the film strip frame
			GetCommand(DocumentEditorCommands.AddPage).InvocationContexts.Add(
				new CommandAddBlankPageFilmStripContext(this.menuItemInsertBlankPage, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));
			
			// The document properties command is invoked when the user clicks on the 
			// film strip frame properties menu item
			GetCommand(DocumentEditorCommands.DocumentProperties).InvocationContexts.Add(
				new CommandPropertiesContext(this.menuItemProperties, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));

			// The edit page command is invoked when the user clicks on the 
			// film strip edit page menu item
			GetCommand(DocumentEditorCommands.EditPage).InvocationContexts.Add(
				new CommandEditPageContext(
				this.menuItemEditPage, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));

			// The remove page command is invoked when the user clicks on the 
			// film strip remove page menu item
			GetCommand(DocumentEditorCommands.RemovePage).InvocationContexts.Add(
				new DefaultCommandContext(
                this.menuItemRemovePage, 
				MenuItemEvents.Click,
				ContextualHelpPanel));

			// The rotate page commands are invoked when the user clicks on the 
			// film strip frame rotate page left/right menu items
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageContext(
				this.menuItemRotateLeft,
				MenuItemEvents.Click,
				OrientationType.Rotate270, 
				Controller, ContextualHelpPanel));

			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageContext(
				this.menuItemRotateRight,
				MenuItemEvents.Click,
				OrientationType.Rotate90, 
				Controller, ContextualHelpPanel));
			
			// The adapt scale to view command is invoked when the view changes its size
			GetCommand(DocumentEditorCommands.AdaptScaleToView).InvocationContexts.Add(
				new CommandAdaptScaleToViewContext(
				DrawingPanel, 
				ControlEvents.SizeChanged,
				Controller, ContextualHelpPanel));
			
			// The center pages command is invoked when the view changes its size
			GetCommand(DocumentEditorCommands.CenterPages).InvocationContexts.Add(
				new CommandCenterPagesContext(
				DrawingPanel, 
				ControlEvents.SizeChanged,
				Controller, ContextualHelpPanel));
			
			// The vertical scroll page commands is invoked when the user moves the scrollbar
			GetCommand(DocumentEditorCommands.VScrollPage).InvocationContexts.Add(
				new CommandScrollPageContext(
				vScrollBar1, 
				ScrollBarEvents.Scroll,
				Controller, ContextualHelpPanel));
			
			// The horizontal scroll page commands is invoked when the user moves the scrollbar
			GetCommand(DocumentEditorCommands.HScrollPage).InvocationContexts.Add(
				new CommandScrollPageContext(
				hScrollBar1, 
				ScrollBarEvents.Scroll,
				Controller, ContextualHelpPanel));
			
			// The add blank page command is invoked when the user clicks on the preview 
			// context menu insert blank item
			GetCommand(DocumentEditorCommands.AddPage).InvocationContexts.Add(
				new CommandAddBlankPagePreviewContext(
				this.menuItemPreviewInsertBlankPage, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));
			
			// The insert page from file command is invoked when the user clicks on the 
			// preview context menu insert item
			GetCommand(DocumentEditorCommands.AddPagesFromFile).InvocationContexts.Add(
				new CommandAddPagesPreviewContext(
				this.menuItemPreviewInsertPage, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));
			
			// The two page commands is invoked when the user clicks on the preview context menu item
			GetCommand(DocumentEditorCommands.TwoPage).InvocationContexts.Add(
				new CommandTwoPageContext(this.menuItemPreview2PageView,
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));
			
			// The document properties commands is invoked when the user clicks on the 
			// preview context menu document properties item
			GetCommand(DocumentEditorCommands.DocumentProperties).InvocationContexts.Add(
				new CommandPropertiesContext(
				this.menuItemPreviewProperties, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));
			
			// The add keywords command is invoked when the user clicks on the 
			// preview context menu add keywords item
			GetCommand(DocumentEditorCommands.AddKeywords).InvocationContexts.Add(
				new CommandAddKeywordsContext(
				this.menuItemPreviewAddKeywords, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));

			// The edit page command is invoked when the user clicks on the page control context menu item
			GetCommand(DocumentEditorCommands.EditPage).InvocationContexts.Add(
				new CommandEditPageContext(
				this.menuItemPageEdit, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));

            // The two commands toggling separator visibility are invoke when the user clicks on the page control
            // context menu item
            GetCommand(PredefinedCommands.Nop).InvocationContexts.Add(
                new MenuItemVisibleContext(this.menuItemEditPageSeparator, 
                MenuItemEvents.Click,
                Controller, false));

			// The select all, unselect all and invert selection commands are invoke when the user clicks 
			// on the page control context menu item
			GetCommand(PageControlCommands.SelectType).InvocationContexts.Add(
				new CommandSelectTypeContext(
				this.menuItemPageSelectAll, 
				MenuItemEvents.Click,
				SelectionType.All, 
				ContextualHelpPanel));
			
			GetCommand(PageControlCommands.SelectType).InvocationContexts.Add(
				new CommandSelectTypeContext(
				this.menuItemPageUnselectAll, 
				MenuItemEvents.Click,
				SelectionType.None, 
				ContextualHelpPanel));
			
			GetCommand(PageControlCommands.InvertSelection).InvocationContexts.Add(
				new DefaultCommandContext(
                this.menuItemPageInvertSelection, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));
			
			// The two page command is invoked when the user clicks on the page control context menu item
			GetCommand(DocumentEditorCommands.TwoPage).InvocationContexts.Add(
				new CommandTwoPageContext(this.menuItemPage2PageView,
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));

			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageContext(
                this.menuItemPageRotatePageLeft,
				MenuItemEvents.Click,
				OrientationType.Rotate270, 
				Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageContext(
                this.menuItemPageRotatePageRight,
				MenuItemEvents.Click,
				OrientationType.Rotate90, 
				Controller, ContextualHelpPanel));

            GetCommand(PredefinedCommands.Nop).InvocationContexts.Add(
                new MenuItemVisibleContext(this.menuItemPageRotateSelection, 
                MenuItemEvents.Click,
                Controller, true));
			
			// The document properties commands is invoked when the user clicks on the 
			// page control context menu document properties item
			GetCommand(DocumentEditorCommands.DocumentProperties).InvocationContexts.Add(
				new CommandPropertiesContext(
				this.menuItemPageProperties, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));
			
			// The add keywords command is invoked when the user clicks on the 
			// page control context menu add keywords item
			GetCommand(DocumentEditorCommands.AddKeywords).InvocationContexts.Add(
				new CommandAddKeywordsContext(
				this.menuItemPageAddKeywords, 
				MenuItemEvents.Click,
				Controller, ContextualHelpPanel));
			
			GetCommand(DocumentEditorCommands.RemovePage).InvocationContexts.Add(
				new DefaultCommandContext(
                this.menuItemPageRemovePage, 
				MenuItemEvents.Click,
				ContextualHelpPanel));
			
			GetCommand(DocumentEditorCommands.Infos).InvocationContexts.Add(
				new CommandInfosContext(
				this.FilmStrip, 
				ControlEvents.KeyUp
				));

			GetCommand(PageControlCommands.SelectTimeSpan).InvocationContexts.Add(
				new CommandSelectTimeSpanContext(
				  m_timeLine.TimeSpanSelector,
				 TimeSpanSelectorEvents.Scroll, 
				 Controller,ContextualHelpPanel)
				);
        }
		#endregion

		#region Additional view options
		#region Preview style type
		/// <summary>
		/// This class represents all possible view styles for the document editor preview
		/// </summary>
		public class PreviewStyleType : Calbelia.TypeSafeEnum
		{
			#region Member attriubtes
			private static string ZOOM = "Zoom";
			private static string FIT_TO_WIDTH = "FitToWidth";
			private static string FIT_TO_WINDOW = "FitToWindow";
			private static string TWO_PAGES = "TwoPages";
			#endregion
			protected PreviewStyleType(string eventName) : base(eventName) { }

			/// <summary>
			/// Zoom preview style
			/// </summary>
			public static PreviewStyleType Zoom
			{
				get { return (PreviewStyleType) TypeSafeEnum.GetValue(ZOOM, typeof (PreviewStyleType)); }
			}

			/// <summary>
			/// FitToWidth preview style
			/// </summary>
			public static PreviewStyleType FitToWidth
			{
				get { return (PreviewStyleType) TypeSafeEnum.GetValue(FIT_TO_WIDTH, typeof (PreviewStyleType)); }
			}

			/// <summary>
			/// FitToWindow preview style
			/// </summary>
			public static PreviewStyleType FitToWindow
			{
				get { return (PreviewStyleType) TypeSafeEnum.GetValue(FIT_TO_WINDOW, typeof (PreviewStyleType)); }
			}

			/// <summary>
			/// TwoPages preview style
			/// </summary>
			public static PreviewStyleType TwoPages
			{
				get { return (PreviewStyleType) TypeSafeEnum.GetValue(TWO_PAGES, typeof (PreviewStyleType)); }
			}
		}

		/// <summary>
		/// Getter/Setter for the preview Style type
		/// </summary>
		public PreviewStyleType PreviewStyle
		{
			get { return m_previewStyle; }
			set { m_previewStyle = value; }
		}
		/// <summary>
		/// Contains the preview style selected is the current preview style
		/// </summary>
		protected PreviewStyleType m_previewStyle = PreviewStyleType.FitToWindow;

		/// <summary>
		/// Getter/Setter for the preview Style type
		/// </summary>
		public PreviewStyleType DefaultPreviewStyle
		{
			get { return m_defaultPreviewStyle; }
			set { m_defaultPreviewStyle = value; }
		}
		/// <summary>
		/// And stored the preview style selected for the next opened document
		/// </summary>
		protected PreviewStyleType m_defaultPreviewStyle = PreviewStyleType.FitToWindow;

			#endregion

		/// <summary>
		/// Defines the title: the file name of the document,
		/// suffixed with a '*' if the document is modified
		/// </summary>
		protected string Title
		{
			get
			{
				if ( Controller.Document == null )
				{
					return string.Empty;
				}
				
				// The title is the file name alone, with "*" appended while the document has
				// unsaved changes. It is empty when no document is open.
				string modificationMark = Controller.DocumentIsModified ? MODIFICATION_MARK : string.Empty;

				return Path.GetFileName(this.Controller.Document.Name) + modificationMark;
			}
		}

		/// <summary>
		/// Panel encapsulating page controls
		/// </summary>
		protected Panel DrawingPanel { get { return m_panel; } }

		/// <summary>
		/// Add page controls to view panel
		/// </summary>
		protected void AddPageControlsToPanel()
		{
			// set the syncronizing pictures
			for ( int i=0; i<MAX_NUMBER_OF_PAGES; i++)
			{
				m_syncronizingPictureBox[i].Image = Calbelia.Pen.Resources.SynchronizingImage;
				m_syncronizingPictureBox[i].SizeMode = PictureBoxSizeMode.CenterImage;
				m_syncronizingPictureBox[i].Location = new Point(0, 0);
			    m_syncronizingPictureBox[i].Visible = false;
				m_syncronizingPictureBox[i].BackColor = Color.Transparent;
				m_syncronizingPictureBox[i].BringToFront();
			}

			#region Add the pages controls to the panel
			for ( int i=0; i<MAX_NUMBER_OF_PAGES; i++)
			{
				// add the syncronizing pictures to the pages
				m_pageControl[i].Controls.Add( m_syncronizingPictureBox[i] ); 

				m_panel.Controls.Add(m_pageControl[i]);
				m_pageControl[i].Enter += new System.EventHandler(this.OnPageEnter);
				// Both page controls share one context menu. PageContextMenu replaces it on both
				// at once.
				m_pageControl[i].ContextMenu = this.contextMenuPageControl;
				m_pageControl[i].DragEnter += new System.Windows.Forms.DragEventHandler(this.OnPageDragEnter);
				m_pageControl[i].DragOver += new System.Windows.Forms.DragEventHandler(this.OnPageDragOver);
				m_pageControl[i].DragLeave += new System.EventHandler(this.OnPageDragLeave);
				m_pageControl[i].DragDrop += new System.Windows.Forms.DragEventHandler(this.OnPageDragDrop);
				m_pageControl[i].DoubleClick += new EventHandler(this.OnPageDoubleClick);
				m_pageControl[i].Paint += new PaintEventHandler(this.OnPagePaint);
			}
            
			#endregion

            #region Add callbacks
            m_panel.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnPanelDragEnter);
            m_panel.DragOver += new System.Windows.Forms.DragEventHandler(this.OnPanelDragOver);
            m_panel.DragLeave += new System.EventHandler(this.OnPanelDragLeave);
            m_panel.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnPanelDragDrop);
            m_panel.Click += new EventHandler(OnPanelClick);
            m_panel.Paint += new PaintEventHandler(OnPanelPaint);
            m_panel.DoubleClick += new EventHandler(OnPanelDoubleClick);

            #endregion
		}

		/// <summary>
		/// Set the style for the page
		/// </summary>
		/// <param name="drawingManager"></param>
		protected void SetPageStyle(DrawingManager drawingManager)
		{
            drawingManager.BackgroundBrush = Brushes.White;
			// Bound as the stroke extends (if the document is not associated to a pad file)
			if ( !drawingManager.GraphicsPage.Page.PadFileProvided )
			{
				drawingManager.Bounds = DrawingContext.BoundsType.FitStrokes;
			}

            // Add added letters
            drawingManager.HighlightedWords = Controller.HighlightedWords;
		}
	
		/// <summary>
		/// Adapt the scale of the graphics page to fit the window, respcting the width
		/// </summary>
		protected void FitToWidth()
		{
            if (SelectedPageControl.DrawingManager == null)
            {
                SelectedPageControl.Size = new Size(0, 0);
            }
            else
            {
			    // Get the current ratio of the page
    			float ratio = SelectedPageControl.DrawingManager.CurrentRatio;
			
			    // The width leaves 10 px on each side and the height follows the page ratio. For
			    // example, an 820 px panel with ratio 0.8 gives 800 × 1000.
			    SelectedPageControl.Size = 
				    new Size(DrawingPanel.ClientRectangle.Width - 20, 
				    (int)((DrawingPanel.ClientRectangle.Width - 20) / ratio));
            }

            UnselectedPageControl.Size = new Size(0, 0);
			
			// Center the pages
			CenterPages();
			
		}
		
		/// <summary>
		/// Adapt the scale of the graphics page to fit the window, respcting the height
		/// </summary>
		protected void FitDrawingToWindow()
		{
            // Without a page, the control is collapsed so nothing is drawn or scrolled.
            SelectedPageControl.Size = (SelectedPageControl.DrawingManager == null ? new Size(0,0) : 
				new Size(DrawingPanel.ClientRectangle.Width - 20, DrawingPanel.ClientRectangle.Height - 20));
            UnselectedPageControl.Size = new Size(0, 0);
			// Center the pages
			CenterPages();
		}
		
		/// <summary>
		/// Adapt the scale of the graphics pages to two page preview
		/// </summary>
		protected void Update2PagesView()
		{
			// Each page gets half the panel width minus 20. For example, a 1000 × 700 panel gives
			// two 480 × 680 pages. A control without a page is collapsed to 0 × 0.
			Size pageSize = 
				new Size(DrawingPanel.ClientRectangle.Width / 2 - 20, DrawingPanel.ClientRectangle.Height - 20);

			SelectedPageControl.Size = SelectedPageControl.DrawingManager == null ? new Size(0, 0) : pageSize;
		    UnselectedPageControl.Size = UnselectedPageControl.DrawingManager == null ? new Size(0, 0) : pageSize;

			
			// Center the pages
			CenterPages();
		}
		
		/// <summary>
		/// Centers the pages according to the current page configuration and editor's size
		/// </summary>
		protected void CenterPages()
		{
			// Set the selected page size to the selected page control
			if ( PreviewStyle == PreviewStyleType.TwoPages )
			{
					// Compute the new sizes of the 2 page controls
					Size t_selectedPageSize = SelectedPageControl.Size;
					Size t_unselectedPageSize = UnselectedPageControl.Size;
					
					// Compute the page margins in 2 pages view
					
					// x margin of the selected graphics page
					int t_selectedPageMarginX = Math.Max(MIN_MARGIN, 
						(DrawingPanel.ClientRectangle.Width / 2 - t_selectedPageSize.Width) / 2);

					// y margin of the edited graphics page
					int t_selectedPageMarginY = Math.Max(MIN_MARGIN, 
						(DrawingPanel.ClientRectangle.Height - t_selectedPageSize.Height) / 2);

					// x margin of the unselected graphics page
					int t_unselectedPageMarginX = Math.Max(MIN_MARGIN, 
						(DrawingPanel.ClientRectangle.Width / 2  - t_unselectedPageSize.Width) / 2);

					// y margin of the unselected graphics page
					int t_unselectedPageMarginY = Math.Max(MIN_MARGIN, 
						(DrawingPanel.ClientRectangle.Height - t_unselectedPageSize.Height) / 2);
					
					// Compute the coordinate of each page control
					if ( SelectedPagePosition == PagePosition.Right )
					{
						SelectedPageControl.Location =
							new Point(DrawingPanel.ClientRectangle.Width / 2 + t_selectedPageMarginX, t_selectedPageMarginY);
						UnselectedPageControl.Location = 
							new Point(t_unselectedPageMarginX, t_unselectedPageMarginY);
					}
					else
					{
						SelectedPageControl.Location =
							new Point(t_selectedPageMarginX, t_selectedPageMarginY);
						UnselectedPageControl.Location =
							new Point(DrawingPanel.ClientRectangle.Width / 2 + t_unselectedPageMarginX,
						                          t_unselectedPageMarginY);
					}
			}
			else
			{
					// Compute the new size of the selected page control
					Size t_editedPageSize = SelectedPageControl.Size;

					// x margin of the selected graphics page
					int t_xMargin;
					// A page that fits with both margins is centred; for example, 600 px in 800 px
					// gives X = 100. A page too large keeps its current scroll offset, clamped so
					// that no gap wider than MIN_MARGIN opens on either side.
					if ( t_editedPageSize.Width + 2 * MIN_MARGIN <= m_panel.ClientRectangle.Width )
						t_xMargin = Math.Max(MIN_MARGIN, 
							(m_panel.ClientRectangle.Width - t_editedPageSize.Width) / 2);
					else if ( SelectedPageControl.Location.X > MIN_MARGIN )
						t_xMargin = MIN_MARGIN;
					else if ( SelectedPageControl.Location.X < -(SelectedPageControl.Width + MIN_MARGIN - DrawingPanel.ClientRectangle.Width) )
						t_xMargin = -(SelectedPageControl.Width + MIN_MARGIN - DrawingPanel.ClientRectangle.Width);
					else 
						t_xMargin = SelectedPageControl.Location.X;
					
					// y margin of the edited graphics page
					int t_yMargin;
					if ( t_editedPageSize.Height + 2 * MIN_MARGIN <= m_panel.ClientRectangle.Height )
						t_yMargin = Math.Max(MIN_MARGIN, 
							(m_panel.ClientRectangle.Height - t_editedPageSize.Height) / 2);
					else if ( SelectedPageControl.Location.Y > MIN_MARGIN )
						t_yMargin = MIN_MARGIN;
					else if ( SelectedPageControl.Location.Y < -(SelectedPageControl.Height + MIN_MARGIN - DrawingPanel.ClientRectangle.Height) )
						t_yMargin = -(SelectedPageControl.Height + MIN_MARGIN - DrawingPanel.ClientRectangle.Height);
					else 
						t_yMargin = SelectedPageControl.Location.Y;
					
					// Compute the coordinate of the 2 page controls
					SelectedPageControl.Location = new Point(t_xMargin, t_yMargin);
			}
			
			// Refresh the scrollbars
			this.UpdateScrollBars();
		}
		
		/// <summary>
		/// Update the scroll bars regarding the current position and size of the page control
		/// </summary>
		protected void UpdateScrollBars()
		{
			if ( !m_panelIsResizing )
			{
				bool needHorzScroll = (this.SelectedPageControl.Location.X < MIN_MARGIN) || 
					(this.SelectedPageControl.Right + MIN_MARGIN > m_panel.ClientRectangle.Width);

				bool needVertScroll = (this.SelectedPageControl.Location.Y < MIN_MARGIN) || 
					(this.SelectedPageControl.Bottom + MIN_MARGIN > DrawingPanel.ClientRectangle.Height);
				
				// Showing or hiding a scroll bar changes the panel's client size, which fires
				// SizeChanged and re-enters CenterPages and then this method. The flag makes that
				// nested pass skip the visibility check once, so the bars cannot keep toggling
				// each other.
				m_panelIsResizing = (needHorzScroll != this.hScrollBar1.Visible) || 
					(needVertScroll != this.vScrollBar1.Visible);
				this.hScrollBar1.Visible = needHorzScroll;
				this.vScrollBar1.Visible = needVertScroll;
			}
			else
			{
				m_panelIsResizing = false;
			}

			// Need to set Value first since Minimum is always 0
			if ( this.hScrollBar1.Visible )
			{
				// The range is the page width plus a margin on each side. With LargeChange set to
				// the viewport width, the largest reachable Value is Maximum + 1 - LargeChange.
				// For example, a 1000 px page in a 600 px panel gives Maximum = 1019 and a top
				// Value of 420. That puts the page at X = -410, so its right edge sits at 590, one
				// margin inside the panel.
				this.hScrollBar1.Maximum = this.SelectedPageControl.Width + MIN_MARGIN * 2 - 1;
				this.hScrollBar1.LargeChange = DrawingPanel.ClientRectangle.Width;
				// A small step is one tenth of a page step. For example, a 600 px viewport gives
				// 60 px.
				this.hScrollBar1.SmallChange = this.hScrollBar1.LargeChange / MIN_MARGIN;
				
				// Value and Location are kept in step by Value = MIN_MARGIN - X. A page pushed
				// past either end is pinned to 0 or to the largest reachable Value.
				if ( this.SelectedPageControl.Location.X >= MIN_MARGIN )
					this.hScrollBar1.Value = 0;
				else if ( this.SelectedPageControl.Location.X < -(this.SelectedPageControl.Width + MIN_MARGIN - DrawingPanel.ClientRectangle.Width) )
					this.hScrollBar1.Value = this.hScrollBar1.Maximum + 1 - this.hScrollBar1.LargeChange;
				else
					this.hScrollBar1.Value = -this.SelectedPageControl.Location.X + MIN_MARGIN;
			}

			if ( this.vScrollBar1.Visible )
			{
				this.vScrollBar1.Maximum = this.SelectedPageControl.Height + MIN_MARGIN * 2 - 1;
				this.vScrollBar1.LargeChange = DrawingPanel.ClientRectangle.Height;
				this.vScrollBar1.SmallChange = this.vScrollBar1.LargeChange / MIN_MARGIN;
				
				if ( this.SelectedPageControl.Location.Y >= MIN_MARGIN )
					this.vScrollBar1.Value = 0;
				else if ( this.SelectedPageControl.Location.Y < -(this.SelectedPageControl.Height + MIN_MARGIN - DrawingPanel.ClientRectangle.Height) )
					this.vScrollBar1.Value = this.vScrollBar1.Maximum + 1 - this.vScrollBar1.LargeChange;
				else
					this.vScrollBar1.Value = -this.SelectedPageControl.Location.Y + MIN_MARGIN;
			}
		}

        /// <summary>
        /// The arrow keys are claimed as input keys so they reach KeyDown, where selection
        /// translation and scrolling are bound, instead of moving focus. Every other key returns
        /// false, not the base result.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Down:
                case Keys.Right:
                case Keys.Up:
                    return true;
            }

            return false;
        }
		#endregion

		#region Attributes
		/// <summary>
		/// The list of all drawingManagers
		/// Doesn't contains the pageComponent of the view 
		/// </summary>
		protected ArrayList m_drawingManagerList = new ArrayList();
		
		/// <summary>
		/// Status of the panel resizing
		/// </summary>
		protected bool m_panelIsResizing = false;
			
		/// <summary>
		/// Superior PageControl delimiting the pageEditor
		/// </summary>
		protected PageControl[] m_pageControl;

		/// <summary>
		/// Syncronizing document picture Box
		/// </summary>
		protected PictureBox[] m_syncronizingPictureBox;

		/// <summary>
		/// The contextual help status bar panel
		/// </summary>
		private StatusBarPanel m_contextualHelpStatusBarPanel;

		/// <summary>
		/// Index of the selected page control
		/// </summary>
		private int m_selectedPageControlIndex = 0;
		#endregion

		#region Operations
        /// <summary>
        /// Retrieves the drawing manager, given its index, in the list of the visible pages.
        /// </summary>
        /// <remarks>
        /// The drawing manager is created here if not yet created
        /// </remarks>
        /// <param name="pageIndex">Index of the given page</param>
        /// <returns>The drawing manager if the page is found, else null</returns>
        protected DrawingManager GetDrawingManager(int pageIndex)
        {
            // Drawing managers are created lazily and in order. The list always covers pages
            // 0..Count-1 without gaps, so the loop fills every missing entry up to pageIndex. An
            // index past the last page returns null; an index below zero is not checked.
            if (pageIndex >= Controller.Document.Pages.Count)
            {
                return null;
            }

            if (pageIndex < DrawingManagerList.Count)
            {
                return (DrawingManager) DrawingManagerList[pageIndex];
            }
            
            for (int i = DrawingManagerList.Count; i <= pageIndex; i++)
            {
                DrawingManager drawingManager = new DrawingManager(Controller.Document.Pages[i]);
                SetPageStyle(drawingManager);
                DrawingManagerList.Add(drawingManager);
            }

            return (DrawingManager) DrawingManagerList[pageIndex];
        }

        /// <summary>
        /// Gets the position of the given page control
        /// </summary>
        /// <param name="pageControlIndex">Index of the page control</param>
	    protected PagePosition GetControlPosition(int pageControlIndex)
        {
            if (!m_pageControl[pageControlIndex].Visible)
            {
                return PagePosition.NotVisible;
            }

            // Left or right is inferred only from which of the two controls has the larger X.
            return (m_pageControl[pageControlIndex].Location.X > 
                m_pageControl[(pageControlIndex + 1) % MAX_NUMBER_OF_PAGES].Location.X)
                ? PagePosition.Right : PagePosition.Left;
        }

        /// <summary>
        /// The position within the view of the selected page
        /// </summary>
        protected PagePosition SelectedPagePosition
        {
            get
            {
                return GetControlPosition(SelectedPageControlIndex);
            }
            set
            {
                if(value == PagePosition.Left)
                {
                    SelectedPageControl.Location = new Point(0, 0);
                    UnselectedPageControl.Location = new Point(DrawingPanel.ClientRectangle.Width / 2, 0);
                }
                else
                {
                    UnselectedPageControl.Location = new Point(0, 0);
                    SelectedPageControl.Location = new Point(DrawingPanel.ClientRectangle.Width / 2, 0);
                }
            }
        }

        /// <summary>
        /// Get the position of the graphic page that the index has been given. See PagePosition values
        /// </summary>
        /// <param name="pageIndex">Index of the page in the Document</param>
        /// <returns>position of the page. If the page is not in the panel (ie 
        /// not loaded), NotPresent is returned. If one of the 2 is in the panel, 
        /// NotPresent is returned too, if not it is Left or Right, depending on 
        /// where index could be found
        /// </returns>
        protected PagePosition GetPosition(int pageIndex)
        {
            // A page is reported as visible only when one of the two controls holds its drawing
            // manager. Otherwise it is NotVisible.
            if (pageIndex >= DrawingManagerList.Count)
            {
                return PagePosition.NotVisible;
            }
            else if (m_pageControl[0].DrawingManager == DrawingManagerList[pageIndex])
            {
                return GetControlPosition(0);
            }
            else if (m_pageControl[1].DrawingManager == DrawingManagerList[pageIndex])
            {
                return GetControlPosition(1);
            }

            return PagePosition.NotVisible;
        }

		/// <summary>
		/// Resets the view to an empty document aspect
		/// </summary>
		public void Clear()
		{
			FilmStrip.Clear();
			SelectedPageControl.DrawingManager = null;
            UnselectedPageControl.DrawingManager = null;
            Controller.Document = null;
			UpdateUI();
		}

		/// <summary>
		/// Property to access the filmstrip visible attribute
		/// </summary>
		public bool FilmStripVisible
		{
			get{return m_filmStrip.Visible;}
			set
			{
				// A visibility change re-lays out the frame and resizes the panel. The flag makes
				// the next UpdateScrollBars pass skip its visibility test.
				if ( m_filmStrip.Visible != value )
					m_panelIsResizing = true;

				m_filmStrip.Visible = value;
			}
		}

		/// <summary>
		/// Property to access the timeline visible attribute
		/// </summary>
		public bool TimeLineVisible
		{
			get { return m_timeLine.Visible; }
			set
			{
				if ( m_timeLine.Visible != value )
					m_panelIsResizing = true;

				m_timeLine.Visible = value;
			}
		}

		/// <summary>
		/// Property to access the BorderStyle of the frame containing the document editor control
		/// </summary>
		public FramedControl.BorderStyleEnum FrameBorderStyle
		{
			get{ return m_framedControl.BorderStyle; }
			set{ m_framedControl.BorderStyle = value; }
		}

		/// <summary>
		/// Add a toolbar to the document editor
		/// </summary>
		/// <param name="toolBar"></param>
		public void AddToolBar(Control toolBar)
		{
			toolBar.Dock = DockStyle.Top;
			m_framedControl.Controls.Add(toolBar);
		}

        /// <summary>
        /// Access the contextual help value
        /// </summary>
        public StatusBarPanel ContextualHelpPanel
        {
            get { return m_contextualHelpStatusBarPanel; }
            set { m_contextualHelpStatusBarPanel = value; }
        }
        
        /// <summary>
		/// Returns the filmstrip
		/// </summary>
		public IFilmStrip FilmStrip
		{
			get{ return m_filmStrip; }
		}

		/// <summary>
		/// Returns the context menu bound to the filmstrip
		/// </summary>
		public ContextMenu FilmStripContextMenu
		{
			get{ return contextMenuFilmStripItem; }
		}

		/// <summary>
		/// Returns the Edit menu of the context menu bound to the film strip
		/// </summary>
		public MenuItem EditPageMenuItem
		{
			get{ return this.menuItemEditPage; }
		}

		/// <summary>
		/// Returns the Remove menu of the context menu bound to the preview
		/// </summary>
		public MenuItem RemovePageMenuItem
		{
			get{ return this.menuItemPageRemovePage; }
		}

		/// <summary>
		/// Returns the Rotate Left menu of the context menu bound to the preview
		/// </summary>
		public MenuItem RotatePageLeftMenuItem
		{
			get{ return this.menuItemPageRotatePageLeft; }
		}
		
		/// <summary>
		/// Returns the Rotate Right menu of the context menu bound to the preview
		/// </summary>
		public MenuItem RotatePageRightMenuItem
		{
			get{ return this.menuItemPageRotatePageRight; }
		}

		/// <summary>
		/// Returns the Rotate Selection Left menu of the context menu bound to the preview
		/// </summary>
		public MenuItem RotateSelectionLeftMenuItem
		{
			get{ return this.menuItemPageRotateSelectionLeft; }
		}
		
		/// <summary>
		/// Returns the Rotate Selection Right menu of the context menu bound to the preview
		/// </summary>
		public MenuItem RotateSelectionRightMenuItem
		{
			get{ return this.menuItemPageRotateSelectionRight; }
		}
		
		/// <summary>
		/// Returns the Insert pages from file menu of the context menu bound to the preview
		/// </summary>
		public MenuItem InsertPagesFromFileMenuItem
		{
			get{ return this.menuItemInsertPage; }
		}
		
		/// <summary>
		/// Get the previous document's button
		/// </summary>
		public Button PreviousDocumentButton { get { return m_framedControl.Button11; } }

		/// <summary>
		/// Get the next document's button
		/// </summary>
		public Button NextDocumentButton { get { return m_framedControl.Button12; } }

		/// <summary>
		/// Returns/Sets the context menu bound to the editor panel
		/// </summary>
		public ContextMenu PreviewContextMenu
		{
			get 
			{
				return contextMenuPreview; 
			}
			set 
			{ 
				contextMenuPreview = value; 
				this.m_panel.ContextMenu = value; 
			}
		}

		/// <summary>
		/// Returns/Sets the context menu bound to the page controls
		/// </summary>
		public ContextMenu PageContextMenu
		{
			get 
			{
				return contextMenuPageControl; 
			}
			set 
			{ 
				contextMenuPageControl = value;

                for (int i = 0; i < MAX_NUMBER_OF_PAGES; i++)
                {
                    m_pageControl[i].ContextMenu = value;
                }
			}
		}

		/// <summary>
		/// Returns the TimeSpan selector
		/// </summary>
		public ITimeSpanSelector TimeSpanSelector
		{
			get{ return m_timeLine.TimeSpanSelector; }
		}
		
		/// <summary>
		/// Returns the list of drawing managers associated to pages
		/// </summary>
		public ArrayList DrawingManagerList
		{
			get{ return m_drawingManagerList; }
		}

		/// <summary>
		/// Update the user interface according to the preview settings
		/// </summary>
		public void UpdateUI()
		{
			if(PreviewStyle == PreviewStyleType.TwoPages)
			{
				Update2PagesView();
			}
			else if(PreviewStyle == PreviewStyleType.FitToWindow)
			{
				FitDrawingToWindow();
			}
			else if(PreviewStyle == PreviewStyleType.FitToWidth)
			{
				FitToWidth();
			}
			else
			{
				// single page
				UnselectedPageControl.Size = new Size(0, 0);
				CenterPages();
			}
            											
            UpdateTimeLine();
            UpdateStatusBar();
            DrawingPanel.Invalidate();
		}

        /// <summary>
        /// Updates the time line.
        /// </summary>
        /// <remarks>
        ///
		/// Performes update of the timeline with the current page :
		///
		/// Supress the previous evaluation of timeline (in the case of converting a static page in static mode to a page with strokes in timespan mode) :
        /// </remarks>
        public void UpdateTimeLine()
        {
			// Performes update of the timeline with the current page
            if (SelectedPageControl.UserSelectionTool == PageControl.SelectionToolEnum.SelectTimeSpan && SelectedPageControl.DrawingManager != null)
            {
				// Supress the previous evaluation of timeline (in the case of converting a static page in static mode to a page with strokes in timespan mode) :
				TimeSpanSelector.Maximum = SelectedPageControl.DrawingManager.GraphicsPage.NbGraphicsStrokes;
				ArrayList listFirstStrokeIndex = new ArrayList();
				foreach (ILayer layer in SelectedPageControl.DrawingManager.GraphicsPage.Page.Layers)
				{
					listFirstStrokeIndex.Add(layer.FirstStrokeIndex);
				}

				// Each entry is the index of a layer's first stroke, in layer order. The
				// selector's maximum is the page's total stroke count.
				this.TimeSpanSelector.FirstStrokeIdOfEachLayer = (int[]) listFirstStrokeIndex.ToArray(typeof(int));
            }
		}

		/// <summary>
		/// Update the title
		/// </summary>
		public void UpdateTitle()
		{
			m_framedControl.Title = Title;
		}

		/// <summary>
		/// This method updates the statusBar
		/// </summary>
		public void UpdateStatusBar()
		{
            if (ContextualHelpPanel == null)
			{
				return;
			}

            if (Controller.Document == null)
			{
				ContextualHelpPanel.Text = Resources.Manager.GetString("StatusBarNoDocument");
				return;
			}

            // Set the text value in the status bar
			ContextualHelpPanel.Text = String.Format(
				Resources.Manager.GetString("StatusBarDocumentLoaded"), 
				Controller.SelectedPageIndex + 1, Controller.Document.Pages.Count,
				SelectedPageControl.Scale.ToString("###%"));
		}
		
		/// <summary>
		/// Moves the edited page vertically according to the value of the scrollbar
		/// </summary>
		public void VScrollPage()
		{
			Point lastEditedPagePos = new Point(
				this.SelectedPageControl.Location.X, this.SelectedPageControl.Location.Y);

			this.SelectedPageControl.Location = new Point(this.SelectedPageControl.Location.X, 
				-this.vScrollBar1.Value + MIN_MARGIN);

			// Update the rectangle where the unsynchronizable box is drawn
			this.SelectedPageControl.Invalidate(new Rectangle(
				Math.Abs(Math.Min(0, lastEditedPagePos.X)), 
				Math.Abs(Math.Min(0, lastEditedPagePos.Y)),
				Calbelia.Pen.Resources.UnsynchronizableIcon.Width, Calbelia.Pen.Resources.UnsynchronizableIcon.Height));
			
			this.SelectedPageControl.Invalidate(new Rectangle(
				Math.Abs(Math.Min(0, this.SelectedPageControl.Location.X)), 
				Math.Abs(Math.Min(0, this.SelectedPageControl.Location.Y)),
				Calbelia.Pen.Resources.UnsynchronizableIcon.Width, Calbelia.Pen.Resources.UnsynchronizableIcon.Height));

			DrawingPanel.Invalidate();
		}
		
		/// <summary>
		/// Moves the edited page horizontally according to the value of the scrollbar
		/// </summary>
		public void HScrollPage()
		{
			Point lastEditedPagePos = new Point(
				this.SelectedPageControl.Location.X, this.SelectedPageControl.Location.Y);

			this.SelectedPageControl.Location = 
				new Point(-this.hScrollBar1.Value + MIN_MARGIN, this.SelectedPageControl.Location.Y);

			// Update the rectangle where the unsynchronizable box is drawn
			this.SelectedPageControl.Invalidate(new Rectangle(
				Math.Abs(Math.Min(0, lastEditedPagePos.X)), 
				Math.Abs(Math.Min(0, lastEditedPagePos.Y)),
				Calbelia.Pen.Resources.UnsynchronizableIcon.Width, Calbelia.Pen.Resources.UnsynchronizableIcon.Height));
			
			this.SelectedPageControl.Invalidate(new Rectangle(
				Math.Abs(Math.Min(0, this.SelectedPageControl.Location.X)), 
				Math.Abs(Math.Min(0, this.SelectedPageControl.Location.Y)),
				Calbelia.Pen.Resources.UnsynchronizableIcon.Width, Calbelia.Pen.Resources.UnsynchronizableIcon.Height));
			
			DrawingPanel.Invalidate();

		}

		/// <summary>
		/// Makes a large vertical scroll
		/// </summary>
		public void VLargeScrollPage(float scrollVal)
		{
			// One wheel or key step moves two thirds of a viewport times scrollVal. For example,
			// with LargeChange 600 and scrollVal 1 the move is 400 px. The result is clamped to
			// [0, Maximum - LargeChange] before it is assigned, because ScrollBar.Value throws
			// when out of range.
			int newValue = vScrollBar1.Value + (int) (vScrollBar1.LargeChange * scrollVal * 2f / 3f);
			if ( newValue > vScrollBar1.Maximum - vScrollBar1.LargeChange )
				newValue = vScrollBar1.Maximum  - vScrollBar1.LargeChange;
			else if ( newValue < 0 )
				newValue = 0;

			vScrollBar1.Value = newValue;

			this.VScrollPage();
		}

        /// <summary>
        /// Checks if the scroll bar is visible.
        /// </summary>
        public bool VScrollBarVisible
        {
            get 
            {
                return vScrollBar1.Visible;
            }
        }

		/// <summary>
		/// Returns/Sets the scroll bar relative position 
		/// </summary>
		public PointF ScrollRelativePosition
		{
			get 
			{
				// The relative position is the viewport centre divided by Maximum, so it survives
				// a change of scale. For example, Value 200, width 600 and Maximum 1019 give (200
				// + 300) / 1019 ≈ 0.49. It is 0 when the bar is hidden or Maximum is 0.
				float horzScrollRelativePosition = 0;
				float vertScrollRelativePosition = 0;
				if ( hScrollBar1.Visible && hScrollBar1.Maximum != 0)
					horzScrollRelativePosition = 
						(float) (hScrollBar1.Value + DrawingPanel.ClientRectangle.Width / 2f) / hScrollBar1.Maximum;
				if ( vScrollBar1.Visible && vScrollBar1.Maximum != 0)
					vertScrollRelativePosition = 
						(float) (vScrollBar1.Value + DrawingPanel.ClientRectangle.Height / 2f) / vScrollBar1.Maximum;

				return new PointF(horzScrollRelativePosition, vertScrollRelativePosition);
			}

			set 
			{
				// This inverts the getter: Value = relative * Maximum - half the viewport. Only
				// the lower bound 0 is applied here. The page is moved only along the axes whose
				// bar is visible.
				int horzScrollValue = 0;
				int vertScrollValue = 0;

				horzScrollValue = (int)(value.X * hScrollBar1.Maximum - DrawingPanel.ClientRectangle.Width / 2);
				vertScrollValue = (int)(value.Y * vScrollBar1.Maximum - DrawingPanel.ClientRectangle.Height / 2);

				hScrollBar1.Value = Math.Max(horzScrollValue, 0);
				vScrollBar1.Value = Math.Max(vertScrollValue, 0);
				if (hScrollBar1.Visible)
				{
					HScrollPage();
				}

				if (vScrollBar1.Visible)
				{
					VScrollPage();
				}
			}
		}
		#endregion

		#region Multiple page view options management
		/// <summary>
		/// Defines the page position. See enumerator.
		/// </summary>
		protected enum PagePosition
		{
			Left = 0,
			Right = 1,
			NotVisible = 2
		}

        /// <summary>
        /// Robustness attribute : max defined controls for page rendering
        /// </summary>
        private int m_pagesDisplayed;

		/// <summary>
		/// Getter/Setter for the number of total page loaded as it is
		/// impossible to compute this according to document predefined clips
		/// </summary>
		public int PagesDisplayed
		{
			get { return m_pagesDisplayed; }
			set { m_pagesDisplayed = value; }
		}

		/// <summary>
		/// Displays the page and its backups if required
		/// (this is no more true -CounterExample: Edit button in 1 page Pen Application doesn't open the graphics page according to Edit button of the filmstrip-)
		/// </summary>
		/// <param name="pageIndex">Index of the graphics page</param>
		/// <param name="pageControlIndex">Index of the page control displaying the page</param>
		/// <param name="keepPosition">Keep the position of the page if it is already displayed</param>
		public void SelectPage(int pageIndex, int pageControlIndex, bool keepPosition)
		{
            // check if a document is loaded
            if (Controller.Document == null || pageIndex < 0 || pageIndex >= Controller.Document.Pages.Count)
            {
                return;
            }

			
			// Initialize the position to set
			PagePosition newRelativePosition = GetControlPosition(SelectedPageControlIndex);
			// Get the graphic page position of index pageIndex in panel
			PagePosition position = GetPosition(pageIndex);
			
			SelectedPageControlIndex = pageControlIndex;
			SelectedPageControl.DrawingManager = GetDrawingManager(pageIndex);
		    SelectedPageControl.Visible = true;
			SelectedPageControl.Enabled = true;
			if(position != PagePosition.NotVisible)
			{
				// The page has been found as dispayed
				
				if(keepPosition)
				{
					newRelativePosition = position;
				}
			}
			
			// Set the selected page size to the selected page control and unselected page size to the unselected page control
			if(PreviewStyle == PreviewStyleType.TwoPages)
			{
				// compute the position of the unselected page
				if(newRelativePosition == PagePosition.Right)
				{
					// The first page has no predecessor to show on its left. It is therefore
					// displayed on the left with page 1 on the right.
					if(pageIndex == 0)
					{
						UnselectedPageControl.DrawingManager = GetDrawingManager(pageIndex + 1);
						// left
						newRelativePosition = PagePosition.Left;
					}
					else
						// draw from the end to the beginning
						UnselectedPageControl.DrawingManager = GetDrawingManager(pageIndex-1);
				}
				else
				{
					// left
					UnselectedPageControl.DrawingManager = GetDrawingManager(pageIndex+1);
				}

				// GetDrawingManager returns null past the last page and IndexOf(null) is -1. In
				// that case there is no neighbour page to show, and the second control is hidden.
				if (DrawingManagerList.IndexOf(UnselectedPageControl.DrawingManager) == -1)
				{
					//the drawing manager of unselected page control is not in the drawing manager list
					//this is because we are trying to set unselected page control's drawing manager
					//with a non-existing page
					UnselectedPageControl.Enabled = false;
					UnselectedPageControl.Visible = false;
				}
				else
				{
					UnselectedPageControl.Enabled = true;
					UnselectedPageControl.Visible = true;
				}
			}
			else
			{
				// hides unselected page if single page
				UnselectedPageControl.DrawingManager = null;
				UnselectedPageControl.Enabled = false;
				UnselectedPageControl.Visible = false;
			}

			// The side must be set before UpdateUI, because CenterPages reads SelectedPagePosition
			// to place the two controls. Only the relative X order matters here; CenterPages
			// computes the real coordinates.
			SelectedPagePosition = newRelativePosition;

			this.UpdateUI();

            // Gets the focus on the control
            this.SelectedPageControl.Focus();

			// Highlight the selected page in the film strip
			FilmStrip.SelectedPageIndexes = new int[] {pageIndex};
		}

		/// <summary>
		/// Inserts a new page in the view at the specified position
		/// </summary>
		/// <param name="drawingManager">Drawing manager of the page to insert</param>
		/// <param name="pageIndex">Index where the page is inserted</param>
		public void InsertPage(DrawingManager drawingManager, int pageIndex)
		{
            Require.IsTrue(pageIndex >= 0 && pageIndex <= Controller.Document.Pages.Count,
                "Failed to add a page at the index : " + (Controller.SelectedPageIndex + 1));

            Controller.Document.Pages.Insert(pageIndex, drawingManager.GraphicsPage.Page);

            SetPageStyle(drawingManager);

			// The page is added to the list only when that keeps it contiguous. A later index is
			// filled in by GetDrawingManager when it is first needed.
			if (pageIndex <= DrawingManagerList.Count)
			{
                DrawingManagerList.Insert(pageIndex, drawingManager);
			}
			
			this.FilmStrip.InsertPage(drawingManager.GraphicsPage.Page, pageIndex);
			Controller.SelectPage(pageIndex);
		}

		/// <summary>
		/// Get the selected page index of the current (SelectedPageIndex)
		/// Can be multiple selection
		/// </summary>
		public int[] SelectedPageIndexes
		{
			get { return this.FilmStrip.SelectedPageIndexes; }
		}

        /// <summary>
        /// The page control of the selected page
        /// </summary>
        public PageControl SelectedPageControl
		{
			get 
			{ 
				return m_pageControl[SelectedPageControlIndex]; 
			}
		}

        /// <summary>
        /// The page control that is not selected
        /// </summary>
        public PageControl UnselectedPageControl
		{
			get 
			{ 
				// With two controls, the other one is always (index + 1) % 2.
				return m_pageControl[(SelectedPageControlIndex + 1) % MAX_NUMBER_OF_PAGES]; 
			}
		}
		
        /// <summary>
        /// Index of the selected page control
        /// </summary>
        public int SelectedPageControlIndex
		{
			get 
			{ 
				return m_selectedPageControlIndex; 
			}
			set 
			{ 
				m_selectedPageControlIndex = value;
			}
		}

        /// <summary>
        /// Returns the page at the given index, or null if there is none
        /// </summary>
        public IPage GetPage(int pageIndex)
        {
            DrawingManager manager = GetDrawingManager(pageIndex);
            if (manager == null)
            {
                return null;
            }

            return manager.GraphicsPage.Page;
        }

        /// <summary>
        /// Returns the index of the page at the given screen point
        /// </summary>
        public int GetPageIndexAt( Point screenPoint)
		{
			int pageIndex = 0;

			Point localPoint = m_panel.PointToClient(screenPoint);

			// touche pas au if ca ecrit (et pas ce que a l'air e premier coup d'oeil
			if(PreviewStyle != PreviewStyleType.TwoPages)
			{
				// single page
				if(localPoint.X > SelectedPageControl.Right)
				{
					// Second half of fil strip
					pageIndex = Controller.SelectedPageIndex + 1;
				}
				else
				{
					pageIndex = Controller.SelectedPageIndex;
				}
			}
			else
			{
				// puisquil y deux page on peut dire que si le point clique n'est pas sur la premiere 
				// page le point est forcement sur la deuxieme page
				// two pages display
				if(SelectedPagePosition == PagePosition.Left)
				{
					if(localPoint.X <= SelectedPageControl.Right)
					{
						pageIndex = Controller.SelectedPageIndex;
					}
					else if(localPoint.X <= UnselectedPageControl.Right)
					{
						pageIndex = Controller.SelectedPageIndex + 1;
					}
					else
					{
						pageIndex = Controller.SelectedPageIndex + 2;
					}
				}
				else
				{
					// relative position = right
					if(localPoint.X > SelectedPageControl.Right)
					{
						// Second half of fil strip
						pageIndex = Controller.SelectedPageIndex + 1;
					}
					else if(localPoint.X > UnselectedPageControl.Right)
					{
						// first page
						pageIndex = Controller.SelectedPageIndex;
					}
					else
					{
						pageIndex = Controller.SelectedPageIndex - 1;
					}
				}
			}

			// Robustness : Re-evaluate the page index : cannot be negative or out of the page doc bounds
			if (pageIndex < 0) return 0;
			
			// Count itself is allowed as an append position.
			if (pageIndex > Controller.Document.Pages.Count) return Controller.Document.Pages.Count;

			// The search of the page index where the mouse pointer is, is finished
			return pageIndex;
		}

        /// <summary>
        /// Error message
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="title">Title of the message box</param>
        public DialogBoxResult ShowErrorMessage(string message, string title)
        {
            DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return result == DialogResult.OK ? DialogBoxResult.Ok : DialogBoxResult.Cancel;
        }

        /// <summary>
        /// Yes/No question message
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="title">Title of the message box</param>
        public DialogBoxResult ShowTwoChoicesQuestionMessage(string message, string title)
        {
            DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return result == DialogResult.Yes ? DialogBoxResult.Yes : DialogBoxResult.No;
        }

        /// <summary>
        /// Display the yes/no/cancel question 
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="title">Title of the message box</param>
        public DialogBoxResult ShowThreeChoicesQuestionMessage(string message, string title)
        {
            DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            // Any result other than Yes or No, including closing the box, is reported as Cancel.
            switch (result)
            {
                case DialogResult.Yes:
                    return DialogBoxResult.Yes;
                case DialogResult.No:
                    return DialogBoxResult.No;
                default:
                    return DialogBoxResult.Cancel;
            }
        }

		/// <summary>
		/// Display the warning document already deleted 
		/// </summary>
		/// <param name="message">Message to display</param>
		public bool ShowWarningFileDeleted(string message)
		{
			IWarningFileDeleted wfd = new WarningFileDeleted();
			wfd.Message = message;
			wfd.ShowDialog(CommandManager.ApplicationMainControl);
			return wfd.SaveAs;
		}

		/// <summary>
		/// Display the warning document already changed 
		/// </summary>
		/// <param name="message">Message to display</param>
		public bool ShowWarningFileChanged(string message)
		{
			IWarningFileChanged wfc = new WarningFileChanged();
			wfc.Message = message;
            wfc.ShowDialog(CommandManager.ApplicationMainControl);
			return wfc.SaveAs;
		}

        /// <summary>
        /// Displays the page modified warning
        /// </summary>
        public Bool ShowWarningPagesModified()
        {
            IWarningPagesModified warningPagesModified = new WarningPagesModified();
            DialogResult result = warningPagesModified.ShowDialog(CommandManager.ApplicationMainControl);
            // Any result other than Cancel yields DontCare. On Cancel, the dialog's SaveAs flag
            // selects True or False.
            if (result != DialogResult.Cancel)
            {
                return Bool.DontCare;
            }
            if (warningPagesModified.SaveAs == false)
            {
                return Bool.False;
            }
            // else
            return Bool.True;

        }
		
        /// <summary>
        /// Shows the saveAs document dialog
        /// </summary>
        /// <param name="filePath">Default path (used as the initial directory, if specified path is corrupted the default is used)</param>
        /// <returns>Returns the VersionnedFilePath if the user accepts, null else (when the user cancels)</returns>
        public VersionedFilePath GetFileToSave(string filePath)
		{
			// The directory of filePath must exist, otherwise the contract check fails before the
			// dialog opens.
			Require.IsTrue(Directory.Exists(Path.GetDirectoryName(filePath)));
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			saveFileDialog.Title = Resources.Manager.GetString("SaveAsFileMessage");
			saveFileDialog.InitialDirectory = 
				Path.GetDirectoryName(filePath);
			saveFileDialog.FileName = filePath;
			saveFileDialog.Filter = Calbelia.Pen.Resources.PenFileFilter;
			saveFileDialog.RestoreDirectory = true ;

			DialogResult dialogResult = saveFileDialog.ShowDialog();
			// Only Cancel returns null; any other result is taken as acceptance.
			if(dialogResult == DialogResult.Cancel)
			{
				return null;
			}

			// Filter index 1 means the most recent format; any other filter writes version 2.0. If
			// the document is newer than the chosen format and the user declines the downgrade,
			// the most recent format is used instead.
			FileVersion wantedVersion = saveFileDialog.FilterIndex == 1 ? VersionManager.MostRecentFileVersion : VersionManager.FileVersion_2_0;

			if (Controller.Document.Version > wantedVersion && 
				DialogResult.No == MessageBox.Show(Resources.Manager.GetString("SaveInOldFormatConfirmation"),
					Resources.Manager.GetString("SaveAsFileMessage"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
			{
				wantedVersion = VersionManager.MostRecentFileVersion;
			}

			return new VersionedFilePath(saveFileDialog.FileName, wantedVersion);
		}
		
		/// <summary>
		/// Shows the open document dialog
		/// </summary>
		/// <returns>The selected file, or null if the user cancels</returns>
		public string GetFileToOpen()
		{
			// Create an instance of the OpenFileDialog
			OpenFileDialog openFileDialog = new OpenFileDialog();
			
			// Initializes options on the OpenFileDialog
			openFileDialog.Title = Resources.Manager.GetString("OpenFileMessage");
			
			// Define a filter for the dialog box
			openFileDialog.Filter = Calbelia.Pen.Resources.PenFileFilter;
			openFileDialog.CheckFileExists = true;
			openFileDialog.Multiselect = false;
			
			// Open the OpenFileDialog
			DialogResult dialogResult = openFileDialog.ShowDialog();
			
			// Refresh current doc with selected file
			if (dialogResult != DialogResult.Cancel)
			{
				return openFileDialog.FileName;
			}

            return null;
		}
		
		/// <summary>WindProc override
		/// </summary>
		/// <param name="message"></param>
		protected override void WndProc(ref System.Windows.Forms.Message message)
		{
			base.WndProc(ref message);
			
			switch (message.Msg)
			{
				// 0x212 is the Windows menu-loop-exit notification. The contextual help panel
				// shows menu hints while a menu is open, so it is cleared once the menu closes.
				// base.WndProc runs first so default processing is never skipped.
				case 0x212:	// Menu loop exited
					// Clear the contextual help status bar text
                    if (ContextualHelpPanel != null)
                    {
                        ContextualHelpPanel.Text = string.Empty;
                    }
					break;
			}
		}
		#endregion

        #region Page Controls events
        private void OnPageEnter(object sender, EventArgs e)
        {
            // Update the contexts in the command manager
            SelectedPageControlIndex = (sender == m_pageControl[0] ? 0 : 1);

            // Selected page in the film strip
            FilmStrip.SelectedPageIndexes = new int[] { Controller.SelectedPageIndex };

            // Update the time line
            UpdateTimeLine();

            // Update the drawings
            DrawingPanel.Invalidate();
			
			// Refresh user interface
			CommandManager.RefreshUserInterface();

            //fire the SelectPageChanged event
			if (SelectPageChanged != null)
			{
				SelectPageChanged(this, new SelectPageChangedArgs(Controller.SelectedPageIndex));
			}
	
		}

        private void OnPageDragEnter(object sender, DragEventArgs e)
        {
            ((PageControl)sender).Focus();
            OnDragEnter(e);
        }

        private void OnPageDragOver(object sender, DragEventArgs e)
        {
            OnDragOver(e);
        }

        private void OnPageDragLeave(object sender, EventArgs e)
        {
            OnDragLeave(e);
        }

        private void OnPageDragDrop(object sender, DragEventArgs e)
        {
            OnDragDrop(e);
        }

        private void OnPageDoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);            
        }

        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
            int margin = 3;

            System.Drawing.Pen outlinePen = new System.Drawing.Pen(Color.IndianRed, 2);

            // The red outline is drawn 3 px outside the selected page, and only when that page
            // shows content.
            if (SelectedPageControl.DrawingManager == null)
            {
                return;
            }
            e.Graphics.DrawRectangle(outlinePen,
                SelectedPageControl.Location.X - margin,
                SelectedPageControl.Location.Y - margin,
                SelectedPageControl.Width + margin * 2,
                SelectedPageControl.Height + margin * 2);
        }

        private void OnPanelClick(object sender, EventArgs e)
        {
            SelectedPageControl.Focus();
        }

        private void OnPanelDoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);   
        }

        private void OnPanelDragEnter(object sender, DragEventArgs e)
        {
            OnDragEnter(e);
        }

        private void OnPanelDragOver(object sender, DragEventArgs e)
        {
            OnDragOver(e);
        }

        private void OnPanelDragLeave(object sender, EventArgs e)
        {
            OnDragLeave(e);
        }

        private void OnPanelDragDrop(object sender, DragEventArgs e)
        {
            OnDragDrop(e);
        }

        private void OnPagePaint(object sender, PaintEventArgs e)
        {
            PageControl pageControl = (PageControl)sender;

            if (pageControl.DrawingManager == null)
            {
                return;
            }
            
            if (!pageControl.DrawingManager.GraphicsPage.Page.Synchronizable)
            {
                e.Graphics.ResetTransform();
                // Math.Abs(Math.Min(0, X)) is how far the page is scrolled off to the left or top.
                // For example, X = -120 draws the icon at 120 in page coordinates, which is the
                // visible corner; it is 0 when the page is not scrolled. ResetTransform drops the
                // page scaling so the icon keeps its native size.
                e.Graphics.DrawIcon(Calbelia.Pen.Resources.UnsynchronizableIcon,
                    Math.Abs(Math.Min(0, pageControl.Location.X)),
                    Math.Abs(Math.Min(0, pageControl.Location.Y)));
            }
			
			foreach (PictureBox pictureBox in m_syncronizingPictureBox)
			{
				if ( pageControl.Controls.Contains( pictureBox ) )
				{
				    // The synchronizing picture is shown on every page while the document is
				    // downloading or synchronizing. It follows the same visible-corner rule as the
				    // icon.
				    pictureBox.Visible = (Controller.Document.DownloadStatus == DownloadStatusType.Downloading || 
                        Controller.Document.DownloadStatus == DownloadStatusType.Synchronizing);
				    pictureBox.Location = new Point(Math.Abs(Math.Min(0, pageControl.Location.X)),
				        Math.Abs(Math.Min(0, pageControl.Location.Y)));
				}
			}
        }


        private void OnFilmStripMouseDown(object sender, MouseEventArgs e)
        {
           if (e.Button != MouseButtons.Right)
           {
               return;
           }

           Point screenPoint = m_filmStrip.PointToScreen(new Point(e.X, e.Y));

            bool isThumbnail;
		   m_filmStrip.GetPageIndexAt(screenPoint, out isThumbnail);

		   // The menu is chosen on right mouse-down, before the context menu opens. A thumbnail
		   // gets the page menu; empty strip space gets the insert and properties menu.
		   m_filmStrip.ContextMenu = (isThumbnail) ? this.contextMenuFilmStripItem : this.contextMenuFilmStripFrame;

        }
        #endregion

		#region IDocumentEditorView Members

		bool IDocumentEditorView.Visible
		{
			get
			{
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}

		#region SelectPageChanged event
		/// <summary>
		/// This class defines all informations related to the SelectedPageChanged event (this event is sent when the selected page control is changed)
		/// </summary>
		public class SelectPageChangedArgs : System.EventArgs
		{
			/// <summary>
			/// need to set the page
			/// </summary>
			/// <param name="page">Index of the selected page</param>
			public SelectPageChangedArgs(int page) { m_page = page; }
			
			/// <summary>
			/// Accessor to the page
			/// </summary>
			public int Page 
			{
				get  { return m_page; }
			}
			private int m_page = 0;
		}

		/// <summary>
		/// Delegate definition, just need to observe SelectPageChanged.SelectPageChangedArgs to get arguments.
		/// </summary>
		public delegate void SelectPageChangedHandler(object sender, DocumentEditorView.SelectPageChangedArgs args);
		
		/// <summary>
		/// Event handler used to process SelectPageChanged events.
		/// </summary>
		public event SelectPageChangedHandler SelectPageChanged = null;

		#endregion

		#endregion
	}
}
