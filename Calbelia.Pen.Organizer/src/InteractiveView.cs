/*
 * Builds the organizer's main window and connects its controls to commands held in the shared
 * CommandManager registry. The constructor creates the designer controls, fixes their borders and
 * hands the controller to the panes. When the form first loads, Initialize sites the menus, starts
 * the controller, registers every command with the menu items, toolbar buttons and control events
 * that fire it, then starts plug-ins and the device and synchronizer clients. Plug-in menu items
 * are tracked by per-menu flags, which later decide where separators go. The first device arrival
 * may add a PGC import command.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Security.Principal;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.PlugIns.Core.Runtime;

using Calbelia.Core;
using Calbelia.IO;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Sdk;
using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;
using Calbelia.Pen.PageEditor;
using SelectionType = Calbelia.Pen.PageEditor.Selection.SelectionType;
using Calbelia.UI.Extensions;
using Calbelia.Win32.Constants;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Holds every control, menu item and toolbar button, and hands each one to a command as the
	/// site that invokes it. The shown handlers do little themselves: most actions run through
	/// commands built with the controller.
	/// </summary>
	public class InteractiveView :
		AbstractView, IOrganizerView, IWin32Window
	{
		private const int Padding = 12;
		/// <summary>
		/// Timer.Interval is in milliseconds, so 1000 gives the working-set timer a one-second
		/// period.
		/// </summary>
		private const int WorkingSetUpdatePeriod = 1000;

		/// <summary>
		/// Top-level Actions menu, fifth in the main menu. It is exposed as ActionsMenu and sited
		/// as "Actions", the name plug-in paths use to target it.
		/// </summary>
		private MenuItem m_actionMenuItem;
		/// <summary>
		/// These designer-named entries sit between the named items in the File, Edit and View
		/// menus. Their text, shortcut and visibility come only from the resource file.
		/// </summary>
		private MenuItem menuItem12;
		private MenuItem menuItem17;
		private MenuItem menuItem21;
		private MenuItem menuItem25;
		private MenuItem menuItem33;
		private MenuItem menuItem37;
		private MenuItem menuItem56;
		/// <summary>
		/// Top-level File menu with twenty designer items, ending with Exit. It is exposed as
		/// FileMenu and sited as "File".
		/// </summary>
		private MenuItem m_fileMenuItem;
		/// <summary>
		/// Bound to the SaveAs command, which receives the document editor's controller rather than
		/// the organizer controller.
		/// </summary>
		private MenuItem m_fileSaveAsMenuItem;
		/// <summary>
		/// Submenu that holds the new, rename and delete folder items.
		/// </summary>
		private MenuItem m_fileFolderMenuItem;
		private MenuItem m_filePageSetupMenuItem;
		private MenuItem m_filePrintPreviewMenuItem;
		private MenuItem m_filePrintMenuItem;
		/// <summary>
		/// Opens document properties through the editor's DocumentProperties command, like the
		/// toolbar Properties button and the navigation pane's menu item.
		/// </summary>
		private MenuItem m_filePropertiesMenuItem;
		/// <summary>
		/// One of three sites for DeleteFiles. The others are the toolbar Delete button and the
		/// navigation pane's context menu.
		/// </summary>
		private MenuItem m_fileDeleteMenuItem;
		/// <summary>
		/// Starts a document rename. The matching EndRenameDocument command fires later, on the
		/// navigation pane's DocumentRenamed event.
		/// </summary>
		private MenuItem m_fileRenameMenuItem;
		/// <summary>
		/// Bound to the Exit command. Closing the form by other means goes through the Closing and
		/// Closed commands instead.
		/// </summary>
		private MenuItem m_fileExitMenuItem;
		private MenuItem m_editMenuItem;
		private MenuItem m_viewMenuItem;
		private MenuItem m_formatMenuItem;
		private MenuItem m_toolsMenuItem;
		/// <summary>
		/// Top-level Help menu, last in the main menu and sited as "Help". A deferred plug-in
		/// separator goes into it from OnPluginsHooked.
		/// </summary>
		private MenuItem m_helpMenuItem;
		private MenuItem m_helpHelpMenuItem;
		private MenuItem m_helpAboutMenuItem;
		/// <summary>
		/// Bound to the page control's CopySelection command, carrying the organizer controller.
		/// </summary>
		private MenuItem m_editCopyMenuItem;
		/// <summary>
		/// The only menu item below the top level that gets its own component Site, named
		/// "Options".
		/// </summary>
		private MenuItem m_toolsOptionsMenuItem;

		/// <summary>
		/// Designer-named entries in the View and Help menus, with all properties taken from
		/// resources.
		/// </summary>
		private MenuItem menuItem19;
		private MenuItem menuItem40;
		private MenuItem menuItem42;

		/// <summary>
		/// The folder submenu items drive NewFolder, BeginRenameFolder and DeleteFolders. The same
		/// commands are also reachable from the folder pane's context menu.
		/// </summary>
		private MenuItem m_fileFolderNewMenuItem;
		private MenuItem m_fileFolderRenameMenuItem;
		private MenuItem m_fileFolderDeleteMenuItem;
		/// <summary>
		/// Select All and Deselect All both drive the SelectType command. They pass
		/// SelectionType.All and SelectionType.None respectively.
		/// </summary>
		private MenuItem m_editSelectAllMenuItem;
		/// <summary>
		/// Submenu with four items, one per selection tool. Each passes a fixed SelectionToolEnum
		/// value to SelectUserTool.
		/// </summary>
		private MenuItem m_editSelectionToolsMenuItem;
		/// <summary>
		/// Bound to the editor's TwoPage command through a menu-specific context. The selection
		/// toolbar's two-page button uses a separate toolbar context.
		/// </summary>
		private MenuItem m_viewTwoPageViewMenuItem;
		/// <summary>
		/// First Help item, bound to the InfoPaper command.
		/// </summary>
		private MenuItem m_helpPaperInkAndMoreMenuItem;
		private ContextMenu m_filmStripContextMenu;
		private MenuItem m_filmStripContextMenuEditMenuItem;
		private MenuItem m_filmStripContextMenuInsertMenuItem;
		private MenuItem m_filmStripContextMenuInsertBlankPageMenuItem;
		private MenuItem m_filmStripContextMenuInsertPageFromFileMenuItem;
		/// <summary>
		/// Assigned as the form's Menu at the end of InitializeComponent. It holds the seven
		/// top-level menus in the order File, Edit, View, Format, Actions, Tools and Help.
		/// </summary>
		private MainMenu m_mainMenu;
		/// <summary>
		/// First File item. One click fires SelectDocumentForEdition, SelectFormForEdition and
		/// LaunchEditor.
		/// </summary>
		private MenuItem m_fileEditMenuItem;
		/// <summary>
		/// Bound only to NewFile. The toolbar New button drives NewFolder instead.
		/// </summary>
		private MenuItem m_fileNewMenuItem;
		/// <summary>
		/// Drives the editor's RemovePage command, with the organizer controller passed to its
		/// context.
		/// </summary>
		private MenuItem m_editRemovePageMenuItem;
		private MenuItem menuItem1;
		private MenuItem m_editDeselectAllMenuItem;
		/// <summary>
		/// Bound to InvertSelection, a command of its own rather than a SelectType value.
		/// </summary>
		private MenuItem m_editInvertSelectionMenuItem;
		/// <summary>
		/// The four tool items map to Lasso, Rectangle, Point and TimeLine. These are the same enum
		/// values the selection toolbar buttons pass, so menu and toolbar choose tools through one
		/// command.
		/// </summary>
		private MenuItem m_editLassoSelectionToolMenuItem;
		private MenuItem m_editRectangleSelectionToolMenuItem;
		private MenuItem m_editPointerSelectionToolMenuItem;
		private MenuItem m_editTimeLineSelectionToolMenuItem;
		/// <summary>
		/// Zoom submenu with seven fixed factors followed by Fit to Window and Fit to Width.
		/// </summary>
		private MenuItem m_viewZoomMenuItem;
		private MenuItem m_viewZoom25MenuItem;
		private MenuItem m_viewZoom50MenuItem;
		private MenuItem m_viewZoom75MenuItem;
		private MenuItem m_viewZoom100MenuItem;
		private MenuItem m_viewZoom150MenuItem;
		private MenuItem m_viewZoom200MenuItem;
		private MenuItem m_viewZoom400MenuItem;
		/// <summary>
		/// Bound to ShowHideStatusBar. The status bar's visibility is also readable and writable
		/// through StatusBarVisible.
		/// </summary>
		private MenuItem m_viewStatusBarMenuItem;
		/// <summary>
		/// Bound to the AllFoldersMainFolders toggle. The folder pane's two buttons instead use the
		/// separate AllFolders and MainFolders commands.
		/// </summary>
		private MenuItem m_viewFolderTreeViewMenuItem;
		/// <summary>
		/// One of two sites for ShowHideFilmStrip. The other is the selection toolbar's film strip
		/// button.
		/// </summary>
		private MenuItem m_viewFilmstripViewMenuItem;
		/// <summary>
		/// Group, Ungroup and Add Keywords each share their command with a main toolbar button and
		/// a navigation pane menu item.
		/// </summary>
		private MenuItem m_actionsGroupMenuItem;
		private MenuItem m_actionsUngroupMenuItem;
		private MenuItem m_actionsAddKeywordsMenuItem;
		/// <summary>
		/// Holds the single contextual help panel. Its visibility is what StatusBarVisible reads
		/// and sets.
		/// </summary>
		private StatusBar m_statusBar;
		/// <summary>
		/// Its Resize event drives OnMainToolBarResize, which hides the logo when the buttons reach
		/// it. It is exposed as MainToolBar.
		/// </summary>
		private MainToolBar m_mainToolBar;
		private Splitter splitter1;
		/// <summary>
		/// Designer container that holds the navigation pane.
		/// </summary>
		private Panel panel1;
		/// <summary>
		/// Shows the current folder's documents and search results. It is also the source of the
		/// selection, rename, drag and drop events that many commands listen to.
		/// </summary>
		private NavigationPane m_navigationPane;
		private Splitter splitter3;
		/// <summary>
		/// Folder tree. Its selection, rename and drop events drive the folder commands.
		/// </summary>
		private FolderPane m_folderPane;
		/// <summary>
		/// Exposed as DocumentEditor. The selection toolbar is added to it in the constructor, and
		/// its own commands are registered by DocumentEditor.InitializeCommands.
		/// </summary>
		private Calbelia.Pen.DocumentEditor.DocumentEditorView m_documentEditorView;
		/// <summary>
		/// One of three sites for EmptyTrash. The others come from the folder pane's and navigation
		/// pane's context menus.
		/// </summary>
		private MenuItem m_toolsEmptyTrashMenuItem;
		/// <summary>
		/// Bound to ShowHideSelectionToolBar, a command created in this view with the organizer
		/// controller.
		/// </summary>
		private MenuItem m_viewPaletteBarMenuItem;
		/// <summary>
		/// A single panel instance shared by the panes, the editor and most command contexts for
		/// help text. Its AutoSize is Spring, so it fills the status bar's free width.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel m_contextualHelpStatusBarPanel;
		/// <summary>
		/// Designer-named entry in the Actions menu at index 2.
		/// </summary>
		private MenuItem menuItem6;

		/// <summary>
		/// Submenu holding Rotate Left and Rotate Right. It is the only designer item in the Format
		/// menu.
		/// </summary>
		private MenuItem m_formatRotateMenuItem;

		/// <summary>
		/// Both rotate items drive RotatePage. Left passes Rotate270 and right passes Rotate90, and
		/// the toolbar rotate buttons use the same values.
		/// </summary>
		private MenuItem m_formatRotateLeftMenuItem;

		private MenuItem m_formatRotateRightMenuItem;

		/// <summary>
		/// Drives ToggleFitToWindow, as does the toolbar's Fit to Window button.
		/// </summary>
		private MenuItem m_viewFitToWindowMenuItem;

		/// <summary>
		/// Drives OpenFile. The same command also fires when files are dropped on the window
		/// itself.
		/// </summary>
		private MenuItem m_fileOpenMenuItem;
		/// <summary>
		/// Panel holding the logo picture. OnMainToolBarResize toggles its visibility, and the
		/// constructor sets its height.
		/// </summary>
		private Panel panelLogo;
		private PictureBox pictureBoxLogo;
		private MenuItem menuItem2;
		/// <summary>
		/// Drives Search. The toolbar Search button drives the same command, registered without a
		/// context object.
		/// </summary>
		private MenuItem m_fileSearchMenuItem;
		private MenuItem menuItem4;
		private MenuItem m_viewRefreshMenuItem;
		/// <summary>
		/// Drives ToggleFitToWidth, as does the toolbar's Fit to Width button.
		/// </summary>
		private MenuItem m_viewFitToWidthMenuItem;
		/// <summary>
		/// Bound to the PenSettings command.
		/// </summary>
		private MenuItem m_toolsControlPanelMenuItem;
		/// <summary>
		/// Created in the constructor rather than by the designer, then added to the document
		/// editor. Many of its buttons are bound to editor and page commands in InitializeCommands.
		/// </summary>
		private SelectionToolBar m_selectionToolBar;
		private MenuItem m_toolsVisionObjectsTrainingMenuItem;
		private MenuItem m_toolsSeparatorMenuItem;
		/// <summary>
		/// Made visible together with the PGC import item when the first device engine reports PGC
		/// support.
		/// </summary>
		private MenuItem menuItem3;
		/// <summary>
		/// Stays unbound until OnDeviceArrival registers ImportPgc for it.
		/// </summary>
		private MenuItem m_menuItemFileImportPgc;
		/// <summary>
		/// Bound to the EditIoLexicon command.
		/// </summary>
		private MenuItem m_actionsEditIo2DictionaryMenuItem;
		/// <summary>
		/// Set once in the constructor and read through Controller. Nearly every command and
		/// command context receives it.
		/// </summary>
		private OrganizerController m_controller;
		private readonly Timer m_workingSetUpdateTimer;
		/// <summary>
		/// One flag per top menu, each starting false. No shown code clears them, so each records
		/// whether any plug-in item has ever targeted that menu.
		/// </summary>
		private bool m_isMenuAddedInMenuFile = false;
		private bool m_isMenuAddedInMenuEdit = false;
		private bool m_isMenuAddedInMenuView = false;
		private bool m_isMenuAddedInMenuFormat = false;
		private bool m_isMenuAddedInMenuActions = false;
		private bool m_isMenuAddedInMenuTools = false;
		private bool m_isMenuAddedInMenuHelp = false;

		/// <summary>
		/// Needs a non-null controller, because the search handler hookup below dereferences it.
		/// InitializeComponent must come first, since every later line touches controls it creates.
		/// </summary>
		public InteractiveView(OrganizerController controller)
		{
			// Stored before InitializeComponent runs. The designer code itself never reads it.
			m_controller = controller;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// id the toolbar in the document editor only to avoid collision conflict
			// between this toolbar and the main toolbar
			m_selectionToolBar = new SelectionToolBar();
			// The selection toolbar lives in the document editor only, so its buttons do not clash
			// with the main toolbar.
			this.DocumentEditor.AddToolBar(m_selectionToolBar);
			// The designer sets FilmStripVisible to true, so it is switched off here at start-up.
			m_documentEditorView.FilmStripVisible = false;

			// Disable flicker on Organizer
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// DoubleBuffer takes effect in WinForms only when UserPaint and AllPaintingInWmPaint
			// are also set, so all three styles go together.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);

			// Padding is needed for the borders of the Organizer. DockPadding needs to 
			// be set to the initial state since we offsetted the original control,
			// resized it bigger and reset the top border.
			m_mainToolBar.DockPadding.Left = 6;
			// Left and right borders are 6, matching the splitter widths set below. Only the top
			// borders use 12.
			m_mainToolBar.DockPadding.Right = 6;
			m_documentEditorView.DockPadding.Right = 6;
			m_documentEditorView.DockPadding.Bottom = 6;
			// The extra 12 matches the DockPadding.Top of 12 set just below, so the toolbar
			// buttons keep their full height.
			m_mainToolBar.Height = m_mainToolBar.ToolBarHeight + 12;
			// The toolbar height set above already includes these 12 top units.
			m_mainToolBar.DockPadding.Top = 12;
			// The logo panel is 24 taller than the toolbar buttons, covering both the 12 top
			// padding and a further 12.
			panelLogo.Height = m_mainToolBar.ToolBarHeight + 24;
			// Every docked pane gets the same 12 top padding as the toolbar, so their tops line up
			// under it.
			m_documentEditorView.DockPadding.Top = 12;
			m_navigationPane.DockPadding.Top = 12;
			m_folderPane.DockPadding.Top = 12;
			// Bottom padding of 6 on both panes matches the document editor's bottom border.
			m_navigationPane.DockPadding.Bottom = 6;
			m_folderPane.DockPadding.Bottom = 6;
			// Only the folder pane gets left padding, and only the document editor gets right
			// padding.
			m_folderPane.DockPadding.Left = 6;
			// The splitters have the same width as the borders.
			splitter3.Width = 6;
			// Both splitters are as wide as the 6-unit side borders.
			splitter1.Width = 6;

			// The designer leaves both panes' Controller null. These assignments must stay after
			// InitializeComponent and come before any command uses the panes.
			m_navigationPane.Controller = m_controller;
			m_folderPane.Controller = m_controller;
			// Search results raised by the controller are routed to the navigation pane for
			// display.
			m_controller.SearchEndedHandler = new SyncEventHandler(m_navigationPane.OnSearchDisplayResults);

			// Only the interval is set here, and the timer is not started in this class.
			m_workingSetUpdateTimer = new Timer();
			// The timer is readonly, so this instance is the only one the view ever uses.
			m_workingSetUpdateTimer.Interval = WorkingSetUpdatePeriod;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InteractiveView));
			this.m_mainMenu = new System.Windows.Forms.MainMenu();
			this.m_fileMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileEditMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileNewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileOpenMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.m_fileSaveAsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileSearchMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.m_fileFolderMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileFolderNewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileFolderRenameMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileFolderDeleteMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.m_menuItemFileImportPgc = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.m_filePageSetupMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filePrintPreviewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filePrintMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.m_filePropertiesMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileDeleteMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileRenameMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.m_fileExitMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editCopyMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem33 = new System.Windows.Forms.MenuItem();
			this.m_editRemovePageMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.m_editSelectAllMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editDeselectAllMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editInvertSelectionMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem37 = new System.Windows.Forms.MenuItem();
			this.m_editSelectionToolsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editLassoSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editRectangleSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editPointerSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editTimeLineSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoomMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom25MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom50MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom75MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom100MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom150MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom200MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom400MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewFitToWindowMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewFitToWidthMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem56 = new System.Windows.Forms.MenuItem();
			this.m_viewTwoPageViewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewFilmstripViewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewPaletteBarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewFolderTreeViewMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.m_viewRefreshMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.m_viewStatusBarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatRotateMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatRotateLeftMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatRotateRightMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionsGroupMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionsUngroupMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.m_actionsAddKeywordsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionsEditIo2DictionaryMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsOptionsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsControlPanelMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsEmptyTrashMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsSeparatorMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsVisionObjectsTrainingMenuItem = new System.Windows.Forms.MenuItem();
			this.m_helpMenuItem = new System.Windows.Forms.MenuItem();
			this.m_helpPaperInkAndMoreMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem40 = new System.Windows.Forms.MenuItem();
			this.m_helpHelpMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem42 = new System.Windows.Forms.MenuItem();
			this.m_helpAboutMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filmStripContextMenu = new System.Windows.Forms.ContextMenu();
			this.m_filmStripContextMenuEditMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filmStripContextMenuInsertMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filmStripContextMenuInsertBlankPageMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filmStripContextMenuInsertPageFromFileMenuItem = new System.Windows.Forms.MenuItem();
			this.m_statusBar = new System.Windows.Forms.StatusBar();
			this.m_contextualHelpStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_mainToolBar = new MainToolBar();
			this.m_folderPane = new FolderPane();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_navigationPane = new NavigationPane();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.m_documentEditorView = new Calbelia.Pen.DocumentEditor.DocumentEditorView();
			this.panelLogo = new System.Windows.Forms.Panel();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.m_contextualHelpStatusBarPanel)).BeginInit();
			this.panel1.SuspendLayout();
			this.panelLogo.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_mainMenu
			// 
			this.m_mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_fileMenuItem,
																					   this.m_editMenuItem,
																					   this.m_viewMenuItem,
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
																							this.m_fileEditMenuItem,
																							this.m_fileNewMenuItem,
																							this.m_fileOpenMenuItem,
																							this.menuItem2,
																							this.m_fileSaveAsMenuItem,
																							this.m_fileSearchMenuItem,
																							this.menuItem12,
																							this.m_fileFolderMenuItem,
																							this.menuItem3,
																							this.m_menuItemFileImportPgc,
																							this.menuItem17,
																							this.m_filePageSetupMenuItem,
																							this.m_filePrintPreviewMenuItem,
																							this.m_filePrintMenuItem,
																							this.menuItem21,
																							this.m_filePropertiesMenuItem,
																							this.m_fileDeleteMenuItem,
																							this.m_fileRenameMenuItem,
																							this.menuItem25,
																							this.m_fileExitMenuItem});
			this.m_fileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileMenuItem.Shortcut")));
			this.m_fileMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileMenuItem.ShowShortcut")));
			this.m_fileMenuItem.Text = resources.GetString("m_fileMenuItem.Text");
			this.m_fileMenuItem.Visible = ((bool)(resources.GetObject("m_fileMenuItem.Visible")));
			// 
			// m_fileEditMenuItem
			// 
			this.m_fileEditMenuItem.Enabled = ((bool)(resources.GetObject("m_fileEditMenuItem.Enabled")));
			this.m_fileEditMenuItem.Index = 0;
			this.m_fileEditMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileEditMenuItem.Shortcut")));
			this.m_fileEditMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileEditMenuItem.ShowShortcut")));
			this.m_fileEditMenuItem.Text = resources.GetString("m_fileEditMenuItem.Text");
			this.m_fileEditMenuItem.Visible = ((bool)(resources.GetObject("m_fileEditMenuItem.Visible")));
			// 
			// m_fileNewMenuItem
			// 
			this.m_fileNewMenuItem.Enabled = ((bool)(resources.GetObject("m_fileNewMenuItem.Enabled")));
			this.m_fileNewMenuItem.Index = 1;
			this.m_fileNewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileNewMenuItem.Shortcut")));
			this.m_fileNewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileNewMenuItem.ShowShortcut")));
			this.m_fileNewMenuItem.Text = resources.GetString("m_fileNewMenuItem.Text");
			this.m_fileNewMenuItem.Visible = ((bool)(resources.GetObject("m_fileNewMenuItem.Visible")));
			// 
			// m_fileOpenMenuItem
			// 
			this.m_fileOpenMenuItem.Enabled = ((bool)(resources.GetObject("m_fileOpenMenuItem.Enabled")));
			this.m_fileOpenMenuItem.Index = 2;
			this.m_fileOpenMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileOpenMenuItem.Shortcut")));
			this.m_fileOpenMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileOpenMenuItem.ShowShortcut")));
			this.m_fileOpenMenuItem.Text = resources.GetString("m_fileOpenMenuItem.Text");
			this.m_fileOpenMenuItem.Visible = ((bool)(resources.GetObject("m_fileOpenMenuItem.Visible")));
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 3;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// m_fileSaveAsMenuItem
			// 
			this.m_fileSaveAsMenuItem.Enabled = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.Enabled")));
			this.m_fileSaveAsMenuItem.Index = 4;
			this.m_fileSaveAsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileSaveAsMenuItem.Shortcut")));
			this.m_fileSaveAsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.ShowShortcut")));
			this.m_fileSaveAsMenuItem.Text = resources.GetString("m_fileSaveAsMenuItem.Text");
			this.m_fileSaveAsMenuItem.Visible = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.Visible")));
			// 
			// m_fileSearchMenuItem
			// 
			this.m_fileSearchMenuItem.Enabled = ((bool)(resources.GetObject("m_fileSearchMenuItem.Enabled")));
			this.m_fileSearchMenuItem.Index = 5;
			this.m_fileSearchMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileSearchMenuItem.Shortcut")));
			this.m_fileSearchMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileSearchMenuItem.ShowShortcut")));
			this.m_fileSearchMenuItem.Text = resources.GetString("m_fileSearchMenuItem.Text");
			this.m_fileSearchMenuItem.Visible = ((bool)(resources.GetObject("m_fileSearchMenuItem.Visible")));
			// 
			// menuItem12
			// 
			this.menuItem12.Enabled = ((bool)(resources.GetObject("menuItem12.Enabled")));
			this.menuItem12.Index = 6;
			this.menuItem12.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem12.Shortcut")));
			this.menuItem12.ShowShortcut = ((bool)(resources.GetObject("menuItem12.ShowShortcut")));
			this.menuItem12.Text = resources.GetString("menuItem12.Text");
			this.menuItem12.Visible = ((bool)(resources.GetObject("menuItem12.Visible")));
			// 
			// m_fileFolderMenuItem
			// 
			this.m_fileFolderMenuItem.Enabled = ((bool)(resources.GetObject("m_fileFolderMenuItem.Enabled")));
			this.m_fileFolderMenuItem.Index = 7;
			this.m_fileFolderMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.m_fileFolderNewMenuItem,
																								  this.m_fileFolderRenameMenuItem,
																								  this.m_fileFolderDeleteMenuItem});
			this.m_fileFolderMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileFolderMenuItem.Shortcut")));
			this.m_fileFolderMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileFolderMenuItem.ShowShortcut")));
			this.m_fileFolderMenuItem.Text = resources.GetString("m_fileFolderMenuItem.Text");
			this.m_fileFolderMenuItem.Visible = ((bool)(resources.GetObject("m_fileFolderMenuItem.Visible")));
			// 
			// m_fileFolderNewMenuItem
			// 
			this.m_fileFolderNewMenuItem.Enabled = ((bool)(resources.GetObject("m_fileFolderNewMenuItem.Enabled")));
			this.m_fileFolderNewMenuItem.Index = 0;
			this.m_fileFolderNewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileFolderNewMenuItem.Shortcut")));
			this.m_fileFolderNewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileFolderNewMenuItem.ShowShortcut")));
			this.m_fileFolderNewMenuItem.Text = resources.GetString("m_fileFolderNewMenuItem.Text");
			this.m_fileFolderNewMenuItem.Visible = ((bool)(resources.GetObject("m_fileFolderNewMenuItem.Visible")));
			// 
			// m_fileFolderRenameMenuItem
			// 
			this.m_fileFolderRenameMenuItem.Enabled = ((bool)(resources.GetObject("m_fileFolderRenameMenuItem.Enabled")));
			this.m_fileFolderRenameMenuItem.Index = 1;
			this.m_fileFolderRenameMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileFolderRenameMenuItem.Shortcut")));
			this.m_fileFolderRenameMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileFolderRenameMenuItem.ShowShortcut")));
			this.m_fileFolderRenameMenuItem.Text = resources.GetString("m_fileFolderRenameMenuItem.Text");
			this.m_fileFolderRenameMenuItem.Visible = ((bool)(resources.GetObject("m_fileFolderRenameMenuItem.Visible")));
			// 
			// m_fileFolderDeleteMenuItem
			// 
			this.m_fileFolderDeleteMenuItem.Enabled = ((bool)(resources.GetObject("m_fileFolderDeleteMenuItem.Enabled")));
			this.m_fileFolderDeleteMenuItem.Index = 2;
			this.m_fileFolderDeleteMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileFolderDeleteMenuItem.Shortcut")));
			this.m_fileFolderDeleteMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileFolderDeleteMenuItem.ShowShortcut")));
			this.m_fileFolderDeleteMenuItem.Text = resources.GetString("m_fileFolderDeleteMenuItem.Text");
			this.m_fileFolderDeleteMenuItem.Visible = ((bool)(resources.GetObject("m_fileFolderDeleteMenuItem.Visible")));
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 8;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			// 
			// m_menuItemFileImportPgc
			// 
			this.m_menuItemFileImportPgc.Enabled = ((bool)(resources.GetObject("m_menuItemFileImportPgc.Enabled")));
			this.m_menuItemFileImportPgc.Index = 9;
			this.m_menuItemFileImportPgc.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_menuItemFileImportPgc.Shortcut")));
			this.m_menuItemFileImportPgc.ShowShortcut = ((bool)(resources.GetObject("m_menuItemFileImportPgc.ShowShortcut")));
			this.m_menuItemFileImportPgc.Text = resources.GetString("m_menuItemFileImportPgc.Text");
			this.m_menuItemFileImportPgc.Visible = ((bool)(resources.GetObject("m_menuItemFileImportPgc.Visible")));
			// 
			// menuItem17
			// 
			this.menuItem17.Enabled = ((bool)(resources.GetObject("menuItem17.Enabled")));
			this.menuItem17.Index = 10;
			this.menuItem17.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem17.Shortcut")));
			this.menuItem17.ShowShortcut = ((bool)(resources.GetObject("menuItem17.ShowShortcut")));
			this.menuItem17.Text = resources.GetString("menuItem17.Text");
			this.menuItem17.Visible = ((bool)(resources.GetObject("menuItem17.Visible")));
			// 
			// m_filePageSetupMenuItem
			// 
			this.m_filePageSetupMenuItem.Enabled = ((bool)(resources.GetObject("m_filePageSetupMenuItem.Enabled")));
			this.m_filePageSetupMenuItem.Index = 11;
			this.m_filePageSetupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePageSetupMenuItem.Shortcut")));
			this.m_filePageSetupMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePageSetupMenuItem.ShowShortcut")));
			this.m_filePageSetupMenuItem.Text = resources.GetString("m_filePageSetupMenuItem.Text");
			this.m_filePageSetupMenuItem.Visible = ((bool)(resources.GetObject("m_filePageSetupMenuItem.Visible")));
			// 
			// m_filePrintPreviewMenuItem
			// 
			this.m_filePrintPreviewMenuItem.Enabled = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.Enabled")));
			this.m_filePrintPreviewMenuItem.Index = 12;
			this.m_filePrintPreviewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePrintPreviewMenuItem.Shortcut")));
			this.m_filePrintPreviewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.ShowShortcut")));
			this.m_filePrintPreviewMenuItem.Text = resources.GetString("m_filePrintPreviewMenuItem.Text");
			this.m_filePrintPreviewMenuItem.Visible = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.Visible")));
			// 
			// m_filePrintMenuItem
			// 
			this.m_filePrintMenuItem.Enabled = ((bool)(resources.GetObject("m_filePrintMenuItem.Enabled")));
			this.m_filePrintMenuItem.Index = 13;
			this.m_filePrintMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePrintMenuItem.Shortcut")));
			this.m_filePrintMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePrintMenuItem.ShowShortcut")));
			this.m_filePrintMenuItem.Text = resources.GetString("m_filePrintMenuItem.Text");
			this.m_filePrintMenuItem.Visible = ((bool)(resources.GetObject("m_filePrintMenuItem.Visible")));
			// 
			// menuItem21
			// 
			this.menuItem21.Enabled = ((bool)(resources.GetObject("menuItem21.Enabled")));
			this.menuItem21.Index = 14;
			this.menuItem21.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem21.Shortcut")));
			this.menuItem21.ShowShortcut = ((bool)(resources.GetObject("menuItem21.ShowShortcut")));
			this.menuItem21.Text = resources.GetString("menuItem21.Text");
			this.menuItem21.Visible = ((bool)(resources.GetObject("menuItem21.Visible")));
			// 
			// m_filePropertiesMenuItem
			// 
			this.m_filePropertiesMenuItem.Enabled = ((bool)(resources.GetObject("m_filePropertiesMenuItem.Enabled")));
			this.m_filePropertiesMenuItem.Index = 15;
			this.m_filePropertiesMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePropertiesMenuItem.Shortcut")));
			this.m_filePropertiesMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePropertiesMenuItem.ShowShortcut")));
			this.m_filePropertiesMenuItem.Text = resources.GetString("m_filePropertiesMenuItem.Text");
			this.m_filePropertiesMenuItem.Visible = ((bool)(resources.GetObject("m_filePropertiesMenuItem.Visible")));
			// 
			// m_fileDeleteMenuItem
			// 
			this.m_fileDeleteMenuItem.Enabled = ((bool)(resources.GetObject("m_fileDeleteMenuItem.Enabled")));
			this.m_fileDeleteMenuItem.Index = 16;
			this.m_fileDeleteMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileDeleteMenuItem.Shortcut")));
			this.m_fileDeleteMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileDeleteMenuItem.ShowShortcut")));
			this.m_fileDeleteMenuItem.Text = resources.GetString("m_fileDeleteMenuItem.Text");
			this.m_fileDeleteMenuItem.Visible = ((bool)(resources.GetObject("m_fileDeleteMenuItem.Visible")));
			// 
			// m_fileRenameMenuItem
			// 
			this.m_fileRenameMenuItem.Enabled = ((bool)(resources.GetObject("m_fileRenameMenuItem.Enabled")));
			this.m_fileRenameMenuItem.Index = 17;
			this.m_fileRenameMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileRenameMenuItem.Shortcut")));
			this.m_fileRenameMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileRenameMenuItem.ShowShortcut")));
			this.m_fileRenameMenuItem.Text = resources.GetString("m_fileRenameMenuItem.Text");
			this.m_fileRenameMenuItem.Visible = ((bool)(resources.GetObject("m_fileRenameMenuItem.Visible")));
			// 
			// menuItem25
			// 
			this.menuItem25.Enabled = ((bool)(resources.GetObject("menuItem25.Enabled")));
			this.menuItem25.Index = 18;
			this.menuItem25.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem25.Shortcut")));
			this.menuItem25.ShowShortcut = ((bool)(resources.GetObject("menuItem25.ShowShortcut")));
			this.menuItem25.Text = resources.GetString("menuItem25.Text");
			this.menuItem25.Visible = ((bool)(resources.GetObject("menuItem25.Visible")));
			// 
			// m_fileExitMenuItem
			// 
			this.m_fileExitMenuItem.Enabled = ((bool)(resources.GetObject("m_fileExitMenuItem.Enabled")));
			this.m_fileExitMenuItem.Index = 19;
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
																							this.m_editCopyMenuItem,
																							this.menuItem33,
																							this.m_editRemovePageMenuItem,
																							this.menuItem1,
																							this.m_editSelectAllMenuItem,
																							this.m_editDeselectAllMenuItem,
																							this.m_editInvertSelectionMenuItem,
																							this.menuItem37,
																							this.m_editSelectionToolsMenuItem});
			this.m_editMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editMenuItem.Shortcut")));
			this.m_editMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editMenuItem.ShowShortcut")));
			this.m_editMenuItem.Text = resources.GetString("m_editMenuItem.Text");
			this.m_editMenuItem.Visible = ((bool)(resources.GetObject("m_editMenuItem.Visible")));
			// 
			// m_editCopyMenuItem
			// 
			this.m_editCopyMenuItem.Enabled = ((bool)(resources.GetObject("m_editCopyMenuItem.Enabled")));
			this.m_editCopyMenuItem.Index = 0;
			this.m_editCopyMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editCopyMenuItem.Shortcut")));
			this.m_editCopyMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editCopyMenuItem.ShowShortcut")));
			this.m_editCopyMenuItem.Text = resources.GetString("m_editCopyMenuItem.Text");
			this.m_editCopyMenuItem.Visible = ((bool)(resources.GetObject("m_editCopyMenuItem.Visible")));
			// 
			// menuItem33
			// 
			this.menuItem33.Enabled = ((bool)(resources.GetObject("menuItem33.Enabled")));
			this.menuItem33.Index = 1;
			this.menuItem33.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem33.Shortcut")));
			this.menuItem33.ShowShortcut = ((bool)(resources.GetObject("menuItem33.ShowShortcut")));
			this.menuItem33.Text = resources.GetString("menuItem33.Text");
			this.menuItem33.Visible = ((bool)(resources.GetObject("menuItem33.Visible")));
			// 
			// m_editRemovePageMenuItem
			// 
			this.m_editRemovePageMenuItem.Enabled = ((bool)(resources.GetObject("m_editRemovePageMenuItem.Enabled")));
			this.m_editRemovePageMenuItem.Index = 2;
			this.m_editRemovePageMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRemovePageMenuItem.Shortcut")));
			this.m_editRemovePageMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRemovePageMenuItem.ShowShortcut")));
			this.m_editRemovePageMenuItem.Text = resources.GetString("m_editRemovePageMenuItem.Text");
			this.m_editRemovePageMenuItem.Visible = ((bool)(resources.GetObject("m_editRemovePageMenuItem.Visible")));
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 3;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// m_editSelectAllMenuItem
			// 
			this.m_editSelectAllMenuItem.Enabled = ((bool)(resources.GetObject("m_editSelectAllMenuItem.Enabled")));
			this.m_editSelectAllMenuItem.Index = 4;
			this.m_editSelectAllMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editSelectAllMenuItem.Shortcut")));
			this.m_editSelectAllMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editSelectAllMenuItem.ShowShortcut")));
			this.m_editSelectAllMenuItem.Text = resources.GetString("m_editSelectAllMenuItem.Text");
			this.m_editSelectAllMenuItem.Visible = ((bool)(resources.GetObject("m_editSelectAllMenuItem.Visible")));
			// 
			// m_editDeselectAllMenuItem
			// 
			this.m_editDeselectAllMenuItem.Enabled = ((bool)(resources.GetObject("m_editDeselectAllMenuItem.Enabled")));
			this.m_editDeselectAllMenuItem.Index = 5;
			this.m_editDeselectAllMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editDeselectAllMenuItem.Shortcut")));
			this.m_editDeselectAllMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editDeselectAllMenuItem.ShowShortcut")));
			this.m_editDeselectAllMenuItem.Text = resources.GetString("m_editDeselectAllMenuItem.Text");
			this.m_editDeselectAllMenuItem.Visible = ((bool)(resources.GetObject("m_editDeselectAllMenuItem.Visible")));
			// 
			// m_editInvertSelectionMenuItem
			// 
			this.m_editInvertSelectionMenuItem.Enabled = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.Enabled")));
			this.m_editInvertSelectionMenuItem.Index = 6;
			this.m_editInvertSelectionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editInvertSelectionMenuItem.Shortcut")));
			this.m_editInvertSelectionMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.ShowShortcut")));
			this.m_editInvertSelectionMenuItem.Text = resources.GetString("m_editInvertSelectionMenuItem.Text");
			this.m_editInvertSelectionMenuItem.Visible = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.Visible")));
			// 
			// menuItem37
			// 
			this.menuItem37.Enabled = ((bool)(resources.GetObject("menuItem37.Enabled")));
			this.menuItem37.Index = 7;
			this.menuItem37.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem37.Shortcut")));
			this.menuItem37.ShowShortcut = ((bool)(resources.GetObject("menuItem37.ShowShortcut")));
			this.menuItem37.Text = resources.GetString("menuItem37.Text");
			this.menuItem37.Visible = ((bool)(resources.GetObject("menuItem37.Visible")));
			// 
			// m_editSelectionToolsMenuItem
			// 
			this.m_editSelectionToolsMenuItem.Enabled = ((bool)(resources.GetObject("m_editSelectionToolsMenuItem.Enabled")));
			this.m_editSelectionToolsMenuItem.Index = 8;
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
			// m_viewMenuItem
			// 
			this.m_viewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewMenuItem.Enabled")));
			this.m_viewMenuItem.Index = 2;
			this.m_viewMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_viewZoomMenuItem,
																							this.menuItem56,
																							this.m_viewTwoPageViewMenuItem,
																							this.m_viewFilmstripViewMenuItem,
																							this.m_viewPaletteBarMenuItem,
																							this.m_viewFolderTreeViewMenuItem,
																							this.menuItem19,
																							this.m_viewRefreshMenuItem,
																							this.menuItem4,
																							this.m_viewStatusBarMenuItem});
			this.m_viewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewMenuItem.Shortcut")));
			this.m_viewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewMenuItem.ShowShortcut")));
			this.m_viewMenuItem.Text = resources.GetString("m_viewMenuItem.Text");
			this.m_viewMenuItem.Visible = ((bool)(resources.GetObject("m_viewMenuItem.Visible")));
			// 
			// m_viewZoomMenuItem
			// 
			this.m_viewZoomMenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoomMenuItem.Enabled")));
			this.m_viewZoomMenuItem.Index = 0;
			this.m_viewZoomMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.m_viewZoom25MenuItem,
																								this.m_viewZoom50MenuItem,
																								this.m_viewZoom75MenuItem,
																								this.m_viewZoom100MenuItem,
																								this.m_viewZoom150MenuItem,
																								this.m_viewZoom200MenuItem,
																								this.m_viewZoom400MenuItem,
																								this.m_viewFitToWindowMenuItem,
																								this.m_viewFitToWidthMenuItem});
			this.m_viewZoomMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoomMenuItem.Shortcut")));
			this.m_viewZoomMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoomMenuItem.ShowShortcut")));
			this.m_viewZoomMenuItem.Text = resources.GetString("m_viewZoomMenuItem.Text");
			this.m_viewZoomMenuItem.Visible = ((bool)(resources.GetObject("m_viewZoomMenuItem.Visible")));
			// 
			// m_viewZoom25MenuItem
			// 
			this.m_viewZoom25MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom25MenuItem.Enabled")));
			this.m_viewZoom25MenuItem.Index = 0;
			this.m_viewZoom25MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom25MenuItem.Shortcut")));
			this.m_viewZoom25MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom25MenuItem.ShowShortcut")));
			this.m_viewZoom25MenuItem.Text = resources.GetString("m_viewZoom25MenuItem.Text");
			this.m_viewZoom25MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom25MenuItem.Visible")));
			// 
			// m_viewZoom50MenuItem
			// 
			this.m_viewZoom50MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom50MenuItem.Enabled")));
			this.m_viewZoom50MenuItem.Index = 1;
			this.m_viewZoom50MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom50MenuItem.Shortcut")));
			this.m_viewZoom50MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom50MenuItem.ShowShortcut")));
			this.m_viewZoom50MenuItem.Text = resources.GetString("m_viewZoom50MenuItem.Text");
			this.m_viewZoom50MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom50MenuItem.Visible")));
			// 
			// m_viewZoom75MenuItem
			// 
			this.m_viewZoom75MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom75MenuItem.Enabled")));
			this.m_viewZoom75MenuItem.Index = 2;
			this.m_viewZoom75MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom75MenuItem.Shortcut")));
			this.m_viewZoom75MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom75MenuItem.ShowShortcut")));
			this.m_viewZoom75MenuItem.Text = resources.GetString("m_viewZoom75MenuItem.Text");
			this.m_viewZoom75MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom75MenuItem.Visible")));
			// 
			// m_viewZoom100MenuItem
			// 
			this.m_viewZoom100MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom100MenuItem.Enabled")));
			this.m_viewZoom100MenuItem.Index = 3;
			this.m_viewZoom100MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom100MenuItem.Shortcut")));
			this.m_viewZoom100MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom100MenuItem.ShowShortcut")));
			this.m_viewZoom100MenuItem.Text = resources.GetString("m_viewZoom100MenuItem.Text");
			this.m_viewZoom100MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom100MenuItem.Visible")));
			// 
			// m_viewZoom150MenuItem
			// 
			this.m_viewZoom150MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom150MenuItem.Enabled")));
			this.m_viewZoom150MenuItem.Index = 4;
			this.m_viewZoom150MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom150MenuItem.Shortcut")));
			this.m_viewZoom150MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom150MenuItem.ShowShortcut")));
			this.m_viewZoom150MenuItem.Text = resources.GetString("m_viewZoom150MenuItem.Text");
			this.m_viewZoom150MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom150MenuItem.Visible")));
			// 
			// m_viewZoom200MenuItem
			// 
			this.m_viewZoom200MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom200MenuItem.Enabled")));
			this.m_viewZoom200MenuItem.Index = 5;
			this.m_viewZoom200MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom200MenuItem.Shortcut")));
			this.m_viewZoom200MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom200MenuItem.ShowShortcut")));
			this.m_viewZoom200MenuItem.Text = resources.GetString("m_viewZoom200MenuItem.Text");
			this.m_viewZoom200MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom200MenuItem.Visible")));
			// 
			// m_viewZoom400MenuItem
			// 
			this.m_viewZoom400MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom400MenuItem.Enabled")));
			this.m_viewZoom400MenuItem.Index = 6;
			this.m_viewZoom400MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom400MenuItem.Shortcut")));
			this.m_viewZoom400MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom400MenuItem.ShowShortcut")));
			this.m_viewZoom400MenuItem.Text = resources.GetString("m_viewZoom400MenuItem.Text");
			this.m_viewZoom400MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom400MenuItem.Visible")));
			// 
			// m_viewFitToWindowMenuItem
			// 
			this.m_viewFitToWindowMenuItem.Enabled = ((bool)(resources.GetObject("m_viewFitToWindowMenuItem.Enabled")));
			this.m_viewFitToWindowMenuItem.Index = 7;
			this.m_viewFitToWindowMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewFitToWindowMenuItem.Shortcut")));
			this.m_viewFitToWindowMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewFitToWindowMenuItem.ShowShortcut")));
			this.m_viewFitToWindowMenuItem.Text = resources.GetString("m_viewFitToWindowMenuItem.Text");
			this.m_viewFitToWindowMenuItem.Visible = ((bool)(resources.GetObject("m_viewFitToWindowMenuItem.Visible")));
			// 
			// m_viewFitToWidthMenuItem
			// 
			this.m_viewFitToWidthMenuItem.Enabled = ((bool)(resources.GetObject("m_viewFitToWidthMenuItem.Enabled")));
			this.m_viewFitToWidthMenuItem.Index = 8;
			this.m_viewFitToWidthMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewFitToWidthMenuItem.Shortcut")));
			this.m_viewFitToWidthMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewFitToWidthMenuItem.ShowShortcut")));
			this.m_viewFitToWidthMenuItem.Text = resources.GetString("m_viewFitToWidthMenuItem.Text");
			this.m_viewFitToWidthMenuItem.Visible = ((bool)(resources.GetObject("m_viewFitToWidthMenuItem.Visible")));
			// 
			// menuItem56
			// 
			this.menuItem56.Enabled = ((bool)(resources.GetObject("menuItem56.Enabled")));
			this.menuItem56.Index = 1;
			this.menuItem56.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem56.Shortcut")));
			this.menuItem56.ShowShortcut = ((bool)(resources.GetObject("menuItem56.ShowShortcut")));
			this.menuItem56.Text = resources.GetString("menuItem56.Text");
			this.menuItem56.Visible = ((bool)(resources.GetObject("menuItem56.Visible")));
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
			// m_viewPaletteBarMenuItem
			// 
			this.m_viewPaletteBarMenuItem.Enabled = ((bool)(resources.GetObject("m_viewPaletteBarMenuItem.Enabled")));
			this.m_viewPaletteBarMenuItem.Index = 4;
			this.m_viewPaletteBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewPaletteBarMenuItem.Shortcut")));
			this.m_viewPaletteBarMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewPaletteBarMenuItem.ShowShortcut")));
			this.m_viewPaletteBarMenuItem.Text = resources.GetString("m_viewPaletteBarMenuItem.Text");
			this.m_viewPaletteBarMenuItem.Visible = ((bool)(resources.GetObject("m_viewPaletteBarMenuItem.Visible")));
			// 
			// m_viewFolderTreeViewMenuItem
			// 
			this.m_viewFolderTreeViewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewFolderTreeViewMenuItem.Enabled")));
			this.m_viewFolderTreeViewMenuItem.Index = 5;
			this.m_viewFolderTreeViewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewFolderTreeViewMenuItem.Shortcut")));
			this.m_viewFolderTreeViewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewFolderTreeViewMenuItem.ShowShortcut")));
			this.m_viewFolderTreeViewMenuItem.Text = resources.GetString("m_viewFolderTreeViewMenuItem.Text");
			this.m_viewFolderTreeViewMenuItem.Visible = ((bool)(resources.GetObject("m_viewFolderTreeViewMenuItem.Visible")));
			// 
			// menuItem19
			// 
			this.menuItem19.Enabled = ((bool)(resources.GetObject("menuItem19.Enabled")));
			this.menuItem19.Index = 6;
			this.menuItem19.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem19.Shortcut")));
			this.menuItem19.ShowShortcut = ((bool)(resources.GetObject("menuItem19.ShowShortcut")));
			this.menuItem19.Text = resources.GetString("menuItem19.Text");
			this.menuItem19.Visible = ((bool)(resources.GetObject("menuItem19.Visible")));
			// 
			// m_viewRefreshMenuItem
			// 
			this.m_viewRefreshMenuItem.Enabled = ((bool)(resources.GetObject("m_viewRefreshMenuItem.Enabled")));
			this.m_viewRefreshMenuItem.Index = 7;
			this.m_viewRefreshMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewRefreshMenuItem.Shortcut")));
			this.m_viewRefreshMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewRefreshMenuItem.ShowShortcut")));
			this.m_viewRefreshMenuItem.Text = resources.GetString("m_viewRefreshMenuItem.Text");
			this.m_viewRefreshMenuItem.Visible = ((bool)(resources.GetObject("m_viewRefreshMenuItem.Visible")));
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 8;
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			// 
			// m_viewStatusBarMenuItem
			// 
			this.m_viewStatusBarMenuItem.Enabled = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.Enabled")));
			this.m_viewStatusBarMenuItem.Index = 9;
			this.m_viewStatusBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewStatusBarMenuItem.Shortcut")));
			this.m_viewStatusBarMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.ShowShortcut")));
			this.m_viewStatusBarMenuItem.Text = resources.GetString("m_viewStatusBarMenuItem.Text");
			this.m_viewStatusBarMenuItem.Visible = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.Visible")));
			// 
			// m_formatMenuItem
			// 
			this.m_formatMenuItem.Enabled = ((bool)(resources.GetObject("m_formatMenuItem.Enabled")));
			this.m_formatMenuItem.Index = 3;
			this.m_formatMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.m_formatRotateMenuItem});
			this.m_formatMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatMenuItem.Shortcut")));
			this.m_formatMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatMenuItem.ShowShortcut")));
			this.m_formatMenuItem.Text = resources.GetString("m_formatMenuItem.Text");
			this.m_formatMenuItem.Visible = ((bool)(resources.GetObject("m_formatMenuItem.Visible")));
			// 
			// m_formatRotateMenuItem
			// 
			this.m_formatRotateMenuItem.Enabled = ((bool)(resources.GetObject("m_formatRotateMenuItem.Enabled")));
			this.m_formatRotateMenuItem.Index = 0;
			this.m_formatRotateMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.m_formatRotateLeftMenuItem,
																								   this.m_formatRotateRightMenuItem});
			this.m_formatRotateMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatRotateMenuItem.Shortcut")));
			this.m_formatRotateMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatRotateMenuItem.ShowShortcut")));
			this.m_formatRotateMenuItem.Text = resources.GetString("m_formatRotateMenuItem.Text");
			this.m_formatRotateMenuItem.Visible = ((bool)(resources.GetObject("m_formatRotateMenuItem.Visible")));
			// 
			// m_formatRotateLeftMenuItem
			// 
			this.m_formatRotateLeftMenuItem.Enabled = ((bool)(resources.GetObject("m_formatRotateLeftMenuItem.Enabled")));
			this.m_formatRotateLeftMenuItem.Index = 0;
			this.m_formatRotateLeftMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatRotateLeftMenuItem.Shortcut")));
			this.m_formatRotateLeftMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatRotateLeftMenuItem.ShowShortcut")));
			this.m_formatRotateLeftMenuItem.Text = resources.GetString("m_formatRotateLeftMenuItem.Text");
			this.m_formatRotateLeftMenuItem.Visible = ((bool)(resources.GetObject("m_formatRotateLeftMenuItem.Visible")));
			// 
			// m_formatRotateRightMenuItem
			// 
			this.m_formatRotateRightMenuItem.Enabled = ((bool)(resources.GetObject("m_formatRotateRightMenuItem.Enabled")));
			this.m_formatRotateRightMenuItem.Index = 1;
			this.m_formatRotateRightMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatRotateRightMenuItem.Shortcut")));
			this.m_formatRotateRightMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatRotateRightMenuItem.ShowShortcut")));
			this.m_formatRotateRightMenuItem.Text = resources.GetString("m_formatRotateRightMenuItem.Text");
			this.m_formatRotateRightMenuItem.Visible = ((bool)(resources.GetObject("m_formatRotateRightMenuItem.Visible")));
			// 
			// m_actionMenuItem
			// 
			this.m_actionMenuItem.Enabled = ((bool)(resources.GetObject("m_actionMenuItem.Enabled")));
			this.m_actionMenuItem.Index = 4;
			this.m_actionMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.m_actionsGroupMenuItem,
																							  this.m_actionsUngroupMenuItem,
																							  this.menuItem6,
																							  this.m_actionsAddKeywordsMenuItem,
																							  this.m_actionsEditIo2DictionaryMenuItem});
			this.m_actionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionMenuItem.Shortcut")));
			this.m_actionMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionMenuItem.ShowShortcut")));
			this.m_actionMenuItem.Text = resources.GetString("m_actionMenuItem.Text");
			this.m_actionMenuItem.Visible = ((bool)(resources.GetObject("m_actionMenuItem.Visible")));
			// 
			// m_actionsGroupMenuItem
			// 
			this.m_actionsGroupMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsGroupMenuItem.Enabled")));
			this.m_actionsGroupMenuItem.Index = 0;
			this.m_actionsGroupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsGroupMenuItem.Shortcut")));
			this.m_actionsGroupMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsGroupMenuItem.ShowShortcut")));
			this.m_actionsGroupMenuItem.Text = resources.GetString("m_actionsGroupMenuItem.Text");
			this.m_actionsGroupMenuItem.Visible = ((bool)(resources.GetObject("m_actionsGroupMenuItem.Visible")));
			// 
			// m_actionsUngroupMenuItem
			// 
			this.m_actionsUngroupMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsUngroupMenuItem.Enabled")));
			this.m_actionsUngroupMenuItem.Index = 1;
			this.m_actionsUngroupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsUngroupMenuItem.Shortcut")));
			this.m_actionsUngroupMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsUngroupMenuItem.ShowShortcut")));
			this.m_actionsUngroupMenuItem.Text = resources.GetString("m_actionsUngroupMenuItem.Text");
			this.m_actionsUngroupMenuItem.Visible = ((bool)(resources.GetObject("m_actionsUngroupMenuItem.Visible")));
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
			this.menuItem6.Index = 2;
			this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
			this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
			// 
			// m_actionsAddKeywordsMenuItem
			// 
			this.m_actionsAddKeywordsMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsAddKeywordsMenuItem.Enabled")));
			this.m_actionsAddKeywordsMenuItem.Index = 3;
			this.m_actionsAddKeywordsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsAddKeywordsMenuItem.Shortcut")));
			this.m_actionsAddKeywordsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsAddKeywordsMenuItem.ShowShortcut")));
			this.m_actionsAddKeywordsMenuItem.Text = resources.GetString("m_actionsAddKeywordsMenuItem.Text");
			this.m_actionsAddKeywordsMenuItem.Visible = ((bool)(resources.GetObject("m_actionsAddKeywordsMenuItem.Visible")));
			// 
			// m_actionsEditIo2DictionaryMenuItem
			// 
			this.m_actionsEditIo2DictionaryMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsEditIo2DictionaryMenuItem.Enabled")));
			this.m_actionsEditIo2DictionaryMenuItem.Index = 4;
			this.m_actionsEditIo2DictionaryMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsEditIo2DictionaryMenuItem.Shortcut")));
			this.m_actionsEditIo2DictionaryMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsEditIo2DictionaryMenuItem.ShowShortcut")));
			this.m_actionsEditIo2DictionaryMenuItem.Text = resources.GetString("m_actionsEditIo2DictionaryMenuItem.Text");
			this.m_actionsEditIo2DictionaryMenuItem.Visible = ((bool)(resources.GetObject("m_actionsEditIo2DictionaryMenuItem.Visible")));
			// 
			// m_toolsMenuItem
			// 
			this.m_toolsMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsMenuItem.Enabled")));
			this.m_toolsMenuItem.Index = 5;
			this.m_toolsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_toolsOptionsMenuItem,
																							 this.m_toolsControlPanelMenuItem,
																							 this.m_toolsEmptyTrashMenuItem,
																							 this.m_toolsSeparatorMenuItem,
																							 this.m_toolsVisionObjectsTrainingMenuItem});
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
			// m_toolsEmptyTrashMenuItem
			// 
			this.m_toolsEmptyTrashMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsEmptyTrashMenuItem.Enabled")));
			this.m_toolsEmptyTrashMenuItem.Index = 2;
			this.m_toolsEmptyTrashMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsEmptyTrashMenuItem.Shortcut")));
			this.m_toolsEmptyTrashMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsEmptyTrashMenuItem.ShowShortcut")));
			this.m_toolsEmptyTrashMenuItem.Text = resources.GetString("m_toolsEmptyTrashMenuItem.Text");
			this.m_toolsEmptyTrashMenuItem.Visible = ((bool)(resources.GetObject("m_toolsEmptyTrashMenuItem.Visible")));
			// 
			// m_toolsSeparatorMenuItem
			// 
			this.m_toolsSeparatorMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsSeparatorMenuItem.Enabled")));
			this.m_toolsSeparatorMenuItem.Index = 3;
			this.m_toolsSeparatorMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsSeparatorMenuItem.Shortcut")));
			this.m_toolsSeparatorMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsSeparatorMenuItem.ShowShortcut")));
			this.m_toolsSeparatorMenuItem.Text = resources.GetString("m_toolsSeparatorMenuItem.Text");
			this.m_toolsSeparatorMenuItem.Visible = ((bool)(resources.GetObject("m_toolsSeparatorMenuItem.Visible")));
			// 
			// m_toolsVisionObjectsTrainingMenuItem
			// 
			this.m_toolsVisionObjectsTrainingMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsVisionObjectsTrainingMenuItem.Enabled")));
			this.m_toolsVisionObjectsTrainingMenuItem.Index = 4;
			this.m_toolsVisionObjectsTrainingMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsVisionObjectsTrainingMenuItem.Shortcut")));
			this.m_toolsVisionObjectsTrainingMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsVisionObjectsTrainingMenuItem.ShowShortcut")));
			this.m_toolsVisionObjectsTrainingMenuItem.Text = resources.GetString("m_toolsVisionObjectsTrainingMenuItem.Text");
			this.m_toolsVisionObjectsTrainingMenuItem.Visible = ((bool)(resources.GetObject("m_toolsVisionObjectsTrainingMenuItem.Visible")));
			// 
			// m_helpMenuItem
			// 
			this.m_helpMenuItem.Enabled = ((bool)(resources.GetObject("m_helpMenuItem.Enabled")));
			this.m_helpMenuItem.Index = 6;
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
			// m_filmStripContextMenu
			// 
			this.m_filmStripContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.m_filmStripContextMenuEditMenuItem,
																									this.m_filmStripContextMenuInsertMenuItem});
			this.m_filmStripContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_filmStripContextMenu.RightToLeft")));
			// 
			// m_filmStripContextMenuEditMenuItem
			// 
			this.m_filmStripContextMenuEditMenuItem.Enabled = ((bool)(resources.GetObject("m_filmStripContextMenuEditMenuItem.Enabled")));
			this.m_filmStripContextMenuEditMenuItem.Index = 0;
			this.m_filmStripContextMenuEditMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filmStripContextMenuEditMenuItem.Shortcut")));
			this.m_filmStripContextMenuEditMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filmStripContextMenuEditMenuItem.ShowShortcut")));
			this.m_filmStripContextMenuEditMenuItem.Text = resources.GetString("m_filmStripContextMenuEditMenuItem.Text");
			this.m_filmStripContextMenuEditMenuItem.Visible = ((bool)(resources.GetObject("m_filmStripContextMenuEditMenuItem.Visible")));
			// 
			// m_filmStripContextMenuInsertMenuItem
			// 
			this.m_filmStripContextMenuInsertMenuItem.Enabled = ((bool)(resources.GetObject("m_filmStripContextMenuInsertMenuItem.Enabled")));
			this.m_filmStripContextMenuInsertMenuItem.Index = 1;
			this.m_filmStripContextMenuInsertMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																												 this.m_filmStripContextMenuInsertBlankPageMenuItem,
																												 this.m_filmStripContextMenuInsertPageFromFileMenuItem});
			this.m_filmStripContextMenuInsertMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filmStripContextMenuInsertMenuItem.Shortcut")));
			this.m_filmStripContextMenuInsertMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filmStripContextMenuInsertMenuItem.ShowShortcut")));
			this.m_filmStripContextMenuInsertMenuItem.Text = resources.GetString("m_filmStripContextMenuInsertMenuItem.Text");
			this.m_filmStripContextMenuInsertMenuItem.Visible = ((bool)(resources.GetObject("m_filmStripContextMenuInsertMenuItem.Visible")));
			// 
			// m_filmStripContextMenuInsertBlankPageMenuItem
			// 
			this.m_filmStripContextMenuInsertBlankPageMenuItem.Enabled = ((bool)(resources.GetObject("m_filmStripContextMenuInsertBlankPageMenuItem.Enabled")));
			this.m_filmStripContextMenuInsertBlankPageMenuItem.Index = 0;
			this.m_filmStripContextMenuInsertBlankPageMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filmStripContextMenuInsertBlankPageMenuItem.Shortcut")));
			this.m_filmStripContextMenuInsertBlankPageMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filmStripContextMenuInsertBlankPageMenuItem.ShowShortcut")));
			this.m_filmStripContextMenuInsertBlankPageMenuItem.Text = resources.GetString("m_filmStripContextMenuInsertBlankPageMenuItem.Text");
			this.m_filmStripContextMenuInsertBlankPageMenuItem.Visible = ((bool)(resources.GetObject("m_filmStripContextMenuInsertBlankPageMenuItem.Visible")));
			// 
			// m_filmStripContextMenuInsertPageFromFileMenuItem
			// 
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.Enabled = ((bool)(resources.GetObject("m_filmStripContextMenuInsertPageFromFileMenuItem.Enabled")));
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.Index = 1;
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filmStripContextMenuInsertPageFromFileMenuItem.Shortcut")));
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filmStripContextMenuInsertPageFromFileMenuItem.ShowShortcut")));
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.Text = resources.GetString("m_filmStripContextMenuInsertPageFromFileMenuItem.Text");
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.Visible = ((bool)(resources.GetObject("m_filmStripContextMenuInsertPageFromFileMenuItem.Visible")));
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
			// m_mainToolBar
			// 
			this.m_mainToolBar.AccessibleDescription = resources.GetString("m_mainToolBar.AccessibleDescription");
			this.m_mainToolBar.AccessibleName = resources.GetString("m_mainToolBar.AccessibleName");
			this.m_mainToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mainToolBar.Anchor")));
			this.m_mainToolBar.AutoScroll = ((bool)(resources.GetObject("m_mainToolBar.AutoScroll")));
			this.m_mainToolBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_mainToolBar.AutoScrollMargin")));
			this.m_mainToolBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_mainToolBar.AutoScrollMinSize")));
			this.m_mainToolBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_mainToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mainToolBar.BackgroundImage")));
			this.m_mainToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mainToolBar.Dock")));
			this.m_mainToolBar.DockPadding.Left = 6;
			this.m_mainToolBar.DockPadding.Right = 6;
			this.m_mainToolBar.DockPadding.Top = 12;
			this.m_mainToolBar.Enabled = ((bool)(resources.GetObject("m_mainToolBar.Enabled")));
			this.m_mainToolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_mainToolBar.Font")));
			this.m_mainToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mainToolBar.ImeMode")));
			this.m_mainToolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_mainToolBar.Location")));
			this.m_mainToolBar.Name = "m_mainToolBar";
			this.m_mainToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainToolBar.RightToLeft")));
			this.m_mainToolBar.ScrollingRate = 35;
			this.m_mainToolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_mainToolBar.Size")));
			this.m_mainToolBar.TabIndex = ((int)(resources.GetObject("m_mainToolBar.TabIndex")));
			this.m_mainToolBar.ToolBarStyle = Calbelia.UI.Extensions.ScrollingToolBarStyle.Default;
			this.m_mainToolBar.Visible = ((bool)(resources.GetObject("m_mainToolBar.Visible")));
			this.m_mainToolBar.Resize += new System.EventHandler(this.OnMainToolBarResize);
			// 
			// m_folderPane
			// 
			this.m_folderPane.AccessibleDescription = resources.GetString("m_folderPane.AccessibleDescription");
			this.m_folderPane.AccessibleName = resources.GetString("m_folderPane.AccessibleName");
			this.m_folderPane.AllowDrop = true;
			this.m_folderPane.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_folderPane.Anchor")));
			this.m_folderPane.AutoScroll = ((bool)(resources.GetObject("m_folderPane.AutoScroll")));
			this.m_folderPane.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_folderPane.AutoScrollMargin")));
			this.m_folderPane.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_folderPane.AutoScrollMinSize")));
			this.m_folderPane.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_folderPane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_folderPane.BackgroundImage")));
			this.m_folderPane.ContextualHelpPanel = null;
			this.m_folderPane.Controller = null;
			this.m_folderPane.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_folderPane.Dock")));
			this.m_folderPane.DockPadding.Bottom = 6;
			this.m_folderPane.DockPadding.Left = 6;
			this.m_folderPane.DockPadding.Top = 12;
			this.m_folderPane.DragDropInitiated = false;
			this.m_folderPane.DropOccured = false;
			this.m_folderPane.Enabled = ((bool)(resources.GetObject("m_folderPane.Enabled")));
			this.m_folderPane.Font = ((System.Drawing.Font)(resources.GetObject("m_folderPane.Font")));
			this.m_folderPane.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_folderPane.ImeMode")));
			this.m_folderPane.Location = ((System.Drawing.Point)(resources.GetObject("m_folderPane.Location")));
			this.m_folderPane.Name = "m_folderPane";
			this.m_folderPane.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_folderPane.RightToLeft")));
			this.m_folderPane.Size = ((System.Drawing.Size)(resources.GetObject("m_folderPane.Size")));
			this.m_folderPane.TabIndex = ((int)(resources.GetObject("m_folderPane.TabIndex")));
			this.m_folderPane.ViewAllFolders = false;
			this.m_folderPane.Visible = ((bool)(resources.GetObject("m_folderPane.Visible")));
			// 
			// splitter1
			// 
			this.splitter1.AccessibleDescription = resources.GetString("splitter1.AccessibleDescription");
			this.splitter1.AccessibleName = resources.GetString("splitter1.AccessibleName");
			this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
			this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
			this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
			this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
			this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
			this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
			this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
			this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
			this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
			this.splitter1.Name = "splitter1";
			this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
			this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
			this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
			this.splitter1.TabStop = false;
			this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.m_navigationPane);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// m_navigationPane
			// 
			this.m_navigationPane.AccessibleDescription = resources.GetString("m_navigationPane.AccessibleDescription");
			this.m_navigationPane.AccessibleName = resources.GetString("m_navigationPane.AccessibleName");
			this.m_navigationPane.AllowDrop = true;
			this.m_navigationPane.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_navigationPane.Anchor")));
			this.m_navigationPane.AutoScroll = ((bool)(resources.GetObject("m_navigationPane.AutoScroll")));
			this.m_navigationPane.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_navigationPane.AutoScrollMargin")));
			this.m_navigationPane.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_navigationPane.AutoScrollMinSize")));
			this.m_navigationPane.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_navigationPane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_navigationPane.BackgroundImage")));
			this.m_navigationPane.ContextualHelpPanel = null;
			this.m_navigationPane.Controller = null;
			this.m_navigationPane.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_navigationPane.Dock")));
			this.m_navigationPane.DockPadding.Bottom = 6;
			this.m_navigationPane.DockPadding.Top = 12;
			this.m_navigationPane.DocumentContainer = null;
			this.m_navigationPane.DragDropInitiated = false;
			this.m_navigationPane.DropOccured = false;
			this.m_navigationPane.Enabled = ((bool)(resources.GetObject("m_navigationPane.Enabled")));
			this.m_navigationPane.Font = ((System.Drawing.Font)(resources.GetObject("m_navigationPane.Font")));
			this.m_navigationPane.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_navigationPane.ImeMode")));
			this.m_navigationPane.Location = ((System.Drawing.Point)(resources.GetObject("m_navigationPane.Location")));
			this.m_navigationPane.Name = "m_navigationPane";
			this.m_navigationPane.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_navigationPane.RightToLeft")));
			this.m_navigationPane.SelectedDocuments = new Calbelia.Pen.Ink.HandwrittenData.IDocument[0];
			this.m_navigationPane.Size = ((System.Drawing.Size)(resources.GetObject("m_navigationPane.Size")));
			this.m_navigationPane.Style = Calbelia.Pen.Organizer.NavigationPaneStyle.Search;
			this.m_navigationPane.TabIndex = ((int)(resources.GetObject("m_navigationPane.TabIndex")));
			this.m_navigationPane.UnfiledDocumentContainer = null;
			this.m_navigationPane.Visible = ((bool)(resources.GetObject("m_navigationPane.Visible")));
			// 
			// splitter3
			// 
			this.splitter3.AccessibleDescription = resources.GetString("splitter3.AccessibleDescription");
			this.splitter3.AccessibleName = resources.GetString("splitter3.AccessibleName");
			this.splitter3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter3.Anchor")));
			this.splitter3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter3.BackgroundImage")));
			this.splitter3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter3.Dock")));
			this.splitter3.Enabled = ((bool)(resources.GetObject("splitter3.Enabled")));
			this.splitter3.Font = ((System.Drawing.Font)(resources.GetObject("splitter3.Font")));
			this.splitter3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter3.ImeMode")));
			this.splitter3.Location = ((System.Drawing.Point)(resources.GetObject("splitter3.Location")));
			this.splitter3.MinExtra = ((int)(resources.GetObject("splitter3.MinExtra")));
			this.splitter3.MinSize = ((int)(resources.GetObject("splitter3.MinSize")));
			this.splitter3.Name = "splitter3";
			this.splitter3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter3.RightToLeft")));
			this.splitter3.Size = ((System.Drawing.Size)(resources.GetObject("splitter3.Size")));
			this.splitter3.TabIndex = ((int)(resources.GetObject("splitter3.TabIndex")));
			this.splitter3.TabStop = false;
			this.splitter3.Visible = ((bool)(resources.GetObject("splitter3.Visible")));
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
			this.m_documentEditorView.DockPadding.Right = 6;
			this.m_documentEditorView.DockPadding.Top = 12;
			this.m_documentEditorView.Enabled = ((bool)(resources.GetObject("m_documentEditorView.Enabled")));
			this.m_documentEditorView.FilmStripVisible = true;
			this.m_documentEditorView.Font = ((System.Drawing.Font)(resources.GetObject("m_documentEditorView.Font")));
			this.m_documentEditorView.FrameBorderStyle = Calbelia.UI.Extensions.FramedControl.BorderStyleEnum.LinesAndImages;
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
			// InteractiveView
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
			this.Controls.Add(this.splitter3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.m_folderPane);
			this.Controls.Add(this.m_mainToolBar);
			this.Controls.Add(this.m_statusBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.m_mainMenu;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "InteractiveView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.OnOrganizerViewLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_contextualHelpStatusBarPanel)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panelLogo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// command manager accessors
		protected ICommandManager CommandManager
		{
			// Returns the process-wide singleton, so commands registered here share one registry
			// with the document editor's commands.
			get
			{
				return Calbelia.CommandManagement.CommandManager.Instance;
			}
		}

		/// <summary>
		/// Looks up a command by name in the shared registry. Each
		/// GetCommand(...).InvocationContexts.Add chain below depends on that name having been
		/// registered earlier.
		/// </summary>
		protected AbstractCommand GetCommand(string command)
		{
			return CommandManager.GetCommand(command);
		}

		/// <summary>
		/// Creates each command and binds it to the menu items, toolbar buttons and control events
		/// that invoke it. Commands added with Commands.Add must be registered before GetCommand is
		/// called for the same name. Commands from DocumentEditorCommands and PageControlCommands
		/// are expected to be registered already.
		/// </summary>
		protected void InitializeCommands()
		{
			// Set the parent of the single application.
			// Normaly this step should be done by specifying in the configuration
			// file the IsSingleApplication node.
			// However, since more than one main form is used, this step is done here.
			CommandManager.ApplicationMainControl = this;

			// Commands instantiation (the button or menu linking is done in the invocation context list
			// and not anymore in the invoker implementation i.e. ContextualMenu, MainMenu, LargePanel, etc...)

			// No invocation context.
			CommandManager.Commands.Add(new Calbelia.Pen.DocumentEditor.CommandSelectUserTool(DocumentEditor.Controller));

			// Invocation context list.
			GetCommand(DocumentEditorCommands.ShowHideFilmStrip).InvocationContexts.Add(
				new CommandShowHideFilmStripContext(m_viewFilmstripViewMenuItem,
				MenuItemEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));

			// Commands declaration.
			CommandManager.Commands.Add(
				new CommandShowHideSelectionToolBar(OrganizerCommands.ShowHideSelectionToolBar, Controller));

			// Commands link and instantiation.
			GetCommand(OrganizerCommands.ShowHideSelectionToolBar).InvocationContexts.Add(
				new CommandShowHideSelectionToolBarContext(m_viewPaletteBarMenuItem,
				MenuItemEvents.Click, Controller));

			// TwoPage, RescalePage, SelectUserTool and similar commands are looked up, not added.
			// They must already be registered by DocumentEditor.InitializeCommands.
			GetCommand(DocumentEditorCommands.TwoPage).InvocationContexts.Add(
				new CommandTwoPageContext(m_viewTwoPageViewMenuItem,
				MenuItemEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));

			// Toggles between viewing all folders and main folders.
			CommandManager.Commands.Add(
				new CommandAllFoldersMainFolders(OrganizerCommands.AllFoldersMainFolders, Controller));
			// Only the View menu item is linked to this command.
			GetCommand(OrganizerCommands.AllFoldersMainFolders).InvocationContexts.Add(
				new CommandAllFoldersContext(m_viewFolderTreeViewMenuItem, MenuItemEvents.Click, Controller));


			// These two commands are used to switch between viewing
			// Main Folders or All Folders.
			CommandManager.Commands.Add(
				new CommandAllFolders(OrganizerCommands.AllFolders, Controller));
			// The folder pane's two toolbar buttons each drive a one-way command, one for all
			// folders and one for main folders. The View menu item instead uses the toggle
			// registered above.
			GetCommand(OrganizerCommands.AllFolders).InvocationContexts.Add(
				new CommandAllFoldersContext(FolderPane.ViewAllButton, ToolBarButtonEvents.Click, Controller));
			CommandManager.Commands.Add(
				new CommandMainFolders(OrganizerCommands.MainFolders, Controller));
			GetCommand(OrganizerCommands.MainFolders).InvocationContexts.Add(
				new CommandMainFoldersContext(FolderPane.ViewMainButton, ToolBarButtonEvents.Click, Controller));

			// Refresh has only the View menu item as its site.
			CommandManager.Commands.Add(
				new CommandRefresh(OrganizerCommands.Refresh, Controller));
			GetCommand(OrganizerCommands.Refresh).InvocationContexts.Add(
				new CommandRefreshContext(m_viewRefreshMenuItem, MenuItemEvents.Click, Controller));

			CommandManager.Commands.Add(
				new CommandShowHideStatusBar(OrganizerCommands.ShowHideStatusBar, Controller));
			GetCommand(OrganizerCommands.ShowHideStatusBar).InvocationContexts.Add(
				new CommandShowHideStatusBarContext(m_viewStatusBarMenuItem, MenuItemEvents.Click, Controller));

			// PersistWindowState has no menu or button. It runs only on the form's own size and
			// location events.
			CommandManager.Commands.Add(
				new CommandPersistWindowState(OrganizerCommands.PersistWindowState, Controller));

			// Window state is persisted on both SizeChanged and LocationChanged, so moving or
			// resizing the window alone triggers a save.
			GetCommand(OrganizerCommands.PersistWindowState).InvocationContexts.Add(
				new DefaultCommandContext(this, ControlEvents.SizeChanged, Controller));

			GetCommand(OrganizerCommands.PersistWindowState).InvocationContexts.Add(
				new DefaultCommandContext(this, ControlEvents.LocationChanged, Controller));


			// Four menu items bind to the same SelectUserTool command. Each context carries its
			// own SelectionToolEnum value, which is how one command knows which tool was picked.
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolContext(m_editLassoSelectionToolMenuItem, MenuItemEvents.Click,
					PageControl.SelectionToolEnum.Lasso, DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolContext(m_editRectangleSelectionToolMenuItem, MenuItemEvents.Click,
					PageControl.SelectionToolEnum.Rectangle, DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolContext(m_editPointerSelectionToolMenuItem, MenuItemEvents.Click,
					PageControl.SelectionToolEnum.Point, DocumentEditor.Controller, ContextualHelpPanel));

			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolContext(m_editTimeLineSelectionToolMenuItem, MenuItemEvents.Click,
					PageControl.SelectionToolEnum.TimeLine, DocumentEditor.Controller, ContextualHelpPanel));

			// Unlike the tool contexts, this context gets the organizer controller, not the
			// document editor's.
			GetCommand(PageControlCommands.CopySelection).InvocationContexts.Add(
				new DefaultCommandContext(m_editCopyMenuItem, MenuItemEvents.Click, Controller));

			// One SelectType command serves both menu items. The SelectionType value in each
			// context decides the selection.
			GetCommand(PageControlCommands.SelectType).InvocationContexts.Add(
				new CommandSelectTypeContext(m_editSelectAllMenuItem, MenuItemEvents.Click,
					SelectionType.All, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectType).InvocationContexts.Add(
				new CommandSelectTypeContext(m_editDeselectAllMenuItem, MenuItemEvents.Click,
					SelectionType.None, ContextualHelpPanel));

			GetCommand(PageControlCommands.InvertSelection).InvocationContexts.Add(
				new DefaultCommandContext(m_editInvertSelectionMenuItem, MenuItemEvents.Click, Controller));

			// Zoom factors are fractions of actual size. For example, 0.25f is 25% and 4.0f is
			// 400%.
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(m_viewZoom25MenuItem, MenuItemEvents.Click, 0.25f,
					DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(m_viewZoom50MenuItem, MenuItemEvents.Click, 0.5f,
					DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(m_viewZoom75MenuItem, MenuItemEvents.Click, 0.75f,
					DocumentEditor.Controller, ContextualHelpPanel));
			// A factor of 1.0f is actual size. The other zoom items scale from it, for example
			// 2.0f is double.
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(m_viewZoom100MenuItem, MenuItemEvents.Click, 1.0f,
					DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(m_viewZoom150MenuItem, MenuItemEvents.Click, 1.5f,
					DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(m_viewZoom200MenuItem, MenuItemEvents.Click, 2.0f,
					DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(m_viewZoom400MenuItem, MenuItemEvents.Click, 4.0f,
					DocumentEditor.Controller, ContextualHelpPanel));

			// These menu-driven fit toggles share their commands with the toolbar fit buttons
			// registered further down.
			GetCommand(DocumentEditorCommands.ToggleFitToWindow).InvocationContexts.Add(
				new CommandFitToWindowButtonContext(m_viewFitToWindowMenuItem, MenuItemEvents.Click,
					DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(DocumentEditorCommands.ToggleFitToWidth).InvocationContexts.Add(
				new CommandFitToWidthButtonContext(m_viewFitToWidthMenuItem, MenuItemEvents.Click,
					DocumentEditor.Controller, ContextualHelpPanel));
			// Rotate left is expressed as a 270-degree rotation rather than a negative angle.
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageContext(m_formatRotateLeftMenuItem, MenuItemEvents.Click,
					OrientationType.Rotate270, Controller,	DocumentEditor.Controller, ContextualHelpPanel));

			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageContext(m_formatRotateRightMenuItem, MenuItemEvents.Click,
					OrientationType.Rotate90, Controller, DocumentEditor.Controller, ContextualHelpPanel));
			// Next and previous page use the DocumentEditor namespace's context type. That type
			// takes only the button, the event and the help panel, with no controller.
			GetCommand(DocumentEditorCommands.NextPage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentEditor.DefaultCommandContext(m_selectionToolBar.toolBarButtonNextPage, ToolBarButtonEvents.Click,
				ContextualHelpPanel));

			GetCommand(DocumentEditorCommands.PreviousPage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentEditor.DefaultCommandContext(m_selectionToolBar.toolBarButtonPreviousPage, ToolBarButtonEvents.Click,
				ContextualHelpPanel));

			// The toolbar tool buttons repeat the four menu bindings on the same command, using
			// the same enum values.
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolContext(m_selectionToolBar.ToolBarButtonLasso, ToolBarButtonEvents.Click,
					PageControl.SelectionToolEnum.Lasso, DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolContext(m_selectionToolBar.ToolBarButtonRectangle, ToolBarButtonEvents.Click,
					PageControl.SelectionToolEnum.Rectangle, DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolContext(m_selectionToolBar.ToolBarButtonPoint, ToolBarButtonEvents.Click,
					PageControl.SelectionToolEnum.Point, DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolContext(m_selectionToolBar.ToolBarButtonTimeLine, ToolBarButtonEvents.Click,
					PageControl.SelectionToolEnum.TimeLine, DocumentEditor.Controller, ContextualHelpPanel));

			// The toolbar two-page button uses CommandTwoPageToolBarContext, a different context
			// type from the View menu item's.
			GetCommand(DocumentEditorCommands.TwoPage).InvocationContexts.Add(
				new CommandTwoPageToolBarContext(m_selectionToolBar.toolBarButtonTwoPages, ToolBarButtonEvents.Click,
					DocumentEditor.Controller, ContextualHelpPanel));

			// Zoom in and out reuse RescalePage. Their contexts carry no fixed factor, unlike the
			// menu zoom items.
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandZoomInContext(m_selectionToolBar.toolBarButtonZoomIn, ToolBarButtonEvents.Click,
					DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandZoomOutContext(m_selectionToolBar.toolBarButtonZoomOut, ToolBarButtonEvents.Click,
					DocumentEditor.Controller, ContextualHelpPanel));

			GetCommand(DocumentEditorCommands.ToggleFitToWindow).InvocationContexts.Add(
				new CommandFitToWindowButtonContext(m_selectionToolBar.toolBarButtonFitToWindow,
					ToolBarButtonEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(DocumentEditorCommands.ToggleFitToWidth).InvocationContexts.Add(
				new CommandFitToWidthButtonContext(m_selectionToolBar.toolBarButtonFitToWidth,
					ToolBarButtonEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));
			// Second site for ShowHideFilmStrip, after the View menu item.
			GetCommand(DocumentEditorCommands.ShowHideFilmStrip).InvocationContexts.Add(
				new CommandShowHideFilmStripContext(m_selectionToolBar.toolBarButtonfilmStrip, ToolBarButtonEvents.Click,
					DocumentEditor.Controller, ContextualHelpPanel));
			// The toolbar rotate buttons pass the same Rotate270 and Rotate90 values as the Format
			// menu items.
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageContext(m_selectionToolBar.ToolBarButtonRotateLeft, ToolBarButtonEvents.Click,
					OrientationType.Rotate270, Controller, DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageContext(m_selectionToolBar.ToolBarButtonRotateRight, ToolBarButtonEvents.Click,
					OrientationType.Rotate90, Controller, DocumentEditor.Controller, ContextualHelpPanel));

			// EmptyTrash is reachable from the Tools menu and from both panes' context menus. The
			// two context-menu sites use their own context type.
			CommandManager.Commands.Add(new CommandEmptyTrash(OrganizerCommands.EmptyTrash, Controller));
			GetCommand(OrganizerCommands.EmptyTrash).InvocationContexts.Add(new CommandEmptyTrashContext(m_toolsEmptyTrashMenuItem,
				MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.EmptyTrash).InvocationContexts.Add(
				new CommandEmptyTrashFromContextualMenuContext(FolderPane.EmptyTrashMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.EmptyTrash).InvocationContexts.Add(
				new CommandEmptyTrashFromContextualMenuContext(NavigationPane.EmptyTrashMenuItem, MenuItemEvents.Click, Controller));
			
			// DeleteFiles is bound to the File menu item, the toolbar Delete button and the
			// navigation pane's context menu.
			CommandManager.Commands.Add(new CommandDeleteFiles(OrganizerCommands.DeleteFiles, Controller));
			GetCommand(OrganizerCommands.DeleteFiles).InvocationContexts.Add(new CommandDeleteFilesContext(
				m_fileDeleteMenuItem,
				MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.DeleteFiles).InvocationContexts.Add(new CommandDeleteFilesContext(
				MainToolBar.DeleteButton,
				ToolBarButtonEvents.Click, Controller));
			GetCommand(OrganizerCommands.DeleteFiles).InvocationContexts.Add(
				new CommandDeleteFilesContext(
				NavigationPane.DeleteFilesMenuItem, MenuItemEvents.Click, Controller));

			// RestoreFiles has one site, the navigation pane's context menu.
			CommandManager.Commands.Add(new CommandRestoreFiles(OrganizerCommands.RestoreFiles, Controller));
			GetCommand(OrganizerCommands.RestoreFiles).InvocationContexts.Add(
				new CommandRestoreFilesContext(NavigationPane.RestoreFilesMenuItem, MenuItemEvents.Click, Controller));

			// SaveModifiedDocument has no menu. It fires on the editor's DocumentModified event
			// through the overload without a context object.
			CommandManager.Commands.Add(new CommandSaveModifiedDocument(OrganizerCommands.SaveModifiedDocument,
				Controller));
			GetCommand(OrganizerCommands.SaveModifiedDocument).InvocationContexts.
				Add(DocumentEditor, DocumentEditorViewEvents.DocumentModified);

			// NewFile is bound only to the File menu item.
			CommandManager.Commands.Add(new CommandNewFile(OrganizerCommands.NewFile, Controller));
			GetCommand(OrganizerCommands.NewFile).InvocationContexts.Add(new CommandNewFileContext(
				m_fileNewMenuItem,
				MenuItemEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandOpen(OrganizerCommands.OpenFile, Controller));
			GetCommand(OrganizerCommands.OpenFile).InvocationContexts.Add(new CommandOpenContext(m_fileOpenMenuItem,
				MenuItemEvents.Click, Controller));
			// The second OpenFile context listens for files dropped on the main window.
			GetCommand(OrganizerCommands.OpenFile).InvocationContexts.Add(new CommandOpenContext(this,
				DragDropEvents.Drop, Controller));

			// Renaming is split into two commands. Begin fires from the menu, the toolbar or the
			// context menu, and End fires when the navigation pane raises DocumentRenamed.
			CommandManager.Commands.Add(new CommandBeginRenameDocument(OrganizerCommands.BeginRenameDocument,
				Controller));
			GetCommand(OrganizerCommands.BeginRenameDocument).InvocationContexts.Add(
				new CommandBeginRenameDocumentContext(m_fileRenameMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.BeginRenameDocument).InvocationContexts.Add(
				new CommandBeginRenameDocumentContext(MainToolBar.RenameButton, ToolBarButtonEvents.Click, Controller));
			GetCommand(OrganizerCommands.BeginRenameDocument).InvocationContexts.Add(
				new CommandBeginRenameDocumentContext(NavigationPane.RenameFileMenuItem,
				MenuItemEvents.Click, Controller));

			// Completes what BeginRenameDocument started, on the navigation pane's DocumentRenamed
			// event.
			CommandManager.Commands.Add(new CommandEndRenameDocument(OrganizerCommands.EndRenameDocument, Controller));
			GetCommand(OrganizerCommands.EndRenameDocument).InvocationContexts.Add(new CommandEndRenameDocumentContext(
				NavigationPane, NavigationPaneEvents.DocumentRenamed, Controller));
			

			// The toolbar New button creates a folder here, not a file.
			CommandManager.Commands.Add(new CommandNewFolder(OrganizerCommands.NewFolder, Controller));
			GetCommand(OrganizerCommands.NewFolder).InvocationContexts.Add(new CommandNewFolderContext(
				m_fileFolderNewMenuItem,
				MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.NewFolder).InvocationContexts.Add(new CommandNewFolderContext(
				MainToolBar.NewButton,
				ToolBarButtonEvents.Click, Controller));
			GetCommand(OrganizerCommands.NewFolder).InvocationContexts.Add(new CommandNewFolderContext(
				FolderPane.NewFolderMenuItem,
				MenuItemEvents.Click, Controller));

			// DeleteFolders is bound to the File folder submenu and the folder pane's context
			// menu.
			CommandManager.Commands.Add(new CommandDeleteFolders(OrganizerCommands.DeleteFolders, Controller));
			GetCommand(OrganizerCommands.DeleteFolders).InvocationContexts.Add(new CommandDeleteFoldersContext(
				m_fileFolderDeleteMenuItem,
				MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.DeleteFolders).InvocationContexts.Add(new CommandDeleteFoldersContext(
				FolderPane.DeleteFolderMenuItem,
				MenuItemEvents.Click, Controller));

			// Folder renaming uses the same begin and end pair as documents. End fires on the
			// folder pane's DocumentContainerRenamed event.
			CommandManager.Commands.Add(new CommandBeginRenameFolder(OrganizerCommands.BeginRenameFolder, Controller));
			GetCommand(OrganizerCommands.BeginRenameFolder).InvocationContexts.Add(
				new CommandBeginRenameFolderContext(m_fileFolderRenameMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.BeginRenameFolder).InvocationContexts.Add(
				new CommandBeginRenameFolderContext(FolderPane.RenameFolderMenuItem, MenuItemEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandEndRenameFolder(OrganizerCommands.EndRenameFolder, Controller));
			GetCommand(OrganizerCommands.EndRenameFolder).InvocationContexts.Add(new CommandEndRenameFolderContext(
				FolderPane, FolderPaneEvents.DocumentContainerRenamed, Controller));

			// Group view is reachable from the Actions menu, the toolbar Group button and the
			// navigation pane's Group item.
			CommandManager.Commands.Add(new CommandShowDocumentGroupingView(OrganizerCommands.ShowDocumentGroupingView, Controller));
			GetCommand(OrganizerCommands.ShowDocumentGroupingView).InvocationContexts.Add(
				new CommandShowDocumentGroupingViewContext(m_actionsGroupMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.ShowDocumentGroupingView).InvocationContexts.Add(
				new CommandShowDocumentGroupingViewContext(MainToolBar.GroupButton, ToolBarButtonEvents.Click, Controller));
			GetCommand(OrganizerCommands.ShowDocumentGroupingView).InvocationContexts.Add(
				new CommandShowDocumentGroupingViewContext(
				NavigationPane.GroupFilesMenuItem, MenuItemEvents.Click, Controller));

            // GroupSilently is bound to the same Group menu item, toolbar button and context menu
            // item as ShowDocumentGroupingView. One click therefore fires both commands.
            CommandManager.Commands.Add(new CommandGroupSilently(OrganizerCommands.GroupSilently, Controller));
            GetCommand(OrganizerCommands.GroupSilently).InvocationContexts.Add(
                new CommandGroupSilentlyContext(m_actionsGroupMenuItem, MenuItemEvents.Click, Controller));
            GetCommand(OrganizerCommands.GroupSilently).InvocationContexts.Add(
                new CommandGroupSilentlyContext(MainToolBar.GroupButton, ToolBarButtonEvents.Click, Controller));
            GetCommand(OrganizerCommands.GroupSilently).InvocationContexts.Add(
                new CommandGroupSilentlyContext(NavigationPane.GroupFilesMenuItem, MenuItemEvents.Click, Controller));

            // Ungroup has the same three kinds of site as grouping.
            CommandManager.Commands.Add(new CommandUngroup(OrganizerCommands.Ungroup, Controller));
			GetCommand(OrganizerCommands.Ungroup).InvocationContexts.Add(
				new CommandUngroupContext(m_actionsUngroupMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.Ungroup).InvocationContexts.Add(
				new CommandUngroupContext(MainToolBar.UngroupButton, ToolBarButtonEvents.Click, Controller));
			GetCommand(OrganizerCommands.Ungroup).InvocationContexts.Add(
				new CommandUngroupContext(
				NavigationPane.UngroupFileMenuItem, MenuItemEvents.Click, Controller));
			// RemovePage comes from the editor's registry but gets the organizer controller in its
			// context.
			GetCommand(DocumentEditorCommands.RemovePage).InvocationContexts.Add(
				new DefaultCommandContext(m_editRemovePageMenuItem, MenuItemEvents.Click, Controller));

			// SaveAs receives the document editor's controller in its context, unlike most
			// organizer commands.
			CommandManager.Commands.Add(new CommandSaveAs(OrganizerCommands.SaveAs, Controller));
			GetCommand(OrganizerCommands.SaveAs).InvocationContexts.Add(
				new CommandSaveAsContext(m_fileSaveAsMenuItem, MenuItemEvents.Click, DocumentEditor.Controller,
				ContextualHelpPanel));

			// UnselectFolder is registered before SelectFolder, and both listen to
			// DocumentContainerSelected. Keep this order if contexts fire in registration order.
			CommandManager.Commands.Add(new CommandUnselectFolder(OrganizerCommands.UnselectFolder, Controller));
			GetCommand(OrganizerCommands.UnselectFolder).InvocationContexts.Add(
				new CommandUnselectFolderContext(FolderPane, FolderPaneEvents.DocumentContainerSelected, Controller));

			CommandManager.Commands.Add(new CommandSelectFolder(OrganizerCommands.SelectFolder, Controller));
			GetCommand(OrganizerCommands.SelectFolder).InvocationContexts.Add(
				new CommandSelectFolderContext(FolderPane, FolderPaneEvents.DocumentContainerSelected, Controller));

			// UnselectDocument is added before SelectDocumentForDisplay on the same
			// DocumentSelected event, for the same ordering reason.
			CommandManager.Commands.Add(new CommandUnselectDocument(OrganizerCommands.UnselectDocument, Controller));
			GetCommand(OrganizerCommands.UnselectDocument).InvocationContexts.Add(
				new CommandUnselectDocumentContext(NavigationPane, NavigationPaneEvents.DocumentSelected, Controller));

			CommandManager.Commands.Add(new CommandSelectDocumentForDisplay(OrganizerCommands.SelectDocumentForDisplay,
				Controller));
			GetCommand(OrganizerCommands.SelectDocumentForDisplay).InvocationContexts.Add(
				new CommandSelectDocumentForDisplayContext(NavigationPane, NavigationPaneEvents.DocumentSelected,
				Controller));

			// The editor's next and previous document buttons are plain controls, so they bind
			// through ControlEvents.Click. InitializeUI makes them visible.
			CommandManager.Commands.Add(new CommandNextDocument(OrganizerCommands.NextDocument, Controller));
			GetCommand(OrganizerCommands.NextDocument).InvocationContexts.Add(new CommandNextDocumentContext(
				DocumentEditor.NextDocumentButton, ControlEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandPreviousDocument(OrganizerCommands.PreviousDocument, Controller));
			GetCommand(OrganizerCommands.PreviousDocument).InvocationContexts.Add(new CommandPreviousDocumentContext(
				DocumentEditor.PreviousDocumentButton, ControlEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandSelectDocumentForEdition(OrganizerCommands.SelectDocumentForEdition,
				Controller));
			// SelectDocumentForEdition, SelectFormForEdition and LaunchEditor share the Edit
			// button and the Edit menu items. A single click invokes all three.
			GetCommand(OrganizerCommands.SelectDocumentForEdition).InvocationContexts.Add(
				new CommandSelectDocumentForEditionContext(NavigationPane, NavigationPaneEvents.DocumentSelectedForEdition,
					Controller));
			GetCommand(OrganizerCommands.SelectDocumentForEdition).InvocationContexts.Add(
				new CommandSelectDocumentForEditionContext(MainToolBar.EditButton, ToolBarButtonEvents.Click, Controller));
			GetCommand(OrganizerCommands.SelectDocumentForEdition).InvocationContexts.Add(
				new CommandSelectDocumentForEditionContext(m_fileEditMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.SelectDocumentForEdition).InvocationContexts.Add(
				new CommandSelectDocumentForEditionContext(NavigationPane.EditFileMenuItem, MenuItemEvents.Click,
				Controller));
			// Double-clicking the editor fires only SelectDocumentForEdition. SelectFormForEdition
			// and LaunchEditor have no double-click context.
			GetCommand(OrganizerCommands.SelectDocumentForEdition).InvocationContexts.Add(
				new CommandSelectDocumentForEditionContext(DocumentEditor, ControlEvents.DoubleClick, Controller));

			CommandManager.Commands.Add(new CommandSelectFormForEdition(OrganizerCommands.SelectFormForEdition,
				Controller));
			// SelectFormForEdition also listens to DocumentSelectedForEdition, as
			// SelectDocumentForEdition does.
			GetCommand(OrganizerCommands.SelectFormForEdition).InvocationContexts.Add(
				new CommandSelectFormForEditionContext(NavigationPane, NavigationPaneEvents.DocumentSelectedForEdition,
				Controller));
			GetCommand(OrganizerCommands.SelectFormForEdition).InvocationContexts.Add(
				new CommandSelectFormForEditionContext(MainToolBar.EditButton, ToolBarButtonEvents.Click, Controller));
			GetCommand(OrganizerCommands.SelectFormForEdition).InvocationContexts.Add(
				new CommandSelectFormForEditionContext(m_fileEditMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.SelectFormForEdition).InvocationContexts.Add(
				new CommandSelectFormForEditionContext(NavigationPane.EditFileMenuItem, MenuItemEvents.Click,
				Controller));

			// LaunchEditor has no DocumentSelectedForEdition context, so that pane event reaches
			// only the two select commands.
			CommandManager.Commands.Add(new CommandLaunchEditor(OrganizerCommands.LaunchEditor, Controller));
			GetCommand(OrganizerCommands.LaunchEditor).InvocationContexts.Add(
				new CommandLaunchEditorContext(MainToolBar.EditButton, ToolBarButtonEvents.Click, Controller));
			GetCommand(OrganizerCommands.LaunchEditor).InvocationContexts.Add(
				new CommandLaunchEditorContext(m_fileEditMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.LaunchEditor).InvocationContexts.Add(
				new CommandLaunchEditorContext(NavigationPane.EditFileMenuItem, MenuItemEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandSearch(OrganizerCommands.Search, Controller));
			// This overload registers the button and event directly, without a context object
			// carrying the controller.
			GetCommand(OrganizerCommands.Search).InvocationContexts.Add(MainToolBar.SearchButton, ToolBarButtonEvents.Click);
			// The File menu's Search item uses a context that carries the controller, unlike the
			// toolbar button's registration above.
			GetCommand(OrganizerCommands.Search).InvocationContexts.Add(new DefaultCommandContext(m_fileSearchMenuItem,
				MenuItemEvents.Click, Controller));

			// SearchInFolder has one site, the folder pane's context menu.
			CommandManager.Commands.Add(new CommandSearchInFolder(OrganizerCommands.SearchInFolder, Controller));
			GetCommand(OrganizerCommands.SearchInFolder).InvocationContexts.Add(new CommandSearchInFolderContext(
				FolderPane.SearchMenuItem,
				MenuItemEvents.Click, Controller));

			// DocumentProperties gets the document editor's controller from all three of its
			// sites.
			GetCommand(DocumentEditorCommands.DocumentProperties).InvocationContexts.Add(
				new CommandPropertiesContext(m_filePropertiesMenuItem, MenuItemEvents.Click,
					DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(DocumentEditorCommands.DocumentProperties).InvocationContexts.Add
				(new CommandPropertiesContext(MainToolBar.PropertiesButton, ToolBarButtonEvents.Click,
					DocumentEditor.Controller, ContextualHelpPanel));

			GetCommand(DocumentEditorCommands.DocumentProperties).InvocationContexts.Add
				(new CommandPropertiesContext(NavigationPane.PropertiesMenuItem,
					MenuItemEvents.Click, DocumentEditor.Controller, ContextualHelpPanel));

			// AddKeywords uses CommandActiveDocumentContext at all three of its sites.
			GetCommand(DocumentEditorCommands.AddKeywords).InvocationContexts.Add(
				new CommandActiveDocumentContext(m_actionsAddKeywordsMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(DocumentEditorCommands.AddKeywords).InvocationContexts.Add(
				new CommandActiveDocumentContext(MainToolBar.AddKeywordsButton, ToolBarButtonEvents.Click, Controller));
			GetCommand(DocumentEditorCommands.AddKeywords).InvocationContexts.Add(
				new CommandActiveDocumentContext(NavigationPane.AddKeywordsMenuItem, MenuItemEvents.Click, Controller));

			// EditIoLexicon has one site, the Actions menu item.
			CommandManager.Commands.Add(new CommandEditIoLexicon(OrganizerCommands.EditIoLexicon, Controller));
			GetCommand(OrganizerCommands.EditIoLexicon).InvocationContexts.Add(new DefaultCommandContext(
				m_actionsEditIo2DictionaryMenuItem, MenuItemEvents.Click, Controller));

			// Print is reachable from the File menu, the toolbar and the navigation pane's context
			// menu.
			CommandManager.Commands.Add(new CommandPrint(OrganizerCommands.Print, Controller));
			GetCommand(OrganizerCommands.Print).InvocationContexts.Add(new CommandPrintingContext(m_filePrintMenuItem,
				MenuItemEvents.Click, Controller));
			GetCommand(OrganizerCommands.Print).InvocationContexts.Add(new CommandPrintingContext(
				MainToolBar.PrintButton,
				ToolBarButtonEvents.Click, Controller));
			GetCommand(OrganizerCommands.Print).InvocationContexts.Add(new CommandPrintingContext(
				NavigationPane.
				PrintFileMenuItem, MenuItemEvents.Click, Controller));

			// Page Setup reuses the printing context type. Print preview has a context type of its
			// own.
			CommandManager.Commands.Add(new CommandPrintSetup(OrganizerCommands.PrintSetup, Controller));
			GetCommand(OrganizerCommands.PrintSetup).InvocationContexts.Add(new CommandPrintingContext(
				m_filePageSetupMenuItem,
				MenuItemEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandPrintPreview(OrganizerCommands.PrintPreview, Controller));
			GetCommand(OrganizerCommands.PrintPreview).InvocationContexts.Add(
				new CommandPrintingPreviewContext(m_filePrintPreviewMenuItem, MenuItemEvents.Click, Controller));

			// Options, pen settings, About, Help and the info item each have exactly one menu
			// site.
			CommandManager.Commands.Add(new CommandOptions(OrganizerCommands.Options, Controller));
			GetCommand(OrganizerCommands.Options).InvocationContexts.Add(new DefaultCommandContext(
				m_toolsOptionsMenuItem,
				MenuItemEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandPenSettings(OrganizerCommands.PenSettings, Controller));
			GetCommand(OrganizerCommands.PenSettings).InvocationContexts.Add(new DefaultCommandContext(
				m_toolsControlPanelMenuItem, MenuItemEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandAbout(OrganizerCommands.About, Controller));
			GetCommand(OrganizerCommands.About).InvocationContexts.Add(new DefaultCommandContext(m_helpAboutMenuItem,
				MenuItemEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandHelp(OrganizerCommands.Help, Controller));
			GetCommand(OrganizerCommands.Help).InvocationContexts.Add(new DefaultCommandContext(m_helpHelpMenuItem,
				MenuItemEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandInfoPaper(OrganizerCommands.InfoPaper, Controller));
			GetCommand(OrganizerCommands.InfoPaper).InvocationContexts.Add(
				new DefaultCommandContext(m_helpPaperInkAndMoreMenuItem, MenuItemEvents.Click, Controller));

			// Dragging starts from the navigation pane. The overload takes the pane and event
			// directly, with no context object.
			CommandManager.Commands.Add(new CommandDragDocuments(OrganizerCommands.DragDocuments, Controller));
			GetCommand(OrganizerCommands.DragDocuments).InvocationContexts.Add(NavigationPane,
				DragDropEvents.Drag);

			// Two commands share the folder pane's Drop event, one for documents and one for
			// pages. The shown code gives no order between them, and the same holds for the
			// navigation pane below.
			CommandManager.Commands.Add(
				new CommandDropDocumentsOnFolderPane(OrganizerCommands.DropDocumentsOnFolderPane, Controller));
			GetCommand(OrganizerCommands.DropDocumentsOnFolderPane).InvocationContexts.Add(
				new CommandDropDocumentsOnFolderPaneContext(FolderPane, DragDropEvents.Drop, Controller));

			CommandManager.Commands.Add(
				new CommandDropDocumentsOnNavigationPane(OrganizerCommands.DropDocumentsOnNavigationPane, Controller));
			GetCommand(OrganizerCommands.DropDocumentsOnNavigationPane).InvocationContexts.Add(
				new CommandDropDocumentsOnNavigationPaneContext(NavigationPane, DragDropEvents.Drop, Controller));

			CommandManager.Commands.Add(
				new CommandDropPagesOnFolderPane(OrganizerCommands.DropPagesOnFolderPane, Controller));
			GetCommand(OrganizerCommands.DropPagesOnFolderPane).InvocationContexts.Add(
				new CommandDropPagesOnFolderPaneContext(FolderPane, DragDropEvents.Drop, Controller));

			CommandManager.Commands.Add(
				new CommandDropPagesOnNavigationPane(OrganizerCommands.DropPagesOnNavigationPane, Controller));
			GetCommand(OrganizerCommands.DropPagesOnNavigationPane).InvocationContexts.Add(
				new CommandDropPagesOnNavigationPaneContext(NavigationPane, DragDropEvents.Drop, Controller));

			// Refreshes command states each time the form is activated.
			CommandManager.Commands.Add(new CommandRefreshUserInterface(OrganizerCommands.RefreshUserInterface));
			// This is the only command built without the controller. It fires on each activation
			// of the form.
			GetCommand(OrganizerCommands.RefreshUserInterface).InvocationContexts.Add(this, FormEvents.Activated);

			// Exit, Closing and Closed are three separate commands. Only Exit has a menu site,
			// while the other two follow the form's own events.
			CommandManager.Commands.Add(new CommandExit(OrganizerCommands.Exit, Controller));
			GetCommand(OrganizerCommands.Exit).InvocationContexts.Add(
				new DefaultCommandContext(m_fileExitMenuItem, MenuItemEvents.Click, Controller));

			CommandManager.Commands.Add(new CommandClosing(OrganizerCommands.Closing, Controller));
			GetCommand(OrganizerCommands.Closing).InvocationContexts.Add(
				new DefaultCommandContext(this, FormEvents.Closing, Controller));

			CommandManager.Commands.Add(new CommandClosed(OrganizerCommands.Closed, Controller));
			GetCommand(OrganizerCommands.Closed).InvocationContexts.Add(
				new DefaultCommandContext(this, FormEvents.Closed, Controller));

			CommandManager.Commands.Add(new CommandSessionEnded(OrganizerCommands.SessionEnded, Controller));
			// SystemControl.Instance is the source of session-end and user-preference events. The
			// view itself never sees them.
			GetCommand(OrganizerCommands.SessionEnded).InvocationContexts.Add(
				new DefaultCommandContext(SystemControl.Instance, SystemEvents.SessionEnded, Controller));

			// This context, unlike the session-end one above, receives no controller.
			CommandManager.Commands.Add(new CommandChangeLocalUserPreference(OrganizerCommands.ChangeLocalUserPreference,
				Controller));
			GetCommand(OrganizerCommands.ChangeLocalUserPreference).InvocationContexts.Add(
				new CommandChangeLocalUserPreferenceContext(SystemControl.Instance,
				SystemEvents.UserPreferenceChanged));

			// IoTags has one site, a main toolbar button.
			CommandManager.Commands.Add(new CommandIoTags(OrganizerCommands.IoTags, Controller));
			GetCommand(OrganizerCommands.IoTags).InvocationContexts.Add(
				new CommandIoTagsContext(MainToolBar.IoTagsButton, ToolBarButtonEvents.Click, Controller));
			// Refresh UI now that commands and menus are initialized.
			CommandManager.RefreshUserInterface();
		}

		#region AbstractView members

		/// <summary>
		/// Read-only. It returns the controller given to the constructor.
		/// </summary>
		public OrganizerController Controller
		{
			get { return m_controller; }
		}

		/// <summary>
		/// Suspends updates in both panes. Each call must be paired with EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			// Folder pane updates are suspended after the navigation pane's, and EndUpdate resumes
			// them in the same order.
			NavigationPane.BeginUpdate();
			FolderPane.BeginUpdate();
		}

		public void EndUpdate()
		{
			NavigationPane.EndUpdate();
			FolderPane.EndUpdate();
		}

		/// <summary>
		/// Delegates to the shared CommandManager. Initialize and InitializeCommands use the same
		/// call.
		/// </summary>
		public void RefreshUserInterface()
		{
			CommandManager.RefreshUserInterface();
		}

		#endregion

		/// <summary>
		/// Returns the designer's MainMenu, the same object the form shows as its Menu.
		/// </summary>
		public Menu MainMenu
		{
			get { return m_mainMenu; }
		}

		#region IApplicationView Members

		/// <summary>
		/// Each top menu is returned as Menu, so callers can reach its MenuItems collection. The
		/// separator helpers below insert into these collections.
		/// </summary>
		public Menu FileMenu
		{
			get { return m_fileMenuItem; }
		}

		public Menu EditMenu
		{
			get { return m_editMenuItem; }
		}

		public Menu ViewMenu
		{
			get { return m_viewMenuItem; }
		}

		public Menu FormatMenu
		{
			get { return m_formatMenuItem; }
		}

		public Menu ActionsMenu
		{
			get { return m_actionMenuItem; }
		}

		public Menu ToolsMenu
		{
			get { return m_toolsMenuItem; }
		}

		public Menu HelpMenu
		{
			get { return m_helpMenuItem; }
		}

		/// <summary>
		/// Must run after every OnPluginMenuItemAdded call. Otherwise a File, Actions or Help flag
		/// that is set later never gets its separator.
		/// </summary>
		public void OnPluginsHooked(object sender, EventArgs e)
		{
			AddedMenuInFile();
			AddedMenuInActions();
			AddedMenuInHelp();
		}

		/// <summary>
		/// Records or inserts separators for plug-in menu items. The top menu name is matched
		/// exactly and is case-sensitive. Any name not listed is ignored.
		/// </summary>
		public void OnPluginMenuItemAdded(object sender, PluginMenuItemAddedEventArgs e)
		{
			// Determine which top menu has been modified
			String[] pathElements = e.Path.Split('/');
			// The plug-in path is split on '/' and the second-to-last element names the top menu.
			// A path such as "Main/File/Item" selects "File". A path with no '/' gives an index of
			// -1 and throws.
			String selectedTopMenu = pathElements[pathElements.Length - 2];

			// The matched names equal the Site names given in InitializeUI.
			switch (selectedTopMenu)
			{
				case "File":
					AddingMenuInFile();
					break;
				case "Edit":
					AddingMenuInEdit();
					break;
				case "View":
					AddingMenuInView();
					break;
				case "Format":
					AddingMenuInFormat();
					break;
				case "Actions":
					AddingMenuInActions();
					break;
				case "Tools":
					AddingMenuInTools();
					break;
				case "Help":
					AddingMenuInHelp();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Only records that a plug-in targeted File. The separator is inserted later, in
		/// AddedMenuInFile.
		/// </summary>
		private void AddingMenuInFile()
		{
			m_isMenuAddedInMenuFile = true;
		}

		/// <summary>
		/// Runs once plug-ins are hooked. It adds a separator one slot above the last File item, so
		/// the plug-in items stay apart from that last entry. It does nothing if no plug-in
		/// targeted File. The flag is never reset, so a second hook would add a second separator.
		/// </summary>
		private void AddedMenuInFile()
		{
			if (!m_isMenuAddedInMenuFile)
				return;
			MenuItem t_separator = new MenuItem("-");
			// For a menu of n items, the separator becomes item n-1 and the former last item moves
			// to n. With only the twenty designer items, it lands at 19, just above Exit.
			FileMenu.MenuItems.Add(FileMenu.MenuItems.Count-1, t_separator);
		}

		/// <summary>
		/// Edit, View, Format and Tools add their separator immediately, on the first plug-in item
		/// only. The flag stops a duplicate separator from being added by later items. File,
		/// Actions and Help instead wait for OnPluginsHooked.
		/// </summary>
		private void AddingMenuInEdit()
		{
			if (m_isMenuAddedInMenuEdit)
				return;
			MenuItem t_separator = new MenuItem("-");
			// Inserted when the first Edit item is reported. With the nine designer items it lands
			// at 8, just above the selection tools submenu.
			EditMenu.MenuItems.Add(EditMenu.MenuItems.Count - 1, t_separator);
			m_isMenuAddedInMenuEdit = true;
		}

		private void AddingMenuInView()
		{
			if (m_isMenuAddedInMenuView)
				return;
			MenuItem t_separator = new MenuItem("-");
			// With the ten designer View items it lands at 9, just above the status bar item.
			ViewMenu.MenuItems.Add(ViewMenu.MenuItems.Count - 1, t_separator);
			m_isMenuAddedInMenuView = true;
		}

		private void AddingMenuInFormat()
		{
			if (m_isMenuAddedInMenuFormat)
				return;
			MenuItem t_separator = new MenuItem("-");
			// Format has one designer item. With only that item, Count - 1 is 0, so the separator
			// goes at the top, above Rotate.
			FormatMenu.MenuItems.Add(FormatMenu.MenuItems.Count - 1, t_separator);
			m_isMenuAddedInMenuFormat = true;
		}

		/// <summary>
		/// Only records the request. AddedMenuInActions does the insertion after all plug-ins are
		/// hooked.
		/// </summary>
		private void AddingMenuInActions()
		{
			m_isMenuAddedInMenuActions = true;
		}

		/// <summary>
		/// Inserts the separator two slots from the end of Actions, above the last two items. With
		/// the five designer items in place, it lands at index 3, just before the keywords item.
		/// </summary>
		private void AddedMenuInActions()
		{
			if (!m_isMenuAddedInMenuActions)
				return;
			MenuItem t_separator = new MenuItem("-");
			// Count - 2 keeps the last two items below the separator, unlike the other menus,
			// which keep one.
			ActionsMenu.MenuItems.Add(ActionsMenu.MenuItems.Count - 2, t_separator);
		}

		private void AddingMenuInTools()
		{
			if (m_isMenuAddedInMenuTools)
				return;
			MenuItem t_separator = new MenuItem("-");
			// With the five designer Tools items it lands at 4, above the last item and just after
			// m_toolsSeparatorMenuItem.
			ToolsMenu.MenuItems.Add(ToolsMenu.MenuItems.Count - 1, t_separator);
			m_isMenuAddedInMenuTools = true;
		}

		/// <summary>
		/// Only records the request. AddedMenuInHelp does the insertion after all plug-ins are
		/// hooked.
		/// </summary>
		private void AddingMenuInHelp()
		{
			m_isMenuAddedInMenuHelp = true;
		}

		/// <summary>
		/// Adds the Help separator one slot above the last item, using the same deferred rule as
		/// File and Actions.
		/// </summary>
		private void AddedMenuInHelp()
		{
			if (!m_isMenuAddedInMenuHelp)
				return;
			MenuItem t_separator = new MenuItem("-");
			// With the five designer Help items it lands at 4, just above About.
			HelpMenu.MenuItems.Add(HelpMenu.MenuItems.Count - 1, t_separator);
		}

		/// <summary>
		/// Commands reach toolbar buttons through this interface, for example DeleteButton and
		/// EditButton.
		/// </summary>
		public IMainToolBar MainToolBar
		{
			get { return m_mainToolBar; }
		}

		/// <summary>
		/// A direct pass-through to the status bar's Visible property, with no extra state kept
		/// here.
		/// </summary>
		public bool StatusBarVisible
		{
			get { return m_statusBar.Visible; }
			set { m_statusBar.Visible = value; }
		}

		/// <summary>
		/// The same panel instance passed to the panes, the editor and the help-aware command
		/// contexts.
		/// </summary>
		public StatusBarPanel ContextualHelpPanel
		{
			get { return m_contextualHelpStatusBarPanel; }
		}

		/// <summary>
		/// The folder, navigation, editor and toolbar getters return the designer controls typed as
		/// interfaces. The command wiring goes through these interfaces.
		/// </summary>
		public IFolderPane FolderPane
		{
			get { return m_folderPane; }
		}

		public INavigationPane NavigationPane
		{
			get { return m_navigationPane; }
		}

		public Calbelia.Pen.DocumentEditor.IDocumentEditorView DocumentEditor
		{
			get { return m_documentEditorView; }
		}

		public ISelectionToolBar SelectionToolBar
		{
			get { return m_selectionToolBar; }
		}

		#endregion

		#region IOrganizerView Members

		/// <summary>
		/// Returns the form's caption as set, after any rewriting done by the setter.
		/// </summary>
		public string Title
		{
			get { return Text; }

			// Stored titles pass through MakeNiceDirectoryName, so reading Title back may not
			// equal the value assigned.
			set { Text = PathServices.MakeNiceDirectoryName(value); }
		}


		/// <summary>
		/// The value is stored by the folder pane, not by this view.
		/// </summary>
		public bool ViewAllFolders
		{
			get { return FolderPane.ViewAllFolders; }
			set
			{
				FolderPane.ViewAllFolders = value;
				// Setting the mode also retitles the folder pane from the "AllFolders" or
				// "MainFolders" resource string.
				FolderPane.Title = Resources.Manager.GetString(value ? "AllFolders" : "MainFolders");
			}
		}

		/// <summary>
		/// Reads true only for TwoPages. Every other style, such as FitToWindow, reads false.
		/// </summary>
		public bool TwoPagePreview
		{
			get {
				return (DocumentEditor.PreviewStyle ==
					Calbelia.Pen.DocumentEditor.DocumentEditorView.PreviewStyleType.TwoPages);
			}
			set
			{
				// Turning two-page preview off always falls back to FitToWindow, never to the
				// previous style.
				DocumentEditor.PreviewStyle = value ?
					Calbelia.Pen.DocumentEditor.DocumentEditorView.PreviewStyleType.TwoPages :
					Calbelia.Pen.DocumentEditor.DocumentEditorView.PreviewStyleType.FitToWindow;
			}
		}

		private IRepository m_repository;

		public IRepository Repository
		{
			set { m_repository = value; }
		}

		/// <summary>
		/// Backs ActiveDocument. It is set only through that property.
		/// </summary>
		private IDocument m_activeDocument;

		public IDocument ActiveDocument
		{
			get { return m_activeDocument; }
			// A null value clears the active document but leaves the navigation pane's selection
			// unchanged.
			set
			{
				// Stored even when null, so the getter returns null afterwards.
				m_activeDocument = value;
				if (m_activeDocument == null)
					return;

				// Replaces the whole navigation pane selection with a one-element array holding
				// the active document.
				NavigationPane.SelectedDocuments = new IDocument[] { m_activeDocument };
			}
		}

		/// <summary>
		/// Read from the navigation pane each time, with no copy kept in this view.
		/// </summary>
		public IDocument[] SelectedDocuments
		{
			get { return NavigationPane.SelectedDocuments; }
		}

		/// <summary>
		/// Adding and removing go straight to the navigation pane, which owns the document list.
		/// </summary>
		public void AddDocument(IDocument document)
		{
			NavigationPane.AddDocument(document);
		}

		public void RemoveDocument(IDocument document)
		{
			NavigationPane.RemoveDocument(document);
		}

		/// <summary>
		/// Clears the current document container. Useful when Organizer has to be cleared.
		/// Note that it is done here and not in the controller because the controller
		/// should not have access to INavigationPane.
		/// </summary>
		public void ClearCurrentDocumentContainer()
		{
			NavigationPane.ClearCurrentDocumentContainer();
		}
		#endregion

		#region AbstractView members

		/// <summary>
		/// Order matters here. The UI sites and contextual-help panels must exist before the
		/// controller starts. Editor commands are registered before this view's commands, because
		/// InitializeCommands looks up DocumentEditorCommands entries with GetCommand. Plug-ins
		/// come after the built-in commands and menus are in place.
		/// </summary>
		protected void Initialize()
		{
			// Each phase sets the splash text before it runs, so the splash shows the phase in
			// progress.
			Controller.SplashController.Text = Resources.SplashStringInitializingUi;
			InitializeUI();

			Controller.SplashController.Text = Resources.SplashStringStartingController;
			// Starts after InitializeUI, so the contextual help panels and the device arrival
			// subscription already exist.
			Controller.Start();

			Controller.SplashController.Text = Resources.SplashStringInitializingCommands;
			// Must run before InitializeCommands. That method adds invocation contexts to commands
			// such as ShowHideFilmStrip, TwoPage and RescalePage, which the editor registers here.
			DocumentEditor.InitializeCommands();
			InitializeCommands();

			Controller.SplashController.Text = Resources.SplashStringInitializingPlugins;
			// Plug-ins initialize after the built-in commands. The synchronizer and device clients
			// start only after plug-ins are ready.
			Controller.InitializePlugIns();
			Controller.UpdateExportApplications();
			Controller.SynchronizerClient.Start();
			// Starting the device client can raise EngineArrival, which OnDeviceArrival handles.
			Controller.DeviceEngineClient.Start();

			MainToolBar.UpdateSize();

			// Closes the splash once every phase above has finished.
			Controller.FinalizeSplashScreen();

			// Called last, so the initial enable and disable state of commands reflects the fully
			// initialized controller and plug-ins.
			Controller.SelectionChanged();
		}

		/// <summary>
		/// Each menu and toolbar gets a named Site. The names "File", "Edit" and the others match
		/// the strings OnPluginMenuItemAdded switches on. Renaming one side breaks separator
		/// placement for plug-in items.
		/// </summary>
		protected void InitializeUI()
		{
			// Assign site for Menus/ToolBars. This is WinForms specific and used for CommandUI events
			Site = new ComponentInfo("MainForm", this);

			// The main menu and the seven top menus each get a site named after them.
			MainMenu.Site = new ComponentInfo("MainMenu", MainMenu);
			m_fileMenuItem.Site = new ComponentInfo("File", m_fileMenuItem);
			m_editMenuItem.Site = new ComponentInfo("Edit", m_editMenuItem);
			m_viewMenuItem.Site = new ComponentInfo("View", m_viewMenuItem);
			m_formatMenuItem.Site = new ComponentInfo("Format", m_formatMenuItem);
			m_actionMenuItem.Site = new ComponentInfo("Actions", m_actionMenuItem);
			m_toolsMenuItem.Site = new ComponentInfo("Tools", m_toolsMenuItem);
			m_helpMenuItem.Site = new ComponentInfo("Help", m_helpMenuItem);

			m_toolsOptionsMenuItem.Site = new ComponentInfo("Options", m_toolsOptionsMenuItem);
			// The toolbar's site goes on its ParentToolBar, the control MainToolBar exposes for
			// that purpose.
			MainToolBar.ParentToolBar.Site = new ComponentInfo("MainToolBar", MainToolBar.ParentToolBar);
			NavigationPane.ContextualMenu.Site = new ComponentInfo("NavigationPaneContextMenu", NavigationPane.ContextualMenu);
			// The editor's three context menus are sited by name so command UI events can find
			// them.
			DocumentEditor.FilmStripContextMenu.Site = new ComponentInfo("DocumentEditorFilmStripContextMenu",
				DocumentEditor.FilmStripContextMenu);
			DocumentEditor.PageContextMenu.Site = new ComponentInfo("DocumentEditorPageContextMenu",
				DocumentEditor.PageContextMenu);
			DocumentEditor.PreviewContextMenu.Site = new ComponentInfo("DocumentEditorPreviewContextMenu",
				DocumentEditor.PreviewContextMenu);

			// Replaces the icon the designer loaded from resources.
			Icon = Calbelia.Pen.Resources.OrganizerIcon;
			// The help panel must reach the panes and the editor before UpdateStatusBar is called.
			FolderPane.ContextualHelpPanel = ContextualHelpPanel;
			NavigationPane.ContextualHelpPanel = ContextualHelpPanel;
			// Both buttons are made visible here, and their Click events drive NextDocument and
			// PreviousDocument.
			DocumentEditor.PreviousDocumentButton.Visible = true;
			DocumentEditor.NextDocumentButton.Visible = true;
			DocumentEditor.ContextualHelpPanel = ContextualHelpPanel;
			// Runs after the editor receives the help panel, since that panel is part of the
			// status bar.
			DocumentEditor.UpdateStatusBar();

			// Subscribed before DeviceEngineClient.Start in Initialize, so an arrival raised
			// during start-up is not missed.
			Controller.DeviceEngineClient.EngineArrival += OnDeviceArrival;
		}

		#endregion

		#region Event management

		/// <summary>
		/// Releases each of the resources used by this instance.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The device engine client is stopped before disposal, and only when disposing managed
			// resources.
			if (disposing)
			{
				// Stop is called before Dispose, in that order.
				Controller.DeviceEngineClient.Stop();
				Controller.DeviceEngineClient.Dispose();
			}

			// Runs in both cases, so the base form always releases its own resources.
			base.Dispose(disposing);
		}
		#endregion

		#region WindowManager messages

		/// <summary>
		/// Overrided WndProc we handle Windows Managerment messages.
		/// </summary>
		/// <param name="message"></param>
		protected override void WndProc(ref Message message)
		{
			// Only two messages are singled out. Every message, including those two, still reaches
			// the base WndProc.
			switch (message.Msg)
			{
				// No action is taken for this message, and it is still passed to the base WndProc.
				case 0x16: // WM_ENDSESSION

					break;
				// Clears the contextual help shown while a menu item was highlighted, so stale
				// text does not linger after the menu closes.
				case (int)WindowMessage.ExitMenuLoop:
					// We reset the text of the menu contextual help.
					ContextualHelpPanel.Text = string.Empty;
					break;
			}
			// Always called after the switch, so the default window handling is kept for every
			// message.
			base.WndProc(ref message);
		}
		#endregion

		#region UI callback
		/// <summary>
		/// Initialize runs on the first Load, not in the constructor. Commands and plug-ins
		/// therefore exist only once the form has been loaded.
		/// </summary>
		private void OnOrganizerViewLoad(object sender, System.EventArgs e)
		{
			Initialize();
		}

		/// <summary>
		/// Handles the MainToolBar resize. The logo is hidden when the toolbar
		/// buttons would reach it, to leave more space for the toolbar.
		/// </summary>
		private void OnMainToolBarResize(object sender, System.EventArgs e)
		{
			// The logo stays visible only while the toolbar's right edge, counted from its X
			// position plus left padding, does not pass the logo's X. For example, a toolbar 500
			// wide at X 0 with padding 6 reaches 506. The logo shows only if it starts at 506 or
			// beyond.
			if (m_mainToolBar.TotalToolBarWidth + m_mainToolBar.Location.X +
				m_mainToolBar.DockPadding.Left <= (panelLogo.Location.X))
				panelLogo.Visible = true;
			else
				panelLogo.Visible = false;
		}

		/// <summary>
		/// Runs only for the first device arrival, because the handler unsubscribes itself at the
		/// end. The PGC import command and its menu items are therefore registered at most once. If
		/// the first engine lacks PGC support, they stay hidden for the rest of the session.
		/// </summary>
		private void OnDeviceArrival(object sender, EventArgs e)
		{
			// The engine arrives on the connection's thread; the menu and the commands belong to the window's.
			if (InvokeRequired)
			{
				// BeginInvoke posts the same sender and arguments to the window's thread and
				// returns at once. The UI work then happens on that second pass.
				BeginInvoke(new EventHandler(OnDeviceArrival), new object[] { sender, e });
				return;
			}
			// The engine reached here is the one the client holds when the handler runs on the
			// window's thread.
			if (Controller.DeviceEngineClient.Engine.HasPgcSupport)
			{
				// Both File menu entries become visible only when support is reported. Otherwise
				// they keep their resource visibility.
				menuItem3.Visible = true;
				m_menuItemFileImportPgc.Visible = true;
				// This command receives the view itself, while every other organizer command
				// receives the controller.
				CommandManager.Commands.Add(new CommandImportPgc(OrganizerCommands.ImportPgc, this));
				GetCommand(OrganizerCommands.ImportPgc).InvocationContexts.Add(
					new DefaultCommandContext(m_menuItemFileImportPgc, MenuItemEvents.Click, Controller));
			}
			// Unsubscribing keeps the command from being added to CommandManager.Commands a second
			// time when another device arrives.
			Controller.DeviceEngineClient.EngineArrival -= OnDeviceArrival;
		}

		#endregion

		#region IOrganizerView Members

		/// <summary>
		/// Explicit interface members that forward to the Form's own Show and Close. Show opens the
		/// window modelessly.
		/// </summary>
		void IOrganizerView.Show()
		{
			Show();
		}

		void IOrganizerView.Close()
		{
			Close();
		}

		/// <summary>
		/// A pass-through to Form.WindowState, with no extra state kept here.
		/// </summary>
		FormWindowState IOrganizerView.WindowState
		{
			get { return WindowState; }
			set { WindowState = value; }
		}

		/// <summary>
		/// Assigning a new size raises SizeChanged. That event is bound to PersistWindowState, so
		/// setting the size this way also triggers a save.
		/// </summary>
		Size IOrganizerView.Size
		{
			get { return Size; }
			set { Size = value; }
		}

		/// <summary>
		/// Assigning a new location raises LocationChanged, which likewise fires
		/// PersistWindowState.
		/// </summary>
		Point IOrganizerView.Location
		{
			get { return Location; }
			set { Location = value; }
		}


		#endregion
	}
}
