/*
 * Builds and runs the main editor window: a scrolling toolbar, a document editor view, a logo
 * panel and a status bar under an eight-item main menu. The constructor creates the controls, adds
 * an edition toolbar to the document editor and seeds its pen and text style from configuration.
 * Everything else waits for the Load event, which names the components, has the document editor
 * register its commands, binds this form's menu items, toolbar buttons and form events to commands
 * in a shared command manager, then loads plugins and refreshes the interface. Plugin menu events
 * insert separators into the top-level menus, and per-menu flags control how often that happens.
 * WndProc clears the contextual help text when a menu closes, and a resize handler hides the logo
 * when the toolbar would reach it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.Editor
{
	//***********************************************************************
	/// <summary>
	/// The editor view.
	/// </summary>        
	public class EditorView : IoDialog, IEditorView
	{
        /// <summary>
        /// The period is in milliseconds and is used as the timer interval.
        /// </summary>
        private const int WorkingSetUpdatePeriod = 1000;

        /// <summary>
        /// This is the Win32 message number for WM_EXITMENULOOP, handled in WndProc.
        /// </summary>
        private const int WM_EXITMENULOOP = 0x0212;

		#region Components
		/// <summary>
		/// Assigned to the form's Menu property. Its eight top-level items, in Index order, are
		/// File, Edit, View, Insert, Format, Actions, Tools and Help, and InitializeUI gives each
		/// of them a site name.
		/// </summary>
		private System.Windows.Forms.MainMenu m_mainMenu;
		/// <summary>
		/// Holds eleven designer items ending with the Exit item. AddedMenuInFile inserts its
		/// separator relative to that last item.
		/// </summary>
		private MenuItem m_fileMenuItem;
		private MenuItem m_fileOpenMenuItem;
		private MenuItem m_fileSaveMenuItem;
		private MenuItem m_fileSaveAsMenuItem;
		/// <summary>
		/// menuItem17 sits at index 3 of the File menu, between Save As and Page Setup. Its text
		/// and state come from the resource file, and no command is bound to it.
		/// </summary>
		private MenuItem menuItem17;
		private MenuItem m_filePageSetupMenuItem;
		private MenuItem m_filePrintPreviewMenuItem;
		private MenuItem m_filePrintMenuItem;
		private MenuItem menuItem21;
		private MenuItem m_filePropertiesMenuItem;
		private MenuItem menuItem25;
		/// <summary>
		/// Bound to the Exit command through a DefaultCommandContext in InitializeCommands.
		/// </summary>
		private MenuItem m_fileExitMenuItem;
		/// <summary>
		/// Holds twenty-two designer items. AddingMenuInEdit inserts a plugin separator just above
		/// whichever item is last when it runs.
		/// </summary>
		private MenuItem m_editMenuItem;
		private MenuItem m_editUndoMenuItem;
		private MenuItem m_editRedoMenuItem;
		private MenuItem menuItem29;
		private MenuItem m_editCutMenuItem;
		private MenuItem m_editCopyMenuItem;
		private MenuItem m_editPasteMenuItem;
		private MenuItem menuItem33;
		private MenuItem m_editSelectAllMenuItem;
		/// <summary>
		/// A submenu of four selection-tool items, each bound to the SelectUserTool command with a
		/// different SelectionToolEnum value.
		/// </summary>
		private MenuItem m_editSelectionToolsMenuItem;
		private MenuItem m_editRemovePageMenuItem;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem menuItem45;
		/// <summary>
		/// A submenu of three rotate items. All three share the RotateSelection command and differ
		/// only in the RotationType their context carries.
		/// </summary>
		private MenuItem m_editRotateMenuItem;
		private MenuItem m_editRotateAngleMenuItem;
		private MenuItem menuItem53;
		private MenuItem m_editSplitPageMenuItem;
		private MenuItem m_insertMenuItem;
		private MenuItem m_insertTextMenuItem;
		private MenuItem m_insertHandwrittenInkMenuItem;
		private MenuItem m_insertLineMenuItem;
		private MenuItem menuItem68;
		private MenuItem m_insertBlankPageMenuItem;
		private MenuItem m_insertPageFromFileMenuItem;
		private MenuItem m_formatMenuItem;
		/// <summary>
		/// A custom text-style menu item. It is passed to its context twice, once as the control
		/// that raises Click and once as the source of the chosen style.
		/// </summary>
		private MenuItemTxtStyle m_formatTextMenuItem;
		private MenuItem m_formatLineMenuItem;
		private MenuItem m_actionMenuItem;
		private MenuItem m_toolsMenuItem;
		private MenuItem m_toolsOptionsMenuItem;
		private MenuItem m_toolsControlPanelMenuItem;
		private MenuItem m_helpMenuItem;
		private MenuItem m_helpPaperInkAndMoreMenuItem;
		private MenuItem menuItem40;
		private MenuItem m_helpHelpMenuItem;
		private MenuItem menuItem42;
		private MenuItem m_helpAboutMenuItem;
		private MenuItem m_editInvertSelectionMenuItem;
		private MenuItem m_editLassoSelectionToolMenuItem;
		private MenuItem m_editRectangleSelectionToolMenuItem;
		private MenuItem m_editPointerSelectionToolMenuItem;
		/// <summary>
		/// Uses 24-bit colour and treats fuchsia pixels as transparent. It is built with the
		/// components container, so Dispose releases it.
		/// </summary>
		private ImageList m_toolBarImageList;
		/// <summary>
		/// Its single panel is the contextual help panel, and ShowPanels is true so that panel is
		/// what gets drawn.
		/// </summary>
		private StatusBar m_statusBar;
		private MenuItem m_viewMenuItem;
		private MenuItem m_viewStatusBarMenuItem;
		private MenuItem m_editTimeLineSelectionToolMenuItem;
        private MenuItem m_editRotateLeftMenuItem;
        private MenuItem m_editRotateRightMenuItem;
		private MenuItem menuItem6;
		private MenuItem menuItem4;
		private MenuItem menuItem13;
		private MenuItem menuItem18;
		/// <summary>
		/// Bound to the ShowHideFilmStrip command. The constructor hides the filmstrip at start-up,
		/// so this item and the edition toolbar button are the way to bring it back.
		/// </summary>
		private MenuItem m_viewFilmstripViewMenuItem;
        private MenuItem m_viewTwoPageViewMenuItem;
		private MenuItem menuItemZoom25;
		private MenuItem menuItemZoom50;
		private MenuItem menuItemZoom75;
		private MenuItem menuItemZoom100;
		private MenuItem menuItemZoom150;
		private MenuItem menuItemZoom200;
        private MenuItem menuItemZoom400;
        private MenuItem menuItemFitToWindow;
		private ContextMenu ColorMenu;
		private PictureBox pictureBoxLogo;
		/// <summary>
		/// Its height is derived from the toolbar height in the constructor, and OnEditorViewResize
		/// decides its visibility.
		/// </summary>
		private Panel panelLogo;
		private MenuItem menuItem5;
		private MenuItem m_editUnselectAllMenuItem;
        private MenuItem menuItemRefresh;
        private MenuItem menuItem8;
		private MenuItem menuItemFitToWidth;
		/// <summary>
		/// Starts with CurrentPenColor set to Color.Empty by the designer. It feeds the
		/// selection-colour command in the Edit menu.
		/// </summary>
		private MenuItemPenColor m_editChangeStrokeColorMenuItem;
		/// <summary>
		/// Sized with Spring, so it takes the width left in the status bar. Both this form and the
		/// document editor write help text to it, and WndProc clears it.
		/// </summary>
		private StatusBarPanel m_contextualHelpStatusBarPanel;
		private MenuItem menuItemRotatePage;
		private MenuItem menuItemRotatePageLeft;
		private MenuItem menuItemRotatePageRight;
		private MenuItemTxtStyle m_editChangeTextStyleMenuItem;
		/// <summary>
		/// Feeds SetDrawingPenColor from the Format menu, which changes the drawing pen. The Edit
		/// menu's stroke colour item changes the colour of the current selection instead.
		/// </summary>
		private MenuItemPenColor m_formatLineColorMenuItem;
		private MenuItemPenWidth m_formatLineWidthMenuItem;
		/// <summary>
		/// The container that owns the components created with it, such as the image list. Dispose
		/// releases it only when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Created in the constructor, not by the designer, and handed to the document editor
		/// through AddToolBar. It is therefore not part of the components container.
		/// </summary>
		private EditionToolBar		m_editionToolBar;
		/// <summary>
		/// The designer starts CurrentPenWidth at 0.3F. The chosen width is read from this item
		/// when its click reaches the selection-width command.
		/// </summary>
		private MenuItemPenWidth m_editChangeStrokeWidthMenuItem;
		private System.Windows.Forms.MenuItem m_actionsSubMenuItem;

		#endregion

        /// <summary>
        /// Sits at index 2 of the Actions menu and is bound to the EditIoLexicon command.
        /// </summary>
        private System.Windows.Forms.MenuItem m_actionsEditIo2DictionaryMenuItem;
        /// <summary>
        /// Index 1 of the Actions menu, bound to DocumentEditorCommands.AddKeywords through an
        /// active-document context.
        /// </summary>
        private System.Windows.Forms.MenuItem m_actionsAddKeyWordsMenuItem;
        /// <summary>
        /// Created in the constructor with WorkingSetUpdatePeriod as its interval. It is a separate
        /// instance and is not added to the components container.
        /// </summary>
        private System.Windows.Forms.Timer m_workingSetUpdateTimer;
        /// <summary>
        /// Set once, by the constructor. Most commands and contexts built in InitializeCommands
        /// receive this controller.
        /// </summary>
        private EditorController      m_controller = null;
        /// <summary>
        /// Its height, padding and logo placement are derived from ToolBarHeight in the
        /// constructor. Initialize calls UpdateSize on it after the plugins are loaded.
        /// </summary>
        private MainToolBar           m_toolBar;
        /// <summary>
        /// Exposed as the IDocumentEditorView DocumentEditor. Many contexts below take its own
        /// Controller and CommandManager instead of this view's.
        /// </summary>
        private DocumentEditorView    m_documentEditorView;
		//
		private bool m_isMenuAddedInMenuFile = false;
		/// <summary>
		/// Set after the first plugin separator goes into Edit, so later plugin items in Edit add
		/// no more.
		/// </summary>
		private bool m_isMenuAddedInMenuEdit = false;
		private bool m_isMenuAddedInMenuView = false;
		private bool m_isMenuAddedInMenuInsert = false;
		private bool m_isMenuAddedInMenuFormat = false;
		/// <summary>
		/// The one-shot guard for the Tools separator, which AddingMenuInTools both reads and sets.
		/// </summary>
		private bool m_isMenuAddedInMenuTools = false;
		/// <summary>
		/// Set by AddingMenuInHelp and read by AddedMenuInHelp. Nothing resets it.
		/// </summary>
		private bool m_isMenuAddedInMenuHelp = false;
		//
		private Calbelia.Pen.Ink.HandwrittenData.IDocument m_activeDocument = null;
		/// <summary>
		/// Defaults to Blue and is exposed read-only through SelectionColor. Code in this class
		/// only reads it.
		/// </summary>
		protected Color m_selectionColor = Color.Blue;

        /// <summary>
        /// Builds the form in a fixed order: store the controller, create the designer controls,
        /// create and attach the edition toolbar, seed pen and text defaults, set paddings and
        /// heights, then create the timer. Commands are not wired here. That waits for the Load
        /// event.
        /// </summary>
        public EditorView(EditorController controller)
        {
          // The controller is stored before InitializeComponent so the Controller property is
          // already set for anything that reads it later.
          m_controller = controller;

          // InitializeComponent creates m_toolBar, m_documentEditorView and panelLogo, so every
          // padding and height assignment below must come after this call.
          InitializeComponent();

          // Create the EditionToolBar
          m_editionToolBar = new EditionToolBar();

          // The edition toolbar must exist before the EditionToolBar property is used below,
          // because that property returns m_editionToolBar directly.
          DocumentEditor.AddToolBar(m_editionToolBar);

          // Update Toolbar property
          Color penColor = Color.FromArgb(Calbelia.Pen.Configuration.PageEditor.LineColor);
          // The configured line colour is stored as an int and turned into a Color with FromArgb,
          // which reads it as packed ARGB.
          float penWidth = Calbelia.Pen.Configuration.PageEditor.LineWidth;
          // Unlike LineColor, CommentColor and CommentFont are used directly as a Color and a
          // Font, with no conversion.
          Color commentColor = Calbelia.Pen.Configuration.PageEditor.CommentColor;
          Font commentFont = Calbelia.Pen.Configuration.PageEditor.CommentFont;

          // These give the edition toolbar its starting pen and text style from the configuration,
          // before any command runs.
          EditionToolBar.PenColor = penColor;
          EditionToolBar.PenWidth = penWidth;
          // Colour and font are combined into one TextStyle, so the toolbar's default text style
          // starts as the configured comment style.
          EditionToolBar.TextStyle = new TextStyle(commentColor, commentFont);

          // This overrides the designer's FilmStripVisible = true, so the editor opens without the
          // filmstrip.
          DocumentEditor.FilmStripVisible = false;			
			
          // Flicker free
          this.SetStyle(ControlStyles.DoubleBuffer, true);
          // AllPaintingInWmPaint and UserPaint go together with DoubleBuffer. All painting happens
          // in WM_PAINT, which avoids flicker from a separate background erase.
          this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
          this.SetStyle(ControlStyles.UserPaint, true);

		  // intitialize the left and the right dock padding of the tool bar
		  m_toolBar.DockPadding.Left = 6;
		  // These repeat the padding values the designer already sets, so the layout does not
		  // depend on the designer file alone.
		  m_toolBar.DockPadding.Right = 6;

		  // intitialize the left and the bottom dock padding of the input panel
		  m_documentEditorView.DockPadding.Left = 6;
		  // The document editor gets 6 pixels on the left, right and bottom, and 12 on top a few
		  // statements below. These match the designer's values.
		  m_documentEditorView.DockPadding.Right = 6;
		  m_documentEditorView.DockPadding.Bottom = 6;
		  
		  //intitialize the height of the tool bar
          m_toolBar.Height = m_toolBar.ToolBarHeight + 12;

          //intitialize the top docking padding			 
          m_toolBar.DockPadding.Top = 12;

        // The logo panel is 12 pixels taller than the toolbar. Example: a ToolBarHeight of 40
        // gives a toolbar of 52 and a logo panel of 64.
        panelLogo.Height = m_toolBar.ToolBarHeight + 24;

          // intitialize the top docking padding			 
          m_documentEditorView.DockPadding.Top = 12;

        // initialize the working set update timer
        m_workingSetUpdateTimer = new Timer();
        // The interval is in milliseconds, so 1000 gives one tick per second.
        m_workingSetUpdateTimer.Interval = WorkingSetUpdatePeriod;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The child components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                // components is created at the start of InitializeComponent, so this check only
                // matters if that method did not finish.
                if (components != null)
                {
                    // Disposing the container also disposes the image list that was constructed
                    // with it.
                    components.Dispose();
                }
            }
            // RMX for event sink
            Calbelia.Runtime.Remoting.EventReceiver.Close();


            // The base class is disposed last, after this class's own resources.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditorView));
			this.m_mainMenu = new System.Windows.Forms.MainMenu();
			this.m_fileMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileOpenMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileSaveMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileSaveAsMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.m_filePageSetupMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filePrintPreviewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filePrintMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.m_filePropertiesMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.m_fileExitMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editUndoMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editRedoMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.m_editCutMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editCopyMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editPasteMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem33 = new System.Windows.Forms.MenuItem();
			this.m_editRemovePageMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.m_editSelectAllMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editUnselectAllMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editInvertSelectionMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.m_editSelectionToolsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editLassoSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editRectangleSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editPointerSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editTimeLineSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.m_editChangeStrokeWidthMenuItem = new Calbelia.Pen.Editor.MenuItemPenWidth();
			this.m_editChangeStrokeColorMenuItem = new Calbelia.Pen.Editor.MenuItemPenColor();
			this.m_editChangeTextStyleMenuItem = new Calbelia.Pen.Editor.MenuItemTxtStyle();
			this.menuItem45 = new System.Windows.Forms.MenuItem();
			this.m_editRotateMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editRotateLeftMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editRotateRightMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editRotateAngleMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem53 = new System.Windows.Forms.MenuItem();
			this.m_editSplitPageMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom25 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom50 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom75 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom100 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom150 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom200 = new System.Windows.Forms.MenuItem();
            this.menuItemZoom400 = new System.Windows.Forms.MenuItem();
			this.menuItemFitToWindow = new System.Windows.Forms.MenuItem();
			this.menuItemFitToWidth = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.m_viewTwoPageViewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewFilmstripViewMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItemRefresh = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.m_viewStatusBarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_insertMenuItem = new System.Windows.Forms.MenuItem();
			this.m_insertTextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.m_insertHandwrittenInkMenuItem = new System.Windows.Forms.MenuItem();
			this.m_insertLineMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem68 = new System.Windows.Forms.MenuItem();
			this.m_insertBlankPageMenuItem = new System.Windows.Forms.MenuItem();
			this.m_insertPageFromFileMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatTextMenuItem = new Calbelia.Pen.Editor.MenuItemTxtStyle();
			this.m_formatLineMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatLineWidthMenuItem = new Calbelia.Pen.Editor.MenuItemPenWidth();
			this.m_formatLineColorMenuItem = new Calbelia.Pen.Editor.MenuItemPenColor();
			this.menuItemRotatePage = new System.Windows.Forms.MenuItem();
			this.menuItemRotatePageLeft = new System.Windows.Forms.MenuItem();
			this.menuItemRotatePageRight = new System.Windows.Forms.MenuItem();
			this.m_actionMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionsSubMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionsAddKeyWordsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsOptionsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsControlPanelMenuItem = new System.Windows.Forms.MenuItem();
			this.m_helpMenuItem = new System.Windows.Forms.MenuItem();
			this.m_helpPaperInkAndMoreMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem40 = new System.Windows.Forms.MenuItem();
			this.m_helpHelpMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem42 = new System.Windows.Forms.MenuItem();
			this.m_helpAboutMenuItem = new System.Windows.Forms.MenuItem();
			this.m_statusBar = new System.Windows.Forms.StatusBar();
			this.m_contextualHelpStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_toolBarImageList = new System.Windows.Forms.ImageList(this.components);
			this.ColorMenu = new System.Windows.Forms.ContextMenu();
			this.m_documentEditorView = new Calbelia.Pen.DocumentEditor.DocumentEditorView();
			this.m_toolBar = new Calbelia.Pen.Editor.MainToolBar();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.panelLogo = new System.Windows.Forms.Panel();
			this.m_actionsEditIo2DictionaryMenuItem = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.m_contextualHelpStatusBarPanel)).BeginInit();
			this.panelLogo.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_mainMenu
			// 
			this.m_mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_fileMenuItem,
																					   this.m_editMenuItem,
																					   this.m_viewMenuItem,
																					   this.m_insertMenuItem,
																					   this.m_formatMenuItem,
																					   this.m_actionMenuItem,
																					   this.m_toolsMenuItem,
																					   this.m_helpMenuItem});
			this.m_mainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainMenu.RightToLeft")));
			// 
			// m_fileMenuItem
			// 
			this.m_fileMenuItem.Enabled = ((bool)(resources.GetObject("m_fileMenuItem.Enabled")));
			this.m_fileMenuItem.Index = 0;
			this.m_fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.m_fileOpenMenuItem,
																						   this.m_fileSaveMenuItem,
																						   this.m_fileSaveAsMenuItem,
																						   this.menuItem17,
																						   this.m_filePageSetupMenuItem,
																						   this.m_filePrintPreviewMenuItem,
																						   this.m_filePrintMenuItem,
																						   this.menuItem21,
																						   this.m_filePropertiesMenuItem,
																						   this.menuItem25,
																						   this.m_fileExitMenuItem});
			this.m_fileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileMenuItem.Shortcut")));
			this.m_fileMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileMenuItem.ShowShortcut")));
			this.m_fileMenuItem.Text = resources.GetString("m_fileMenuItem.Text");
			this.m_fileMenuItem.Visible = ((bool)(resources.GetObject("m_fileMenuItem.Visible")));
			// 
			// m_fileOpenMenuItem
			// 
			this.m_fileOpenMenuItem.Enabled = ((bool)(resources.GetObject("m_fileOpenMenuItem.Enabled")));
			this.m_fileOpenMenuItem.Index = 0;
			this.m_fileOpenMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileOpenMenuItem.Shortcut")));
			this.m_fileOpenMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileOpenMenuItem.ShowShortcut")));
			this.m_fileOpenMenuItem.Text = resources.GetString("m_fileOpenMenuItem.Text");
			this.m_fileOpenMenuItem.Visible = ((bool)(resources.GetObject("m_fileOpenMenuItem.Visible")));
			// 
			// m_fileSaveMenuItem
			// 
			this.m_fileSaveMenuItem.Enabled = ((bool)(resources.GetObject("m_fileSaveMenuItem.Enabled")));
			this.m_fileSaveMenuItem.Index = 1;
			this.m_fileSaveMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileSaveMenuItem.Shortcut")));
			this.m_fileSaveMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileSaveMenuItem.ShowShortcut")));
			this.m_fileSaveMenuItem.Text = resources.GetString("m_fileSaveMenuItem.Text");
			this.m_fileSaveMenuItem.Visible = ((bool)(resources.GetObject("m_fileSaveMenuItem.Visible")));
			// 
			// m_fileSaveAsMenuItem
			// 
			this.m_fileSaveAsMenuItem.Enabled = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.Enabled")));
			this.m_fileSaveAsMenuItem.Index = 2;
			this.m_fileSaveAsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileSaveAsMenuItem.Shortcut")));
			this.m_fileSaveAsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.ShowShortcut")));
			this.m_fileSaveAsMenuItem.Text = resources.GetString("m_fileSaveAsMenuItem.Text");
			this.m_fileSaveAsMenuItem.Visible = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.Visible")));
			// 
			// menuItem17
			// 
			this.menuItem17.Enabled = ((bool)(resources.GetObject("menuItem17.Enabled")));
			this.menuItem17.Index = 3;
			this.menuItem17.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem17.Shortcut")));
			this.menuItem17.ShowShortcut = ((bool)(resources.GetObject("menuItem17.ShowShortcut")));
			this.menuItem17.Text = resources.GetString("menuItem17.Text");
			this.menuItem17.Visible = ((bool)(resources.GetObject("menuItem17.Visible")));
			// 
			// m_filePageSetupMenuItem
			// 
			this.m_filePageSetupMenuItem.Enabled = ((bool)(resources.GetObject("m_filePageSetupMenuItem.Enabled")));
			this.m_filePageSetupMenuItem.Index = 4;
			this.m_filePageSetupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePageSetupMenuItem.Shortcut")));
			this.m_filePageSetupMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePageSetupMenuItem.ShowShortcut")));
			this.m_filePageSetupMenuItem.Text = resources.GetString("m_filePageSetupMenuItem.Text");
			this.m_filePageSetupMenuItem.Visible = ((bool)(resources.GetObject("m_filePageSetupMenuItem.Visible")));
			// 
			// m_filePrintPreviewMenuItem
			// 
			this.m_filePrintPreviewMenuItem.Enabled = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.Enabled")));
			this.m_filePrintPreviewMenuItem.Index = 5;
			this.m_filePrintPreviewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePrintPreviewMenuItem.Shortcut")));
			this.m_filePrintPreviewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.ShowShortcut")));
			this.m_filePrintPreviewMenuItem.Text = resources.GetString("m_filePrintPreviewMenuItem.Text");
			this.m_filePrintPreviewMenuItem.Visible = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.Visible")));
			// 
			// m_filePrintMenuItem
			// 
			this.m_filePrintMenuItem.Enabled = ((bool)(resources.GetObject("m_filePrintMenuItem.Enabled")));
			this.m_filePrintMenuItem.Index = 6;
			this.m_filePrintMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePrintMenuItem.Shortcut")));
			this.m_filePrintMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePrintMenuItem.ShowShortcut")));
			this.m_filePrintMenuItem.Text = resources.GetString("m_filePrintMenuItem.Text");
			this.m_filePrintMenuItem.Visible = ((bool)(resources.GetObject("m_filePrintMenuItem.Visible")));
			// 
			// menuItem21
			// 
			this.menuItem21.Enabled = ((bool)(resources.GetObject("menuItem21.Enabled")));
			this.menuItem21.Index = 7;
			this.menuItem21.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem21.Shortcut")));
			this.menuItem21.ShowShortcut = ((bool)(resources.GetObject("menuItem21.ShowShortcut")));
			this.menuItem21.Text = resources.GetString("menuItem21.Text");
			this.menuItem21.Visible = ((bool)(resources.GetObject("menuItem21.Visible")));
			// 
			// m_filePropertiesMenuItem
			// 
			this.m_filePropertiesMenuItem.Enabled = ((bool)(resources.GetObject("m_filePropertiesMenuItem.Enabled")));
			this.m_filePropertiesMenuItem.Index = 8;
			this.m_filePropertiesMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePropertiesMenuItem.Shortcut")));
			this.m_filePropertiesMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePropertiesMenuItem.ShowShortcut")));
			this.m_filePropertiesMenuItem.Text = resources.GetString("m_filePropertiesMenuItem.Text");
			this.m_filePropertiesMenuItem.Visible = ((bool)(resources.GetObject("m_filePropertiesMenuItem.Visible")));
			// 
			// menuItem25
			// 
			this.menuItem25.Enabled = ((bool)(resources.GetObject("menuItem25.Enabled")));
			this.menuItem25.Index = 9;
			this.menuItem25.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem25.Shortcut")));
			this.menuItem25.ShowShortcut = ((bool)(resources.GetObject("menuItem25.ShowShortcut")));
			this.menuItem25.Text = resources.GetString("menuItem25.Text");
			this.menuItem25.Visible = ((bool)(resources.GetObject("menuItem25.Visible")));
			// 
			// m_fileExitMenuItem
			// 
			this.m_fileExitMenuItem.Enabled = ((bool)(resources.GetObject("m_fileExitMenuItem.Enabled")));
			this.m_fileExitMenuItem.Index = 10;
			this.m_fileExitMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileExitMenuItem.Shortcut")));
			this.m_fileExitMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileExitMenuItem.ShowShortcut")));
			this.m_fileExitMenuItem.Text = resources.GetString("m_fileExitMenuItem.Text");
			this.m_fileExitMenuItem.Visible = ((bool)(resources.GetObject("m_fileExitMenuItem.Visible")));
			// 
			// m_editMenuItem
			// 
			this.m_editMenuItem.Enabled = ((bool)(resources.GetObject("m_editMenuItem.Enabled")));
			this.m_editMenuItem.Index = 1;
			this.m_editMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_editUndoMenuItem,
																							this.m_editRedoMenuItem,
																							this.menuItem29,
																							this.m_editCutMenuItem,
																							this.m_editCopyMenuItem,
																							this.m_editPasteMenuItem,
																							this.menuItem33,
																							this.m_editRemovePageMenuItem,
																							this.menuItem2,
																							this.m_editSelectAllMenuItem,
																							this.m_editUnselectAllMenuItem,
																							this.m_editInvertSelectionMenuItem,
																							this.menuItem1,
																							this.m_editSelectionToolsMenuItem,
																							this.menuItem6,
																							this.m_editChangeStrokeWidthMenuItem,
																							this.m_editChangeStrokeColorMenuItem,
																							this.m_editChangeTextStyleMenuItem,
																							this.menuItem45,
																							this.m_editRotateMenuItem,
																							this.menuItem53,
																							this.m_editSplitPageMenuItem});
			this.m_editMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editMenuItem.Shortcut")));
			this.m_editMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editMenuItem.ShowShortcut")));
			this.m_editMenuItem.Text = resources.GetString("m_editMenuItem.Text");
			this.m_editMenuItem.Visible = ((bool)(resources.GetObject("m_editMenuItem.Visible")));
			// 
			// m_editUndoMenuItem
			// 
			this.m_editUndoMenuItem.Enabled = ((bool)(resources.GetObject("m_editUndoMenuItem.Enabled")));
			this.m_editUndoMenuItem.Index = 0;
			this.m_editUndoMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editUndoMenuItem.Shortcut")));
			this.m_editUndoMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editUndoMenuItem.ShowShortcut")));
			this.m_editUndoMenuItem.Text = resources.GetString("m_editUndoMenuItem.Text");
			this.m_editUndoMenuItem.Visible = ((bool)(resources.GetObject("m_editUndoMenuItem.Visible")));
			// 
			// m_editRedoMenuItem
			// 
			this.m_editRedoMenuItem.Enabled = ((bool)(resources.GetObject("m_editRedoMenuItem.Enabled")));
			this.m_editRedoMenuItem.Index = 1;
			this.m_editRedoMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRedoMenuItem.Shortcut")));
			this.m_editRedoMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRedoMenuItem.ShowShortcut")));
			this.m_editRedoMenuItem.Text = resources.GetString("m_editRedoMenuItem.Text");
			this.m_editRedoMenuItem.Visible = ((bool)(resources.GetObject("m_editRedoMenuItem.Visible")));
			// 
			// menuItem29
			// 
			this.menuItem29.Enabled = ((bool)(resources.GetObject("menuItem29.Enabled")));
			this.menuItem29.Index = 2;
			this.menuItem29.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem29.Shortcut")));
			this.menuItem29.ShowShortcut = ((bool)(resources.GetObject("menuItem29.ShowShortcut")));
			this.menuItem29.Text = resources.GetString("menuItem29.Text");
			this.menuItem29.Visible = ((bool)(resources.GetObject("menuItem29.Visible")));
			// 
			// m_editCutMenuItem
			// 
			this.m_editCutMenuItem.Enabled = ((bool)(resources.GetObject("m_editCutMenuItem.Enabled")));
			this.m_editCutMenuItem.Index = 3;
			this.m_editCutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editCutMenuItem.Shortcut")));
			this.m_editCutMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editCutMenuItem.ShowShortcut")));
			this.m_editCutMenuItem.Text = resources.GetString("m_editCutMenuItem.Text");
			this.m_editCutMenuItem.Visible = ((bool)(resources.GetObject("m_editCutMenuItem.Visible")));
			// 
			// m_editCopyMenuItem
			// 
			this.m_editCopyMenuItem.Enabled = ((bool)(resources.GetObject("m_editCopyMenuItem.Enabled")));
			this.m_editCopyMenuItem.Index = 4;
			this.m_editCopyMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editCopyMenuItem.Shortcut")));
			this.m_editCopyMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editCopyMenuItem.ShowShortcut")));
			this.m_editCopyMenuItem.Text = resources.GetString("m_editCopyMenuItem.Text");
			this.m_editCopyMenuItem.Visible = ((bool)(resources.GetObject("m_editCopyMenuItem.Visible")));
			// 
			// m_editPasteMenuItem
			// 
			this.m_editPasteMenuItem.Enabled = ((bool)(resources.GetObject("m_editPasteMenuItem.Enabled")));
			this.m_editPasteMenuItem.Index = 5;
			this.m_editPasteMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editPasteMenuItem.Shortcut")));
			this.m_editPasteMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editPasteMenuItem.ShowShortcut")));
			this.m_editPasteMenuItem.Text = resources.GetString("m_editPasteMenuItem.Text");
			this.m_editPasteMenuItem.Visible = ((bool)(resources.GetObject("m_editPasteMenuItem.Visible")));
			// 
			// menuItem33
			// 
			this.menuItem33.Enabled = ((bool)(resources.GetObject("menuItem33.Enabled")));
			this.menuItem33.Index = 6;
			this.menuItem33.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem33.Shortcut")));
			this.menuItem33.ShowShortcut = ((bool)(resources.GetObject("menuItem33.ShowShortcut")));
			this.menuItem33.Text = resources.GetString("menuItem33.Text");
			this.menuItem33.Visible = ((bool)(resources.GetObject("menuItem33.Visible")));
			// 
			// m_editRemovePageMenuItem
			// 
			this.m_editRemovePageMenuItem.Enabled = ((bool)(resources.GetObject("m_editRemovePageMenuItem.Enabled")));
			this.m_editRemovePageMenuItem.Index = 7;
			this.m_editRemovePageMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRemovePageMenuItem.Shortcut")));
			this.m_editRemovePageMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRemovePageMenuItem.ShowShortcut")));
			this.m_editRemovePageMenuItem.Text = resources.GetString("m_editRemovePageMenuItem.Text");
			this.m_editRemovePageMenuItem.Visible = ((bool)(resources.GetObject("m_editRemovePageMenuItem.Visible")));
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 8;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// m_editSelectAllMenuItem
			// 
			this.m_editSelectAllMenuItem.Enabled = ((bool)(resources.GetObject("m_editSelectAllMenuItem.Enabled")));
			this.m_editSelectAllMenuItem.Index = 9;
			this.m_editSelectAllMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editSelectAllMenuItem.Shortcut")));
			this.m_editSelectAllMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editSelectAllMenuItem.ShowShortcut")));
			this.m_editSelectAllMenuItem.Text = resources.GetString("m_editSelectAllMenuItem.Text");
			this.m_editSelectAllMenuItem.Visible = ((bool)(resources.GetObject("m_editSelectAllMenuItem.Visible")));
			// 
			// m_editUnselectAllMenuItem
			// 
			this.m_editUnselectAllMenuItem.Enabled = ((bool)(resources.GetObject("m_editUnselectAllMenuItem.Enabled")));
			this.m_editUnselectAllMenuItem.Index = 10;
			this.m_editUnselectAllMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editUnselectAllMenuItem.Shortcut")));
			this.m_editUnselectAllMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editUnselectAllMenuItem.ShowShortcut")));
			this.m_editUnselectAllMenuItem.Text = resources.GetString("m_editUnselectAllMenuItem.Text");
			this.m_editUnselectAllMenuItem.Visible = ((bool)(resources.GetObject("m_editUnselectAllMenuItem.Visible")));
			// 
			// m_editInvertSelectionMenuItem
			// 
			this.m_editInvertSelectionMenuItem.Enabled = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.Enabled")));
			this.m_editInvertSelectionMenuItem.Index = 11;
			this.m_editInvertSelectionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editInvertSelectionMenuItem.Shortcut")));
			this.m_editInvertSelectionMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.ShowShortcut")));
			this.m_editInvertSelectionMenuItem.Text = resources.GetString("m_editInvertSelectionMenuItem.Text");
			this.m_editInvertSelectionMenuItem.Visible = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.Visible")));
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 12;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// m_editSelectionToolsMenuItem
			// 
			this.m_editSelectionToolsMenuItem.Enabled = ((bool)(resources.GetObject("m_editSelectionToolsMenuItem.Enabled")));
			this.m_editSelectionToolsMenuItem.Index = 13;
			this.m_editSelectionToolsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										  this.m_editLassoSelectionToolMenuItem,
																										  this.m_editRectangleSelectionToolMenuItem,
																										  this.m_editPointerSelectionToolMenuItem,
																										  this.m_editTimeLineSelectionToolMenuItem});
			this.m_editSelectionToolsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editSelectionToolsMenuItem.Shortcut")));
			this.m_editSelectionToolsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editSelectionToolsMenuItem.ShowShortcut")));
			this.m_editSelectionToolsMenuItem.Text = resources.GetString("m_editSelectionToolsMenuItem.Text");
			this.m_editSelectionToolsMenuItem.Visible = ((bool)(resources.GetObject("m_editSelectionToolsMenuItem.Visible")));
			// 
			// m_editLassoSelectionToolMenuItem
			// 
			this.m_editLassoSelectionToolMenuItem.Enabled = ((bool)(resources.GetObject("m_editLassoSelectionToolMenuItem.Enabled")));
			this.m_editLassoSelectionToolMenuItem.Index = 0;
			this.m_editLassoSelectionToolMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editLassoSelectionToolMenuItem.Shortcut")));
			this.m_editLassoSelectionToolMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editLassoSelectionToolMenuItem.ShowShortcut")));
			this.m_editLassoSelectionToolMenuItem.Text = resources.GetString("m_editLassoSelectionToolMenuItem.Text");
			this.m_editLassoSelectionToolMenuItem.Visible = ((bool)(resources.GetObject("m_editLassoSelectionToolMenuItem.Visible")));
			// 
			// m_editRectangleSelectionToolMenuItem
			// 
			this.m_editRectangleSelectionToolMenuItem.Enabled = ((bool)(resources.GetObject("m_editRectangleSelectionToolMenuItem.Enabled")));
			this.m_editRectangleSelectionToolMenuItem.Index = 1;
			this.m_editRectangleSelectionToolMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRectangleSelectionToolMenuItem.Shortcut")));
			this.m_editRectangleSelectionToolMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRectangleSelectionToolMenuItem.ShowShortcut")));
			this.m_editRectangleSelectionToolMenuItem.Text = resources.GetString("m_editRectangleSelectionToolMenuItem.Text");
			this.m_editRectangleSelectionToolMenuItem.Visible = ((bool)(resources.GetObject("m_editRectangleSelectionToolMenuItem.Visible")));
			// 
			// m_editPointerSelectionToolMenuItem
			// 
			this.m_editPointerSelectionToolMenuItem.Enabled = ((bool)(resources.GetObject("m_editPointerSelectionToolMenuItem.Enabled")));
			this.m_editPointerSelectionToolMenuItem.Index = 2;
			this.m_editPointerSelectionToolMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editPointerSelectionToolMenuItem.Shortcut")));
			this.m_editPointerSelectionToolMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editPointerSelectionToolMenuItem.ShowShortcut")));
			this.m_editPointerSelectionToolMenuItem.Text = resources.GetString("m_editPointerSelectionToolMenuItem.Text");
			this.m_editPointerSelectionToolMenuItem.Visible = ((bool)(resources.GetObject("m_editPointerSelectionToolMenuItem.Visible")));
			// 
			// m_editTimeLineSelectionToolMenuItem
			// 
			this.m_editTimeLineSelectionToolMenuItem.Enabled = ((bool)(resources.GetObject("m_editTimeLineSelectionToolMenuItem.Enabled")));
			this.m_editTimeLineSelectionToolMenuItem.Index = 3;
			this.m_editTimeLineSelectionToolMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editTimeLineSelectionToolMenuItem.Shortcut")));
			this.m_editTimeLineSelectionToolMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editTimeLineSelectionToolMenuItem.ShowShortcut")));
			this.m_editTimeLineSelectionToolMenuItem.Text = resources.GetString("m_editTimeLineSelectionToolMenuItem.Text");
			this.m_editTimeLineSelectionToolMenuItem.Visible = ((bool)(resources.GetObject("m_editTimeLineSelectionToolMenuItem.Visible")));
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
			this.menuItem6.Index = 14;
			this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
			this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
			// 
			// m_editChangeStrokeWidthMenuItem
			// 
			this.m_editChangeStrokeWidthMenuItem.CurrentPenWidth = 0.3F;
			this.m_editChangeStrokeWidthMenuItem.Enabled = ((bool)(resources.GetObject("m_editChangeStrokeWidthMenuItem.Enabled")));
			this.m_editChangeStrokeWidthMenuItem.Index = 15;
			this.m_editChangeStrokeWidthMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editChangeStrokeWidthMenuItem.Shortcut")));
			this.m_editChangeStrokeWidthMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editChangeStrokeWidthMenuItem.ShowShortcut")));
			this.m_editChangeStrokeWidthMenuItem.Text = resources.GetString("m_editChangeStrokeWidthMenuItem.Text");
			this.m_editChangeStrokeWidthMenuItem.Visible = ((bool)(resources.GetObject("m_editChangeStrokeWidthMenuItem.Visible")));
			// 
			// m_editChangeStrokeColorMenuItem
			// 
			this.m_editChangeStrokeColorMenuItem.CurrentPenColor = System.Drawing.Color.Empty;
			this.m_editChangeStrokeColorMenuItem.Enabled = ((bool)(resources.GetObject("m_editChangeStrokeColorMenuItem.Enabled")));
			this.m_editChangeStrokeColorMenuItem.Index = 16;
			this.m_editChangeStrokeColorMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editChangeStrokeColorMenuItem.Shortcut")));
			this.m_editChangeStrokeColorMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editChangeStrokeColorMenuItem.ShowShortcut")));
			this.m_editChangeStrokeColorMenuItem.Text = resources.GetString("m_editChangeStrokeColorMenuItem.Text");
			this.m_editChangeStrokeColorMenuItem.Visible = ((bool)(resources.GetObject("m_editChangeStrokeColorMenuItem.Visible")));
			// 
			// m_editChangeTextStyleMenuItem
			// 
			this.m_editChangeTextStyleMenuItem.Enabled = ((bool)(resources.GetObject("m_editChangeTextStyleMenuItem.Enabled")));
			this.m_editChangeTextStyleMenuItem.Index = 17;
			this.m_editChangeTextStyleMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editChangeTextStyleMenuItem.Shortcut")));
			this.m_editChangeTextStyleMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editChangeTextStyleMenuItem.ShowShortcut")));
			this.m_editChangeTextStyleMenuItem.Text = resources.GetString("m_editChangeTextStyleMenuItem.Text");
			this.m_editChangeTextStyleMenuItem.Visible = ((bool)(resources.GetObject("m_editChangeTextStyleMenuItem.Visible")));
			// 
			// menuItem45
			// 
			this.menuItem45.Enabled = ((bool)(resources.GetObject("menuItem45.Enabled")));
			this.menuItem45.Index = 18;
			this.menuItem45.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem45.Shortcut")));
			this.menuItem45.ShowShortcut = ((bool)(resources.GetObject("menuItem45.ShowShortcut")));
			this.menuItem45.Text = resources.GetString("menuItem45.Text");
			this.menuItem45.Visible = ((bool)(resources.GetObject("menuItem45.Visible")));
			// 
			// m_editRotateMenuItem
			// 
			this.m_editRotateMenuItem.Enabled = ((bool)(resources.GetObject("m_editRotateMenuItem.Enabled")));
			this.m_editRotateMenuItem.Index = 19;
			this.m_editRotateMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.m_editRotateLeftMenuItem,
																								 this.m_editRotateRightMenuItem,
																								 this.m_editRotateAngleMenuItem});
			this.m_editRotateMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRotateMenuItem.Shortcut")));
			this.m_editRotateMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRotateMenuItem.ShowShortcut")));
			this.m_editRotateMenuItem.Text = resources.GetString("m_editRotateMenuItem.Text");
			this.m_editRotateMenuItem.Visible = ((bool)(resources.GetObject("m_editRotateMenuItem.Visible")));
			// 
			// m_editRotateLeftMenuItem
			// 
			this.m_editRotateLeftMenuItem.Enabled = ((bool)(resources.GetObject("m_editRotateLeftMenuItem.Enabled")));
			this.m_editRotateLeftMenuItem.Index = 0;
			this.m_editRotateLeftMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRotateLeftMenuItem.Shortcut")));
			this.m_editRotateLeftMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRotateLeftMenuItem.ShowShortcut")));
			this.m_editRotateLeftMenuItem.Text = resources.GetString("m_editRotateLeftMenuItem.Text");
			this.m_editRotateLeftMenuItem.Visible = ((bool)(resources.GetObject("m_editRotateLeftMenuItem.Visible")));
			// 
			// m_editRotateRightMenuItem
			// 
			this.m_editRotateRightMenuItem.Enabled = ((bool)(resources.GetObject("m_editRotateRightMenuItem.Enabled")));
			this.m_editRotateRightMenuItem.Index = 1;
			this.m_editRotateRightMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRotateRightMenuItem.Shortcut")));
			this.m_editRotateRightMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRotateRightMenuItem.ShowShortcut")));
			this.m_editRotateRightMenuItem.Text = resources.GetString("m_editRotateRightMenuItem.Text");
			this.m_editRotateRightMenuItem.Visible = ((bool)(resources.GetObject("m_editRotateRightMenuItem.Visible")));
			// 
			// m_editRotateAngleMenuItem
			// 
			this.m_editRotateAngleMenuItem.Enabled = ((bool)(resources.GetObject("m_editRotateAngleMenuItem.Enabled")));
			this.m_editRotateAngleMenuItem.Index = 2;
			this.m_editRotateAngleMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRotateAngleMenuItem.Shortcut")));
			this.m_editRotateAngleMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRotateAngleMenuItem.ShowShortcut")));
			this.m_editRotateAngleMenuItem.Text = resources.GetString("m_editRotateAngleMenuItem.Text");
			this.m_editRotateAngleMenuItem.Visible = ((bool)(resources.GetObject("m_editRotateAngleMenuItem.Visible")));
			// 
			// menuItem53
			// 
			this.menuItem53.Enabled = ((bool)(resources.GetObject("menuItem53.Enabled")));
			this.menuItem53.Index = 20;
			this.menuItem53.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem53.Shortcut")));
			this.menuItem53.ShowShortcut = ((bool)(resources.GetObject("menuItem53.ShowShortcut")));
			this.menuItem53.Text = resources.GetString("menuItem53.Text");
			this.menuItem53.Visible = ((bool)(resources.GetObject("menuItem53.Visible")));
			// 
			// m_editSplitPageMenuItem
			// 
			this.m_editSplitPageMenuItem.Enabled = ((bool)(resources.GetObject("m_editSplitPageMenuItem.Enabled")));
			this.m_editSplitPageMenuItem.Index = 21;
			this.m_editSplitPageMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editSplitPageMenuItem.Shortcut")));
			this.m_editSplitPageMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editSplitPageMenuItem.ShowShortcut")));
			this.m_editSplitPageMenuItem.Text = resources.GetString("m_editSplitPageMenuItem.Text");
			this.m_editSplitPageMenuItem.Visible = ((bool)(resources.GetObject("m_editSplitPageMenuItem.Visible")));
			// 
			// m_viewMenuItem
			// 
			this.m_viewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewMenuItem.Enabled")));
			this.m_viewMenuItem.Index = 2;
			this.m_viewMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItem4,
																							this.menuItem13,
																							this.m_viewTwoPageViewMenuItem,
																							this.m_viewFilmstripViewMenuItem,
																							this.menuItem18,
																							this.menuItemRefresh,
																							this.menuItem8,
																							this.m_viewStatusBarMenuItem});
			this.m_viewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewMenuItem.Shortcut")));
			this.m_viewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewMenuItem.ShowShortcut")));
			this.m_viewMenuItem.Text = resources.GetString("m_viewMenuItem.Text");
			this.m_viewMenuItem.Visible = ((bool)(resources.GetObject("m_viewMenuItem.Visible")));
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 0;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItemZoom25,
																					   this.menuItemZoom50,
																					   this.menuItemZoom75,
																					   this.menuItemZoom100,
																					   this.menuItemZoom150,
																					   this.menuItemZoom200,
																					   this.menuItemZoom400,
																					   this.menuItemFitToWindow,
																					   this.menuItemFitToWidth});
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			// 
			// menuItemZoom25
			// 
			this.menuItemZoom25.Enabled = ((bool)(resources.GetObject("menuItemZoom25.Enabled")));
			this.menuItemZoom25.Index = 0;
			this.menuItemZoom25.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom25.Shortcut")));
			this.menuItemZoom25.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom25.ShowShortcut")));
			this.menuItemZoom25.Text = resources.GetString("menuItemZoom25.Text");
			this.menuItemZoom25.Visible = ((bool)(resources.GetObject("menuItemZoom25.Visible")));
			// 
			// menuItemZoom50
			// 
			this.menuItemZoom50.Enabled = ((bool)(resources.GetObject("menuItemZoom50.Enabled")));
			this.menuItemZoom50.Index = 1;
			this.menuItemZoom50.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom50.Shortcut")));
			this.menuItemZoom50.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom50.ShowShortcut")));
			this.menuItemZoom50.Text = resources.GetString("menuItemZoom50.Text");
			this.menuItemZoom50.Visible = ((bool)(resources.GetObject("menuItemZoom50.Visible")));
			// 
			// menuItemZoom75
			// 
			this.menuItemZoom75.Enabled = ((bool)(resources.GetObject("menuItemZoom75.Enabled")));
			this.menuItemZoom75.Index = 2;
			this.menuItemZoom75.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom75.Shortcut")));
			this.menuItemZoom75.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom75.ShowShortcut")));
			this.menuItemZoom75.Text = resources.GetString("menuItemZoom75.Text");
			this.menuItemZoom75.Visible = ((bool)(resources.GetObject("menuItemZoom75.Visible")));
			// 
			// menuItemZoom100
			// 
			this.menuItemZoom100.Enabled = ((bool)(resources.GetObject("menuItemZoom100.Enabled")));
			this.menuItemZoom100.Index = 3;
			this.menuItemZoom100.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom100.Shortcut")));
			this.menuItemZoom100.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom100.ShowShortcut")));
			this.menuItemZoom100.Text = resources.GetString("menuItemZoom100.Text");
			this.menuItemZoom100.Visible = ((bool)(resources.GetObject("menuItemZoom100.Visible")));
			// 
			// menuItemZoom150
			// 
			this.menuItemZoom150.Enabled = ((bool)(resources.GetObject("menuItemZoom150.Enabled")));
			this.menuItemZoom150.Index = 4;
			this.menuItemZoom150.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom150.Shortcut")));
			this.menuItemZoom150.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom150.ShowShortcut")));
			this.menuItemZoom150.Text = resources.GetString("menuItemZoom150.Text");
			this.menuItemZoom150.Visible = ((bool)(resources.GetObject("menuItemZoom150.Visible")));
			// 
			// menuItemZoom200
			// 
			this.menuItemZoom200.Enabled = ((bool)(resources.GetObject("menuItemZoom200.Enabled")));
			this.menuItemZoom200.Index = 5;
			this.menuItemZoom200.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom200.Shortcut")));
			this.menuItemZoom200.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom200.ShowShortcut")));
			this.menuItemZoom200.Text = resources.GetString("menuItemZoom200.Text");
			this.menuItemZoom200.Visible = ((bool)(resources.GetObject("menuItemZoom200.Visible")));
			// 
			// menuItemZoom400
			// 
			this.menuItemZoom400.Enabled = ((bool)(resources.GetObject("menuItemZoom400.Enabled")));
			this.menuItemZoom400.Index = 6;
			this.menuItemZoom400.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom400.Shortcut")));
			this.menuItemZoom400.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom400.ShowShortcut")));
			this.menuItemZoom400.Text = resources.GetString("menuItemZoom400.Text");
			this.menuItemZoom400.Visible = ((bool)(resources.GetObject("menuItemZoom400.Visible")));
			// 
			// menuItemFitToWindow
			// 
			this.menuItemFitToWindow.Enabled = ((bool)(resources.GetObject("menuItemFitToWindow.Enabled")));
			this.menuItemFitToWindow.Index = 7;
			this.menuItemFitToWindow.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemFitToWindow.Shortcut")));
			this.menuItemFitToWindow.ShowShortcut = ((bool)(resources.GetObject("menuItemFitToWindow.ShowShortcut")));
			this.menuItemFitToWindow.Text = resources.GetString("menuItemFitToWindow.Text");
			this.menuItemFitToWindow.Visible = ((bool)(resources.GetObject("menuItemFitToWindow.Visible")));
			// 
			// menuItemFitToWidth
			// 
			this.menuItemFitToWidth.Enabled = ((bool)(resources.GetObject("menuItemFitToWidth.Enabled")));
			this.menuItemFitToWidth.Index = 8;
			this.menuItemFitToWidth.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemFitToWidth.Shortcut")));
			this.menuItemFitToWidth.ShowShortcut = ((bool)(resources.GetObject("menuItemFitToWidth.ShowShortcut")));
			this.menuItemFitToWidth.Text = resources.GetString("menuItemFitToWidth.Text");
			this.menuItemFitToWidth.Visible = ((bool)(resources.GetObject("menuItemFitToWidth.Visible")));
			// 
			// menuItem13
			// 
			this.menuItem13.Enabled = ((bool)(resources.GetObject("menuItem13.Enabled")));
			this.menuItem13.Index = 1;
			this.menuItem13.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem13.Shortcut")));
			this.menuItem13.ShowShortcut = ((bool)(resources.GetObject("menuItem13.ShowShortcut")));
			this.menuItem13.Text = resources.GetString("menuItem13.Text");
			this.menuItem13.Visible = ((bool)(resources.GetObject("menuItem13.Visible")));
			// 
			// m_viewTwoPageViewMenuItem
			// 
			this.m_viewTwoPageViewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewTwoPageViewMenuItem.Enabled")));
			this.m_viewTwoPageViewMenuItem.Index = 2;
			this.m_viewTwoPageViewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewTwoPageViewMenuItem.Shortcut")));
			this.m_viewTwoPageViewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewTwoPageViewMenuItem.ShowShortcut")));
			this.m_viewTwoPageViewMenuItem.Text = resources.GetString("m_viewTwoPageViewMenuItem.Text");
			this.m_viewTwoPageViewMenuItem.Visible = ((bool)(resources.GetObject("m_viewTwoPageViewMenuItem.Visible")));
			// 
			// m_viewFilmstripViewMenuItem
			// 
			this.m_viewFilmstripViewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewFilmstripViewMenuItem.Enabled")));
			this.m_viewFilmstripViewMenuItem.Index = 3;
			this.m_viewFilmstripViewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewFilmstripViewMenuItem.Shortcut")));
			this.m_viewFilmstripViewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewFilmstripViewMenuItem.ShowShortcut")));
			this.m_viewFilmstripViewMenuItem.Text = resources.GetString("m_viewFilmstripViewMenuItem.Text");
			this.m_viewFilmstripViewMenuItem.Visible = ((bool)(resources.GetObject("m_viewFilmstripViewMenuItem.Visible")));
			// 
			// menuItem18
			// 
			this.menuItem18.Enabled = ((bool)(resources.GetObject("menuItem18.Enabled")));
			this.menuItem18.Index = 4;
			this.menuItem18.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem18.Shortcut")));
			this.menuItem18.ShowShortcut = ((bool)(resources.GetObject("menuItem18.ShowShortcut")));
			this.menuItem18.Text = resources.GetString("menuItem18.Text");
			this.menuItem18.Visible = ((bool)(resources.GetObject("menuItem18.Visible")));
			// 
			// menuItemRefresh
			// 
			this.menuItemRefresh.Enabled = ((bool)(resources.GetObject("menuItemRefresh.Enabled")));
			this.menuItemRefresh.Index = 5;
			this.menuItemRefresh.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRefresh.Shortcut")));
			this.menuItemRefresh.ShowShortcut = ((bool)(resources.GetObject("menuItemRefresh.ShowShortcut")));
			this.menuItemRefresh.Text = resources.GetString("menuItemRefresh.Text");
			this.menuItemRefresh.Visible = ((bool)(resources.GetObject("menuItemRefresh.Visible")));
			// 
			// menuItem8
			// 
			this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
			this.menuItem8.Index = 6;
			this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
			this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
			this.menuItem8.Text = resources.GetString("menuItem8.Text");
			this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
			// 
			// m_viewStatusBarMenuItem
			// 
			this.m_viewStatusBarMenuItem.Enabled = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.Enabled")));
			this.m_viewStatusBarMenuItem.Index = 7;
			this.m_viewStatusBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewStatusBarMenuItem.Shortcut")));
			this.m_viewStatusBarMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.ShowShortcut")));
			this.m_viewStatusBarMenuItem.Text = resources.GetString("m_viewStatusBarMenuItem.Text");
			this.m_viewStatusBarMenuItem.Visible = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.Visible")));
			// 
			// m_insertMenuItem
			// 
			this.m_insertMenuItem.Enabled = ((bool)(resources.GetObject("m_insertMenuItem.Enabled")));
			this.m_insertMenuItem.Index = 3;
			this.m_insertMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_insertTextMenuItem,
																							 this.menuItem5,
																							 this.m_insertHandwrittenInkMenuItem,
																							 this.m_insertLineMenuItem,
																							 this.menuItem68,
																							 this.m_insertBlankPageMenuItem,
																							 this.m_insertPageFromFileMenuItem});
			this.m_insertMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertMenuItem.Shortcut")));
			this.m_insertMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertMenuItem.ShowShortcut")));
			this.m_insertMenuItem.Text = resources.GetString("m_insertMenuItem.Text");
			this.m_insertMenuItem.Visible = ((bool)(resources.GetObject("m_insertMenuItem.Visible")));
			// 
			// m_insertTextMenuItem
			// 
			this.m_insertTextMenuItem.Enabled = ((bool)(resources.GetObject("m_insertTextMenuItem.Enabled")));
			this.m_insertTextMenuItem.Index = 0;
			this.m_insertTextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertTextMenuItem.Shortcut")));
			this.m_insertTextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertTextMenuItem.ShowShortcut")));
			this.m_insertTextMenuItem.Text = resources.GetString("m_insertTextMenuItem.Text");
			this.m_insertTextMenuItem.Visible = ((bool)(resources.GetObject("m_insertTextMenuItem.Visible")));
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 1;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// m_insertHandwrittenInkMenuItem
			// 
			this.m_insertHandwrittenInkMenuItem.Enabled = ((bool)(resources.GetObject("m_insertHandwrittenInkMenuItem.Enabled")));
			this.m_insertHandwrittenInkMenuItem.Index = 2;
			this.m_insertHandwrittenInkMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertHandwrittenInkMenuItem.Shortcut")));
			this.m_insertHandwrittenInkMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertHandwrittenInkMenuItem.ShowShortcut")));
			this.m_insertHandwrittenInkMenuItem.Text = resources.GetString("m_insertHandwrittenInkMenuItem.Text");
			this.m_insertHandwrittenInkMenuItem.Visible = ((bool)(resources.GetObject("m_insertHandwrittenInkMenuItem.Visible")));
			// 
			// m_insertLineMenuItem
			// 
			this.m_insertLineMenuItem.Enabled = ((bool)(resources.GetObject("m_insertLineMenuItem.Enabled")));
			this.m_insertLineMenuItem.Index = 3;
			this.m_insertLineMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertLineMenuItem.Shortcut")));
			this.m_insertLineMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertLineMenuItem.ShowShortcut")));
			this.m_insertLineMenuItem.Text = resources.GetString("m_insertLineMenuItem.Text");
			this.m_insertLineMenuItem.Visible = ((bool)(resources.GetObject("m_insertLineMenuItem.Visible")));
			// 
			// menuItem68
			// 
			this.menuItem68.Enabled = ((bool)(resources.GetObject("menuItem68.Enabled")));
			this.menuItem68.Index = 4;
			this.menuItem68.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem68.Shortcut")));
			this.menuItem68.ShowShortcut = ((bool)(resources.GetObject("menuItem68.ShowShortcut")));
			this.menuItem68.Text = resources.GetString("menuItem68.Text");
			this.menuItem68.Visible = ((bool)(resources.GetObject("menuItem68.Visible")));
			// 
			// m_insertBlankPageMenuItem
			// 
			this.m_insertBlankPageMenuItem.Enabled = ((bool)(resources.GetObject("m_insertBlankPageMenuItem.Enabled")));
			this.m_insertBlankPageMenuItem.Index = 5;
			this.m_insertBlankPageMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertBlankPageMenuItem.Shortcut")));
			this.m_insertBlankPageMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertBlankPageMenuItem.ShowShortcut")));
			this.m_insertBlankPageMenuItem.Text = resources.GetString("m_insertBlankPageMenuItem.Text");
			this.m_insertBlankPageMenuItem.Visible = ((bool)(resources.GetObject("m_insertBlankPageMenuItem.Visible")));
			// 
			// m_insertPageFromFileMenuItem
			// 
			this.m_insertPageFromFileMenuItem.Enabled = ((bool)(resources.GetObject("m_insertPageFromFileMenuItem.Enabled")));
			this.m_insertPageFromFileMenuItem.Index = 6;
			this.m_insertPageFromFileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertPageFromFileMenuItem.Shortcut")));
			this.m_insertPageFromFileMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertPageFromFileMenuItem.ShowShortcut")));
			this.m_insertPageFromFileMenuItem.Text = resources.GetString("m_insertPageFromFileMenuItem.Text");
			this.m_insertPageFromFileMenuItem.Visible = ((bool)(resources.GetObject("m_insertPageFromFileMenuItem.Visible")));
			// 
			// m_formatMenuItem
			// 
			this.m_formatMenuItem.Enabled = ((bool)(resources.GetObject("m_formatMenuItem.Enabled")));
			this.m_formatMenuItem.Index = 4;
			this.m_formatMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_formatTextMenuItem,
																							 this.m_formatLineMenuItem,
																							 this.menuItemRotatePage});
			this.m_formatMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatMenuItem.Shortcut")));
			this.m_formatMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatMenuItem.ShowShortcut")));
			this.m_formatMenuItem.Text = resources.GetString("m_formatMenuItem.Text");
			this.m_formatMenuItem.Visible = ((bool)(resources.GetObject("m_formatMenuItem.Visible")));
			// 
			// m_formatTextMenuItem
			// 
			this.m_formatTextMenuItem.Enabled = ((bool)(resources.GetObject("m_formatTextMenuItem.Enabled")));
			this.m_formatTextMenuItem.Index = 0;
			this.m_formatTextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatTextMenuItem.Shortcut")));
			this.m_formatTextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatTextMenuItem.ShowShortcut")));
			this.m_formatTextMenuItem.Text = resources.GetString("m_formatTextMenuItem.Text");
			this.m_formatTextMenuItem.Visible = ((bool)(resources.GetObject("m_formatTextMenuItem.Visible")));
			// 
			// m_formatLineMenuItem
			// 
			this.m_formatLineMenuItem.Enabled = ((bool)(resources.GetObject("m_formatLineMenuItem.Enabled")));
			this.m_formatLineMenuItem.Index = 1;
			this.m_formatLineMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.m_formatLineWidthMenuItem,
																								 this.m_formatLineColorMenuItem});
			this.m_formatLineMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatLineMenuItem.Shortcut")));
			this.m_formatLineMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatLineMenuItem.ShowShortcut")));
			this.m_formatLineMenuItem.Text = resources.GetString("m_formatLineMenuItem.Text");
			this.m_formatLineMenuItem.Visible = ((bool)(resources.GetObject("m_formatLineMenuItem.Visible")));
			// 
			// m_formatLineWidthMenuItem
			// 
			this.m_formatLineWidthMenuItem.CurrentPenWidth = 0.3F;
			this.m_formatLineWidthMenuItem.Enabled = ((bool)(resources.GetObject("m_formatLineWidthMenuItem.Enabled")));
			this.m_formatLineWidthMenuItem.Index = 0;
			this.m_formatLineWidthMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatLineWidthMenuItem.Shortcut")));
			this.m_formatLineWidthMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatLineWidthMenuItem.ShowShortcut")));
			this.m_formatLineWidthMenuItem.Text = resources.GetString("m_formatLineWidthMenuItem.Text");
			this.m_formatLineWidthMenuItem.Visible = ((bool)(resources.GetObject("m_formatLineWidthMenuItem.Visible")));
			// 
			// m_formatLineColorMenuItem
			// 
			this.m_formatLineColorMenuItem.CurrentPenColor = System.Drawing.Color.Empty;
			this.m_formatLineColorMenuItem.Enabled = ((bool)(resources.GetObject("m_formatLineColorMenuItem.Enabled")));
			this.m_formatLineColorMenuItem.Index = 1;
			this.m_formatLineColorMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatLineColorMenuItem.Shortcut")));
			this.m_formatLineColorMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatLineColorMenuItem.ShowShortcut")));
			this.m_formatLineColorMenuItem.Text = resources.GetString("m_formatLineColorMenuItem.Text");
			this.m_formatLineColorMenuItem.Visible = ((bool)(resources.GetObject("m_formatLineColorMenuItem.Visible")));
			// 
			// menuItemRotatePage
			// 
			this.menuItemRotatePage.Enabled = ((bool)(resources.GetObject("menuItemRotatePage.Enabled")));
			this.menuItemRotatePage.Index = 2;
			this.menuItemRotatePage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.menuItemRotatePageLeft,
																							   this.menuItemRotatePageRight});
			this.menuItemRotatePage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRotatePage.Shortcut")));
			this.menuItemRotatePage.ShowShortcut = ((bool)(resources.GetObject("menuItemRotatePage.ShowShortcut")));
			this.menuItemRotatePage.Text = resources.GetString("menuItemRotatePage.Text");
			this.menuItemRotatePage.Visible = ((bool)(resources.GetObject("menuItemRotatePage.Visible")));
			// 
			// menuItemRotatePageLeft
			// 
			this.menuItemRotatePageLeft.Enabled = ((bool)(resources.GetObject("menuItemRotatePageLeft.Enabled")));
			this.menuItemRotatePageLeft.Index = 0;
			this.menuItemRotatePageLeft.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRotatePageLeft.Shortcut")));
			this.menuItemRotatePageLeft.ShowShortcut = ((bool)(resources.GetObject("menuItemRotatePageLeft.ShowShortcut")));
			this.menuItemRotatePageLeft.Text = resources.GetString("menuItemRotatePageLeft.Text");
			this.menuItemRotatePageLeft.Visible = ((bool)(resources.GetObject("menuItemRotatePageLeft.Visible")));
			// 
			// menuItemRotatePageRight
			// 
			this.menuItemRotatePageRight.Enabled = ((bool)(resources.GetObject("menuItemRotatePageRight.Enabled")));
			this.menuItemRotatePageRight.Index = 1;
			this.menuItemRotatePageRight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRotatePageRight.Shortcut")));
			this.menuItemRotatePageRight.ShowShortcut = ((bool)(resources.GetObject("menuItemRotatePageRight.ShowShortcut")));
			this.menuItemRotatePageRight.Text = resources.GetString("menuItemRotatePageRight.Text");
			this.menuItemRotatePageRight.Visible = ((bool)(resources.GetObject("menuItemRotatePageRight.Visible")));
			// 
			// m_actionMenuItem
			// 
			this.m_actionMenuItem.Enabled = ((bool)(resources.GetObject("m_actionMenuItem.Enabled")));
			this.m_actionMenuItem.Index = 5;
			this.m_actionMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_actionsSubMenuItem,
																							 this.m_actionsAddKeyWordsMenuItem,
																							 this.m_actionsEditIo2DictionaryMenuItem});
			this.m_actionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionMenuItem.Shortcut")));
			this.m_actionMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionMenuItem.ShowShortcut")));
			this.m_actionMenuItem.Text = resources.GetString("m_actionMenuItem.Text");
			this.m_actionMenuItem.Visible = ((bool)(resources.GetObject("m_actionMenuItem.Visible")));
			// 
			// m_actionsSubMenuItem
			// 
			this.m_actionsSubMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsSubMenuItem.Enabled")));
			this.m_actionsSubMenuItem.Index = 0;
			this.m_actionsSubMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsSubMenuItem.Shortcut")));
			this.m_actionsSubMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsSubMenuItem.ShowShortcut")));
			this.m_actionsSubMenuItem.Text = resources.GetString("m_actionsSubMenuItem.Text");
			this.m_actionsSubMenuItem.Visible = ((bool)(resources.GetObject("m_actionsSubMenuItem.Visible")));
			// 
			// m_actionsAddKeyWordsMenuItem
			// 
			this.m_actionsAddKeyWordsMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsAddKeyWordsMenuItem.Enabled")));
			this.m_actionsAddKeyWordsMenuItem.Index = 1;
			this.m_actionsAddKeyWordsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsAddKeyWordsMenuItem.Shortcut")));
			this.m_actionsAddKeyWordsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsAddKeyWordsMenuItem.ShowShortcut")));
			this.m_actionsAddKeyWordsMenuItem.Text = resources.GetString("m_actionsAddKeyWordsMenuItem.Text");
			this.m_actionsAddKeyWordsMenuItem.Visible = ((bool)(resources.GetObject("m_actionsAddKeyWordsMenuItem.Visible")));
			// 
			// m_toolsMenuItem
			// 
			this.m_toolsMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsMenuItem.Enabled")));
			this.m_toolsMenuItem.Index = 6;
			this.m_toolsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_toolsOptionsMenuItem,
																							 this.m_toolsControlPanelMenuItem});
			this.m_toolsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsMenuItem.Shortcut")));
			this.m_toolsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsMenuItem.ShowShortcut")));
			this.m_toolsMenuItem.Text = resources.GetString("m_toolsMenuItem.Text");
			this.m_toolsMenuItem.Visible = ((bool)(resources.GetObject("m_toolsMenuItem.Visible")));
			// 
			// m_toolsOptionsMenuItem
			// 
			this.m_toolsOptionsMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsOptionsMenuItem.Enabled")));
			this.m_toolsOptionsMenuItem.Index = 0;
			this.m_toolsOptionsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsOptionsMenuItem.Shortcut")));
			this.m_toolsOptionsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsOptionsMenuItem.ShowShortcut")));
			this.m_toolsOptionsMenuItem.Text = resources.GetString("m_toolsOptionsMenuItem.Text");
			this.m_toolsOptionsMenuItem.Visible = ((bool)(resources.GetObject("m_toolsOptionsMenuItem.Visible")));
			// 
			// m_toolsControlPanelMenuItem
			// 
			this.m_toolsControlPanelMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsControlPanelMenuItem.Enabled")));
			this.m_toolsControlPanelMenuItem.Index = 1;
			this.m_toolsControlPanelMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsControlPanelMenuItem.Shortcut")));
			this.m_toolsControlPanelMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsControlPanelMenuItem.ShowShortcut")));
			this.m_toolsControlPanelMenuItem.Text = resources.GetString("m_toolsControlPanelMenuItem.Text");
			this.m_toolsControlPanelMenuItem.Visible = ((bool)(resources.GetObject("m_toolsControlPanelMenuItem.Visible")));
			// 
			// m_helpMenuItem
			// 
			this.m_helpMenuItem.Enabled = ((bool)(resources.GetObject("m_helpMenuItem.Enabled")));
			this.m_helpMenuItem.Index = 7;
			this.m_helpMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_helpPaperInkAndMoreMenuItem,
																							this.menuItem40,
																							this.m_helpHelpMenuItem,
																							this.menuItem42,
																							this.m_helpAboutMenuItem});
			this.m_helpMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_helpMenuItem.Shortcut")));
			this.m_helpMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_helpMenuItem.ShowShortcut")));
			this.m_helpMenuItem.Text = resources.GetString("m_helpMenuItem.Text");
			this.m_helpMenuItem.Visible = ((bool)(resources.GetObject("m_helpMenuItem.Visible")));
			// 
			// m_helpPaperInkAndMoreMenuItem
			// 
			this.m_helpPaperInkAndMoreMenuItem.Enabled = ((bool)(resources.GetObject("m_helpPaperInkAndMoreMenuItem.Enabled")));
			this.m_helpPaperInkAndMoreMenuItem.Index = 0;
			this.m_helpPaperInkAndMoreMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_helpPaperInkAndMoreMenuItem.Shortcut")));
			this.m_helpPaperInkAndMoreMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_helpPaperInkAndMoreMenuItem.ShowShortcut")));
			this.m_helpPaperInkAndMoreMenuItem.Text = resources.GetString("m_helpPaperInkAndMoreMenuItem.Text");
			this.m_helpPaperInkAndMoreMenuItem.Visible = ((bool)(resources.GetObject("m_helpPaperInkAndMoreMenuItem.Visible")));
			// 
			// menuItem40
			// 
			this.menuItem40.Enabled = ((bool)(resources.GetObject("menuItem40.Enabled")));
			this.menuItem40.Index = 1;
			this.menuItem40.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem40.Shortcut")));
			this.menuItem40.ShowShortcut = ((bool)(resources.GetObject("menuItem40.ShowShortcut")));
			this.menuItem40.Text = resources.GetString("menuItem40.Text");
			this.menuItem40.Visible = ((bool)(resources.GetObject("menuItem40.Visible")));
			// 
			// m_helpHelpMenuItem
			// 
			this.m_helpHelpMenuItem.Enabled = ((bool)(resources.GetObject("m_helpHelpMenuItem.Enabled")));
			this.m_helpHelpMenuItem.Index = 2;
			this.m_helpHelpMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_helpHelpMenuItem.Shortcut")));
			this.m_helpHelpMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_helpHelpMenuItem.ShowShortcut")));
			this.m_helpHelpMenuItem.Text = resources.GetString("m_helpHelpMenuItem.Text");
			this.m_helpHelpMenuItem.Visible = ((bool)(resources.GetObject("m_helpHelpMenuItem.Visible")));
			// 
			// menuItem42
			// 
			this.menuItem42.Enabled = ((bool)(resources.GetObject("menuItem42.Enabled")));
			this.menuItem42.Index = 3;
			this.menuItem42.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem42.Shortcut")));
			this.menuItem42.ShowShortcut = ((bool)(resources.GetObject("menuItem42.ShowShortcut")));
			this.menuItem42.Text = resources.GetString("menuItem42.Text");
			this.menuItem42.Visible = ((bool)(resources.GetObject("menuItem42.Visible")));
			// 
			// m_helpAboutMenuItem
			// 
			this.m_helpAboutMenuItem.Enabled = ((bool)(resources.GetObject("m_helpAboutMenuItem.Enabled")));
			this.m_helpAboutMenuItem.Index = 4;
			this.m_helpAboutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_helpAboutMenuItem.Shortcut")));
			this.m_helpAboutMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_helpAboutMenuItem.ShowShortcut")));
			this.m_helpAboutMenuItem.Text = resources.GetString("m_helpAboutMenuItem.Text");
			this.m_helpAboutMenuItem.Visible = ((bool)(resources.GetObject("m_helpAboutMenuItem.Visible")));
			// 
			// m_statusBar
			// 
			this.m_statusBar.AccessibleDescription = resources.GetString("m_statusBar.AccessibleDescription");
			this.m_statusBar.AccessibleName = resources.GetString("m_statusBar.AccessibleName");
			this.m_statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_statusBar.Anchor")));
			this.m_statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_statusBar.BackgroundImage")));
			this.m_statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_statusBar.Dock")));
			this.m_statusBar.Enabled = ((bool)(resources.GetObject("m_statusBar.Enabled")));
			this.m_statusBar.Font = ((System.Drawing.Font)(resources.GetObject("m_statusBar.Font")));
			this.m_statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_statusBar.ImeMode")));
			this.m_statusBar.Location = ((System.Drawing.Point)(resources.GetObject("m_statusBar.Location")));
			this.m_statusBar.Name = "m_statusBar";
			this.m_statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							this.m_contextualHelpStatusBarPanel});
			this.m_statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_statusBar.RightToLeft")));
			this.m_statusBar.ShowPanels = true;
			this.m_statusBar.Size = ((System.Drawing.Size)(resources.GetObject("m_statusBar.Size")));
			this.m_statusBar.TabIndex = ((int)(resources.GetObject("m_statusBar.TabIndex")));
			this.m_statusBar.Text = resources.GetString("m_statusBar.Text");
			this.m_statusBar.Visible = ((bool)(resources.GetObject("m_statusBar.Visible")));
			// 
			// m_contextualHelpStatusBarPanel
			// 
			this.m_contextualHelpStatusBarPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_contextualHelpStatusBarPanel.Alignment")));
			this.m_contextualHelpStatusBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.m_contextualHelpStatusBarPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_contextualHelpStatusBarPanel.Icon")));
			this.m_contextualHelpStatusBarPanel.MinWidth = ((int)(resources.GetObject("m_contextualHelpStatusBarPanel.MinWidth")));
			this.m_contextualHelpStatusBarPanel.Text = resources.GetString("m_contextualHelpStatusBarPanel.Text");
			this.m_contextualHelpStatusBarPanel.ToolTipText = resources.GetString("m_contextualHelpStatusBarPanel.ToolTipText");
			this.m_contextualHelpStatusBarPanel.Width = ((int)(resources.GetObject("m_contextualHelpStatusBarPanel.Width")));
			// 
			// m_toolBarImageList
			// 
			this.m_toolBarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.m_toolBarImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_toolBarImageList.ImageSize")));
			this.m_toolBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_toolBarImageList.ImageStream")));
			this.m_toolBarImageList.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// ColorMenu
			// 
			this.ColorMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ColorMenu.RightToLeft")));
			// 
			// m_documentEditorView
			// 
			this.m_documentEditorView.AccessibleDescription = resources.GetString("m_documentEditorView.AccessibleDescription");
			this.m_documentEditorView.AccessibleName = resources.GetString("m_documentEditorView.AccessibleName");
			this.m_documentEditorView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_documentEditorView.Anchor")));
			this.m_documentEditorView.AutoScroll = ((bool)(resources.GetObject("m_documentEditorView.AutoScroll")));
			this.m_documentEditorView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_documentEditorView.AutoScrollMargin")));
			this.m_documentEditorView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_documentEditorView.AutoScrollMinSize")));
			this.m_documentEditorView.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_documentEditorView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_documentEditorView.BackgroundImage")));
			this.m_documentEditorView.ContextualHelpPanel = null;
			this.m_documentEditorView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_documentEditorView.Dock")));
			this.m_documentEditorView.DockPadding.Bottom = 6;
			this.m_documentEditorView.DockPadding.Left = 6;
			this.m_documentEditorView.DockPadding.Right = 6;
			this.m_documentEditorView.DockPadding.Top = 12;
			this.m_documentEditorView.Enabled = ((bool)(resources.GetObject("m_documentEditorView.Enabled")));
			this.m_documentEditorView.FilmStripVisible = true;
			this.m_documentEditorView.Font = ((System.Drawing.Font)(resources.GetObject("m_documentEditorView.Font")));
			this.m_documentEditorView.FrameBorderStyle = 0;
			this.m_documentEditorView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_documentEditorView.ImeMode")));
			this.m_documentEditorView.Location = ((System.Drawing.Point)(resources.GetObject("m_documentEditorView.Location")));
			this.m_documentEditorView.Name = "m_documentEditorView";
			this.m_documentEditorView.PagesDisplayed = 0;
			this.m_documentEditorView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_documentEditorView.RightToLeft")));
			this.m_documentEditorView.ScrollRelativePosition = ((System.Drawing.PointF)(resources.GetObject("m_documentEditorView.ScrollRelativePosition")));
			this.m_documentEditorView.SelectedPageControlIndex = 0;
			this.m_documentEditorView.Size = ((System.Drawing.Size)(resources.GetObject("m_documentEditorView.Size")));
			this.m_documentEditorView.TabIndex = ((int)(resources.GetObject("m_documentEditorView.TabIndex")));
			this.m_documentEditorView.TimeLineVisible = false;
			this.m_documentEditorView.Visible = ((bool)(resources.GetObject("m_documentEditorView.Visible")));
			// 
			// m_toolBar
			// 
			this.m_toolBar.AccessibleDescription = resources.GetString("m_toolBar.AccessibleDescription");
			this.m_toolBar.AccessibleName = resources.GetString("m_toolBar.AccessibleName");
			this.m_toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toolBar.Anchor")));
			this.m_toolBar.AutoScroll = ((bool)(resources.GetObject("m_toolBar.AutoScroll")));
			this.m_toolBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_toolBar.AutoScrollMargin")));
			this.m_toolBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_toolBar.AutoScrollMinSize")));
			this.m_toolBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toolBar.BackgroundImage")));
			this.m_toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toolBar.Dock")));
			this.m_toolBar.DockPadding.Left = 6;
			this.m_toolBar.DockPadding.Right = 6;
			this.m_toolBar.DockPadding.Top = 12;
			this.m_toolBar.Enabled = ((bool)(resources.GetObject("m_toolBar.Enabled")));
			this.m_toolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_toolBar.Font")));
			this.m_toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toolBar.ImeMode")));
			this.m_toolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_toolBar.Location")));
			this.m_toolBar.Name = "m_toolBar";
			this.m_toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toolBar.RightToLeft")));
			this.m_toolBar.ScrollingRate = 35;
			this.m_toolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_toolBar.Size")));
			this.m_toolBar.TabIndex = ((int)(resources.GetObject("m_toolBar.TabIndex")));
			this.m_toolBar.ToolBarStyle = Calbelia.UI.Extensions.ScrollingToolBarStyle.Flat;
			this.m_toolBar.Visible = ((bool)(resources.GetObject("m_toolBar.Visible")));
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.AccessibleDescription = resources.GetString("pictureBoxLogo.AccessibleDescription");
			this.pictureBoxLogo.AccessibleName = resources.GetString("pictureBoxLogo.AccessibleName");
			this.pictureBoxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxLogo.Anchor")));
			this.pictureBoxLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.BackgroundImage")));
			this.pictureBoxLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxLogo.Dock")));
			this.pictureBoxLogo.Enabled = ((bool)(resources.GetObject("pictureBoxLogo.Enabled")));
			this.pictureBoxLogo.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxLogo.Font")));
			this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
			this.pictureBoxLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxLogo.ImeMode")));
			this.pictureBoxLogo.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxLogo.Location")));
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxLogo.RightToLeft")));
			this.pictureBoxLogo.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxLogo.Size")));
			this.pictureBoxLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxLogo.SizeMode")));
			this.pictureBoxLogo.TabIndex = ((int)(resources.GetObject("pictureBoxLogo.TabIndex")));
			this.pictureBoxLogo.TabStop = false;
			this.pictureBoxLogo.Text = resources.GetString("pictureBoxLogo.Text");
			this.pictureBoxLogo.Visible = ((bool)(resources.GetObject("pictureBoxLogo.Visible")));
			// 
			// panelLogo
			// 
			this.panelLogo.AccessibleDescription = resources.GetString("panelLogo.AccessibleDescription");
			this.panelLogo.AccessibleName = resources.GetString("panelLogo.AccessibleName");
			this.panelLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelLogo.Anchor")));
			this.panelLogo.AutoScroll = ((bool)(resources.GetObject("panelLogo.AutoScroll")));
			this.panelLogo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelLogo.AutoScrollMargin")));
			this.panelLogo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelLogo.AutoScrollMinSize")));
			this.panelLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLogo.BackgroundImage")));
			this.panelLogo.Controls.Add(this.pictureBoxLogo);
			this.panelLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelLogo.Dock")));
			this.panelLogo.DockPadding.Top = 7;
			this.panelLogo.Enabled = ((bool)(resources.GetObject("panelLogo.Enabled")));
			this.panelLogo.Font = ((System.Drawing.Font)(resources.GetObject("panelLogo.Font")));
			this.panelLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelLogo.ImeMode")));
			this.panelLogo.Location = ((System.Drawing.Point)(resources.GetObject("panelLogo.Location")));
			this.panelLogo.Name = "panelLogo";
			this.panelLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelLogo.RightToLeft")));
			this.panelLogo.Size = ((System.Drawing.Size)(resources.GetObject("panelLogo.Size")));
			this.panelLogo.TabIndex = ((int)(resources.GetObject("panelLogo.TabIndex")));
			this.panelLogo.Text = resources.GetString("panelLogo.Text");
			this.panelLogo.Visible = ((bool)(resources.GetObject("panelLogo.Visible")));
			// 
			// m_actionsEditIo2DictionaryMenuItem
			// 
			this.m_actionsEditIo2DictionaryMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsEditIo2DictionaryMenuItem.Enabled")));
			this.m_actionsEditIo2DictionaryMenuItem.Index = 2;
			this.m_actionsEditIo2DictionaryMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsEditIo2DictionaryMenuItem.Shortcut")));
			this.m_actionsEditIo2DictionaryMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsEditIo2DictionaryMenuItem.ShowShortcut")));
			this.m_actionsEditIo2DictionaryMenuItem.Text = resources.GetString("m_actionsEditIo2DictionaryMenuItem.Text");
			this.m_actionsEditIo2DictionaryMenuItem.Visible = ((bool)(resources.GetObject("m_actionsEditIo2DictionaryMenuItem.Visible")));
			// 
			// EditorView
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.panelLogo);
			this.Controls.Add(this.m_documentEditorView);
			this.Controls.Add(this.m_toolBar);
			this.Controls.Add(this.m_statusBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.m_mainMenu;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "EditorView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Resize += new System.EventHandler(this.OnEditorViewResize);
			this.Load += new System.EventHandler(this.OnEditorViewLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_contextualHelpStatusBarPanel)).EndInit();
			this.panelLogo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region ICommandTarget Members

        /// <summary>
        /// Each access returns the Instance singleton, so every GetCommand and Commands.Add in
        /// InitializeCommands works on the same command set.
        /// </summary>
        protected Calbelia.CommandManagement.ICommandManager CommandManager
		{
			// Every view shares the same process-wide CommandManager instance. Commands registered
			// here are visible to every other user of the singleton.
			get { return Calbelia.CommandManagement.CommandManager.Instance; }
		}
		//***********************************************************************
		protected AbstractCommand GetCommand(string command)
		{
			// GetCommand only looks up a command. Each command must be added to
			// CommandManager.Commands, here or by the DocumentEditor, before a context is attached
			// to it.
			return CommandManager.GetCommand(command);
		}


		//***********************************************************************
		protected void InitializeCommands()
		{
			//Application invocation contexts
			CommandManager.ApplicationMainControl = this;

			// application contexts
			CommandManager.Commands.Add(new CommandSelectUserTool(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool, Controller));
			// These commands are registered under PageControlCommands ids but built with this
			// view's Controller, so menu and toolbar contexts below find them by id.
			CommandManager.Commands.Add(new CommandSetDefaultTextStyle(Calbelia.Pen.PageEditor.PageControlCommands.SetDefaultTextStyle, Controller));
			// The drawing-pen commands change the pen used for new strokes. The SetSelection
			// commands a few statements below change strokes that are already selected.
			CommandManager.Commands.Add(new CommandSetDrawingPenColor(Calbelia.Pen.PageEditor.PageControlCommands.SetDrawingPenColor, Controller));
			CommandManager.Commands.Add(new CommandSetDrawingPenWidth(Calbelia.Pen.PageEditor.PageControlCommands.SetDrawingPenWidth, Controller));
			// This command class has a strokes-colour name but is registered under the
			// SetSelectionColor id, and both the Edit menu and the edition toolbar later find it
			// by that id.
			CommandManager.Commands.Add(new CommandSetSelectionStrokesColor(Calbelia.Pen.PageEditor.PageControlCommands.SetSelectionColor, Controller));
			CommandManager.Commands.Add(new CommandSetSelectionStrokesWidth(Calbelia.Pen.PageEditor.PageControlCommands.SetSelectionStrokesWidth, Controller));
			CommandManager.Commands.Add(new CommandSetSelectionTextStyle(Calbelia.Pen.PageEditor.PageControlCommands.SetSelectionTextStyle, Controller));
			//
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotateSelection).InvocationContexts.Add(new Calbelia.Pen.Editor.CommandRotateSelectionLeftContext(this.DocumentEditor.RotateSelectionLeftMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			// These two contexts attach to the document editor's own context-menu items, so the
			// page context menu and the Edit menu share one RotateSelection command.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotateSelection).InvocationContexts.Add(new Calbelia.Pen.Editor.CommandRotateSelectionRightContext(this.DocumentEditor.RotateSelectionRightMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
		
			#region File

			#region RefreshUserInterface
			// Unlike most commands here, this one is built without a controller.
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandRefreshUserInterface(EditorCommands.RefreshUserInterface));
			// The interface is refreshed each time the form is activated, keeping enabled and
			// checked states current after other windows change things.
			GetCommand(EditorCommands.RefreshUserInterface).InvocationContexts.Add(this, Calbelia.CommandManagement.Events.FormEvents.Activated);

			#endregion

			#region File_Exit
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandExit(EditorCommands.Exit, Controller));
			// A DefaultCommandContext ties one control and one event to the command, here a Click
			// on the File menu's Exit item.
			GetCommand(EditorCommands.Exit).InvocationContexts.Add(new DefaultCommandContext(m_fileExitMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#region Closing
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandClosing(EditorCommands.Closing, Controller));
			// Closing and Closed are both routed through commands, so the controller can act
			// before and after the form closes.
			GetCommand(EditorCommands.Closing).InvocationContexts.Add(new DefaultCommandContext(this, FormEvents.Closing, this.Controller));
			#endregion

            #region Closed
            CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandClosed(EditorCommands.Closed, Controller));
            // Closed is raised after the form has closed, whereas the Closing context above can
            // run while closing is still in progress.
            GetCommand(EditorCommands.Closed).InvocationContexts.Add(new DefaultCommandContext(this, FormEvents.Closed, this.Controller));
            #endregion

            #region File_Open
            CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandOpen(EditorCommands.Open, Controller));
            // The Open command gets three contexts in all: this menu item, the main toolbar's Open
            // button and a drop on the form. Each uses the document editor's controller and the
            // help panel.
            GetCommand(EditorCommands.Open).InvocationContexts.Add(
                new Calbelia.Pen.DocumentEditor.CommandOpenContext(m_fileOpenMenuItem, MenuItemEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
            #endregion File_Open

            #region File_Save

            // Save, SaveAs, DocumentProperties, Undo, Redo, the selection commands and the page
            // commands are not added in this method. They are expected to be registered already by
            // DocumentEditor.InitializeCommands, which Initialize calls first.
            GetCommand(DocumentEditorCommands.Save).InvocationContexts.Add(
                new Calbelia.Pen.DocumentEditor.CommandSaveContext(m_fileSaveMenuItem, MenuItemEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
            #endregion File_Save

            #region File_SaveAs
            // Save As uses the same context pattern as Save: the document editor's controller plus
            // the help panel.
            GetCommand(DocumentEditorCommands.SaveAs).InvocationContexts.Add(
                new Calbelia.Pen.DocumentEditor.CommandSaveAsContext(m_fileSaveAsMenuItem, MenuItemEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
            #endregion File_SaveAs

            #region File_Print
            CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandPrint(EditorCommands.Print, Controller));
			// CommandPrintingContext is shared by Print, Page Setup, Print Preview and the toolbar
			// Print button, and always takes this view's Controller.
			GetCommand(EditorCommands.Print).InvocationContexts.Add(new CommandPrintingContext(m_filePrintMenuItem, MenuItemEvents.Click, Controller));
			#endregion File_Print

			#region Page setup
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandPrintSetup(EditorCommands.PrintSetup, Controller));
			// Page Setup is a separate command, PrintSetup, but it shares the printing context
			// type with Print.
			GetCommand(EditorCommands.PrintSetup).InvocationContexts.Add(new CommandPrintingContext(m_filePageSetupMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#region Print preview
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandPrintPreview(EditorCommands.PrintPreview, Controller));
			GetCommand(EditorCommands.PrintPreview).InvocationContexts.Add(new CommandPrintingContext(m_filePrintPreviewMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#region File_DocumentProperties
			// The document-properties command is reached through an active-document context, as
			// Add Keywords is in the Actions menu.
			GetCommand(DocumentEditorCommands.DocumentProperties).InvocationContexts.Add(new CommandActiveDocumentContext(m_filePropertiesMenuItem, MenuItemEvents.Click, Controller));
			#endregion
			#endregion File

			#region Edit

			#region Edit_Undo
			// Undo and Redo contexts take the document editor's own command manager, so they act
			// on the editor's undo history and not on the application singleton.
			GetCommand(Calbelia.CommandManagement.PredefinedCommands.Undo).InvocationContexts.Add(new UndoCommandContext(DocumentEditor.CommandManager, m_editUndoMenuItem, MenuItemEvents.Click, ContextualHelpPanel));			
			#endregion

			#region Edit_Redo
			// Redo mirrors Undo: it uses the document editor's command manager and the help panel,
			// not this view's controller.
			GetCommand(Calbelia.CommandManagement.PredefinedCommands.Redo).InvocationContexts.Add(new RedoCommandContext(DocumentEditor.CommandManager, m_editRedoMenuItem, MenuItemEvents.Click, ContextualHelpPanel));
			#endregion

			#region Edit_Cut
			// Cut, Copy and Paste are PageControlCommands bound with plain contexts. The main
			// toolbar's buttons bind the same three commands further down.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.CutSelection).InvocationContexts.Add(new DefaultCommandContext(m_editCutMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#region Edit_Copy
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.CopySelection).InvocationContexts.Add(new DefaultCommandContext(m_editCopyMenuItem, MenuItemEvents.Click, Controller));

			#endregion

			#region Edit_Paste
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.PasteSelection).InvocationContexts.Add(new DefaultCommandContext(m_editPasteMenuItem, MenuItemEvents.Click, Controller));

			#endregion

			#region Edit_Select all
			// The same SelectType command serves both Select All and Unselect All. Only the
			// SelectionType passed to each context differs.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectType).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandSelectTypeContext(m_editSelectAllMenuItem, MenuItemEvents.Click, Calbelia.Pen.PageEditor.Selection.SelectionType.All, ContextualHelpPanel));
			// Both contexts share m_editSelectAllMenuItem's command. Passing SelectionType.None
			// makes this item clear the selection.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectType).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandSelectTypeContext(m_editUnselectAllMenuItem, MenuItemEvents.Click, Calbelia.Pen.PageEditor.Selection.SelectionType.None, ContextualHelpPanel));
			#endregion

			#region Edit_Invert selection
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.InvertSelection).InvocationContexts.Add(new DefaultCommandContext(m_editInvertSelectionMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#region Edit_Selection Tools
			// Lasso, Rectangle, Point and TimeLineSelection are bound here with this view's
			// Controller. The edition toolbar binds the same values later, but through the
			// document editor's context type and controller.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new CommandSelectUserToolContext(m_editLassoSelectionToolMenuItem, MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Lasso, Controller));			
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new CommandSelectUserToolContext(m_editRectangleSelectionToolMenuItem, MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Rectangle, Controller));			
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new CommandSelectUserToolContext(m_editPointerSelectionToolMenuItem, MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Point, Controller));
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new CommandSelectUserToolContext(m_editTimeLineSelectionToolMenuItem, MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.TimeLineSelection, Controller));
			#endregion

			#region Edit_Remove page
			// Remove Page is a DocumentEditorCommands entry bound to the Edit menu, while adding
			// pages is reached from the Insert menu and the toolbar.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.RemovePage).InvocationContexts.Add(new DefaultCommandContext(m_editRemovePageMenuItem, MenuItemEvents.Click, Controller));
			#endregion


			#region Edit_Change stroke width
			// The width menu item appears twice: first as the control whose Click fires, then as
			// the object the context reads the chosen width from.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetSelectionStrokesWidth).InvocationContexts.Add(new CommandSetStrokeWidthContext(m_editChangeStrokeWidthMenuItem, MenuItemEvents.Click, m_editChangeStrokeWidthMenuItem, Controller));
			#endregion

			#region Edit_Change stroke color
			// The stroke colour item is likewise both the Click source and the colour source,
			// feeding SetSelectionColor for strokes already selected.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetSelectionColor).InvocationContexts.Add(new CommandSetStrokeColorContext(m_editChangeStrokeColorMenuItem, MenuItemEvents.Click, m_editChangeStrokeColorMenuItem, Controller));
			#endregion

			#region Edit_Change text style
			// Changes the text style of the current selection. The Format menu's text item changes
			// the default style instead.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetSelectionTextStyle).InvocationContexts.Add(new CommandSetTextStyleContext(m_editChangeTextStyleMenuItem, MenuItemEvents.Click, m_editChangeTextStyleMenuItem, Controller));
			#endregion

			#region Edit_Rotate
			// A single RotateSelection command covers left 90, right 90 and a custom angle. The
			// RotationType given to each context picks which one runs.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotateSelection).InvocationContexts.Add(new CommandRotateSelectionContext(m_editRotateLeftMenuItem, MenuItemEvents.Click, RotationType.Left_90, Controller));
			// Right_90 is the counterpart of Left_90 above. Both go to the same RotateSelection
			// command.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotateSelection).InvocationContexts.Add(new CommandRotateSelectionContext(m_editRotateRightMenuItem, MenuItemEvents.Click, RotationType.Right_90, Controller));
			// RotationType.Custom is the third rotate choice, taken from the angle menu item.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotateSelection).InvocationContexts.Add(new CommandRotateSelectionContext(m_editRotateAngleMenuItem, MenuItemEvents.Click, RotationType.Custom, Controller));
			#endregion

			#region Edit_Split page
			// Split Page is bound with a plain context and this view's Controller.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.SplitPage).InvocationContexts.Add(new DefaultCommandContext(m_editSplitPageMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#endregion Edit

			#region View

			#region View_Zoom
			// The zoom factors are scale multipliers, so 0.25 is 25 percent and 4 is 400 percent.
			// All seven share the RescalePage command.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(new CommandRescalePageContext(menuItemZoom25, MenuItemEvents.Click, (float)(0.25), this.DocumentEditor.Controller, ContextualHelpPanel));
			// 0.5 is half size. Each zoom item passes its factor together with the document
			// editor's controller.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(new CommandRescalePageContext(menuItemZoom50, MenuItemEvents.Click, (float)(0.5), this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(new CommandRescalePageContext(menuItemZoom75, MenuItemEvents.Click, (float)(0.75), this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(new CommandRescalePageContext(menuItemZoom100, MenuItemEvents.Click, (float)(1), this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(new CommandRescalePageContext(menuItemZoom150, MenuItemEvents.Click, (float)(1.5), this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(new CommandRescalePageContext(menuItemZoom200, MenuItemEvents.Click, (float)(2), this.DocumentEditor.Controller, ContextualHelpPanel));
            // A factor of 4 enlarges the page to four times its base scale, the largest fixed zoom
            // in the menu.
            GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(new CommandRescalePageContext(menuItemZoom400, MenuItemEvents.Click, (float)(4), this.DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region View_Fit to Window
			// Fit to Window is a toggle command. The edition toolbar binds the same command with
			// the same context type, so menu and button act on one state.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.ToggleFitToWindow).InvocationContexts.Add(new CommandFitToWindowButtonContext(menuItemFitToWindow, MenuItemEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));			
			#endregion

			#region View_Fit to Width
			// Fit to Width is also a toggle, paired later with the edition toolbar's
			// toolBarButtonFitToWidth.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.ToggleFitToWidth).InvocationContexts.Add(new CommandFitToWidthButtonContext(menuItemFitToWidth, MenuItemEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));			
			#endregion

			#region View_Two page view
			// The menu uses CommandTwoPageContext, while the edition toolbar button uses
			// CommandTwoPageToolBarContext for the same TwoPage command.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.TwoPage).InvocationContexts.Add(new CommandTwoPageContext(m_viewTwoPageViewMenuItem, MenuItemEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region View_Show/Hide filmstrip
			// This menu item and the edition toolbar's filmstrip button both toggle through
			// ShowHideFilmStrip.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.ShowHideFilmStrip).InvocationContexts.Add(new CommandShowHideFilmStripContext(m_viewFilmstripViewMenuItem, MenuItemEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region View_Refresh
			// The refresh command is built on the DocumentEditor's controller, while its menu
			// context uses this view's Controller.
			Calbelia.Pen.DocumentEditor.CommandRefreshUI commandRefresh = new Calbelia.Pen.DocumentEditor.CommandRefreshUI(EditorCommands.Refresh, this.DocumentEditor.Controller);
			// Unlike the other commands, this one is built into a local variable first and then
			// added. GetCommand below finds it by the EditorCommands.Refresh id.
			CommandManager.Commands.Add(commandRefresh);
			GetCommand(EditorCommands.Refresh).InvocationContexts.Add(new DefaultCommandContext(menuItemRefresh, MenuItemEvents.Click, Controller)); 
			#endregion

			#region View_Hide/Show status bar
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandShowHideStatusBar(EditorCommands.ShowHideStatusBar, Controller));
			// The status bar toggle uses its own context type, which is given the menu item and
			// this view's Controller.
			GetCommand(EditorCommands.ShowHideStatusBar).InvocationContexts.Add(new CommandShowHideStatusBarContext(m_viewStatusBarMenuItem, MenuItemEvents.Click, Controller));			
			#endregion

			#endregion View

			#region Insert Commands

			#region Insert_Text
			// Insert Text, Line and Handwritten ink do not insert anything directly. They switch
			// the current user tool through SelectUserTool.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new CommandSelectUserToolContext(m_insertTextMenuItem, MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.InputText, Controller));
			#endregion

			#region Insert_Line
			// InputLine switches the page to line drawing.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new CommandSelectUserToolContext(m_insertLineMenuItem, MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.InputLine, Controller));
			#endregion

			#region Insert_Handwritten ink
			// The handwritten-ink item selects InputUS, the same tool the edition toolbar's stroke
			// button selects.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new CommandSelectUserToolContext(m_insertHandwrittenInkMenuItem, MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.InputUS, Controller));
			#endregion

			#region Insert_Page
				#region Insert_Insert blank page
			// Adding a blank page is bound here and to the main toolbar's InsertBlankPageButton
			// further down.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.AddPage).InvocationContexts.Add(new DefaultCommandContext(m_insertBlankPageMenuItem, MenuItemEvents.Click, Controller));
				#endregion

				#region Insert_Insert page from file
			// Adding pages from a file shares its command with the main toolbar's
			// InsertPageFromFileButton.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.AddPagesFromFile).InvocationContexts.Add(new DefaultCommandContext(m_insertPageFromFileMenuItem, MenuItemEvents.Click, Controller));
				#endregion
			#endregion Insert_Page

			#endregion Insert Commands

			#region Format

			#region Format_Text
			// Sets the default style for new text, fed from m_formatTextMenuItem, which is both
			// the Click source and the style source.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetDefaultTextStyle).InvocationContexts.Add(new CommandSetTextStyleContext(m_formatTextMenuItem, MenuItemEvents.Click, m_formatTextMenuItem, Controller));
			#endregion

			#region Format_Line
			// Changes the width of the drawing pen for new lines. The Edit menu's width item
			// changes selected strokes instead.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetDrawingPenWidth).InvocationContexts.Add(new CommandSetStrokeWidthContext(m_formatLineWidthMenuItem, MenuItemEvents.Click, m_formatLineWidthMenuItem, Controller));			
			// Changes the drawing pen colour, read from the Format menu's colour item.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetDrawingPenColor).InvocationContexts.Add(new CommandSetStrokeColorContext(m_formatLineColorMenuItem, MenuItemEvents.Click, m_formatLineColorMenuItem, Controller));			
			#endregion

			#region Format_Rotate page
            // Rotating the page left is Rotate270 and rotating right is Rotate90. The toolbar
            // buttons further down use the same mapping.
            GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotatePage).InvocationContexts.Add(new CommandRotatePageContext(menuItemRotatePageLeft, MenuItemEvents.Click, OrientationType.Rotate270, DocumentEditor.Controller, ContextualHelpPanel));
            // The right rotate item maps to OrientationType.Rotate90.
            GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotatePage).InvocationContexts.Add(new CommandRotatePageContext(menuItemRotatePageRight, MenuItemEvents.Click, OrientationType.Rotate90, DocumentEditor.Controller, ContextualHelpPanel));
			#endregion
			#endregion Format

			#region Tools Commands

			#region Actions_Add keywords
            // Add Keywords runs through an active-document context with this view's Controller.
            GetCommand(DocumentEditorCommands.AddKeywords).InvocationContexts.Add(new CommandActiveDocumentContext(m_actionsAddKeyWordsMenuItem, MenuItemEvents.Click, this.Controller));
			#endregion

			#region Actions_Edit lexicon
			// Registered here with this view's Controller and bound only to the Actions menu's
			// m_actionsEditIo2DictionaryMenuItem.
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandEditIoLexicon(EditorCommands.EditIoLexicon, Controller));
			GetCommand(EditorCommands.EditIoLexicon).InvocationContexts.Add(new DefaultCommandContext(m_actionsEditIo2DictionaryMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#region Tools_Options
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandOptions(EditorCommands.Options, Controller));
			// The Options command is bound to the Tools menu's Options item, which InitializeUI
			// gives the site name "Tools".
			GetCommand(EditorCommands.Options).InvocationContexts.Add(new DefaultCommandContext(m_toolsOptionsMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#region Tools_Control panel
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandPenSettings(EditorCommands.PenSettings, Controller));
			// The Tools menu's control panel item is bound to the PenSettings command.
			GetCommand(EditorCommands.PenSettings).InvocationContexts.Add(new DefaultCommandContext(m_toolsControlPanelMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#endregion Tools Commands

			#region Help

			#region Help_About
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandAbout(EditorCommands.About, Controller));
			// About, Help and InfoPaper are each registered and bound to one Help menu item with a
			// plain context.
			GetCommand(EditorCommands.About).InvocationContexts.Add(new DefaultCommandContext(m_helpAboutMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#region Help_Help
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandHelp(EditorCommands.Help, Controller));
			GetCommand(EditorCommands.Help).InvocationContexts.Add(new DefaultCommandContext(m_helpHelpMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#region Help_Info Paper
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandInfoPaper(EditorCommands.InfoPaper, Controller));
			// InfoPaper is bound to m_helpPaperInkAndMoreMenuItem, the first item of the Help
			// menu.
			GetCommand(EditorCommands.InfoPaper).InvocationContexts.Add(new DefaultCommandContext(m_helpPaperInkAndMoreMenuItem, MenuItemEvents.Click, Controller));
			#endregion

			#endregion

			#region ToolBar

			#region ToolBar_Print
			// Toolbar buttons add a second context to commands already bound to menu items, so
			// both controls invoke the same command.
			GetCommand(EditorCommands.Print).InvocationContexts.Add(new CommandPrintingContext(this.MainToolBar.PrintButton, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region ToolBar_Open
			// The toolbar Open button raises a ToolBarButtonEvents.Click, not a
			// MenuItemEvents.Click, but reaches the same Open command.
			GetCommand(EditorCommands.Open).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandOpenContext(this.MainToolBar.OpenButton, ToolBarButtonEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region ToolBar_Save
            // The toolbar Save button shares the Save command with the File menu, through the same
            // context type.
            GetCommand(DocumentEditorCommands.Save).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandSaveContext(this.MainToolBar.SaveButton, ToolBarButtonEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
			#endregion ToolBar_Save

			#region ToolBar_Cut
            // MainToolBar is read through the IMainToolBar interface, so each button used here has
            // to be exposed by it.
            GetCommand(PageControlCommands.CutSelection).InvocationContexts.Add(new DefaultCommandContext(this.MainToolBar.CutButton, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region ToolBar_Copy
            GetCommand(PageControlCommands.CopySelection).InvocationContexts.Add(new DefaultCommandContext(this.MainToolBar.CopyButton, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region ToolBar_Paste
            GetCommand(PageControlCommands.PasteSelection).InvocationContexts.Add(new DefaultCommandContext(this.MainToolBar.PasteButton, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region ToolBar_Undo
            // The toolbar Undo also goes through the document editor's command manager, so menu
            // and toolbar undo the same history.
            GetCommand(Calbelia.CommandManagement.PredefinedCommands.Undo).InvocationContexts.Add(new UndoCommandContext(DocumentEditor.CommandManager, this.MainToolBar.UndoButton, ToolBarButtonEvents.Click, ContextualHelpPanel));
			#endregion

			#region ToolBar_Redo
            GetCommand(Calbelia.CommandManagement.PredefinedCommands.Redo).InvocationContexts.Add(new RedoCommandContext(DocumentEditor.CommandManager, this.MainToolBar.RedoButton, ToolBarButtonEvents.Click, ContextualHelpPanel));
			#endregion

			#region ToolBar_Addpage
            // InsertBlankPageButton shares AddPage with the Insert menu's blank page item.
            GetCommand(DocumentEditorCommands.AddPage).InvocationContexts.Add(new DefaultCommandContext(this.MainToolBar.InsertBlankPageButton, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region ToolBar_AdpPagesFromFile
            GetCommand(DocumentEditorCommands.AddPagesFromFile).InvocationContexts.Add(new DefaultCommandContext(this.MainToolBar.InsertPageFromFileButton, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region ToolBar_RotatePage Left
			// The toolbar rotate-left button uses Rotate270, the same as the Format menu's
			// rotate-left item.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotatePage).InvocationContexts.Add(new CommandRotatePageContext(this.MainToolBar.RotatePageLeftButton, ToolBarButtonEvents.Click, OrientationType.Rotate270, this.DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region ToolBar_RotatePage Right
			// The toolbar rotate-right button uses Rotate90, the same as the Format menu's
			// rotate-right item.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotatePage).InvocationContexts.Add(new CommandRotatePageContext(this.MainToolBar.RotatePageRightButton, ToolBarButtonEvents.Click, OrientationType.Rotate90, this.DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#endregion

			#region DragDrop

			#region DragDrop_Drop
            // Dropping files on the form goes through the same Open command as the File menu.
            GetCommand(EditorCommands.Open).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandOpenContext(this, DragDropEvents.Drop, DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#endregion

			#region ChangeLocalUserPreference
			// Registered with this view's Controller. Its context, unlike the others here, is
			// given no controller.
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandChangeLocalUserPreference(EditorCommands.ChangeLocalUserPreference, Controller));
			// This context is attached to the system-wide control and fires on the system
			// UserPreferenceChanged event, not on a control of this form.
			GetCommand(EditorCommands.ChangeLocalUserPreference).InvocationContexts.Add(new Calbelia.Pen.Editor.CommandChangeLocalUserPreferenceContext(Calbelia.CommandManagement.SystemControl.Instance, SystemEvents.UserPreferenceChanged));
			#endregion

			#region IO Tags
			CommandManager.Commands.Add(new Calbelia.Pen.Editor.CommandIoTags(EditorCommands.IoTags, Controller));
			// The IoTags command has only this one context, on the main toolbar's IoTagsButton.
			GetCommand(EditorCommands.IoTags).InvocationContexts.Add(new Calbelia.Pen.Editor.CommandIoTagsContext(this.MainToolBar.IoTagsButton, ToolBarButtonEvents.Click, Controller));
			#endregion
			
			#region ToolBar_EditionToolBar

			#region EditionToolBar_RotateSelectionLeft
			// This rotate-left context uses this view's Controller. The earlier one on the page
			// context menu uses the same context type and controller but a menu item.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotateSelection).InvocationContexts.Add(new Calbelia.Pen.Editor.CommandRotateSelectionLeftContext(m_editionToolBar.ToolBarButtonRotateLeft, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region EditionToolBar_RotateSelectionRight
			// The matching rotate-right binding for the edition toolbar's button.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotateSelection).InvocationContexts.Add(new Calbelia.Pen.Editor.CommandRotateSelectionRightContext(m_editionToolBar.ToolBarButtonRotateRight, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region EditionToolBar_Select Lasso tool
            // The edition toolbar's tool buttons use the DocumentEditor namespace's context type
            // with the document editor's controller and the help panel, unlike the Edit menu's
            // tool items.
            GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandSelectUserToolContext(m_editionToolBar.ToolBarButtonLasso, ToolBarButtonEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Lasso, this.DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region EditionToolBar_Select Rectangle tool
			// The Rectangle tool button picks the same SelectionToolEnum value as the Edit menu's
			// rectangle item.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandSelectUserToolContext(m_editionToolBar.ToolBarButtonRectangle, ToolBarButtonEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Rectangle, this.DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region EditionToolBar_Selection tool
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandSelectUserToolContext(m_editionToolBar.ToolBarButtonPoint, ToolBarButtonEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Point, this.DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region EditionToolBar_Draw stroke
			// The stroke button selects InputUS, the same tool as the Insert menu's handwritten
			// ink item.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandSelectUserToolContext(m_editionToolBar.ToolBarButtonstroke, ToolBarButtonEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.InputUS, this.DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region EditionToolBar_Insert line
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandSelectUserToolContext(m_editionToolBar.ToolBarButtonLine, ToolBarButtonEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.InputLine, this.DocumentEditor.Controller, ContextualHelpPanel));			
			#endregion

			#region EditionToolBar_Insert text
			// The text button selects InputText, the same tool as the Insert menu's text item.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandSelectUserToolContext(m_editionToolBar.ToolBarButtonText, ToolBarButtonEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.InputText, this.DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

            #region EditionToolBar_Time Line
            // TimeLineSelection is bound here and from the Edit menu's time-line selection tool
            // item.
            GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandSelectUserToolContext(m_editionToolBar.ToolBarButtonTimeLine, ToolBarButtonEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.TimeLineSelection, this.DocumentEditor.Controller, ContextualHelpPanel));
            #endregion
            #region EditionToolBar_Text style
            // ToolBarButtonTextStyle first feeds SetDefaultTextStyle. It is bound a second time
            // further down to SetSelectionTextStyle.
            GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetDefaultTextStyle).InvocationContexts.Add(new CommandSetDefaultTextStyleContext(m_editionToolBar.ToolBarButtonTextStyle, ToolBarButtonEvents.Click, Controller));
            #endregion

			#region EditionToolBar_Color
			// ToolBarButtonColor, ToolBarButtonWidth and ToolBarButtonTextStyle are each bound to
			// two commands, one for the drawing pen or default style and one for the current
			// selection.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetDrawingPenColor).InvocationContexts.Add(new CommandSetDrawingPenColorContext(m_editionToolBar.ToolBarButtonColor, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region EditionToolBar_Width
			// The width button first sets the drawing pen width. It is also bound to
			// SetSelectionStrokesWidth below.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetDrawingPenWidth).InvocationContexts.Add(new CommandSetDrawingPenWidthContext(m_editionToolBar.ToolBarButtonWidth, ToolBarButtonEvents.Click, Controller));
			#endregion
		
			#region EditionToolBar_SetSelectionStrokeColor
			// The second binding of ToolBarButtonColor, this time to the command that recolours
			// selected strokes.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetSelectionColor).InvocationContexts.Add(new CommandSetStrokeColorToolBarContext(m_editionToolBar.ToolBarButtonColor, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region EditionToolBar_SetSelectionStrokeWidth
			// The second binding of ToolBarButtonWidth, applied to the widths of selected strokes.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetSelectionStrokesWidth).InvocationContexts.Add(new CommandSetStrokeWidthToolBarContext(m_editionToolBar.ToolBarButtonWidth, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region EditionToolBar_Set selection text style
			// The second binding of ToolBarButtonTextStyle, applied to the text style of the
			// current selection.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SetSelectionTextStyle).InvocationContexts.Add(new CommandSetSelectionTextStyleContext(m_editionToolBar.ToolBarButtonTextStyle, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region EditionToolBar_Previous page
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.PreviousPage).InvocationContexts.Add(new DefaultCommandContext(m_editionToolBar.ToolBarButtonPreviousPage, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region EditionToolBar_Next page
			// Previous and Next page are reached only through these two edition toolbar buttons,
			// each with a plain context.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.NextPage).InvocationContexts.Add(new DefaultCommandContext(m_editionToolBar.ToolBarButtonNextPage, ToolBarButtonEvents.Click, Controller));
			#endregion

			#region EditionToolBar_Two page view
			// The toolbar variant of the two-page context, for the same TwoPage command the View
			// menu uses.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.TwoPage).InvocationContexts.Add(new CommandTwoPageToolBarContext(m_editionToolBar.ToolBarButton2Pages, ToolBarButtonEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region EditionToolBar_ZoomIn
			// Zoom in and zoom out go through RescalePage, the command the fixed zoom items use,
			// but their contexts carry no fixed factor.
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandZoomInContext(m_editionToolBar.ToolBarButtonZoomIn, ToolBarButtonEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
			#endregion

			#region EditionToolBar_ZoomOut
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.CommandZoomOutContext(m_editionToolBar.ToolBarButtonZoomOut, ToolBarButtonEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));			
			#endregion

			#region EditionToolBar_Fit to Window
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.ToggleFitToWindow).InvocationContexts.Add(new CommandFitToWindowButtonContext(m_editionToolBar.ToolBarButtonFitToWindow, ToolBarButtonEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));			
			#endregion

			#region EditionToolBar_Fit to Width
			// The fit-to-width button field is named toolBarButtonFitToWidth, with a lowercase
			// first letter, on the edition toolbar.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.ToggleFitToWidth).InvocationContexts.Add(new CommandFitToWidthButtonContext(m_editionToolBar.toolBarButtonFitToWidth, ToolBarButtonEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));			
			#endregion

			#region EditionToolBar_Show/Hide Filmstrip
			// The filmstrip button field, toolBarButtonFilmStrip, also has a lowercase first
			// letter.
			GetCommand(Calbelia.Pen.DocumentEditor.DocumentEditorCommands.ShowHideFilmStrip).InvocationContexts.Add(new CommandShowHideFilmStripContext(m_editionToolBar.toolBarButtonFilmStrip, ToolBarButtonEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));			
			#endregion

			#endregion ToolBar_EditionToolBar

			// The interface is refreshed once after all contexts are attached, so every control
			// shows its initial state.
			CommandManager.RefreshUserInterface();
		}
		#endregion

		//***********************************************************************
		/// <summary>
		/// Get the controller's instance.
		/// </summary>
		public EditorController Controller
		{
			get
			{
				// Returns whatever the constructor received, null included. Every command built
				// with Controller relies on this value.
				return m_controller;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The display of the status bar.
		/// </summary>
		public bool StatusBarVisible
		{
			get
			{
				// Reflects only the status bar's own Visible flag, as changed by the show/hide
				// status bar command.
				return m_statusBar.Visible;
			}
			set
			{
				// Only the visibility is changed. The status bar and its panel stay alive, so
				// contextual help can still be written to it while it is hidden.
				m_statusBar.Visible = value;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The main toolbar interface.
		/// </summary>
		public IMainToolBar MainToolBar
		{
			get
			{
				// Returns the concrete MainToolBar typed as IMainToolBar. InitializeCommands takes
				// the toolbar buttons from this property.
				return m_toolBar;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The "File" menu interface.
		/// </summary>
		public Menu FileMenu
		{
			get
			{
				// Returns the File MenuItem typed as its Menu base, which is all AddedMenuInFile
				// needs to insert into it.
				return m_fileMenuItem;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The "Edit" menu interface.
		/// </summary>
		public Menu EditMenu
		{
			get
			{
				// EditMenu is the collection AddingMenuInEdit inserts its separator into.
				return m_editMenuItem;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The "View" menu interface.
		/// </summary>
		public Menu ViewMenu
		{
			get
			{
				return m_viewMenuItem;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The "Insert" menu interface.
		/// </summary>
		public Menu InsertMenu
		{
			get
			{
				return m_insertMenuItem;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The "Format" menu interface.
		/// </summary>
		public Menu FormatMenu
		{
			get
			{
				return m_formatMenuItem;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The "Actions" menu interface.
		/// </summary>
		public Menu ActionsMenu
		{
			get
			{
				// Actions has no matching separator method, and OnPluginMenuItemAdded ignores
				// plugin items placed under it.
				return m_actionMenuItem;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The "Tools" menu interface.
		/// </summary>
		public Menu ToolsMenu
		{
			get
			{
				return m_toolsMenuItem;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The "Help" menu interface.
		/// </summary>
		public Menu HelpMenu
		{
			get
			{
				return m_helpMenuItem;
			}
		}

		#region Methods receiving signals from Plugins
		//***********************************************************************
		/// <summary>
		/// Method receiving a signal after the plugins have been hooked.
		/// Adds a separator in the "File" and "Help" menus when plugins added their entries there.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnPluginsHooked(Object sender, EventArgs e)
		{
			// This must run after every OnPluginMenuItemAdded call. Otherwise the File and Help
			// flags are not set yet and no separator is added.
			AddedMenuInFile();
			// Help is handled after File. Each method checks only its own flag.
			AddedMenuInHelp();
		}

		//***********************************************************************
		/// <summary>
		/// Method receiving a signal each time a plugin adds a menu item.
		/// Adds or marks a separator in the parent menu of the item.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnPluginMenuItemAdded(Object sender, PluginMenuItemAddedEventArgs e)
		{
			// The path is a slash-separated location whose last segment is the plugin item and
			// whose earlier segments name its parents.
			string ParentPath = e.Path;
			// Split('/') keeps empty segments, so "MainMenu/Edit/" gives three parts ending in an
			// empty string, and its parent resolves to "Edit".
			string[] splitParentPath = ParentPath.Split('/');
			// The parent menu is the second-to-last segment of the slash-separated path, so
			// "MainMenu/Edit/MyItem" maps to "Edit". A path with no slash gives a one-element
			// array, and index -1 then throws IndexOutOfRangeException. A null path throws before
			// the split.
			string ParentName = splitParentPath[splitParentPath.Length - 2];

			// Only these seven names are handled. Items added under any other parent, "Actions"
			// included, get no separator.
			switch (ParentName)
			{
				// "File" and "Help" only set a flag here. Their separator is inserted later by
				// OnPluginsHooked, so it is added once after all plugin items are in place.
				case "File":
					// File only records a plugin item here, and AddedMenuInFile inserts the
					// separator when OnPluginsHooked runs.
					AddingMenuInFile();
					break;
				// The other menus insert their separator right away, on the first plugin item
				// only, guarded by their own flag.
				case "Edit":
					// Edit inserts its separator now, and only on the first plugin item.
					AddingMenuInEdit();
					break;
				case "View":
					AddingMenuInView();
					break;
				case "Insert":
					AddingMenuInInsert();
					break;
				case "Format":
					AddingMenuInFormat();
					break;
				case "Tools":
					AddingMenuInTools();
					break;
				case "Help":
					// Help, like File, only sets a flag, and OnPluginsHooked later calls
					// AddedMenuInHelp.
					AddingMenuInHelp();
					break;
			}
		}
		#endregion

		#region Menu manager

		/// <summary>
		/// Mark the "File" menu for a menu to be added after the plugins added their menus.
		/// </summary>
		private void AddingMenuInFile()
		{
			// Setting the flag again has no further effect. It is a bool and is never cleared.
			m_isMenuAddedInMenuFile = true;
		}

        //***********************************************************************
        /// <summary>
        /// Add a "-" line after the plugins added their menu items.
        /// </summary>
        private void AddedMenuInFile()
        {
            // The flag is never cleared, so each call made while it is set inserts one more
            // separator.
            if (!m_isMenuAddedInMenuFile)
                return;

            // The text "-" turns a MenuItem into a separator line.
            MenuItem menuitem = new MenuItem("-");
            // Inserting at Count - 1 puts the separator just above the last existing item. With
            // the designer's eleven File items, it lands at index 10, just above Exit. A menu with
            // no items would give index -1.
            FileMenu.MenuItems.Add(FileMenu.MenuItems.Count - 1, menuitem);
        }


        /// <summary>
        /// Add a "-" line once in the "Edit" menu when a plugin adds a menu item.
        /// </summary>
        private void AddingMenuInEdit()
        {
            // The flag makes the separator appear at most once, however many plugin items are
            // added to Edit.
            if (m_isMenuAddedInMenuEdit)
                return;

            // The separator is a new MenuItem whose text is "-".
            MenuItem menuitem = new MenuItem("-");
            // This inserts just above the last item of the Edit menu at the time of the call, so
            // later plugin items can land on either side of it.
            EditMenu.MenuItems.Add(EditMenu.MenuItems.Count - 1, menuitem);

            // The flag is set only after the insert, so a failed insert leaves it false and the
            // next plugin item tries again.
            m_isMenuAddedInMenuEdit = true;
        }

		//***********************************************************************
		/// <summary>
		/// Add a "-" line once in the "View" menu when a plugin adds a menu item.
		/// </summary>
		private void AddingMenuInView()
		{
			if (m_isMenuAddedInMenuView)
				return;

			MenuItem menuitem = new MenuItem("-");
			// With only its eight designer items, View has Count 8, so index 7 puts the separator
			// just above the status bar item.
			ViewMenu.MenuItems.Add(ViewMenu.MenuItems.Count - 1, menuitem);

			// Marks View as done, so the next plugin item in View skips the insert.
			m_isMenuAddedInMenuView = true;
		}

		//***********************************************************************
		/// <summary>
		/// Add a "-" line once in the "Insert" menu when a plugin adds a menu item.
		/// </summary>
		private void AddingMenuInInsert()
		{
			if (m_isMenuAddedInMenuInsert)
				return;

			MenuItem menuitem = new MenuItem("-");
			// With only its seven designer items, Insert has Count 7, so index 6 places the
			// separator above the page-from-file item.
			InsertMenu.MenuItems.Add(InsertMenu.MenuItems.Count - 1, menuitem);

			m_isMenuAddedInMenuInsert = true;
		}

		//***********************************************************************
		/// <summary>
		/// Add a "-" line once in the "Format" menu when a plugin adds a menu item.
		/// </summary>
		private void AddingMenuInFormat()
		{
			if (m_isMenuAddedInMenuFormat)
				return;

			MenuItem menuitem = new MenuItem("-");
			// With only its three designer items, Format has Count 3, so index 2 places the
			// separator above the rotate page submenu.
			FormatMenu.MenuItems.Add(FormatMenu.MenuItems.Count - 1, menuitem);

			m_isMenuAddedInMenuFormat = true;
		}

		//***********************************************************************
		/// <summary>
		/// Add a "-" line once in the "Tools" menu when a plugin adds a menu item.
		/// </summary>
		private void AddingMenuInTools()
		{
			if (m_isMenuAddedInMenuTools)
				return;

			MenuItem menuitem = new MenuItem("-");
			// With only its two designer items, Tools has Count 2, so index 1 places the separator
			// above the control panel item.
			ToolsMenu.MenuItems.Add(ToolsMenu.MenuItems.Count-1, menuitem);

			m_isMenuAddedInMenuTools = true;
		}

		//***********************************************************************
		/// <summary>
		/// Mark the "Help" menu for a menu to be added after the plugins added their menus.
		/// </summary>
		private void AddingMenuInHelp()
		{
			// Help, like File, defers its separator until OnPluginsHooked.
			m_isMenuAddedInMenuHelp = true;
		}

		//***********************************************************************
		/// <summary>
		/// Add a "-" line after the plugins added their menu items.
		/// </summary>
		private void AddedMenuInHelp()
		{
			// As with File, each call made while the flag is set adds another separator, here just
			// above the Help menu's last item.
			if (!m_isMenuAddedInMenuHelp)
				return;

			// The separator is created only when the flag is set, so a Help menu that no plugin
			// touched is left as the designer built it.
			MenuItem menuitem = new MenuItem("-");
			// Count - 1 is 4 for the designer's five Help items, which puts the separator above
			// About.
			HelpMenu.MenuItems.Add(HelpMenu.MenuItems.Count-1, menuitem);
		}
		#endregion
		//***********************************************************************
		/// <summary>
		/// The panel that is used to display the actions available.
		/// </summary>
		public StatusBarPanel ContextualHelpPanel
		{
			get
			{
				// The same panel is given to the document editor and to most contexts, so all of
				// them write to one status bar area.
				return m_contextualHelpStatusBarPanel;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The main document editor.
		/// </summary>
		public IDocumentEditorView DocumentEditor
		{
			get
			{
				// Returns the concrete view typed as IDocumentEditorView. Its commands must be
				// registered before InitializeCommands looks them up through GetCommand.
				return m_documentEditorView;
			}
		}

		//***********************************************************************
		/// <summary>
		/// The edition toolbar.
		/// </summary>
		public IEditionToolBar EditionToolBar
		{
			get
			{
				// Null until the constructor creates the edition toolbar, so this property cannot
				// be used before that point.
				return m_editionToolBar;
			}
		}

		//***********************************************************************
		/// <summary>
		/// Return or set the document that is beeing displayed.
		/// </summary>
		public Calbelia.Pen.Ink.HandwrittenData.IDocument ActiveDocument
		{
			get
			{
				// Null until something assigns it. Nothing in this class reads it.
				return m_activeDocument;
			}
			set
			{
				// The value is only stored. Setting it does not refresh the editor or notify
				// anything.
				m_activeDocument = value;

			}
		}

		//***********************************************************************
		/// <summary>
		/// Initialize the form.
		///		- initializes the user interface.
		///		- initializes the commands.
		///		- scans and inits configured plugins
		///		- updates the tool bar size
		///		- updates all the user interface from empty document
		///	</summary>
		protected void Initialize()
		{
			// initialize the user interface
			InitializeUI();

			// initialize commands in the DocumentEditorView
			this.DocumentEditor.InitializeCommands();

			// initialize the MainToolBar commands and the UI
			this.InitializeCommands();

			// Inits all plugins (scan and init)
			this.Controller.InitializePlugIns();

            // Update post-editing export menu items
            Controller.UpdateExportApplications();
			
			// update the tool bar size
			this.m_toolBar.UpdateSize();

			// Update UI from empty document
			this.DocumentEditor.UpdateUI();

			// update UI for selected tool
			Controller.SelectionChanged();
		}

		//***********************************************************************
		/// <summary>
		/// Initializes the user interface of the form.
		///		- names the menus and tool bars as components
		///		- sets the icon and the DocumentEditor settings
		/// </summary>
		protected void InitializeUI()
		{
            // These Site names are how menus and toolbars are addressed by name. The top-level
            // names here match the parent names that OnPluginMenuItemAdded switches on.
            this.Site				= new Calbelia.UI.Extensions.ComponentInfo("MainForm", this);
            // The main menu is named "MainMenu", so a plugin path such as "MainMenu/Edit/Item"
            // resolves its parent to a top-level site name below.
            m_mainMenu.Site			= new Calbelia.UI.Extensions.ComponentInfo("MainMenu", m_mainMenu);
            m_fileMenuItem.Site		= new Calbelia.UI.Extensions.ComponentInfo("File", m_fileMenuItem);
            m_editMenuItem.Site		= new Calbelia.UI.Extensions.ComponentInfo("Edit", m_editMenuItem);
            m_viewMenuItem.Site		= new Calbelia.UI.Extensions.ComponentInfo("View", m_viewMenuItem);
            m_insertMenuItem.Site	= new Calbelia.UI.Extensions.ComponentInfo("Insert", m_insertMenuItem);
            m_formatMenuItem.Site	= new Calbelia.UI.Extensions.ComponentInfo("Format", m_formatMenuItem);
            // Actions gets a site name like the other top-level menus, even though the plugin
            // switch has no case for it.
            m_actionMenuItem.Site	= new Calbelia.UI.Extensions.ComponentInfo("Actions", m_actionMenuItem);
            m_toolsMenuItem.Site	= new Calbelia.UI.Extensions.ComponentInfo("Tools", m_toolsMenuItem);
            m_helpMenuItem.Site		= new Calbelia.UI.Extensions.ComponentInfo("Help", m_helpMenuItem);

			// The Options item uses the same "Tools" name as the Tools menu itself.
			m_toolsOptionsMenuItem.Site	= new Calbelia.UI.Extensions.ComponentInfo("Tools", m_toolsOptionsMenuItem);
			// The toolbar's ParentToolBar, not the wrapper itself, gets the "MainToolBar" site
			// name.
			this.MainToolBar.ParentToolBar.Site = new Calbelia.UI.Extensions.ComponentInfo("MainToolBar", this.MainToolBar.ParentToolBar);
			// The document editor's three context menus get names too, so components can reach
			// them by name.
			this.DocumentEditor.FilmStripContextMenu.Site = new Calbelia.UI.Extensions.ComponentInfo("DocumentEditorFilmStripContextMenu", this.DocumentEditor.FilmStripContextMenu);
			this.DocumentEditor.PageContextMenu.Site = new Calbelia.UI.Extensions.ComponentInfo("DocumentEditorPageContextMenu", this.DocumentEditor.PageContextMenu);
			this.DocumentEditor.PreviewContextMenu.Site = new Calbelia.UI.Extensions.ComponentInfo("DocumentEditorPreviewContextMenu", this.DocumentEditor.PreviewContextMenu);

			// Replaces the icon that InitializeComponent loaded from resources with the editor
			// icon.
			this.Icon								= Calbelia.Pen.Resources.EditorIcon;
			// The designer already sets TimeLineVisible to false. It is set again here through the
			// interface.
			this.DocumentEditor.TimeLineVisible = false;
			// IsEditor is set on the shared document editor controller before any command is run.
			this.DocumentEditor.Controller.IsEditor = true;

			// hide the Previous and Next document buttons
			this.DocumentEditor.NextDocumentButton.Visible = false;
			// Both document navigation buttons are hidden, so this form shows one document at a
			// time.
			this.DocumentEditor.PreviousDocumentButton.Visible = false;
			// The document editor writes its contextual help to this form's status bar panel,
			// which WndProc clears when a menu closes.
			this.DocumentEditor.ContextualHelpPanel = ContextualHelpPanel;

		}

		//***********************************************************************
		/// <summary>
		/// Get the selection color.
		/// </summary>
		public Color SelectionColor
		{
			get
			{
				// Returns the protected field, which starts as Blue.
				return m_selectionColor;
			}
		}

        /// <summary>
        /// Each time the menu loop exits, reset the text of the StatusBar. That text is set when the user positions itself over menu items, for example, and would otherwise stay after the menu closes.
        /// </summary>
        /// <param name="message"></param>
        protected override void WndProc(ref Message message)
        {
            // The base handler runs first, so the menu loop has fully ended before the help text
            // is cleared. Clearing earlier could let a menu-select message write the text back.
            base.WndProc(ref message);

            // Only the message number is checked. WParam and LParam are not read.
            switch (message.Msg)
            {
                // WM_EXITMENULOOP is the Win32 message sent when a menu loop ends. Hovering over
                // menu items fills the contextual help panel, and without this reset the text
                // would stay after the menu closes.
                case WM_EXITMENULOOP:
                    {
                        // Reset ContextualHelpPanel text
                        ContextualHelpPanel.Text = string.Empty;
                        break;
                    }
                // Every other message is left to the base handler, which has already run above.
                default:
                    {
                        break;
                    }
            }
        }

		//***********************************************************************
		/// <summary>
		/// Initializes the form when it is loaded.
		/// </summary>
		private void OnEditorViewLoad(object sender, EventArgs e)
		{
			// Initialization is deferred to Load rather than done in the constructor, so all
			// controls and handles exist before commands and plugins are wired.
			Initialize();
		}

		//***********************************************************************
		/// <summary>
		/// Shows the logo only when the tool bar does not reach it.
		/// </summary>
		private void OnEditorViewResize(object sender, EventArgs e)
		{
			// The logo shows only when the toolbar's right edge, padding included, does not pass
			// the logo's left edge. Example: width 500 + X 0 + padding 6 = 506, so the logo is
			// visible when it starts at 520 and hidden when it starts at 500.
			panelLogo.Visible = m_toolBar.TotalToolBarWidth + m_toolBar.Location.X + m_toolBar.DockPadding.Left <= panelLogo.Location.X;
		}

		#region IEditorView Members

		/// <summary>
		/// The explicit implementation calls base.Show, which bypasses any Show defined further
		/// down the chain.
		/// </summary>
		void IEditorView.Show()
		{
			// The explicit IEditorView members only forward to the Form methods of the same name.
			base.Show();
		}

		DialogResult IEditorView.ShowDialog()
		{
			// Returns the DialogResult from the form's own modal loop.
			return base.ShowDialog();
		}

		void IEditorView.Hide()
		{
			// Hides the window without closing it, so the form and its commands stay alive.
			base.Hide();
		}

		void IEditorView.Close()
		{
			// Closing the form raises the Closing and Closed events that are bound to commands in
			// InitializeCommands.
			base.Close();
		}

		#endregion
	}
}
