/*
 * Shows a handwritten ink document beside an editable text box that holds its conversion result,
 * and routes menu, toolbar, context-menu, text-box, form and system events to
 * TextConverterController through the shared command manager. The constructor builds the designer
 * controls, then InitializeUI turns the embedded document editor into a viewer with its own
 * selection toolbar and gives key components Site names. Command wiring waits until the form's
 * Load event. There, Initialize first sets up the document editor's commands, then registers this
 * form's commands and their invocation contexts, then hooks plug-ins and refreshes the UI. As
 * plug-ins add menu items, per-menu flags make sure each menu gets only one separator. The File
 * and Help separators are held back until OnPluginsHooked runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using ScrollingToolBarStyle = Calbelia.UI.Extensions.ScrollingToolBarStyle;
using Calbelia.UI.ContextualHelp;
using Calbelia.UI.Extensions;
using Calbelia.UI.Renderer.Composite;

using Calbelia.Pen;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Ink.IoTags;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Runtime.Remoting;
using Calbelia.Win32.Constants;


namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class TextConverterView : IoDialog, ITextConverterView
	{
		#region Members

		/// <summary>
		/// The value is in milliseconds, because it is assigned to Timer.Interval. The constructor
		/// uses it as the only setting of m_workingSetUpdateTimer.
		/// </summary>
		private const int WorkingSetUpdatePeriod = 1000;

		/// <summary>
		/// Installed as the form's Menu. Its six top-level items sit at indices 0 to 5: File, Edit,
		/// View, Actions, Tools, Help.
		/// </summary>
		private MainMenu m_mainMenu;
		private MenuItem m_fileMenuItem;
		private MenuItem m_fileSaveAsMenuItem;
		/// <summary>
		/// Sits at index 3 of the File menu, between Save As and Exit. Its text and visibility come
		/// from the resources, like every designer menu item here.
		/// </summary>
		private MenuItem menuItem17;
		private MenuItem m_fileExitMenuItem;
		private MenuItem m_editMenuItem;
		private MenuItem m_editUndoMenuItem;
		private MenuItem m_editRedoMenuItem;
		private MenuItem menuItem29;
		private MenuItem m_editCopyMenuItem;
		private MenuItem m_actionMenuItem;
		private MenuItem m_helpMenuItem;
		private MenuItem m_helpPaperInkAndMoreMenuItem;
		private MenuItem menuItem40;
		private MenuItem m_helpHelpMenuItem;
		private MenuItem menuItem42;
		private MenuItem m_helpAboutMenuItem;
		private StatusBar m_statusBar;
		/// <summary>
		/// Bound in InitializeCommands to the same SaveDocument command as the toolbar Save button.
		/// Both reach the command through a CommandSaveContext.
		/// </summary>
		private MenuItem m_fileSaveMenuItem;
		private MenuItem menuItemZoom25;
		private MenuItem menuItemZoom50;
		private MenuItem menuItemZoom75;
		private MenuItem menuItemZoom100;
		private MenuItem menuItemZoom150;
		private MenuItem menuItemZoom200;
		private MenuItem menuItemZoom400;
		private MenuItem menuItemFitToWindow;
		/// <summary>
		/// Exposed as ContextualHelpPanel. The document editor, most command contexts and WndProc
		/// write into this one panel, so it is the form's single hint area.
		/// </summary>
		private StatusBarPanel m_contextualHelpStatusBarPanel;
		/// <summary>
		/// Owns the toolbar image list, which is created with this container. Dispose releases it
		/// only when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MenuItem m_fileOpenMenuItem;
		private MenuItem m_viewStatusBarMenuItem;
		private MenuItem m_toolsOptionsMenuItem;
		private MenuItem m_toolsControlPanelMenuItem;
		private ImageList m_toolBarImageList;
		/// <summary>
		/// Reached everywhere else through the DocumentEditor property, typed as
		/// IDocumentEditorView. Its Controller gets the file access client in the constructor and
		/// backs the open, save and zoom contexts.
		/// </summary>
		private Calbelia.Pen.DocumentEditor.DocumentEditorView m_documentEditorView;
		/// <summary>
		/// Exposed through the MainToolBar property. InitializeCommands binds its open, save, undo,
		/// redo, lexicon, clipboard and search buttons. Initialize calls UpdateSize on it once all
		/// commands exist.
		/// </summary>
		private MainToolBar m_toolBar;
		private PictureBox pictureBoxLogo;
		private Panel panelLogo;
		private MenuItem menuItemFitToWidth;
		private MenuItem m_viewMenuItem;
		private MenuItem m_toolsMenuItem;
		private MenuItem m_actionsSubMenuItem;
		private Panel panelInk;
		private Panel panelText;
		private Splitter splitter;
		private ContextMenu contextMenuTextEditor;
		private MenuItem menuItem10;
		/// <summary>
		/// Its TextBox raises the SelectionChanged, TextChanged and KeyDown events that drive
		/// NavigateInText, UpdateText and SelectWord. Its Title follows the active document's name.
		/// </summary>
		private TextEditor m_textEditor;
		private MenuItem m_editCutMenuItem;
		private MenuItem m_editPasteMenuItem;
		private MenuItem m_viewInkMenuItem;
		private MenuItem menuItemZoom;
		private MenuItem m_viewAutoScrollMenuItem;
		private MenuItem m_viewHighlightMenuItem;
		private MenuItem m_actionsAddAllWordsToLexicon;
		private MenuItem m_actionsConvert;
		/// <summary>
		/// Created in InitializeUI rather than by the designer. Its page, zoom, fit, auto-scroll
		/// and highlight buttons are bound as invocation contexts in InitializeCommands.
		/// </summary>
		private SelectionToolBar m_selectionToolBar;
		private Timer m_workingSetUpdateTimer;
		private MenuItem m_textEditorAddWordToLexiconMenuItem;
		private MenuItem m_textEditorCutMenuItem;
		private MenuItem m_textEditorCopyMenuItem;
		private MenuItem m_textEditorPasteMenuItem;
		private MenuItem m_textEditorSelectAllMenuItem;
		private MenuItem m_actionsEditIoLexiconMenuItem;
		private MenuItem m_actionsCopyToClipboardmenuItem;
		private MenuItem menuItem1;
		private MenuItem m_editFindMenuItem;
		private MenuItem m_editFindNextMenuItem;
		private MenuItem m_editFindPreviousMenuItem;

		/// <summary>
		/// These five flags record whether a plug-in item has been announced for each menu. Edit,
		/// View and Tools use their flag to insert at most one separator. File and Help use theirs
		/// to decide whether OnPluginsHooked adds one.
		/// </summary>
		private bool m_isMenuAddedInMenuFile = false;
		private bool m_isMenuAddedInMenuEdit = false;
		private bool m_isMenuAddedInMenuView = false;
		private bool m_isMenuAddedInMenuTools = false;
		private bool m_isMenuAddedInMenuHelp = false;

		/// <summary>
		/// Set once in the constructor after a non-null check and never reassigned, so the
		/// Controller property does not return null.
		/// </summary>
		private TextConverterController m_controller = null;
		/// <summary>
		/// Only the ActiveDocument setter changes this field. That setter also copies the
		/// document's name into the text editor title.
		/// </summary>
		private Calbelia.Pen.Ink.HandwrittenData.IDocument m_activeDocument = null;
		/// <summary>
		/// Starts true, matching the designer's Checked state on the View menu's auto-scroll item.
		/// </summary>
		private bool m_autoScroll = true;
		/// <summary>
		/// Starts true, matching the designer's Checked state on the highlight item.
		/// </summary>
		private bool m_autoHighlightWord = true;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public TextConverterView(TextConverterController controller)
		{
			// DesignByContract checks
			Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(controller);

			// initialize member from the parameters
			m_controller = controller;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// InitializeUI configures m_toolBar, m_documentEditorView, panelLogo and the menu
			// items. It must come after InitializeComponent, which creates them, and before the
			// document editor's controller is used on the next statement.
			InitializeUI();

			// the accessmanager clients must be set for the DocumentEditorController
			this.DocumentEditor.Controller.FileAccessManagerClient =
				Controller.FileAccessManagerClient;

			// The working set update timer
			this.m_workingSetUpdateTimer = new Timer();
			// The timer is created with a one-second period but is not started or hooked here.
			this.m_workingSetUpdateTimer.Interval = WorkingSetUpdatePeriod;
		}

		/// <summary>
		/// InitializeUI
		/// </summary>
		private void InitializeUI()
		{
			#region DocumentEditorView
			// Turns on double buffering, with all painting done in WM_PAINT by the control itself.
			// This reduces flicker when the form and its docked panels repaint.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer|ControlStyles.UserPaint, true);

			// Initialize toolbar look'n'feel
			this.m_toolBar.DockPadding.Left = 6;
			// These 6-pixel side margins match the padding set on the document editor and the text
			// editor, so the three areas line up horizontally.
			this.m_toolBar.DockPadding.Right = 6;
			// The toolbar is made 12 pixels taller than its buttons to match the 12-pixel top
			// padding. With a ToolBarHeight of 30 it becomes 42, and the logo panel below becomes
			// 54.
			this.m_toolBar.Height = this.m_toolBar.ToolBarHeight + 12;
			this.m_toolBar.DockPadding.Top = 12;
			this.panelLogo.Height = this.m_toolBar.ToolBarHeight + 24;

			// Add selectiontoolbar
			m_selectionToolBar = new SelectionToolBar();
			// The selection toolbar is created here because InitializeCommands later binds its
			// page, zoom, fit, auto-scroll and highlight buttons. It must exist before Load.
			this.DocumentEditor.AddToolBar(m_selectionToolBar);
			// The film strip is hidden, so pages are reached only through the selection toolbar's
			// next and previous buttons.
			this.DocumentEditor.FilmStripVisible = false;

			// Initialize display panel look'n'feel
			m_documentEditorView.DockPadding.Left = 6;
			// The designer set left, right and bottom padding to 6 but never set the top. Top is
			// forced to 0 here so the view sits directly under the toolbars.
			m_documentEditorView.DockPadding.Right = 6;
			m_documentEditorView.DockPadding.Bottom = 6;
			m_documentEditorView.DockPadding.Top = 0;
			// Replaces the designer's Void border with a rectangular frame around the ink view.
			m_documentEditorView.FrameBorderStyle = FramedControl.BorderStyleEnum.Rectangular;
			this.DocumentEditor.TimeLineVisible = false;
			// The ink view is read-only here, and its UI state is set by this form rather than
			// loaded from the user configuration.
			this.DocumentEditor.Controller.IsEditor = false;
			// Without this, the document editor would replace the state set in these lines with
			// values from the user configuration.
			this.DocumentEditor.Controller.GetUIStateFromUserConfiguration = false;
			// Only one active document is shown, so the next and previous document buttons are
			// hidden and not bound to any command.
			this.DocumentEditor.NextDocumentButton.Visible = false;
			this.DocumentEditor.PreviousDocumentButton.Visible = false;
			// The document editor shares this form's status bar panel, so its hints and the menu
			// hints appear in the same place.
			this.DocumentEditor.ContextualHelpPanel = ContextualHelpPanel;
			// Setting both the default and the current style to FitToWidth makes the ink page fill
			// the panel width at start-up. Later fit and zoom commands change only the current
			// style.
			this.DocumentEditor.DefaultPreviewStyle = DocumentEditorView.PreviewStyleType.FitToWidth;
			this.DocumentEditor.PreviewStyle = DocumentEditorView.PreviewStyleType.FitToWidth;

			// Disable context menu
			this.DocumentEditor.PreviewContextMenu = null;
			// Together with the preview menu set to null above, right-clicking the ink shows no
			// menu. The text editor keeps its own context menu.
			this.DocumentEditor.PageContextMenu = null;

			#endregion

			#region Designer InitializeTargets
			// The ComponentInfo names give each component a Site. The options item reuses the name
			// "Tools", the same as the Tools menu.
			this.Site = new Calbelia.UI.Extensions.ComponentInfo("MainForm", this);
			// Each component is wrapped with a fixed name. Code that looks components up by Site
			// name therefore finds stable identifiers rather than the designer's field names.
			this.m_mainMenu.Site = new Calbelia.UI.Extensions.ComponentInfo("MainMenu", this.m_mainMenu);
			this.m_fileMenuItem.Site = new Calbelia.UI.Extensions.ComponentInfo("File", this.m_fileMenuItem);
			this.m_editMenuItem.Site = new Calbelia.UI.Extensions.ComponentInfo("Edit", this.m_editMenuItem);
			this.m_viewMenuItem.Site = new Calbelia.UI.Extensions.ComponentInfo("View", this.m_viewMenuItem);
			this.m_actionMenuItem.Site = new Calbelia.UI.Extensions.ComponentInfo("Actions", this.m_actionMenuItem);
			this.m_toolsMenuItem.Site = new Calbelia.UI.Extensions.ComponentInfo("Tools", this.m_toolsMenuItem);
			this.m_helpMenuItem.Site = new Calbelia.UI.Extensions.ComponentInfo("Help", this.m_helpMenuItem);
			this.m_toolsOptionsMenuItem.Site = new Calbelia.UI.Extensions.ComponentInfo("Tools", this.m_toolsOptionsMenuItem);


			// The Site goes on the toolbar's ParentToolBar, reached through the IMainToolBar
			// interface, and not on the MainToolBar control itself.
			this.MainToolBar.ParentToolBar.Site =
				new Calbelia.UI.Extensions.ComponentInfo("MainToolBar", this.MainToolBar.ParentToolBar);
			// The film strip context menu gets a Site under its own name even though the film
			// strip is hidden above.
			this.DocumentEditor.FilmStripContextMenu.Site =
				new Calbelia.UI.Extensions.ComponentInfo("DocumentEditorFilmStripContextMenu", this.DocumentEditor.FilmStripContextMenu);
			#endregion

			// Set icon
			this.Icon = Pen.Resources.EditorIcon;
		}

		#endregion

		/// <summary>
		/// The base Dispose runs last, after this class has released its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a true disposing argument releases managed components. The EventReceiver.Close
			// call below runs in both cases.
			if( disposing )
			{
				// The components container holds the image list, so disposing it frees that list.
				// It is null only if InitializeComponent never ran.
				if (components != null)
					components.Dispose();
			}

			// Closing communication channel with the Daemon
			EventReceiver.Close();

			// Called after EventReceiver.Close, so the form still exists while the channel closes.
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TextConverterView));
			this.m_mainMenu = new System.Windows.Forms.MainMenu();
			this.m_fileMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileOpenMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileSaveMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileSaveAsMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.m_fileExitMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editUndoMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editRedoMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.m_editCutMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editCopyMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editPasteMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.m_editFindMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editFindNextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editFindPreviousMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewInkMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItemZoom = new System.Windows.Forms.MenuItem();
			this.menuItemZoom25 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom50 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom75 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom100 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom150 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom200 = new System.Windows.Forms.MenuItem();
			this.menuItemZoom400 = new System.Windows.Forms.MenuItem();
			this.menuItemFitToWindow = new System.Windows.Forms.MenuItem();
			this.menuItemFitToWidth = new System.Windows.Forms.MenuItem();
			this.m_viewAutoScrollMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewHighlightMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewStatusBarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionsCopyToClipboardmenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionsSubMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionsConvert = new System.Windows.Forms.MenuItem();
			this.m_actionsAddAllWordsToLexicon = new System.Windows.Forms.MenuItem();
			this.m_actionsEditIoLexiconMenuItem = new System.Windows.Forms.MenuItem();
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
			this.m_documentEditorView = new Calbelia.Pen.DocumentEditor.DocumentEditorView();
			this.m_toolBar = new Calbelia.Pen.TextConverter.MainToolBar();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.panelLogo = new System.Windows.Forms.Panel();
			this.panelInk = new System.Windows.Forms.Panel();
			this.contextMenuTextEditor = new System.Windows.Forms.ContextMenu();
			this.m_textEditorAddWordToLexiconMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.m_textEditorCutMenuItem = new System.Windows.Forms.MenuItem();
			this.m_textEditorCopyMenuItem = new System.Windows.Forms.MenuItem();
			this.m_textEditorPasteMenuItem = new System.Windows.Forms.MenuItem();
			this.m_textEditorSelectAllMenuItem = new System.Windows.Forms.MenuItem();
			this.panelText = new System.Windows.Forms.Panel();
			this.m_textEditor = new TextEditor();
			this.splitter = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.m_contextualHelpStatusBarPanel)).BeginInit();
			this.panelLogo.SuspendLayout();
			this.panelInk.SuspendLayout();
			this.panelText.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_mainMenu
			// 
			this.m_mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_fileMenuItem,
																					   this.m_editMenuItem,
																					   this.m_viewMenuItem,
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
			// m_fileExitMenuItem
			// 
			this.m_fileExitMenuItem.Enabled = ((bool)(resources.GetObject("m_fileExitMenuItem.Enabled")));
			this.m_fileExitMenuItem.Index = 4;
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
																						   this.menuItem1,
																						   this.m_editFindMenuItem,
																						   this.m_editFindNextMenuItem,
																						   this.m_editFindPreviousMenuItem});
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
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 6;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// m_editFindMenuItem
			// 
			this.m_editFindMenuItem.Enabled = ((bool)(resources.GetObject("m_editFindMenuItem.Enabled")));
			this.m_editFindMenuItem.Index = 7;
			this.m_editFindMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editFindMenuItem.Shortcut")));
			this.m_editFindMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editFindMenuItem.ShowShortcut")));
			this.m_editFindMenuItem.Text = resources.GetString("m_editFindMenuItem.Text");
			this.m_editFindMenuItem.Visible = ((bool)(resources.GetObject("m_editFindMenuItem.Visible")));
			// 
			// m_editFindNextMenuItem
			// 
			this.m_editFindNextMenuItem.Enabled = ((bool)(resources.GetObject("m_editFindNextMenuItem.Enabled")));
			this.m_editFindNextMenuItem.Index = 8;
			this.m_editFindNextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editFindNextMenuItem.Shortcut")));
			this.m_editFindNextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editFindNextMenuItem.ShowShortcut")));
			this.m_editFindNextMenuItem.Text = resources.GetString("m_editFindNextMenuItem.Text");
			this.m_editFindNextMenuItem.Visible = ((bool)(resources.GetObject("m_editFindNextMenuItem.Visible")));
			// 
			// m_editFindPreviousMenuItem
			// 
			this.m_editFindPreviousMenuItem.Enabled = ((bool)(resources.GetObject("m_editFindPreviousMenuItem.Enabled")));
			this.m_editFindPreviousMenuItem.Index = 9;
			this.m_editFindPreviousMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editFindPreviousMenuItem.Shortcut")));
			this.m_editFindPreviousMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editFindPreviousMenuItem.ShowShortcut")));
			this.m_editFindPreviousMenuItem.Text = resources.GetString("m_editFindPreviousMenuItem.Text");
			this.m_editFindPreviousMenuItem.Visible = ((bool)(resources.GetObject("m_editFindPreviousMenuItem.Visible")));
			// 
			// m_viewMenuItem
			// 
			this.m_viewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewMenuItem.Enabled")));
			this.m_viewMenuItem.Index = 2;
			this.m_viewMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_viewInkMenuItem,
																							this.m_viewStatusBarMenuItem});
			this.m_viewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewMenuItem.Shortcut")));
			this.m_viewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewMenuItem.ShowShortcut")));
			this.m_viewMenuItem.Text = resources.GetString("m_viewMenuItem.Text");
			this.m_viewMenuItem.Visible = ((bool)(resources.GetObject("m_viewMenuItem.Visible")));
			// 
			// m_viewInkMenuItem
			// 
			this.m_viewInkMenuItem.Enabled = ((bool)(resources.GetObject("m_viewInkMenuItem.Enabled")));
			this.m_viewInkMenuItem.Index = 0;
			this.m_viewInkMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.menuItemZoom,
																							  this.m_viewAutoScrollMenuItem,
																							  this.m_viewHighlightMenuItem});
			this.m_viewInkMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewInkMenuItem.Shortcut")));
			this.m_viewInkMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewInkMenuItem.ShowShortcut")));
			this.m_viewInkMenuItem.Text = resources.GetString("m_viewInkMenuItem.Text");
			this.m_viewInkMenuItem.Visible = ((bool)(resources.GetObject("m_viewInkMenuItem.Visible")));
			// 
			// menuItemZoom
			// 
			this.menuItemZoom.Enabled = ((bool)(resources.GetObject("menuItemZoom.Enabled")));
			this.menuItemZoom.Index = 0;
			this.menuItemZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemZoom25,
																						 this.menuItemZoom50,
																						 this.menuItemZoom75,
																						 this.menuItemZoom100,
																						 this.menuItemZoom150,
																						 this.menuItemZoom200,
																						 this.menuItemZoom400,
																						 this.menuItemFitToWindow,
																						 this.menuItemFitToWidth});
			this.menuItemZoom.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom.Shortcut")));
			this.menuItemZoom.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom.ShowShortcut")));
			this.menuItemZoom.Text = resources.GetString("menuItemZoom.Text");
			this.menuItemZoom.Visible = ((bool)(resources.GetObject("menuItemZoom.Visible")));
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
			// m_viewAutoScrollMenuItem
			// 
			this.m_viewAutoScrollMenuItem.Checked = true;
			this.m_viewAutoScrollMenuItem.Enabled = ((bool)(resources.GetObject("m_viewAutoScrollMenuItem.Enabled")));
			this.m_viewAutoScrollMenuItem.Index = 1;
			this.m_viewAutoScrollMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewAutoScrollMenuItem.Shortcut")));
			this.m_viewAutoScrollMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewAutoScrollMenuItem.ShowShortcut")));
			this.m_viewAutoScrollMenuItem.Text = resources.GetString("m_viewAutoScrollMenuItem.Text");
			this.m_viewAutoScrollMenuItem.Visible = ((bool)(resources.GetObject("m_viewAutoScrollMenuItem.Visible")));
			// 
			// m_viewHighlightMenuItem
			// 
			this.m_viewHighlightMenuItem.Checked = true;
			this.m_viewHighlightMenuItem.Enabled = ((bool)(resources.GetObject("m_viewHighlightMenuItem.Enabled")));
			this.m_viewHighlightMenuItem.Index = 2;
			this.m_viewHighlightMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewHighlightMenuItem.Shortcut")));
			this.m_viewHighlightMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewHighlightMenuItem.ShowShortcut")));
			this.m_viewHighlightMenuItem.Text = resources.GetString("m_viewHighlightMenuItem.Text");
			this.m_viewHighlightMenuItem.Visible = ((bool)(resources.GetObject("m_viewHighlightMenuItem.Visible")));
			// 
			// m_viewStatusBarMenuItem
			// 
			this.m_viewStatusBarMenuItem.Enabled = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.Enabled")));
			this.m_viewStatusBarMenuItem.Index = 1;
			this.m_viewStatusBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewStatusBarMenuItem.Shortcut")));
			this.m_viewStatusBarMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.ShowShortcut")));
			this.m_viewStatusBarMenuItem.Text = resources.GetString("m_viewStatusBarMenuItem.Text");
			this.m_viewStatusBarMenuItem.Visible = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.Visible")));
			// 
			// m_actionMenuItem
			// 
			this.m_actionMenuItem.Enabled = ((bool)(resources.GetObject("m_actionMenuItem.Enabled")));
			this.m_actionMenuItem.Index = 3;
			this.m_actionMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_actionsCopyToClipboardmenuItem,
																							 this.m_actionsSubMenuItem,
																							 this.m_actionsConvert,
																							 this.m_actionsAddAllWordsToLexicon,
																							 this.m_actionsEditIoLexiconMenuItem});
			this.m_actionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionMenuItem.Shortcut")));
			this.m_actionMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionMenuItem.ShowShortcut")));
			this.m_actionMenuItem.Text = resources.GetString("m_actionMenuItem.Text");
			this.m_actionMenuItem.Visible = ((bool)(resources.GetObject("m_actionMenuItem.Visible")));
			// 
			// m_actionsCopyToClipboardmenuItem
			// 
			this.m_actionsCopyToClipboardmenuItem.Enabled = ((bool)(resources.GetObject("m_actionsCopyToClipboardmenuItem.Enabled")));
			this.m_actionsCopyToClipboardmenuItem.Index = 0;
			this.m_actionsCopyToClipboardmenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsCopyToClipboardmenuItem.Shortcut")));
			this.m_actionsCopyToClipboardmenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsCopyToClipboardmenuItem.ShowShortcut")));
			this.m_actionsCopyToClipboardmenuItem.Text = resources.GetString("m_actionsCopyToClipboardmenuItem.Text");
			this.m_actionsCopyToClipboardmenuItem.Visible = ((bool)(resources.GetObject("m_actionsCopyToClipboardmenuItem.Visible")));
			// 
			// m_actionsSubMenuItem
			// 
			this.m_actionsSubMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsSubMenuItem.Enabled")));
			this.m_actionsSubMenuItem.Index = 1;
			this.m_actionsSubMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsSubMenuItem.Shortcut")));
			this.m_actionsSubMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsSubMenuItem.ShowShortcut")));
			this.m_actionsSubMenuItem.Text = resources.GetString("m_actionsSubMenuItem.Text");
			this.m_actionsSubMenuItem.Visible = ((bool)(resources.GetObject("m_actionsSubMenuItem.Visible")));
			// 
			// m_actionsConvert
			// 
			this.m_actionsConvert.Enabled = ((bool)(resources.GetObject("m_actionsConvert.Enabled")));
			this.m_actionsConvert.Index = 2;
			this.m_actionsConvert.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsConvert.Shortcut")));
			this.m_actionsConvert.ShowShortcut = ((bool)(resources.GetObject("m_actionsConvert.ShowShortcut")));
			this.m_actionsConvert.Text = resources.GetString("m_actionsConvert.Text");
			this.m_actionsConvert.Visible = ((bool)(resources.GetObject("m_actionsConvert.Visible")));
			// 
			// m_actionsAddAllWordsToLexicon
			// 
			this.m_actionsAddAllWordsToLexicon.Enabled = ((bool)(resources.GetObject("m_actionsAddAllWordsToLexicon.Enabled")));
			this.m_actionsAddAllWordsToLexicon.Index = 3;
			this.m_actionsAddAllWordsToLexicon.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsAddAllWordsToLexicon.Shortcut")));
			this.m_actionsAddAllWordsToLexicon.ShowShortcut = ((bool)(resources.GetObject("m_actionsAddAllWordsToLexicon.ShowShortcut")));
			this.m_actionsAddAllWordsToLexicon.Text = resources.GetString("m_actionsAddAllWordsToLexicon.Text");
			this.m_actionsAddAllWordsToLexicon.Visible = ((bool)(resources.GetObject("m_actionsAddAllWordsToLexicon.Visible")));
			// 
			// m_actionsEditIoLexiconMenuItem
			// 
			this.m_actionsEditIoLexiconMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsEditIoLexiconMenuItem.Enabled")));
			this.m_actionsEditIoLexiconMenuItem.Index = 4;
			this.m_actionsEditIoLexiconMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsEditIoLexiconMenuItem.Shortcut")));
			this.m_actionsEditIoLexiconMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsEditIoLexiconMenuItem.ShowShortcut")));
			this.m_actionsEditIoLexiconMenuItem.Text = resources.GetString("m_actionsEditIoLexiconMenuItem.Text");
			this.m_actionsEditIoLexiconMenuItem.Visible = ((bool)(resources.GetObject("m_actionsEditIoLexiconMenuItem.Visible")));
			// 
			// m_toolsMenuItem
			// 
			this.m_toolsMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsMenuItem.Enabled")));
			this.m_toolsMenuItem.Index = 4;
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
			this.m_helpMenuItem.Index = 5;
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
			this.m_documentEditorView.Enabled = ((bool)(resources.GetObject("m_documentEditorView.Enabled")));
			this.m_documentEditorView.FilmStripVisible = false;
			this.m_documentEditorView.Font = ((System.Drawing.Font)(resources.GetObject("m_documentEditorView.Font")));
			this.m_documentEditorView.FrameBorderStyle = Calbelia.UI.Extensions.FramedControl.BorderStyleEnum.Void;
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
			this.m_toolBar.ToolBarStyle = Calbelia.UI.Extensions.ScrollingToolBarStyle.NavigationOnly;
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
			// panelInk
			// 
			this.panelInk.AccessibleDescription = resources.GetString("panelInk.AccessibleDescription");
			this.panelInk.AccessibleName = resources.GetString("panelInk.AccessibleName");
			this.panelInk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelInk.Anchor")));
			this.panelInk.AutoScroll = ((bool)(resources.GetObject("panelInk.AutoScroll")));
			this.panelInk.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelInk.AutoScrollMargin")));
			this.panelInk.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelInk.AutoScrollMinSize")));
			this.panelInk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelInk.BackgroundImage")));
			this.panelInk.Controls.Add(this.m_documentEditorView);
			this.panelInk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelInk.Dock")));
			this.panelInk.Enabled = ((bool)(resources.GetObject("panelInk.Enabled")));
			this.panelInk.Font = ((System.Drawing.Font)(resources.GetObject("panelInk.Font")));
			this.panelInk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelInk.ImeMode")));
			this.panelInk.Location = ((System.Drawing.Point)(resources.GetObject("panelInk.Location")));
			this.panelInk.Name = "panelInk";
			this.panelInk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelInk.RightToLeft")));
			this.panelInk.Size = ((System.Drawing.Size)(resources.GetObject("panelInk.Size")));
			this.panelInk.TabIndex = ((int)(resources.GetObject("panelInk.TabIndex")));
			this.panelInk.Text = resources.GetString("panelInk.Text");
			this.panelInk.Visible = ((bool)(resources.GetObject("panelInk.Visible")));
			// 
			// contextMenuTextEditor
			// 
			this.contextMenuTextEditor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.m_textEditorAddWordToLexiconMenuItem,
																								  this.menuItem10,
																								  this.m_textEditorCutMenuItem,
																								  this.m_textEditorCopyMenuItem,
																								  this.m_textEditorPasteMenuItem,
																								  this.m_textEditorSelectAllMenuItem});
			this.contextMenuTextEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuTextEditor.RightToLeft")));
			// 
			// m_textEditorAddWordToLexiconMenuItem
			// 
			this.m_textEditorAddWordToLexiconMenuItem.Enabled = ((bool)(resources.GetObject("m_textEditorAddWordToLexiconMenuItem.Enabled")));
			this.m_textEditorAddWordToLexiconMenuItem.Index = 0;
			this.m_textEditorAddWordToLexiconMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_textEditorAddWordToLexiconMenuItem.Shortcut")));
			this.m_textEditorAddWordToLexiconMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_textEditorAddWordToLexiconMenuItem.ShowShortcut")));
			this.m_textEditorAddWordToLexiconMenuItem.Text = resources.GetString("m_textEditorAddWordToLexiconMenuItem.Text");
			this.m_textEditorAddWordToLexiconMenuItem.Visible = ((bool)(resources.GetObject("m_textEditorAddWordToLexiconMenuItem.Visible")));
			// 
			// menuItem10
			// 
			this.menuItem10.Enabled = ((bool)(resources.GetObject("menuItem10.Enabled")));
			this.menuItem10.Index = 1;
			this.menuItem10.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem10.Shortcut")));
			this.menuItem10.ShowShortcut = ((bool)(resources.GetObject("menuItem10.ShowShortcut")));
			this.menuItem10.Text = resources.GetString("menuItem10.Text");
			this.menuItem10.Visible = ((bool)(resources.GetObject("menuItem10.Visible")));
			// 
			// m_textEditorCutMenuItem
			// 
			this.m_textEditorCutMenuItem.Enabled = ((bool)(resources.GetObject("m_textEditorCutMenuItem.Enabled")));
			this.m_textEditorCutMenuItem.Index = 2;
			this.m_textEditorCutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_textEditorCutMenuItem.Shortcut")));
			this.m_textEditorCutMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_textEditorCutMenuItem.ShowShortcut")));
			this.m_textEditorCutMenuItem.Text = resources.GetString("m_textEditorCutMenuItem.Text");
			this.m_textEditorCutMenuItem.Visible = ((bool)(resources.GetObject("m_textEditorCutMenuItem.Visible")));
			// 
			// m_textEditorCopyMenuItem
			// 
			this.m_textEditorCopyMenuItem.Enabled = ((bool)(resources.GetObject("m_textEditorCopyMenuItem.Enabled")));
			this.m_textEditorCopyMenuItem.Index = 3;
			this.m_textEditorCopyMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_textEditorCopyMenuItem.Shortcut")));
			this.m_textEditorCopyMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_textEditorCopyMenuItem.ShowShortcut")));
			this.m_textEditorCopyMenuItem.Text = resources.GetString("m_textEditorCopyMenuItem.Text");
			this.m_textEditorCopyMenuItem.Visible = ((bool)(resources.GetObject("m_textEditorCopyMenuItem.Visible")));
			// 
			// m_textEditorPasteMenuItem
			// 
			this.m_textEditorPasteMenuItem.Enabled = ((bool)(resources.GetObject("m_textEditorPasteMenuItem.Enabled")));
			this.m_textEditorPasteMenuItem.Index = 4;
			this.m_textEditorPasteMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_textEditorPasteMenuItem.Shortcut")));
			this.m_textEditorPasteMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_textEditorPasteMenuItem.ShowShortcut")));
			this.m_textEditorPasteMenuItem.Text = resources.GetString("m_textEditorPasteMenuItem.Text");
			this.m_textEditorPasteMenuItem.Visible = ((bool)(resources.GetObject("m_textEditorPasteMenuItem.Visible")));
			// 
			// m_textEditorSelectAllMenuItem
			// 
			this.m_textEditorSelectAllMenuItem.Enabled = ((bool)(resources.GetObject("m_textEditorSelectAllMenuItem.Enabled")));
			this.m_textEditorSelectAllMenuItem.Index = 5;
			this.m_textEditorSelectAllMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_textEditorSelectAllMenuItem.Shortcut")));
			this.m_textEditorSelectAllMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_textEditorSelectAllMenuItem.ShowShortcut")));
			this.m_textEditorSelectAllMenuItem.Text = resources.GetString("m_textEditorSelectAllMenuItem.Text");
			this.m_textEditorSelectAllMenuItem.Visible = ((bool)(resources.GetObject("m_textEditorSelectAllMenuItem.Visible")));
			// 
			// panelText
			// 
			this.panelText.AccessibleDescription = resources.GetString("panelText.AccessibleDescription");
			this.panelText.AccessibleName = resources.GetString("panelText.AccessibleName");
			this.panelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelText.Anchor")));
			this.panelText.AutoScroll = ((bool)(resources.GetObject("panelText.AutoScroll")));
			this.panelText.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelText.AutoScrollMargin")));
			this.panelText.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelText.AutoScrollMinSize")));
			this.panelText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelText.BackgroundImage")));
			this.panelText.Controls.Add(this.m_textEditor);
			this.panelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelText.Dock")));
			this.panelText.Enabled = ((bool)(resources.GetObject("panelText.Enabled")));
			this.panelText.Font = ((System.Drawing.Font)(resources.GetObject("panelText.Font")));
			this.panelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelText.ImeMode")));
			this.panelText.Location = ((System.Drawing.Point)(resources.GetObject("panelText.Location")));
			this.panelText.Name = "panelText";
			this.panelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelText.RightToLeft")));
			this.panelText.Size = ((System.Drawing.Size)(resources.GetObject("panelText.Size")));
			this.panelText.TabIndex = ((int)(resources.GetObject("panelText.TabIndex")));
			this.panelText.Text = resources.GetString("panelText.Text");
			this.panelText.Visible = ((bool)(resources.GetObject("panelText.Visible")));
			// 
			// m_textEditor
			// 
			this.m_textEditor.AccessibleDescription = resources.GetString("m_textEditor.AccessibleDescription");
			this.m_textEditor.AccessibleName = resources.GetString("m_textEditor.AccessibleName");
			this.m_textEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textEditor.Anchor")));
			this.m_textEditor.AutoScroll = ((bool)(resources.GetObject("m_textEditor.AutoScroll")));
			this.m_textEditor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_textEditor.AutoScrollMargin")));
			this.m_textEditor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_textEditor.AutoScrollMinSize")));
			this.m_textEditor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textEditor.BackgroundImage")));
			this.m_textEditor.ContextMenu = this.contextMenuTextEditor;
			this.m_textEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textEditor.Dock")));
			this.m_textEditor.DockPadding.Left = 6;
			this.m_textEditor.DockPadding.Right = 6;
			this.m_textEditor.DockPadding.Top = 12;
			this.m_textEditor.Enabled = ((bool)(resources.GetObject("m_textEditor.Enabled")));
			this.m_textEditor.Font = ((System.Drawing.Font)(resources.GetObject("m_textEditor.Font")));
			this.m_textEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textEditor.ImeMode")));
			this.m_textEditor.Location = ((System.Drawing.Point)(resources.GetObject("m_textEditor.Location")));
			this.m_textEditor.Name = "m_textEditor";
			this.m_textEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textEditor.RightToLeft")));
			this.m_textEditor.Size = ((System.Drawing.Size)(resources.GetObject("m_textEditor.Size")));
			this.m_textEditor.TabIndex = ((int)(resources.GetObject("m_textEditor.TabIndex")));
			this.m_textEditor.Title = null;
			this.m_textEditor.Visible = ((bool)(resources.GetObject("m_textEditor.Visible")));
			// 
			// splitter
			// 
			this.splitter.AccessibleDescription = resources.GetString("splitter.AccessibleDescription");
			this.splitter.AccessibleName = resources.GetString("splitter.AccessibleName");
			this.splitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter.Anchor")));
			this.splitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter.BackgroundImage")));
			this.splitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter.Dock")));
			this.splitter.Enabled = ((bool)(resources.GetObject("splitter.Enabled")));
			this.splitter.Font = ((System.Drawing.Font)(resources.GetObject("splitter.Font")));
			this.splitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter.ImeMode")));
			this.splitter.Location = ((System.Drawing.Point)(resources.GetObject("splitter.Location")));
			this.splitter.MinExtra = ((int)(resources.GetObject("splitter.MinExtra")));
			this.splitter.MinSize = ((int)(resources.GetObject("splitter.MinSize")));
			this.splitter.Name = "splitter";
			this.splitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter.RightToLeft")));
			this.splitter.Size = ((System.Drawing.Size)(resources.GetObject("splitter.Size")));
			this.splitter.TabIndex = ((int)(resources.GetObject("splitter.TabIndex")));
			this.splitter.TabStop = false;
			this.splitter.Visible = ((bool)(resources.GetObject("splitter.Visible")));
			// 
			// TextConverterView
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
			this.Controls.Add(this.panelInk);
			this.Controls.Add(this.panelLogo);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.panelText);
			this.Controls.Add(this.m_statusBar);
			this.Controls.Add(this.m_toolBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.m_mainMenu;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "TextConverterView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Resize += new System.EventHandler(this.OnTextConverterViewResize);
			this.Load += new System.EventHandler(this.OnTextConverterViewLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_contextualHelpStatusBarPanel)).EndInit();
			this.panelLogo.ResumeLayout(false);
			this.panelInk.ResumeLayout(false);
			this.panelText.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Command Management

		/// <summary>
		/// Gets the command manager instance
		/// </summary>
		protected Calbelia.CommandManagement.ICommandManager CommandManager
		{
			get
			{
				// All views share one command manager instance, so commands registered here are
				// visible application-wide.
				return Calbelia.CommandManagement.CommandManager.Instance;
			}
		}

		/// <summary>
		/// Gets the command with the name or identifier
		/// </summary>
		/// <param name="command">The command identifier or name</param>
		/// <returns>The command if exists</returns>
		protected AbstractCommand GetCommand(string command)
		{
			// Every caller chains InvocationContexts.Add on the result. Each identifier passed
			// here must therefore already be registered in the shared manager.
			return CommandManager.GetCommand(command);
		}

		/// <summary>
		/// Creates all commands
		/// </summary>
		protected void InitializeCommands()
		{
			//
			// ---- CommandManager initialization ----
			//
			CommandManager.ApplicationMainControl = (Control) this;
			// Declare all the commands first
			CommandManager.Commands.Add(new CommandRefreshUserInterface(TextConverterCommands.RefreshUserInterface));
			// Every command must be added before its invocation contexts are attached below,
			// because GetCommand looks them up by identifier.
			CommandManager.Commands.Add(new CommandExit(TextConverterCommands.Exit, this.Controller));
			// Closing and Closed are later bound to the form's own Closing and Closed events.
			// Closing the window through ITextConverterView.Close or the system menu reaches the
			// controller through them.
			CommandManager.Commands.Add(new CommandClosing(TextConverterCommands.Closing, this.Controller));
			CommandManager.Commands.Add(new CommandClosed(TextConverterCommands.Closed, this.Controller));
			// UpdateTitle runs on the document editor's DocumentModified event, which is bound
			// further down.
			CommandManager.Commands.Add(new CommandUpdateTitle(TextConverterCommands.UpdateTitle, this.Controller));
			CommandManager.Commands.Add(new CommandOpen(TextConverterCommands.Open, this.Controller));
			CommandManager.Commands.Add(new CommandSave(TextConverterCommands.SaveDocument, this.Controller));
			CommandManager.Commands.Add(new CommandSaveAs(TextConverterCommands.SaveDocumentAs, this.Controller));
			CommandManager.Commands.Add(new CommandShowHideStatusBar(TextConverterCommands.ShowHideStatusBar, this.Controller));
			CommandManager.Commands.Add(new CommandOptions(TextConverterCommands.Options, this.Controller));
			CommandManager.Commands.Add(new CommandPenSettings(TextConverterCommands.PenSettings, this.Controller));
			CommandManager.Commands.Add(new CommandAbout(TextConverterCommands.About, this.Controller));
			CommandManager.Commands.Add(new CommandHelp(TextConverterCommands.Help, this.Controller));
			CommandManager.Commands.Add(new CommandInfoPaper(TextConverterCommands.InfoPaper, this.Controller));
			// Bound to the SystemEvents UserPreferenceChanged event through SystemControl, not to
			// any control on this form.
			CommandManager.Commands.Add(new CommandChangeLocalUserPreference(TextConverterCommands.ChangeLocalUserPreference, this.Controller));
			// NavigateInText runs on every selection change in the text box. It is the link from
			// the text back to the ink view.
			CommandManager.Commands.Add(new CommandNavigateInText(TextConverterCommands.NavigateInText, this.Controller));
			CommandManager.Commands.Add(new CommandUpdateText(TextConverterCommands.UpdateText, this.Controller));
			CommandManager.Commands.Add(new CommandCutTextSelection(TextConverterCommands.CutTextSelection, this.Controller));
			CommandManager.Commands.Add(new CommandCopyTextSelection(TextConverterCommands.CopyTextSelection, this.Controller));
			CommandManager.Commands.Add(new CommandPasteText(TextConverterCommands.PasteText, this.Controller));
			CommandManager.Commands.Add(new CommandSelectAllText(TextConverterCommands.SelectAllText, this.Controller));
			// Both this toggle and the highlight toggle have two triggers: a View menu item and a
			// selection toolbar button.
			CommandManager.Commands.Add(new CommandToggleAutoScroll(TextConverterCommands.AutoScroll, this.Controller));
			CommandManager.Commands.Add(new CommandToggleAutoHighlight(TextConverterCommands.AutoHighlightWord, this.Controller));
			// EditIoLexicon, AddWordToIoLexicon and AddAllWordsToIoLexicon are separate commands.
			// Each one is bound to its own menu item or button below.
			CommandManager.Commands.Add(new CommandEditIoLexicon(TextConverterCommands.EditIoLexicon, this.Controller));
			CommandManager.Commands.Add(new CommandAddWordToIoLexicon(TextConverterCommands.AddWordToIoLexicon, this.Controller));
			// The current-word command receives the text box as a RichTextBox. If the editor's box
			// is another type, it receives null.
			CommandManager.Commands.Add(new CommandSetupCurrentWordInfo(TextConverterCommands.SetupCurrentWordInfo, this.Controller, this.TextEditor.TextBox as RichTextBox));
			CommandManager.Commands.Add(new CommandAddAllWordsToIoLexicon(TextConverterCommands.AddAllWordsToIoLexicon, this.Controller));
			CommandManager.Commands.Add(new CommandConvertDocument(TextConverterCommands.ConvertDocument, this.Controller));
			// CopyAllToClipboard is triggered by both the Actions menu and the main toolbar. Both
			// use CommandTextSelectionContext rather than the default context.
			CommandManager.Commands.Add(new CommandCopyAllToClipboard(TextConverterCommands.CopyAllToClipboard, this.Controller));
			// SelectWord is bound only to the Tab key in the text box, as described below.
			CommandManager.Commands.Add(new CommandSelectWord(TextConverterCommands.SelectWord, this.Controller));
			// Find has two triggers, the Edit menu item and the toolbar search button. Find Next
			// and Find Previous are reachable only from the Edit menu.
			CommandManager.Commands.Add(new CommandFind(TextConverterCommands.Find, this.Controller));
			CommandManager.Commands.Add(new CommandFindNext(TextConverterCommands.FindNext, this.Controller));
			CommandManager.Commands.Add(new CommandFindPrevious(TextConverterCommands.FindPrevious, this.Controller));

			//
			// form events
			//
			GetCommand(TextConverterCommands.RefreshUserInterface).InvocationContexts.Add(this, FormEvents.Activated);
			// Exit is bound to the File menu click through a DefaultCommandContext that carries
			// the controller. The designer sets no Click handler for this item.
			GetCommand(TextConverterCommands.Exit).InvocationContexts.Add(new DefaultCommandContext(m_fileExitMenuItem,  MenuItemEvents.Click, Controller));
			// Uses the form's own Closing event, so cancelling or confirming the close is left to
			// the command.
			GetCommand(TextConverterCommands.Closing).InvocationContexts.Add(new DefaultCommandContext(this, FormEvents.Closing, Controller));
			GetCommand(TextConverterCommands.Closed).InvocationContexts.Add(new DefaultCommandContext(this, FormEvents.Closed, Controller));
			// Any modification of the ink document triggers a title update.
			GetCommand(TextConverterCommands.UpdateTitle).InvocationContexts.Add(this.DocumentEditor, DocumentEditorViewEvents.DocumentModified);

			//
			// Open
			//
			GetCommand(TextConverterCommands.Open).InvocationContexts.Add(
				new CommandOpenContext(m_fileOpenMenuItem, MenuItemEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));
            
			// The same SaveDocument command is bound again to the toolbar Save button in the
			// toolbar section. Each trigger has its own CommandSaveContext.
			GetCommand(TextConverterCommands.SaveDocument).InvocationContexts.Add(
				new CommandSaveContext(m_fileSaveMenuItem, MenuItemEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));

			// Save As exists only in the File menu. No toolbar button is bound to it.
			GetCommand(TextConverterCommands.SaveDocumentAs).InvocationContexts.Add(
				new CommandSaveAsContext(m_fileSaveAsMenuItem, MenuItemEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));

			//
			// Edit Menu management
			//
			GetCommand(PredefinedCommands.Undo).InvocationContexts.Add(
				new UndoCommandContext(this.DocumentEditor.CommandManager, m_editUndoMenuItem, MenuItemEvents.Click, ContextualHelpPanel));
			// Undo, Redo, RescalePage and the fit commands are not added in this method, so they
			// must already exist in the shared manager. Initialize calls
			// DocumentEditor.InitializeCommands just before this method for that reason. Their
			// contexts target the document editor's own command manager.
			GetCommand(PredefinedCommands.Redo).InvocationContexts.Add(
				new RedoCommandContext(this.DocumentEditor.CommandManager, m_editRedoMenuItem, MenuItemEvents.Click, ContextualHelpPanel));
			// Cut and Copy use dedicated context types. Paste, Find and the other Edit items use
			// DefaultCommandContext with the controller.
			GetCommand(TextConverterCommands.CutTextSelection).InvocationContexts.Add(new CommandCutTextSelectionContext(m_editCutMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(TextConverterCommands.CopyTextSelection).InvocationContexts.Add(new CommandCopyTextSelectionContext(m_editCopyMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(TextConverterCommands.PasteText).InvocationContexts.Add(new DefaultCommandContext(m_editPasteMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(TextConverterCommands.Find).InvocationContexts.Add(new DefaultCommandContext(m_editFindMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(TextConverterCommands.FindNext).InvocationContexts.Add(new DefaultCommandContext(m_editFindNextMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(TextConverterCommands.FindPrevious).InvocationContexts.Add(new DefaultCommandContext(m_editFindPreviousMenuItem, MenuItemEvents.Click, Controller));

			//
			// View Menu management
			//
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(this.menuItemZoom25, MenuItemEvents.Click, .25f, this.DocumentEditor.Controller, ContextualHelpPanel));
			// RescalePage is one command with one context per zoom item. Each context carries its
			// own factor, so menuItemZoom50 passes 0.5 and menuItemZoom400 passes 4.
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(this.menuItemZoom50, MenuItemEvents.Click, .5f, this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(this.menuItemZoom75, MenuItemEvents.Click, .75f, this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(this.menuItemZoom100, MenuItemEvents.Click, 1f, this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(this.menuItemZoom150, MenuItemEvents.Click, 1.5f, this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(this.menuItemZoom200, MenuItemEvents.Click, 2f, this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandRescalePageContext(this.menuItemZoom400, MenuItemEvents.Click, 4f, this.DocumentEditor.Controller, ContextualHelpPanel));

			// Fit to window and fit to width are separate toggle commands. The same commands are
			// bound again to the selection toolbar buttons below.
			GetCommand(DocumentEditorCommands.ToggleFitToWindow).InvocationContexts.Add(
				new CommandFitToWindowButtonContext(this.menuItemFitToWindow, MenuItemEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(DocumentEditorCommands.ToggleFitToWidth).InvocationContexts.Add(
				new CommandFitToWidthButtonContext(this.menuItemFitToWidth, MenuItemEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));

			// CommandShowHideStatusBarContext is bound to the View menu item. It works with the
			// controller, and StatusBarVisible reads and writes the status bar control directly.
			GetCommand(TextConverterCommands.ShowHideStatusBar).InvocationContexts.Add(
				new CommandShowHideStatusBarContext(m_viewStatusBarMenuItem, MenuItemEvents.Click, Controller));

			// The same AutoScroll command is bound again to the selection toolbar's auto-scroll
			// button.
			GetCommand(TextConverterCommands.AutoScroll).InvocationContexts.Add(
				new CommandAutoScrollContext(m_viewAutoScrollMenuItem, MenuItemEvents.Click, Controller));

			GetCommand(TextConverterCommands.AutoHighlightWord).InvocationContexts.Add(
				new CommandAutoHighlightContext(m_viewHighlightMenuItem, MenuItemEvents.Click, Controller));
	
			//
			// Action menu Option
			//
			GetCommand(TextConverterCommands.CopyAllToClipboard).InvocationContexts.Add(new CommandTextSelectionContext(m_actionsCopyToClipboardmenuItem, MenuItemEvents.Click, Controller)); 
			// Conversion is reached only from the Actions menu item. No toolbar button is bound to
			// it.
			GetCommand(TextConverterCommands.ConvertDocument).InvocationContexts.Add(new DefaultCommandContext(m_actionsConvert, MenuItemEvents.Click, Controller));
			GetCommand(TextConverterCommands.EditIoLexicon).InvocationContexts.Add(new DefaultCommandContext(m_actionsEditIoLexiconMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(TextConverterCommands.AddAllWordsToIoLexicon).InvocationContexts.Add(new DefaultCommandContext(m_actionsAddAllWordsToLexicon, MenuItemEvents.Click, Controller));
      
			//
			// Tools Menu management
			//
			GetCommand(TextConverterCommands.Options).InvocationContexts.Add(new DefaultCommandContext(m_toolsOptionsMenuItem, MenuItemEvents.Click, Controller));
			// The PenSettings command is bound to the Tools menu's control panel item.
			GetCommand(TextConverterCommands.PenSettings).InvocationContexts.Add(new DefaultCommandContext(m_toolsControlPanelMenuItem, MenuItemEvents.Click, Controller));
      
			//
			// Help Menu management
			//
			GetCommand(TextConverterCommands.About).InvocationContexts.Add(new DefaultCommandContext(m_helpAboutMenuItem, MenuItemEvents.Click, Controller));
			// The Help menu items reach the Help and InfoPaper commands through
			// DefaultCommandContext.
			GetCommand(TextConverterCommands.Help).InvocationContexts.Add(new DefaultCommandContext(m_helpHelpMenuItem, MenuItemEvents.Click, Controller));
			GetCommand(TextConverterCommands.InfoPaper).InvocationContexts.Add(new DefaultCommandContext(m_helpPaperInkAndMoreMenuItem, MenuItemEvents.Click, Controller));

			//
			// ---- ToolBar Management ----
			//
			GetCommand(TextConverterCommands.Open).InvocationContexts.Add(
				new CommandOpenContext(this.MainToolBar.OpenButton, ToolBarButtonEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));
			// The toolbar contexts repeat the menu bindings with ToolBarButtonEvents.Click. The
			// same command can be invoked from either place.
			GetCommand(TextConverterCommands.SaveDocument).InvocationContexts.Add(
				new CommandSaveContext(this.MainToolBar.SaveButton, ToolBarButtonEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(PredefinedCommands.Undo).InvocationContexts.Add(
				new UndoCommandContext(this.DocumentEditor.CommandManager, this.MainToolBar.UndoButton, ToolBarButtonEvents.Click, ContextualHelpPanel));
			GetCommand(PredefinedCommands.Redo).InvocationContexts.Add(
				new RedoCommandContext(this.DocumentEditor.CommandManager, this.MainToolBar.RedoButton, ToolBarButtonEvents.Click, ContextualHelpPanel));
			// Adding all words to the lexicon is bound here to the main toolbar button and above
			// to the Actions menu item.
			GetCommand(TextConverterCommands.AddAllWordsToIoLexicon).InvocationContexts.Add(new DefaultCommandContext(this.MainToolBar.AddWordsToLexiconButton, ToolBarButtonEvents.Click, Controller));
			GetCommand(TextConverterCommands.CopyAllToClipboard).InvocationContexts.Add(new CommandTextSelectionContext(this.MainToolBar.CopyToClipboardButton, ToolBarButtonEvents.Click, Controller));
			// The search button opens the same Find command as Edit Find. Find Next and Find
			// Previous have no toolbar button.
			GetCommand(TextConverterCommands.Find).InvocationContexts.Add(new DefaultCommandContext(this.MainToolBar.SearchButton, ToolBarButtonEvents.Click, Controller));

			//
			// Drag Drop Management
			//
			GetCommand(TextConverterCommands.Open).InvocationContexts.Add(
				new CommandOpenContext(this, DragDropEvents.Drop, this.DocumentEditor.Controller, ContextualHelpPanel));

			//
			// System Management
			//
			GetCommand(TextConverterCommands.ChangeLocalUserPreference).InvocationContexts.Add(
				new CommandChangeLocalUserPreferenceContext(Calbelia.CommandManagement.SystemControl.Instance, SystemEvents.UserPreferenceChanged));

			//
			// DocumentEditor Management
			//
			GetCommand(DocumentEditorCommands.NextPage).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.DefaultCommandContext(this.m_selectionToolBar.toolBarButtonNextPage, ToolBarButtonEvents.Click, ContextualHelpPanel));
			// These page buttons use the DefaultCommandContext from the document editor namespace,
			// which takes the help panel. The text converter's contexts above take the controller
			// instead.
			GetCommand(DocumentEditorCommands.PreviousPage).InvocationContexts.Add(new Calbelia.Pen.DocumentEditor.DefaultCommandContext(this.m_selectionToolBar.toolBarButtonPreviousPage, ToolBarButtonEvents.Click, ContextualHelpPanel));
			// Zoom in and zoom out also go through RescalePage. Their contexts compute the new
			// scale instead of using a fixed factor.
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(new CommandZoomInContext(this.m_selectionToolBar.toolBarButtonZoomIn, ToolBarButtonEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));
			// Zoom in and zoom out add further contexts to the single RescalePage command, next to
			// the seven fixed-factor menu contexts.
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(new CommandZoomOutContext(this.m_selectionToolBar.toolBarButtonZoomOut, ToolBarButtonEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));
			// The fit toggles are bound to both View menu items and these selection toolbar
			// buttons, so either trigger reaches the same command.
			GetCommand(DocumentEditorCommands.ToggleFitToWindow).InvocationContexts.Add(
				new CommandFitToWindowButtonContext(this.m_selectionToolBar.toolBarButtonFitToWindow, ToolBarButtonEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));
			GetCommand(DocumentEditorCommands.ToggleFitToWidth).InvocationContexts.Add(
				new CommandFitToWidthButtonContext(this.m_selectionToolBar.toolBarButtonFitToWidth, ToolBarButtonEvents.Click, this.DocumentEditor.Controller, ContextualHelpPanel));

			// The toolbar button and the View menu item share the AutoScroll command, so toggling
			// from either place runs the same command.
			GetCommand(TextConverterCommands.AutoScroll).InvocationContexts.Add(
				new CommandAutoScrollContext(this.m_selectionToolBar.toolBarButtonAutoScroll, ToolBarButtonEvents.Click, Controller));

			// As with auto-scroll, the highlight button and the View menu item share one command.
			GetCommand(TextConverterCommands.AutoHighlightWord).InvocationContexts.Add(
				new CommandAutoHighlightContext(this.m_selectionToolBar.toolBarButtonHighLightWord, ToolBarButtonEvents.Click, Controller));
	
			//
			// TextEditor Management
			//
			GetCommand(TextConverterCommands.CutTextSelection).InvocationContexts.Add(
				new CommandCutTextSelectionContext(this.m_textEditorCutMenuItem, MenuItemEvents.Click, Controller));
			// The context menu's Cut, Copy and Paste items reuse the Edit menu commands, with the
			// same context types.
			GetCommand(TextConverterCommands.CopyTextSelection).InvocationContexts.Add(
				new CommandCopyTextSelectionContext(this.m_textEditorCopyMenuItem, MenuItemEvents.Click, Controller));
			// Paste uses a DefaultCommandContext here, as it does on the Edit menu.
			GetCommand(TextConverterCommands.PasteText).InvocationContexts.Add(
				new DefaultCommandContext(this.m_textEditorPasteMenuItem, MenuItemEvents.Click, Controller));
			// Select All is offered only in the text editor's context menu, not in the Edit menu.
			GetCommand(TextConverterCommands.SelectAllText).InvocationContexts.Add(
				new DefaultCommandContext(this.m_textEditorSelectAllMenuItem, MenuItemEvents.Click, Controller));
			// Adding the word under the selection to the lexicon depends on SetupCurrentWordInfo,
			// which the next binding runs each time the context menu pops up.
			GetCommand(TextConverterCommands.AddWordToIoLexicon).InvocationContexts.Add(
				new CommandAddWordToIoLexiconContext(this.m_textEditorAddWordToLexiconMenuItem, MenuItemEvents.Click, Controller));
			// The current-word information is refreshed each time the text context menu pops up,
			// so Add Word acts on the word under the selection.
			GetCommand(TextConverterCommands.SetupCurrentWordInfo).InvocationContexts.Add(
				new DefaultCommandContext(this.contextMenuTextEditor, ContextMenuEvents.Popup, Controller));
			// Each selection change in the text navigates the ink view, which drives auto-scroll
			// and word highlighting.
			GetCommand(TextConverterCommands.NavigateInText).InvocationContexts.Add(
				new CommandTextSelectionContext(this.TextEditor.TextBox, RichTextBoxEvents.SelectionChanged, Controller));
			// Only the Tab key in the text box triggers word selection.
			GetCommand(TextConverterCommands.SelectWord).InvocationContexts.Add(
				new CommandSelectWordContext(this.TextEditor.TextBox, ControlEvents.KeyDown, new System.Windows.Forms.KeyEventArgs(Keys.Tab)));
			// Each text change runs UpdateText. Setting ConversionResult programmatically fires it
			// as well.
			GetCommand(TextConverterCommands.UpdateText).InvocationContexts.Add(
				new CommandTextSelectionContext(this.TextEditor.TextBox, ControlEvents.TextChanged, Controller));

			//
			// update all
			//
			CommandManager.RefreshUserInterface();
		}

		#endregion
       
		#region Properties

		/// <summary>
		/// Access to the controller
		/// </summary>
		public TextConverterController Controller
		{
			// The constructor rejects a null controller, so callers can use this value without
			// checking.
			get
			{
				return m_controller;
			}
		}

		/// <summary>
		/// Gets or sets the status bar visible property
		/// </summary>
		public bool StatusBarVisible
		{
			get
			{
				// There is no backing field. The value is the status bar control's own Visible
				// state.
				return m_statusBar.Visible;
			}
			set
			{
				m_statusBar.Visible = value;
			}
		}

		/// <summary>
		/// Gets or sets the AutoScroll Ink property
		/// </summary>
		public bool AutoScrollInk
		{
			get
			{
				// This value starts true and changes only through the setter.
				return m_autoScroll;
			}
			set
			{
				// This only stores the flag. Scrolling behavior is read from it elsewhere.
				m_autoScroll = value;
			}
		}

		/// <summary>
		/// Gets or sets the AutoHighlightWord property
		/// </summary>
		public bool AutoHighlightWord
		{
			get
			{
				return m_autoHighlightWord;
			}
			set
			{
				// Like AutoScrollInk, the setter only stores the flag.
				m_autoHighlightWord = value;
			}
		}
		/// <summary>
		/// Gets the maintoolbar of the window
		/// </summary>
		public IMainToolBar MainToolBar
		{
			get
			{
				// Returns the concrete toolbar through IMainToolBar. InitializeCommands and
				// InitializeUI reach its buttons and ParentToolBar through this property.
				return m_toolBar;
			}
		}
      
		/// <summary>
		/// Gets the file menu 
		/// </summary>
		public Menu FileMenu
		{
			get
			{
				// Returns the File MenuItem typed as Menu. The separator helpers insert into its
				// MenuItems through this property.
				return m_fileMenuItem;
			}
		}

		/// <summary>
		/// Gets the edit menu 
		/// </summary>
		public Menu EditMenu
		{
			get
			{
				return m_editMenuItem;
			}
		}        

		/// <summary>
		/// Gets the view menu 
		/// </summary>
		public Menu ViewMenu 
		{
			get
			{
				return m_viewMenuItem;
			}
		}         

		/// <summary>
		/// Gets the actions menu 
		/// </summary>
		public Menu ActionsMenu 
		{
			get
			{
				return m_actionMenuItem;
			}
		}              

		/// <summary>
		/// Gets the tools menu 
		/// </summary>
		public Menu ToolsMenu 
		{
			get
			{
				return m_toolsMenuItem;
			}
		}                    

		/// <summary>
		/// Gets the help menu 
		/// </summary>
		public Menu HelpMenu 
		{
			get
			{
				return m_helpMenuItem;
			}
		}                         

		/// <summary>
		/// ContextualHelpPanel
		/// </summary>
		public StatusBarPanel ContextualHelpPanel
		{
			get
			{
				// The same panel object is handed to the document editor and to every context that
				// takes a help panel.
				return m_contextualHelpStatusBarPanel;
			}
		}                               

		/// <summary>
		/// Gets the document editor view
		/// </summary>
		public IDocumentEditorView DocumentEditor
		{
			get
			{
				// Returns the designer-created document editor as IDocumentEditorView. The
				// constructor, InitializeUI and InitializeCommands all configure it through this
				// property.
				return m_documentEditorView;
			}
		}                                 

		/// <summary>
		/// Gets the text editor
		/// </summary>
		public ITextEditor TextEditor
		{
			get
			{
				// Returns the designer-created editor as ITextEditor. Its TextBox is what the
				// NavigateInText, UpdateText and SelectWord contexts listen to.
				return m_textEditor;
			}
		}                                       

		/// <summary>
		/// Gets or sets the ConversionResult
		/// </summary>
		public string ConversionResult
		{
			get 
			{
				// Reads the editor's current text, so it includes any edits the user has typed
				// after conversion.
				return this.TextEditor.Text;
			}
			set
			{
				// Setting the text raises TextChanged on the editor, which reaches the UpdateText
				// command once commands are wired.
				this.TextEditor.Text = value;
			}
		}

		/// <summary>
		/// Gets or sets the ActiveDocument
		/// </summary>
		public Calbelia.Pen.Ink.HandwrittenData.IDocument ActiveDocument
		{
			get 
			{
				// The value is null until the setter is first called.
				return m_activeDocument;
			}
			set
			{
				m_activeDocument = value;
				// A null document clears the editor title to an empty string.
				m_textEditor.Title = (m_activeDocument == null) ? String.Empty : m_activeDocument.Name;
			}
		}

		/// <summary>
		/// OnPluginsHooked
		/// </summary>
		public void OnPluginsHooked(object sender, System.EventArgs e)
		{
			// Runs once all plug-ins are hooked, so the deferred File and Help separators are
			// added only when at least one plug-in item targeted those menus.
			AddedMenuInFile();
			AddedMenuInHelp();
		}

		/// <summary>
		/// OnPluginMenuItemAdded
		/// </summary>
		public void OnPluginMenuItemAdded(object sender, PluginMenuItemAddedEventArgs e)
		{
			// We need to add a separator at the end of the menu 
			string str = e.Path;
			// The plug-in path is split on '/' and the second-to-last segment names the parent
			// menu. For "Main/File/Export" that gives "File". The path must have at least two
			// segments, or the index below falls outside the array.
			string [] path = str.Split(new Char [] {'/'});
			// A path with no '/' gives a one-element array, and Length - 2 is then -1, which is
			// outside the array.
			string name = path[path.Length -2];
			// Names are matched exactly and case-sensitively. Any other parent, including
			// "Actions", adds no separator.
			switch(name)
			{
				// "File" and "Help" only set a flag here. The separator for those menus is added
				// later, in OnPluginsHooked.
				case "File":
					AddingMenuInFile();
					break;
				case "Edit":
					AddingMenuInEdit();
					break;
				case "View":
					AddingMenuInView();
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
		/// AddingMenuInFile
		/// </summary>
		private void AddingMenuInFile()
		{
			// File only records that a plug-in item arrived. The separator is inserted later by
			// AddedMenuInFile, once OnPluginsHooked runs after all plug-in items exist.
			m_isMenuAddedInMenuFile = true;
		}

		/// <summary>
		/// AddedMenuInFile
		/// </summary>
		private void AddedMenuInFile()
		{
			// No plug-in item targeted File, so the menu is left as the designer built it.
			if(m_isMenuAddedInMenuFile == false)
			{
				return;
			}
			// A MenuItem whose text is "-" is drawn by Windows Forms as a separator line.
			MenuItem menuItem = new MenuItem("-");
			// Inserts the separator just before the last item. With five File items, it goes at
			// index 4, directly above Exit. Each call inserts one more separator, so this relies
			// on OnPluginsHooked firing once.
			FileMenu.MenuItems.Add(FileMenu.MenuItems.Count - 1, menuItem);
		}

		/// <summary>
		/// AddingMenuInEdit
		/// </summary>
		private void AddingMenuInEdit()
		{
			// Edit, View and Tools insert their separator at the first plug-in item and use the
			// flag so later items add no more.
			if(m_isMenuAddedInMenuEdit == true)
			{
				// A separator was already inserted for an earlier plug-in item, so later items add
				// none.
				return;
			}
			// With the designer's ten Edit items and nothing else present, Count - 1 is 9, which
			// puts the separator above Find Previous.
			MenuItem menuItem = new MenuItem("-");
			// Index Count - 1 places the separator above the current last item. Later plug-in
			// items can therefore land on either side of it, depending on where they are inserted.
			EditMenu.MenuItems.Add(EditMenu.MenuItems.Count - 1, menuItem);
			// The flag is set only after the insert, so an exception from Add would leave it
			// false.
			m_isMenuAddedInMenuEdit = true;
		}

		/// <summary>
		/// AddingMenuInView
		/// </summary>
		private void AddingMenuInView()
		{
			// View uses the same once-only scheme as Edit.
			if(m_isMenuAddedInMenuView == true)
			{
				return;
			}
			MenuItem menuItem = new MenuItem("-");
			// With only the designer's two View items present, Count - 1 is 1, which puts the
			// separator between the Ink submenu and Status Bar.
			ViewMenu.MenuItems.Add(ViewMenu.MenuItems.Count - 1, menuItem);
			m_isMenuAddedInMenuView = true; 
		}

		/// <summary>
		/// AddingMenuInTools
		/// </summary>
		private void AddingMenuInTools()
		{
			if(m_isMenuAddedInMenuTools == true)
			{
				return;
			}
			MenuItem menuItem = new MenuItem("-");
			// With only the designer's two Tools items present, Count - 1 is 1, which puts the
			// separator between Options and the control panel item.
			ToolsMenu.MenuItems.Add(ToolsMenu.MenuItems.Count - 1, menuItem);
			m_isMenuAddedInMenuTools = true;
		}

		/// <summary>
		/// AddingMenuInHelp
		/// </summary>
		private void AddingMenuInHelp()
		{
			// Help follows the same deferred scheme as File: flag now, separator in
			// AddedMenuInHelp.
			m_isMenuAddedInMenuHelp = true;
		}

		/// <summary>
		/// AddedMenuInHelp
		/// </summary>
		private void AddedMenuInHelp()
		{
			// Without any plug-in item for Help, no separator is added.
			if(m_isMenuAddedInMenuHelp == false)
			{
				return;
			}
			MenuItem menuItem = new MenuItem("-");
			// Same placement as File: above the last Help item, About, as built by the designer.
			HelpMenu.MenuItems.Add(HelpMenu.MenuItems.Count - 1, menuItem);
		}

		#endregion
                             
		#region Method

		/// <summary>
		/// WndProc
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message message)
		{
			// The base handler runs first so normal menu processing is complete before the help
			// text is cleared.
			base.WndProc (ref message);

			switch (message.Msg)
			{
				// WindowMessage.ExitMenuLoop is compared as an int against message.Msg. Every
				// other message falls through to the default case, which does nothing after the
				// base handler.
				case (int)WindowMessage.ExitMenuLoop:
					// Clears the menu help text when the menu loop ends, so a hovered item's hint
					// does not stay in the status bar after the menu closes.
					ContextualHelpPanel.Text = String.Empty;
					break;
				default:
					break;
			}
		}

		#endregion                                          

		#region Event methods

		/// <summary>
		/// OnTextConverterViewLoad
		/// </summary>
		private void OnTextConverterViewLoad(object sender, System.EventArgs e)
		{
			// Command wiring happens on Load rather than in the constructor, after the form and
			// its child controls have been fully built.
			Initialize();
		}

		/// <summary>
		/// Initialize all the control.
		/// </summary>
		protected void Initialize()
		{
			// Open init file dragged to the applicaiton
			this.Controller.OpenDroppedFile();

			// Initialize document editor command
			this.DocumentEditor.InitializeCommands();

			// Initialize all command
			this.InitializeCommands();

			// Initialize the plugins
			this.Controller.InitializePlugIns();

			// update the text converter export(include Nuance) commands
			this.Controller.UpdateExportApplications();

			//
			// Update UI
			//

			// Update the UI after executing all the commands
			m_toolBar.UpdateSize();

			// update the configuration of the documenteditor
			this.DocumentEditor.UpdateUI();

			// initialize the contextual help and the button states
			this.Controller.SelectionChanged();
		}

		/// <summary>
		/// OnTextConverterViewResized.
		/// </summary>
		private void OnTextConverterViewResize(object sender, System.EventArgs e)
		{
			// Hide the logo panel if there is no more available space
			panelLogo.Visible = m_toolBar.TotalToolBarWidth + 
				m_toolBar.Location.X + m_toolBar.DockPadding.Left <= panelLogo.Location.X;
		}

		#endregion

		#region ITextConverterView Members
		/// <summary>
		/// Displays the main window
		/// </summary>
		void ITextConverterView.Show()
		{
			// The interface members forward to the Form methods so the controller can drive the
			// window through ITextConverterView alone.
			base.Show();
		}

		/// <summary>
		/// Displays the main window in modal mode
		/// </summary>
		DialogResult ITextConverterView.ShowDialog()
		{
			// Runs the form modally and returns the DialogResult it closes with.
			return base.ShowDialog();
		}

		/// <summary>
		/// Hides the main window
		/// </summary>
		void ITextConverterView.Hide()
		{
			// Hiding keeps the form and its command bindings alive, so a later Show needs no new
			// initialization.
			base.Hide();
		}

		/// <summary>
		/// Closes the main window
		/// </summary>
		void ITextConverterView.Close()
		{
			// Form.Close raises the Closing and Closed events. InitializeCommands binds those
			// events to the Closing and Closed commands, so the controller sees this close.
			base.Close();
		}

		#endregion	   
	}
}
