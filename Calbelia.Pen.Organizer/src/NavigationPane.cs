/*
 * Implements the organizer's document list pane. Six sortable list views, one per
 * NavigationPaneStyle, sit in framed panels. The Style property shows one of them and picks the
 * matching displayer, which fills that list from a document container; Inbox also shows the
 * unfiled list below a splitter. User selection in any list is debounced by a short timer and
 * reported through DocumentSelected, double-clicks through DocumentSelectedForEdition, and inline
 * label edits through DocumentRenamed, while m_programmaticSelection lets code change selection
 * without raising events. Column clicks build a comparer chosen by style and column, and search
 * hits are mapped onto the repository's All documents before the controller displays them.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using Log = Calbelia.Diagnostics.Log.Log;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.CommandManagement;
using Calbelia.UI.Extensions;
using Calbelia.Pen;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.DocumentProperties;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Document navigation pane of the organizer.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The NavigationPane component provides a file navigation within a Pen Organizer GUI.
    /// The navigation pane provides also file sorting and search.
    /// The documents are displayed as a list of small icons representing preview page, document id and date. 
    /// </para>
    /// <para>
    /// The navigation of the different, Pen "roots" (Inbox, All, Trash, .. see Repository)
    /// is provided according the NavigationPaneStyle defined in Style property.
    /// </para>
    /// <para>
    /// Sorting allow to get a sorted view according three sorting orders:
    /// Created, Modified ant Name. It allows also to display in reverse order.
    /// Different default reverse orders can be applied
    /// according "roots" & sortings.
    /// </para>
    /// <para>
    /// Search results are displayed in a dedicated view, sorted by relevancy by default.
    /// </para>
    /// </remarks>
    public class NavigationPane : System.Windows.Forms.UserControl,INavigationPane
	{
		#region constants
		/// <summary>
		/// Debounce interval in milliseconds for the selection timer. Each SelectedIndexChanged
		/// restarts it, so a burst of changes (for example a shift-click that selects ten rows and
		/// fires ten events) yields one DocumentSelected notification 20 ms after the last change.
		/// </summary>
		private const Int32 LISTVIEW_TIMER_DELAY = 20;
		/// <summary>
		/// Date column position per list view, read only by CreateListViewItemComparer to pick the
		/// date comparer; each must match the column order passed to InitializeListView. The search
		/// list puts relevancy at 2, page count at 3 and date at 4. Inbox has no entry, so its
		/// columns never get date sorting.
		/// </summary>
		private const Int32 DateColumnIndexInAllListView = 3;
		private const Int32 DateColumnIndexInTrashListView = 3;
		private const Int32 DateColumnIndexInUserListView = 3;
		private const Int32 DateColumnIndexInSearchListView = 4;
		private const Int32 DateColumnIndexInUnfiledListView = 3;
		private const Int32 RelevancyColumnIndexInSearchListView = 2;

		/// <summary>
		/// Page-count column per list view, matched in CreateListViewItemComparer to choose numeric
		/// sorting instead of text sorting; changing a list's columns means updating these together
		/// with the date and relevancy indices.
		/// </summary>
		private const Int32 PageCountColumnIndexInInboxListView = 3;
		private const Int32 PageCountColumnIndexInAllListView = 2;
		private const Int32 PageCountColumnIndexInTrashListView = 2;
		private const Int32 PageCountColumnIndexInUserListView = 2;
		private const Int32 PageCountColumnIndexInSearchListView = 3;
		private const Int32 PageCountColumnIndexInUnfiledListView = 2;

		/// <summary>
		/// Window message sent when a menu's modal loop ends; WndProc watches for it to blank the
		/// contextual help text once the context menu closes.
		/// </summary>
		private const Int32 WM_EXITMENULOOP = 0x0212;
		#endregion
		
		#region controls
		private System.Windows.Forms.ImageList m_smallImageList;

		private System.Windows.Forms.ContextMenu m_contextMenu;
		private System.Windows.Forms.MenuItem m_editContextMenuItem;
		private System.Windows.Forms.MenuItem m_printContextMenuItem;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem m_groupContextMenuItem;
		private System.Windows.Forms.MenuItem m_ungroupContextMenuItem;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem m_deleteContextMenuItem;
		private System.Windows.Forms.MenuItem m_restoreContextMenuItem;
		private System.Windows.Forms.MenuItem m_emptyTrashContextMenuItem;
		private System.Windows.Forms.MenuItem m_renameContextMenuItem;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem m_addKeywordsContextMenuItem;
		private System.Windows.Forms.MenuItem m_propertiesContextMenuItem;
		
		private FramedControl m_unfiledFramedControl;
		private FramedControl m_framedControl;
		private System.Windows.Forms.Splitter m_splitter;
		private System.Windows.Forms.Panel m_fillerPanel1;
		private System.Windows.Forms.Panel m_fillPanel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		
		protected SortableListView m_unfiledListView;
		private System.Windows.Forms.ColumnHeader columnHeader28;
		private System.Windows.Forms.ColumnHeader columnHeader29;
		private System.Windows.Forms.ColumnHeader columnHeader30;
		private System.Windows.Forms.ColumnHeader columnHeader31;
		private System.Windows.Forms.ColumnHeader columnHeader32;
		private System.Windows.Forms.ColumnHeader columnHeader33;
		
		protected SortableListView m_searchListView;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ColumnHeader columnHeader17;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader18;
		private System.Windows.Forms.ColumnHeader columnHeader19;
		
		protected SortableListView m_inboxListView;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		
		protected SortableListView m_trashListView;
		private System.Windows.Forms.ColumnHeader columnHeader20;
		private System.Windows.Forms.ColumnHeader columnHeader21;
		private System.Windows.Forms.ColumnHeader columnHeader22;
		private System.Windows.Forms.ColumnHeader columnHeader23;
		private System.Windows.Forms.ColumnHeader columnHeader24;
		private System.Windows.Forms.ColumnHeader columnHeader25;
		
		protected SortableListView m_userListView;
		private System.Windows.Forms.ColumnHeader columnHeader26;
		private System.Windows.Forms.ColumnHeader columnHeader27;
		private System.Windows.Forms.ColumnHeader columnHeader34;
		private System.Windows.Forms.ColumnHeader columnHeader35;
		private System.Windows.Forms.ColumnHeader columnHeader36;
		private System.Windows.Forms.ColumnHeader columnHeader37;
		
		protected SortableListView m_allListView;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;

		private System.Windows.Forms.ToolTip m_toolTip;
		private System.ComponentModel.IContainer components;
		#endregion
		
		#region members
		/// <summary>
		/// Shared by all instances; used to log search hits that cannot be found in the All view.
		/// </summary>
		[NonSerialized]
		private static Log Log = new Log();
		/// <summary>
		/// Container last given to DocumentContainer; because the setter ignores null, this keeps
		/// its previous value in that case.
		/// </summary>
		private IDocumentContainer m_documentContainer = null;
		private IDocumentContainer m_unfiledDocumentContainer = null;
		private OrganizerController m_controller;
        private NavigationPaneStyle m_style;
		private StatusBarPanel m_contextualHelpPanel = null;
		private bool m_renamingDocument = false;
		private bool	m_dropOccured = false;
		private bool	m_dragDropInitiated = false;
		/// <summary>
		/// Both arrays are indexed by the numeric value of NavigationPaneStyle (filled in
		/// Initialize), so m_listViews[i] and m_displayers[i] describe the same list;
		/// CurrentListView indexes it with m_style.
		/// </summary>
		private SortableListView[] m_listViews = null;
		private AbstractNavigationPaneDisplayer[] m_displayers = null;
		/// <summary>
		/// Index last computed by NextDocument or PreviousDocument or set by SelectDocument; reset
		/// to -1 whenever a container is assigned.
		/// </summary>
		private Int32 m_selectedDocumentIndex;
		/// <summary>
		/// Raised around code-driven selection changes so that OnListViewSelectedIndexChanged
		/// returns early and no DocumentSelected event fires for them.
		/// </summary>
		private bool m_programmaticSelection = false;
		private AbstractNavigationPaneDisplayer m_navigationPaneDisplayer = null;
		/// <summary>
		/// Row currently painted gray as hovered in CurrentListView, or -1 for none.
		/// </summary>
		private Int32 m_previouslyHoveredListItemIndex = -1;
		/// <summary>
		/// Debounce timer created in Initialize; OnTimerTick stops it, so it fires once per burst
		/// of selection changes.
		/// </summary>
		private System.Windows.Forms.Timer m_timer = null;
		/// <summary>
		/// List whose selection changed most recently; OnTimerTick reads its selection and gives it
		/// focus.
		/// </summary>
		private ListView m_clickedListView = null;
		/// <summary>
		/// Item reported on the last tick; it is kept while several rows are selected, so extending
		/// a range still reports the row picked first.
		/// </summary>
		private ListViewItem m_firstSelectedItem = null;
		#endregion

		/// <summary>
		/// Registers one NavigationPaneCommandExecutor for the type, once, before the first
		/// instance is built, so command routing for NavigationPane works for every pane.
		/// </summary>
		static NavigationPane()
		{
			CommandManager.Instance.RegisterCommandExecutor(typeof(NavigationPane),
				new NavigationPaneCommandExecutor());

		}

		#region Constructors & Destructor

		/// <summary>
		/// Navigation Pane constructor.
		/// </summary>
		public NavigationPane()
		{
			InitializeComponent();
			// double buffered painting against painting issues
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			// Together with DoubleBuffer, these make the control paint through an offscreen buffer
			// and skip separate background erasing, which avoids flicker when lists are swapped by
			// visibility.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);

			// Due to controls rendering issue, small adjustment
			m_splitter.Height = 6;

			#region controls initialization
			// Runs after InitializeComponent because it indexes the list views created there into
			// arrays and sets the initial Style.
			Initialize();
			#endregion
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Detaches this pane from the controller's search-ended notifications only on explicit
			// disposal; Controller must still be set here or the call throws.
			if(disposing && components != null)
			{
				components.Dispose();
				Controller.SearchEndedHandler.RemoveTarget(this);
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component initialization
		/// <summary>
		/// Builds every child control from the type's resource file. Each helper reads keys of the
		/// form name plus ".Property", so renaming a control requires renaming its resource
		/// entries. Layout is suspended on both frames and the pane while children are added and
		/// resumed at the end. The order in which the main frame, splitter and unfiled frame are
		/// added to Controls decides how their docking is resolved.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NavigationPane));
			this.m_smallImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_contextMenu = new System.Windows.Forms.ContextMenu();
			this.m_editContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_printContextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.m_groupContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_ungroupContextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.m_deleteContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_restoreContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_emptyTrashContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_renameContextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.m_addKeywordsContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_propertiesContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_unfiledFramedControl = new FramedControl();
			this.m_unfiledListView = new SortableListView();
			this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader29 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader30 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_splitter = new System.Windows.Forms.Splitter();
			this.m_framedControl = new FramedControl();
			this.m_userListView = new SortableListView();
			this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader34 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader35 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader36 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader37 = new System.Windows.Forms.ColumnHeader();
			this.m_trashListView = new SortableListView();
			this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
			this.m_searchListView = new SortableListView();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
			this.m_allListView = new SortableListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.m_inboxListView = new SortableListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.m_fillPanel2 = new System.Windows.Forms.Panel();
			this.m_fillerPanel1 = new System.Windows.Forms.Panel();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_unfiledFramedControl.SuspendLayout();
			this.m_framedControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_smallImageList
			// 
			this.m_smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.m_smallImageList.ImageSize = (System.Drawing.Size)resources.GetObject("m_smallImageList.ImageSize");
			this.m_smallImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("m_smallImageList.ImageStream");
			this.m_smallImageList.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// m_contextMenu
			// 
			this.m_contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.m_editContextMenuItem,
				this.m_printContextMenuItem,
				this.menuItem3,
				this.m_groupContextMenuItem,
				this.m_ungroupContextMenuItem,
				this.menuItem6,
				this.m_deleteContextMenuItem,
				this.m_restoreContextMenuItem,
				this.m_emptyTrashContextMenuItem,
				this.m_renameContextMenuItem,
				this.menuItem9,
				this.menuItem10,
				this.m_addKeywordsContextMenuItem,
				this.m_propertiesContextMenuItem});
			this.m_contextMenu.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("m_contextMenu.RightToLeft");
			InitializeMenuItem(resources, this.m_editContextMenuItem, "m_editContextMenuItem", 0);
			InitializeMenuItem(resources, this.m_printContextMenuItem, "m_printContextMenuItem", 1);
			InitializeMenuItem(resources, this.menuItem3, "menuItem3", 2);
			InitializeMenuItem(resources, this.m_groupContextMenuItem, "m_groupContextMenuItem", 3);
			InitializeMenuItem(resources, this.m_ungroupContextMenuItem, "m_ungroupContextMenuItem", 4);
			InitializeMenuItem(resources, this.menuItem6, "menuItem6", 5);
			InitializeMenuItem(resources, this.m_deleteContextMenuItem, "m_deleteContextMenuItem", 6);
			InitializeMenuItem(resources, this.m_restoreContextMenuItem, "m_restoreContextMenuItem", 7);
			InitializeMenuItem(resources, this.m_emptyTrashContextMenuItem, "m_emptyTrashContextMenuItem", 8);
			InitializeMenuItem(resources, this.m_renameContextMenuItem, "m_renameContextMenuItem", 9);
			InitializeMenuItem(resources, this.menuItem9, "menuItem9", 10);
			InitializeMenuItem(resources, this.menuItem10, "menuItem10", 11);
			InitializeMenuItem(resources, this.m_addKeywordsContextMenuItem, "m_addKeywordsContextMenuItem", 12);
			InitializeMenuItem(resources, this.m_propertiesContextMenuItem, "m_propertiesContextMenuItem", 13);
			// 
			// m_unfiledFramedControl
			// 
			InitializeFramedControl(resources, this.m_unfiledFramedControl, "m_unfiledFramedControl",
				new System.Windows.Forms.Control[] {this.m_unfiledListView, this.panel2, this.panel1});
			// 
			// m_unfiledListView
			// 
			InitializeListView(resources, this.m_unfiledListView, "m_unfiledListView", true,
				new System.Windows.Forms.ColumnHeader[] {
					this.columnHeader28,
					this.columnHeader29,
					this.columnHeader30,
					this.columnHeader31,
					this.columnHeader32,
					this.columnHeader33});
			InitializeColumnHeader(resources, this.columnHeader28, "columnHeader28");
			InitializeColumnHeader(resources, this.columnHeader29, "columnHeader29");
			InitializeColumnHeader(resources, this.columnHeader30, "columnHeader30");
			InitializeColumnHeader(resources, this.columnHeader31, "columnHeader31");
			InitializeColumnHeader(resources, this.columnHeader32, "columnHeader32");
			InitializeColumnHeader(resources, this.columnHeader33, "columnHeader33");
			// 
			// panel2 & panel1
			// 
			InitializePanel(resources, this.panel2, "panel2", System.Drawing.Color.WhiteSmoke);
			InitializePanel(resources, this.panel1, "panel1", System.Drawing.SystemColors.Control);
			// 
			// m_splitter
			// 
			this.m_splitter.BackColor = System.Drawing.Color.FromArgb(143, 174, 204);
			ApplyControlResources(resources, this.m_splitter, "m_splitter");
			this.m_splitter.MinExtra = (int)resources.GetObject("m_splitter.MinExtra");
			this.m_splitter.MinSize = (int)resources.GetObject("m_splitter.MinSize");
			this.m_splitter.TabStop = false;
			// 
			// m_framedControl
			// 
			InitializeFramedControl(resources, this.m_framedControl, "m_framedControl",
				new System.Windows.Forms.Control[] {
					this.m_userListView,
					this.m_trashListView,
					this.m_searchListView,
					this.m_allListView,
					this.m_inboxListView,
					this.m_fillPanel2,
					this.m_fillerPanel1});
			// 
			// m_userListView
			// 
			InitializeListView(resources, this.m_userListView, "m_userListView", true,
				new System.Windows.Forms.ColumnHeader[] {
					this.columnHeader26,
					this.columnHeader27,
					this.columnHeader34,
					this.columnHeader35,
					this.columnHeader36,
					this.columnHeader37});
			InitializeColumnHeader(resources, this.columnHeader26, "columnHeader26");
			InitializeColumnHeader(resources, this.columnHeader27, "columnHeader27");
			InitializeColumnHeader(resources, this.columnHeader34, "columnHeader34");
			InitializeColumnHeader(resources, this.columnHeader35, "columnHeader35");
			InitializeColumnHeader(resources, this.columnHeader36, "columnHeader36");
			InitializeColumnHeader(resources, this.columnHeader37, "columnHeader37");
			// 
			// m_trashListView
			// 
			InitializeListView(resources, this.m_trashListView, "m_trashListView", false,
				new System.Windows.Forms.ColumnHeader[] {
					this.columnHeader20,
					this.columnHeader21,
					this.columnHeader22,
					this.columnHeader23,
					this.columnHeader24,
					this.columnHeader25});
			InitializeColumnHeader(resources, this.columnHeader20, "columnHeader20");
			InitializeColumnHeader(resources, this.columnHeader21, "columnHeader21");
			InitializeColumnHeader(resources, this.columnHeader22, "columnHeader22");
			InitializeColumnHeader(resources, this.columnHeader23, "columnHeader23");
			InitializeColumnHeader(resources, this.columnHeader24, "columnHeader24");
			InitializeColumnHeader(resources, this.columnHeader25, "columnHeader25");
			// 
			// m_searchListView
			// 
			InitializeListView(resources, this.m_searchListView, "m_searchListView", true,
				new System.Windows.Forms.ColumnHeader[] {
					this.columnHeader14,
					this.columnHeader15,
					this.columnHeader6,
					this.columnHeader16,
					this.columnHeader17,
					this.columnHeader13,
					this.columnHeader18,
					this.columnHeader19});
			InitializeColumnHeader(resources, this.columnHeader14, "columnHeader14");
			InitializeColumnHeader(resources, this.columnHeader15, "columnHeader15");
			InitializeColumnHeader(resources, this.columnHeader6, "columnHeader6");
			InitializeColumnHeader(resources, this.columnHeader16, "columnHeader16");
			InitializeColumnHeader(resources, this.columnHeader17, "columnHeader17");
			InitializeColumnHeader(resources, this.columnHeader13, "columnHeader13");
			InitializeColumnHeader(resources, this.columnHeader18, "columnHeader18");
			InitializeColumnHeader(resources, this.columnHeader19, "columnHeader19");
			// 
			// m_allListView
			// 
			InitializeListView(resources, this.m_allListView, "m_allListView", true,
				new System.Windows.Forms.ColumnHeader[] {
					this.columnHeader7,
					this.columnHeader8,
					this.columnHeader9,
					this.columnHeader10,
					this.columnHeader11,
					this.columnHeader12});
			InitializeColumnHeader(resources, this.columnHeader7, "columnHeader7");
			InitializeColumnHeader(resources, this.columnHeader8, "columnHeader8");
			InitializeColumnHeader(resources, this.columnHeader9, "columnHeader9");
			InitializeColumnHeader(resources, this.columnHeader10, "columnHeader10");
			InitializeColumnHeader(resources, this.columnHeader11, "columnHeader11");
			InitializeColumnHeader(resources, this.columnHeader12, "columnHeader12");
			// 
			// m_inboxListView
			// 
			InitializeListView(resources, this.m_inboxListView, "m_inboxListView", true,
				new System.Windows.Forms.ColumnHeader[] {
					this.columnHeader2,
					this.columnHeader1,
					this.columnHeader3,
					this.columnHeader4,
					this.columnHeader5});
			InitializeColumnHeader(resources, this.columnHeader2, "columnHeader2");
			InitializeColumnHeader(resources, this.columnHeader1, "columnHeader1");
			InitializeColumnHeader(resources, this.columnHeader3, "columnHeader3");
			InitializeColumnHeader(resources, this.columnHeader4, "columnHeader4");
			InitializeColumnHeader(resources, this.columnHeader5, "columnHeader5");
			// 
			// m_fillPanel2 & m_fillerPanel1
			// 
			InitializePanel(resources, this.m_fillPanel2, "m_fillPanel2", System.Drawing.Color.WhiteSmoke);
			InitializePanel(resources, this.m_fillerPanel1, "m_fillerPanel1", System.Drawing.SystemColors.Control);
			// 
			// m_toolTip
			// 
			this.m_toolTip.AutoPopDelay = 1000;
			this.m_toolTip.InitialDelay = 500;
			this.m_toolTip.ReshowDelay = 100;
			// 
			// NavigationPane
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AllowDrop = true;
			this.AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
			this.AutoScrollMargin = (System.Drawing.Size)resources.GetObject("$this.AutoScrollMargin");
			this.AutoScrollMinSize = (System.Drawing.Size)resources.GetObject("$this.AutoScrollMinSize");
			this.BackColor = System.Drawing.Color.FromArgb(143, 174, 204);
			this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
			this.ContextMenu = this.m_contextMenu;
			this.Controls.Add(this.m_framedControl);
			this.Controls.Add(this.m_splitter);
			this.Controls.Add(this.m_unfiledFramedControl);
			this.Enabled = (bool)resources.GetObject("$this.Enabled");
			this.Font = (System.Drawing.Font)resources.GetObject("$this.Font");
			this.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("$this.ImeMode");
			this.Location = (System.Drawing.Point)resources.GetObject("$this.Location");
			this.Name = "NavigationPane";
			this.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("$this.RightToLeft");
			this.Size = (System.Drawing.Size)resources.GetObject("$this.Size");
			this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.m_unfiledFramedControl.ResumeLayout(false);
			this.m_framedControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Applies a menu item's resource values and fixes its position in the context menu; the
		/// index must match the item's place in the AddRange array.
		/// </summary>
		private static void InitializeMenuItem(System.Resources.ResourceManager resources,
			System.Windows.Forms.MenuItem menuItem, string name, int index)
		{
			menuItem.Enabled = (bool)resources.GetObject(name + ".Enabled");
			menuItem.Index = index;
			menuItem.Shortcut = (System.Windows.Forms.Shortcut)resources.GetObject(name + ".Shortcut");
			menuItem.ShowShortcut = (bool)resources.GetObject(name + ".ShowShortcut");
			menuItem.Text = resources.GetString(name + ".Text");
			menuItem.Visible = (bool)resources.GetObject(name + ".Visible");
		}

		/// <summary>
		/// A column's text, alignment and width come only from resources; a missing Width key would
		/// make the unboxing cast throw.
		/// </summary>
		private static void InitializeColumnHeader(System.Resources.ResourceManager resources,
			System.Windows.Forms.ColumnHeader columnHeader, string name)
		{
			columnHeader.Text = resources.GetString(name + ".Text");
			columnHeader.TextAlign = (System.Windows.Forms.HorizontalAlignment)resources.GetObject(name + ".TextAlign");
			columnHeader.Width = (int)resources.GetObject(name + ".Width");
		}

		/// <summary>
		/// Copies the shared control properties from resources. Every key must exist, because
		/// GetObject returns null for a missing key and unboxing null into bool, int or an enum
		/// throws NullReferenceException. Scroll settings are read only for ScrollableControl
		/// subclasses, so list views and the splitter, which are not, need no AutoScroll keys. The
		/// control's Name becomes the resource prefix, and its tooltip is registered on m_toolTip,
		/// which must already exist.
		/// </summary>
		private void ApplyControlResources(System.Resources.ResourceManager resources,
			System.Windows.Forms.Control control, string name)
		{
			control.AccessibleDescription = resources.GetString(name + ".AccessibleDescription");
			control.AccessibleName = resources.GetString(name + ".AccessibleName");
			control.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject(name + ".Anchor");
			System.Windows.Forms.ScrollableControl scrollableControl = control as System.Windows.Forms.ScrollableControl;
			if(scrollableControl != null)
			{
				scrollableControl.AutoScroll = (bool)resources.GetObject(name + ".AutoScroll");
				scrollableControl.AutoScrollMargin = (System.Drawing.Size)resources.GetObject(name + ".AutoScrollMargin");
				scrollableControl.AutoScrollMinSize = (System.Drawing.Size)resources.GetObject(name + ".AutoScrollMinSize");
			}
			control.BackgroundImage = (System.Drawing.Image)resources.GetObject(name + ".BackgroundImage");
			control.Dock = (System.Windows.Forms.DockStyle)resources.GetObject(name + ".Dock");
			control.Enabled = (bool)resources.GetObject(name + ".Enabled");
			control.Font = (System.Drawing.Font)resources.GetObject(name + ".Font");
			control.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject(name + ".ImeMode");
			control.Location = (System.Drawing.Point)resources.GetObject(name + ".Location");
			control.Name = name;
			control.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject(name + ".RightToLeft");
			control.Size = (System.Drawing.Size)resources.GetObject(name + ".Size");
			control.TabIndex = (int)resources.GetObject(name + ".TabIndex");
			this.m_toolTip.SetToolTip(control, resources.GetString(name + ".ToolTip"));
			control.Visible = (bool)resources.GetObject(name + ".Visible");
		}

		/// <summary>
		/// Hides every frame button, adds the given children, and pads the frame by 7 on the sides
		/// and bottom and 30 on top so docked children stay inside it. The title starts empty; the
		/// DocumentContainer and UnfiledDocumentContainer setters later fill it from the displayer.
		/// </summary>
		private void InitializeFramedControl(System.Resources.ResourceManager resources,
			FramedControl framedControl, string name, System.Windows.Forms.Control[] children)
		{
			framedControl.BackColor = System.Drawing.Color.Transparent;
			framedControl.Button11Visible = false;
			framedControl.Button12Visible = false;
			framedControl.Button13Visible = false;
			framedControl.Button21Visible = false;
			framedControl.Button22Visible = false;
			framedControl.CausesValidation = false;
			foreach(System.Windows.Forms.Control child in children)
				framedControl.Controls.Add(child);
			framedControl.DockPadding.Bottom = 7;
			framedControl.DockPadding.Left = 7;
			framedControl.DockPadding.Right = 7;
			framedControl.DockPadding.Top = 30;
			framedControl.GroupButton1Visible = false;
			framedControl.GroupButton2Visible = false;
			framedControl.Icon = (System.Drawing.Icon)resources.GetObject(name + ".Icon");
			framedControl.Title = "";
			framedControl.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			ApplyControlResources(resources, framedControl, name);
		}

		/// <summary>
		/// The back color is passed in so each filler pair can use two colors with the same
		/// resource layout.
		/// </summary>
		private void InitializePanel(System.Resources.ResourceManager resources,
			System.Windows.Forms.Panel panel, string name, System.Drawing.Color backColor)
		{
			panel.BackColor = backColor;
			ApplyControlResources(resources, panel, name);
			panel.Text = resources.GetString(name + ".Text");
		}

		/// <summary>
		/// Sets the shared list behaviour: details view, full-row select, selection kept
		/// highlighted without focus, reorderable columns and drop targets. It subscribes every
		/// list to the same handlers, so each handler tells the lists apart by sender. labelEdit is
		/// false only for the trash list, so trashed documents cannot be renamed in place.
		/// </summary>
		private void InitializeListView(System.Resources.ResourceManager resources,
			SortableListView listView, string name, bool labelEdit, System.Windows.Forms.ColumnHeader[] columns)
		{
			listView.Alignment = (System.Windows.Forms.ListViewAlignment)resources.GetObject(name + ".Alignment");
			listView.AllowColumnReorder = true;
			listView.AllowDrop = true;
			listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			listView.Columns.AddRange(columns);
			listView.FullRowSelect = true;
			listView.HideSelection = false;
			listView.LabelEdit = labelEdit;
			listView.LabelWrap = (bool)resources.GetObject(name + ".LabelWrap");
			listView.Text = resources.GetString(name + ".Text");
			listView.View = System.Windows.Forms.View.Details;
			ApplyControlResources(resources, listView, name);
			listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewBeforeLabelEdit);
			listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDown);
			listView.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
			listView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewDragOver);
			listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewDragDrop);
			listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewAfterLabelEdit);
			listView.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
			listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnListViewColumnClick);
			listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseMove);
			listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewDragEnter);
			listView.DragLeave += new System.EventHandler(this.OnListViewDragLeave);
		}
		#endregion

		#region public properties

        /// <summary>
        /// The <see cref="OrganizerController"/> getter and setter.
        /// </summary>
        public OrganizerController Controller
        {
            // No check is made on set; Dispose, ActiveDocument, the label-edit handler and search
            // handling all dereference it, so it must be assigned before they run.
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
		/// Clear the navigation pane
		/// </summary>
		public void Clear()
		{
			// Empties all six lists, the unfiled one included, but leaves containers and
			// displayers as they are; the hover index is reset because it would otherwise point
			// past the now empty lists.
			for(int i = 0; i < m_listViews.Length; ++i)
				m_listViews[i].Items.Clear();
			m_previouslyHoveredListItemIndex = -1;
		}

		/// <summary>
		/// Clear items selection on command
		/// </summary>
		public void ClearSelection()
		{
			// Deselects rows only in the visible list; the flag is raised around each change so
			// the clearing raises no DocumentSelected event.
			foreach(ListViewItem item in this.CurrentListView.Items)
			{
				m_programmaticSelection = true;
				item.Selected = false;
				m_programmaticSelection = false;
			}
		}

		/// <summary>
		/// Begin update mode of the listview
		/// </summary>
		public void BeginUpdate()
		{
			// Suspends redraw on all six lists at once; each call must be paired with EndUpdate,
			// which resumes them all.
			foreach(ListView listView in m_listViews)
				listView.BeginUpdate();
		}

		/// <summary>
		/// End update mode of the listview
		/// </summary>
		public void EndUpdate()
		{
			foreach(ListView listView in m_listViews)
				listView.EndUpdate();
		}

		/// <summary>
		/// Navigation pane style getter and setter, Show Active/Selected
		/// filled listview. Hide all others.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Default Style = Search
		/// </para>
		/// </remarks>
		public NavigationPaneStyle Style
		{
			get
			{
				return m_style;
			}
			set
			{
				// Assigning the current style again does nothing, not even a refresh.
				if(m_style == value)
					return;
				m_style = value;
				// Unfilled only records the style: the unfiled list is shown as part of the Inbox
				// layout, so visibility and displayer stay as they were and CurrentListView then
				// returns the unfiled list.
				if(m_style == NavigationPaneStyle.Unfilled)
					return;
				// Shows only the list whose index equals the style, which also hides the unfiled
				// list; the Inbox lines below show it again, so they must stay after this loop.
				// Example: Style = Inbox shows the inbox list, splitter, unfiled frame and unfiled
				// list, while Style = Trash shows the trash list alone.
				for(int i = 0; i < m_listViews.Length; ++i)
					m_listViews[i].Visible = i == Convert.ToInt16(m_style);
				// The displayer at the same index becomes the target of DocumentContainer,
				// AddDocument, RemoveDocument and ClearCurrentDocumentContainer.
				NavigationPaneDisplayer = m_displayers[Convert.ToInt16(m_style)];
				m_splitter.Visible = NavigationPaneStyle.Inbox == m_style;
				m_unfiledFramedControl.Visible = NavigationPaneStyle.Inbox == m_style;
				m_unfiledListView.Visible = NavigationPaneStyle.Inbox == m_style;
				this.Refresh();
			}
		}

		/// <summary>
		/// Contextual help panel
		/// </summary>
		public StatusBarPanel ContextualHelpPanel
		{
			get
			{
				return m_contextualHelpPanel;
			}
			set
			{
				m_contextualHelpPanel = value;
			}
		}
			
		/// <summary>
		/// Navigation pane contextual menu
		/// </summary>
		public System.Windows.Forms.ContextMenu ContextualMenu
		{
			get
			{
				return m_contextMenu;
			}
		}

		/// <summary>
		/// Navigation pane Edit file context menu item.
		/// </summary>
		public System.Windows.Forms.MenuItem EditFileMenuItem
		{
			get
			{
				return this.m_editContextMenuItem;
			}
		}

		/// <summary>
		/// Properties context menu item
		/// </summary>
		public System.Windows.Forms.MenuItem PropertiesMenuItem
		{
			get
			{
				return this.m_propertiesContextMenuItem;
			}
		}

		/// <summary>
		/// Keywords context menu item
		/// </summary>
		public System.Windows.Forms.MenuItem AddKeywordsMenuItem
		{
			get
			{
				return this.m_addKeywordsContextMenuItem;
			}
		}


		/// <summary>
		/// Navigation pane print context menu item
		/// </summary>
		public System.Windows.Forms.MenuItem PrintFileMenuItem
		{
			get
			{
				return this.m_printContextMenuItem;
			}
		}
		
		/// <summary>
		/// Navigation pane Empty trash context menu item.
		/// </summary>
		public System.Windows.Forms.MenuItem EmptyTrashMenuItem
		{
			get
			{
				return this.m_emptyTrashContextMenuItem;
			}
		}
		
		/// <summary>
		/// Navigation pane delete context menu item.
		/// </summary>
		public System.Windows.Forms.MenuItem DeleteFilesMenuItem
		{
			get
			{
				return this.m_deleteContextMenuItem;
			}
		}

		/// <summary>
		/// Navigation pane rename context menu item.
		/// </summary>
		public System.Windows.Forms.MenuItem RenameFileMenuItem
		{
			get
			{
				return this.m_renameContextMenuItem;
			}
		}
		
		/// <summary>
		/// Navigation pane restore context menu item.
		/// </summary>
		public System.Windows.Forms.MenuItem RestoreFilesMenuItem
		{
			get
			{
				return this.m_restoreContextMenuItem;
			}
		}
		
		/// <summary>
		/// Ungroup File context menu item.
		/// </summary>
		public System.Windows.Forms.MenuItem UngroupFileMenuItem
		{
			get
			{
				return this.m_ungroupContextMenuItem;
			}
		}
		
		/// <summary>
		/// Group Files context menu item.
		/// </summary>
		public System.Windows.Forms.MenuItem GroupFilesMenuItem
		{
			get
			{
				return m_groupContextMenuItem;
			}
		}

		/// <summary>
		/// Current active document container setter and getter.
		/// </summary>
		public IDocumentContainer DocumentContainer
		{
			get
			{
				return m_documentContainer;
			}
			set
			{
				// Null is ignored and the previous container stays. The current displayer fills
				// its list from the container, so Style must be set first for the documents to
				// land in the intended list. The frame takes the displayer's title and icon, and
				// the stored selection index is reset because the rows changed.
				if(value == null) return;
				m_documentContainer = value;
				NavigationPaneDisplayer.AddDocuments(m_documentContainer);
				m_framedControl.Title = NavigationPaneDisplayer.Title;
				m_framedControl.Icon = NavigationPaneDisplayer.Icon;
				m_selectedDocumentIndex = -1;
			}
		}

		/// <summary>
		/// Current unfiled document container setter and getter.
		/// </summary>
		public IDocumentContainer UnfiledDocumentContainer
		{
			get
			{
				return m_unfiledDocumentContainer;
			}
			set
			{
				// Same pattern for the unfiled list, which always uses the Unfilled displayer
				// whatever the Style; only the title is copied to its frame, not the icon.
				if(value == null) return;
				m_unfiledDocumentContainer = value;
				this.UnfilledNavigationPaneDisplayer.AddDocuments(m_unfiledDocumentContainer);
				m_unfiledFramedControl.Title = UnfilledNavigationPaneDisplayer.Title;
				m_selectedDocumentIndex = -1;
			}
		}

		/// <summary>
		/// Add given document to current Navigation pane..
		/// </summary>
		/// <param name="document"> A HandwrittenData Document</param>
		public void AddDocument(IDocument document)
		{
			// Hands the document to both the current displayer and the unfiled displayer; each one
			// decides how it shows it.
			NavigationPaneDisplayer.AddDocument(document);
			UnfilledNavigationPaneDisplayer.AddDocument(document);
		}
		
		/// <summary>
		/// Remove the given document from current Navigation pane..
		/// </summary>
		/// <param name="document"> A HandwrittenData Document</param>
		public void RemoveDocument(IDocument document)
		{
			// Removal goes to the same two displayers that AddDocument uses.
			NavigationPaneDisplayer.RemoveDocument(document);
			UnfilledNavigationPaneDisplayer.RemoveDocument(document);
		}
		
		/// <summary>
		/// Clear current Navigation pane.
		/// </summary>
		public void ClearCurrentDocumentContainer()
		{
			// Only the current and unfiled displayers are cleared, so lists of other styles keep
			// their rows, unlike Clear.
			NavigationPaneDisplayer.Clear();
			UnfilledNavigationPaneDisplayer.Clear();
		}

		/// <summary>
		/// Current active document getter.
		/// </summary>
		/// <remarks>
		/// <para>
		/// The active document is the last opened document
		/// </para>
		/// </remarks>
		public IDocument ActiveDocument
		{
			get
			{
				// Read through the controller chain down to the document editor's controller;
				// Controller and its view must be set.
				return Controller.View.DocumentEditor.Controller.Document;
			}
		}

		/// <summary>
		/// Current selected document(s) setter and getter.
		/// </summary>
		public IDocument[] SelectedDocuments
		{
			get
			{
				// Builds an array from the visible list's selection; each item's Tag must be an
				// IDocumentTag. An empty selection yields an empty array.
				IDocument[] documents = new IDocument[this.CurrentListView.SelectedItems.Count];
				int j = 0;
				foreach(ListViewItem item in this.CurrentListView.SelectedItems)
				{
					documents[j] = ((IDocumentTag)item.Tag).Document;
					++j;
				}
				return documents;
			}
			set
			{
				// Selects each given document by name without clearing what was already selected,
				// and without raising DocumentSelected.
				foreach(IDocument document in value)
				{
					SelectDocument(document);
				}
			}
		}
		
		/// <summary>
		/// Next document getter.
		/// </summary>
		/// <remarks>
		/// <para>
		/// The selected document index is incremented.
		/// If it is the last document of current Navigation pane reset to first document.
		/// </para>
		/// </remarks>
		/// <exception cref="System.ArgumentException"> If current Navigation Pane is empty </exception>

		public IDocument NextDocument
		{
			get
			{
				// An empty list fails the precondition with ArgumentException.
				Require.IsTrue(this.CurrentListView.Items.Count > 0, "CurrentListView is empty", typeof(ArgumentException));
				m_selectedDocumentIndex = this.CurrentListView.SelectedIndices.Count == 0 ? -1 : this.CurrentListView.SelectedIndices[0];
				// Starts from the first selected row and wraps around: with 5 rows and row 4
				// selected, (4+1)%5 = 0; with nothing selected it returns row 0. Only
				// m_selectedDocumentIndex changes, not the list's selection.
				m_selectedDocumentIndex = (-1 == m_selectedDocumentIndex ? 0 : 
					(m_selectedDocumentIndex+1) % this.CurrentListView.Items.Count);
				return ((IDocumentTag)this.CurrentListView.Items[m_selectedDocumentIndex].Tag).Document;
			}
		}

		/// <summary>
		/// Previous document getter.
		/// </summary>
		/// <remarks>
		/// <para>
		/// The selected document index is decremented.
		/// If it is the first document of current Navigation pane reset to lat document.
		/// </para>
		/// </remarks>
		/// <exception cref="System.ArgumentException"> If current Navigation Pane is empty </exception>

		public IDocument PreviousDocument
		{
			get
			{
				Require.IsTrue(this.CurrentListView.Items.Count > 0,
					"CurrentListView is empty", typeof(ArgumentException));
				m_selectedDocumentIndex = this.CurrentListView.SelectedIndices.Count == 0 ? -1 : this.CurrentListView.SelectedIndices[0];
				// Count is added before subtracting one so the modulo never sees a negative value:
				// with 5 rows and row 0 selected, (0+5-1)%5 = 4; with nothing selected it returns
				// the last row, 4.
				m_selectedDocumentIndex = (-1 == m_selectedDocumentIndex ? this.CurrentListView.Items.Count-1 : 
					(m_selectedDocumentIndex+this.CurrentListView.Items.Count-1) % this.CurrentListView.Items.Count);
				return ((IDocumentTag)this.CurrentListView.Items[m_selectedDocumentIndex].Tag).Document;
			}
		}

		/// <summary>
		/// Get the hovered document
		/// </summary>
		/// <param name="cursorPosition"> (X,Y) coordinates os cursor position.</param>
		public IDocument GetHoveredDocument(System.Drawing.Point cursorPosition)
		{
			// The point is in screen coordinates, and the lookup also updates the gray hover
			// highlight; null means the point is over no row.
			Int32 hoveredItemIndex = GetListViewItemIndexAt(cursorPosition);
			if(hoveredItemIndex == -1)
				return null;
			return ((IDocumentTag)this.CurrentListView.Items[hoveredItemIndex].Tag).Document;
		}

		/// <summary>
		/// Clear the hover selection
		/// </summary>
		public void ClearHoverSelection()
		{
			ClearListViewHoverSelection();
		}
		
		/// <summary>
		/// Goes in rename document mode to show a text edit box
		/// </summary>
		public void BeginRenameDocument()
		{
			// Needs at least one selected item, since SelectedItems[0] throws otherwise; editing
			// starts on the first selected row, and the flag is also set by
			// OnListViewBeforeLabelEdit.
			this.CurrentListView.Focus();
			this.CurrentListView.SelectedItems[0].BeginEdit();
			m_renamingDocument = true;
		}

		/// <summary>
		/// Tells if currently renaming a document
		/// </summary>
		public bool RenamingDocument
		{
			get
			{
				return m_renamingDocument;
			}
		}

		/// <summary>
		/// Tells there was a drop occured
		/// </summary>
		public bool DropOccured
		{
			// This flag and DragDropInitiated are only stored here for callers; nothing else in
			// this class reads or changes them.
			get
			{
				return m_dropOccured;
			}
			set
			{
				m_dropOccured = value;
			}
		}

		/// <summary>
		/// Tells the state of the drag and drop operation
		/// </summary>
		public bool DragDropInitiated
		{
			get
			{
				return m_dragDropInitiated;
			}
			set
			{
				m_dragDropInitiated = value;
			}
		}

		#endregion public properties

		#region Events

		/// <summary>
		/// Occurs when a document is selected in the navigation pane.
		/// </summary>
		public event NotificationHandler DocumentSelected
		{
			add
			{
				// Handlers live in the component's Events list under a private static key, one key
				// per event.
				Events.AddHandler(DOCUMENT_SELECTED_EVENT, value);
			}
			remove
			{
				Events.RemoveHandler(DOCUMENT_SELECTED_EVENT, value);
			}
		}

		/// <summary>
		/// Occurs when a document is double-clicked to be edited.
		/// </summary>
		public event NotificationHandler DocumentSelectedForEdition
		{
			add
			{
				Events.AddHandler(DOCUMENT_SELECTED_FOR_EDITION_EVENT, value);
			}
			remove
			{
				Events.RemoveHandler(DOCUMENT_SELECTED_FOR_EDITION_EVENT, value);
			}
		}

		/// <summary>
		/// Event to signal that an object was renamed
		/// </summary>
		public event NotificationHandler DocumentRenamed
		{
			add
			{
				Events.AddHandler(DOCUMENT_RENAMED_EVENT, value);
			}
			remove
			{
				Events.RemoveHandler(DOCUMENT_RENAMED_EVENT, value);
			}
		}

		/// <summary>
		/// Key of the document selected event handlers
		/// </summary>
		private static readonly object DOCUMENT_SELECTED_EVENT = new object();

		/// <summary>
		/// Key of the document selected for edition event handlers
		/// </summary>
		private static readonly object DOCUMENT_SELECTED_FOR_EDITION_EVENT = new object();

		/// <summary>
		/// Key of the document renamed event handlers
		/// </summary>
		private static readonly object DOCUMENT_RENAMED_EVENT = new object();
		
		#endregion Events

		#region private/protected methods
		/// <summary>
		/// Must run after InitializeComponent. It creates the debounce timer, then fills
		/// m_listViews and m_displayers at each style's numeric index and stores the style in each
		/// list's Tag, which CreateListViewItemComparer reads; the six styles must therefore map to
		/// indices 0 to 5. Every list then gets its docking, image list and initial sort order, and
		/// finally Style = Search picks the first displayer.
		/// </summary>
		protected virtual void Initialize()
		{
			m_timer = new Timer();
			m_timer.Interval = LISTVIEW_TIMER_DELAY; //LISTVIEW_TIMER_DELAY is in milliseconds
			m_timer.Tick += new EventHandler(OnTimerTick);

			m_listViews = new SortableListView[6];
			m_listViews[Convert.ToInt16(NavigationPaneStyle.Inbox)] = m_inboxListView;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.Inbox)].Tag = NavigationPaneStyle.Inbox;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.All)] = m_allListView;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.All)].Tag = NavigationPaneStyle.All;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.Search)] = m_searchListView;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.Search)].Tag = NavigationPaneStyle.Search;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.Unfilled)] = m_unfiledListView;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.Unfilled)].Tag = NavigationPaneStyle.Unfilled;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.User)] = m_userListView;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.User)].Tag = NavigationPaneStyle.User;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.Trash)] = m_trashListView;
			m_listViews[Convert.ToInt16(NavigationPaneStyle.Trash)].Tag = NavigationPaneStyle.Trash;
			m_displayers = new AbstractNavigationPaneDisplayer[6];
			m_displayers[Convert.ToInt16(NavigationPaneStyle.Inbox)] = new InboxNavigationPaneDisplayer(m_inboxListView);
			m_displayers[Convert.ToInt16(NavigationPaneStyle.All)] = new AllNavigationPaneDisplayer(m_allListView);
			m_displayers[Convert.ToInt16(NavigationPaneStyle.Search)] = new SearchNavigationPaneDisplayer(m_searchListView);
			m_displayers[Convert.ToInt16(NavigationPaneStyle.Unfilled)] = new UnfilledNavigationPaneDisplayer(m_unfiledListView);
			m_displayers[Convert.ToInt16(NavigationPaneStyle.User)] = new UserNavigationPaneDisplayer(m_userListView);
			m_displayers[Convert.ToInt16(NavigationPaneStyle.Trash)] = new TrashNavigationPaneDisplayer(m_trashListView);

			// Docking every list to Fill is what lets the Style setter swap lists by visibility
			// alone.
			for(Int32 i = 0; i < m_listViews.Length; ++i)
			{
				m_listViews[i].Dock = DockStyle.Fill;
				m_listViews[i].Alignment = ListViewAlignment.Left;
				m_listViews[i].View = View.Details;
				m_listViews[i].SmallImageList = m_smallImageList;
				m_listViews[i].Justified = true;
			}
			// Runs after the Tags are set, since building the search comparer reads the list's
			// Tag.
			for(Int32 i = 0; i < m_listViews.Length; ++i)
				InitColumnSortOrder(i);
			Style = NavigationPaneStyle.Search; 
		}

		/// <summary>
		/// Displayer of the visible list, assigned by the Style setter from m_displayers.
		/// </summary>
		protected AbstractNavigationPaneDisplayer NavigationPaneDisplayer
		{
			get
			{
				return m_navigationPaneDisplayer;
			}
			set
			{
				m_navigationPaneDisplayer = value;
			}
		}

		/// <summary>
		/// Always the Unfilled entry, independent of Style.
		/// </summary>
		protected AbstractNavigationPaneDisplayer UnfilledNavigationPaneDisplayer
		{
			get
			{
				return m_displayers[Convert.ToInt16(NavigationPaneStyle.Unfilled)]; 
			}
		}

		/// <summary>
		/// Current displayed listview, maximized to the full navigation pane size.
		/// </summary>
		public ListView CurrentListView
		{
			get
			{
				// Follows m_style, which ClearPreviouslySelectedListView may switch between Inbox
				// and Unfilled on a click, so in the Inbox layout it names whichever of the two
				// lists was used last.
				return m_listViews[Convert.ToInt16(m_style)];
			}
		}
		
		protected void InitColumnSortOrder(Int32 listViewIndex)
		{
			// The search list starts sorted by relevancy, highest first, with its comparer
			// installed at once, and column 2's default sorting is recorded as descending. The
			// other lists start ascending on column 0 with no comparer until a column is clicked.
			if(listViewIndex == Convert.ToInt16(NavigationPaneStyle.Search))
			{
				this.m_searchListView.DefaultColumnSortings[2] = SortOrder.Descending;
				m_searchListView.Sorting = SortOrder.Descending;
				m_searchListView.SortColumnIndex = 2;
				m_searchListView.ListViewItemSorter = CreateListViewItemComparer(m_searchListView, 2);
			}
			else
			{
				m_listViews[listViewIndex].Sorting = SortOrder.Ascending;
				m_listViews[listViewIndex].SortColumnIndex = 0;
			}
		}

		protected void SelectDocument(IDocument document)
		{
			foreach(ListViewItem item in this.CurrentListView.Items)
			{
				// Matches by FullName rather than by instance, so a document object from another
				// container still finds its row; every matching row is selected, focused and
				// scrolled into view while the flag suppresses the selection event.
				if(document.FullName == ((IDocumentTag)item.Tag).Document.FullName)
				{
					m_programmaticSelection = true;
					m_selectedDocumentIndex = item.Index;
					item.Selected = true;
					item.Focused = true;
					item.EnsureVisible();
					m_programmaticSelection = false;
				}
			}
		}

		protected Int32 GetListViewItemIndexAt(System.Drawing.Point cursorPosition)
		{
			Int32 hoveredItemIndex = -1;
			// Converts screen to list coordinates and scans rows in order, taking the first whose
			// rectangle contains the point; the highlight is repainted only when the hovered index
			// differs from the last one.
			System.Drawing.Point subItemCoordinates = CurrentListView.PointToClient(cursorPosition);
			foreach(ListViewItem item in this.CurrentListView.Items)
			{
				System.Drawing.Rectangle bounds = this.CurrentListView.GetItemRect(item.Index);
				if(bounds.Contains(subItemCoordinates))
				{
					hoveredItemIndex = item.Index;
					break;
				}
			}
			if(hoveredItemIndex != m_previouslyHoveredListItemIndex)
				SetListViewHoverSelection(hoveredItemIndex);
			return hoveredItemIndex;
		}

		protected void SetListViewHoverSelection(Int32 hoveredItemIndex)
		{
			// Restores the old row to white before painting the new one gray, then remembers the
			// new index, with -1 meaning none.
			ClearListViewHoverSelection();
			if(hoveredItemIndex != -1)
				this.CurrentListView.Items[hoveredItemIndex].BackColor = System.Drawing.Color.Gray; 
			m_previouslyHoveredListItemIndex = hoveredItemIndex;
		}
		
		protected void ClearListViewHoverSelection()
		{
			// The bounds check skips a stale index left after rows were removed or the visible
			// list changed, instead of throwing.
			if(m_previouslyHoveredListItemIndex != -1 &&
				m_previouslyHoveredListItemIndex < this.CurrentListView.Items.Count)
				this.CurrentListView.Items[m_previouslyHoveredListItemIndex].BackColor = System.Drawing.Color.White; 
		}

		protected override void WndProc(ref Message message)
		{
			// The base handler runs first so menu processing completes before the help text is
			// blanked; ContextualHelpPanel must be set whenever a context menu closes.
			base.WndProc(ref message);

			if(WM_EXITMENULOOP == message.Msg)
				this.ContextualHelpPanel.Text = string.Empty;
		}

		protected void OnTimerTick(object sender, EventArgs e)
		{
			// Stopping first makes the timer fire once per burst. With no selection the event
			// carries null, and with exactly one row that row is reported; with several rows the
			// previously reported row is kept. Example: clicking row A reports A, then
			// shift-clicking to select A to C gives Count 3, so A is reported again. Focus returns
			// to the clicked list afterwards.
			m_timer.Stop();
			if(m_clickedListView.SelectedItems.Count == 0)
				m_firstSelectedItem = null;
			else if(m_clickedListView.SelectedItems.Count == 1)
				m_firstSelectedItem = m_clickedListView.SelectedItems[0];
			RaiseDocumentSelectedEvent(m_firstSelectedItem != null ?
				((IDocumentTag)m_firstSelectedItem.Tag).Document : null);
			m_clickedListView.Focus();
		}
		
		/// <summary>
		/// Occurs when the selection of a list view changes
		/// </summary>
		/// <param name="sender"> The object that sends the event.</param>
		/// <param name="e"> An EventArgs that contains event data.</param>
		protected virtual void OnListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			// Changes made by code under m_programmaticSelection are ignored. Otherwise the timer
			// restarts, so only the last change of a burst is reported, and the sender is recorded
			// for OnTimerTick.
			if(m_programmaticSelection)
				return;
			m_timer.Stop();
			m_timer.Start();
			m_clickedListView = (ListView)sender;
			ClearPreviouslySelectedListView(m_clickedListView);
		}

		protected void ClearPreviouslySelectedListView(ListView currentlyClickedListView)
		{
			// In the Inbox layout both the inbox and unfiled lists are visible; this keeps their
			// selections exclusive and points m_style at the list that was used. Clicking the
			// unfiled list sets Unfilled, clicking any other list while Unfilled restores Inbox,
			// and otherwise the style stays. The field is written directly rather than through
			// Style, so no visibility change or refresh happens.
			NavigationPaneStyle currentStyle = m_style;
			m_style = currentlyClickedListView == m_unfiledListView ? NavigationPaneStyle.Unfilled
				: currentStyle == NavigationPaneStyle.Unfilled ? 
				NavigationPaneStyle.Inbox : currentStyle;
			if(currentlyClickedListView == this.m_unfiledListView)
			{
				// The other list's rows are cleared under the flag so the deselection does not
				// start another timer cycle.
				foreach (ListViewItem item in this.m_listViews[Convert.ToInt16(NavigationPaneStyle.Inbox)].Items)
				{
					m_programmaticSelection = true;
					item.Selected = false;
					m_programmaticSelection = false;
				}
			}
			else if(currentlyClickedListView == this.m_inboxListView)
			{
				foreach (ListViewItem item in this.m_listViews[Convert.ToInt16(NavigationPaneStyle.Unfilled)].Items)
				{
					m_programmaticSelection = true;
					item.Selected = false;
					m_programmaticSelection = false;
				}
			}
		}

		/// <summary>
		/// Occurs when one item is doubleclicked, it raises the document selected for edition event
		/// </summary>
		/// <param name="sender"> The object that sends the event.</param>
		/// <param name="e"> An EventArgs that contains event data.</param>
		protected virtual void OnListViewDoubleClick(object sender, EventArgs e)
		{
			// The style switch runs even when nothing is selected; only the first selected row is
			// sent for edition.
			ListView listView = (ListView)sender;
			ClearPreviouslySelectedListView(listView);
			if(listView.SelectedItems.Count == 0)
				return;
			RaiseDocumentSelectedForEditionEvent(((IDocumentTag)listView.SelectedItems[0].Tag).Document);
		}

		/// <summary>
		/// Invoked when one navigation pane column has been clicked for sort.
		/// </summary>
		/// <param name="sender"> The object that sends the event.</param>
		/// <param name="e"> A ColumnClickEventArgs that contains event data.</param>
		/// <remarks>
		/// <para>
		/// This invokes the custom List View Comparer according the type of column.
		/// With this feature, you're able to sort the column items as you want
		/// </para>
		/// </remarks>
		private void OnListViewColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// A new comparer for the clicked column is built from the list's current Sorting,
			// replacing any previous one, and the list is then resorted.
			SortableListView listView = (SortableListView)sender;
			listView.ListViewItemSorter = this.CreateListViewItemComparer(listView, e.Column);
			listView.Sort();
		}

		/// <summary>
		/// Occurs before an item label is edited.
		/// </summary>
		/// <param name="sender"> The object that sends the event.</param>
		/// <param name="e"> A LabelEditEventArgs that contains event data.</param>
		private void OnListViewBeforeLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// Marks rename mode before editing starts and asks the view to refresh, so the rest of
			// the interface can reflect it.
			m_renamingDocument = true;
			m_controller.View.RefreshUserInterface();
		}

		/// <summary>
		/// Occurs after the rename of the current selected document.
		/// </summary>
		/// <param name="sender"> The object that sends the event.</param>
		/// <param name="e"> A LabelEditEventArgs that contains event data.</param>
		protected void OnListViewAfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// Handlers receive the list, the edit arguments and the document; in the arguments,
			// Label holds the typed text, or null if the edit was abandoned. The edit is then
			// cancelled, so the list never applies the typed text itself and any change of the
			// row's text is left to the handlers.
			ListView listView = (ListView)sender;
			IDocument document = ((IDocumentTag)listView.Items[e.Item].Tag).Document;
			RaiseDocumentRenamedEvent(sender, document, e);
			e.CancelEdit = true;
			m_renamingDocument = false;
		}
		
		/// <summary>
		/// Forwards the drag enter of a list view to the pane.
		/// </summary>
		/// <param name="sender"> The object that sends the event.</param>
		/// <param name="e"> A DragEventArgs that contains event data.</param>
		private void OnListViewDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The list views cover the pane, so their drag and mouse events are forwarded to the
			// pane's own On methods, where pane-level subscribers and overrides see them.
			this.OnDragEnter(e);
		}
		
		/// <summary>
		/// Forwards the drag leave of a list view to the pane.
		/// </summary>
		/// <param name="sender"> The object that sends the event.</param>
		/// <param name="e"> An EventArgs that contains event data.</param>
		private void OnListViewDragLeave(object sender, System.EventArgs e)
		{ 
			this.OnDragLeave(e);
		}

		/// <summary>
		/// Forwards the drag over of a list view to the pane.
		/// </summary>
		/// <param name="sender"> The object that sends the event.</param>
		/// <param name="e"> A DragEventArgs that contains event data.</param>
		private void OnListViewDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.OnDragOver(e);
		}
	
		/// <summary>
		/// A drop on any list is handled as a drop on the pane.
		/// </summary>
		private void OnListViewDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.OnDragDrop(e);
		}

		private void OnListViewMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseDown(e);
		}

		#region ListView ListViewItem ToolTips
		/// <summary>
		/// Item under the cursor at the last mouse move, compared on the next move to decide
		/// whether the tooltip text must be reset.
		/// </summary>
		private ListViewItem m_hoveredListViewItem = null;

		private void OnListViewMouseMove(object sender, MouseEventArgs e)
		{
			// The tooltip is attached to the whole list, so its text is swapped as the cursor
			// crosses rows. It is reset when the row changes, or when the same row's computed text
			// changed. Over empty space every tooltip of m_toolTip is removed, including those
			// registered during initialization.
			this.OnMouseMove(e);
			ListView lv = (ListView)sender;
			ListViewItem hoveredItem = lv.GetItemAt(e.X, e.Y);
			if(null != hoveredItem)
			{
				string toolTipText = GetToolTipText(((IDocumentTag)hoveredItem.Tag).Document);
				if(hoveredItem != m_hoveredListViewItem)
					m_toolTip.SetToolTip(lv, toolTipText);
				else if (m_toolTip.GetToolTip(lv) != toolTipText)
					m_toolTip.SetToolTip(lv, toolTipText);
			}
			else
				m_toolTip.RemoveAll();
			m_hoveredListViewItem = hoveredItem;
		}
				
		/// <summary>
		/// Computes the tooltip text for the display.
		/// </summary>
		/// <param name="doc"> A document object.</param>
		/// <returns>A string containing the computed tooltip.</returns>
		private string GetToolTipText(IDocument doc)
		{
			// The text comes from the shared PropertyController instance and is recomputed on
			// every move over a row.
			PropertyController propertyController = PropertyController.GetInstance();
			return propertyController.ToolTip(doc);
		}
		#endregion ListView ListViewItem ToolTips

		/// <summary>
		/// Invoked when the search is done and the results are displayed
		/// </summary>
		public void OnSearchDisplayResults(object sender, EventArgs e)
		{
			// Precondition: the notification data must be an IDocument[].
			Require.IsTrue(((NotificationEventArgs)e).Data is IDocument[]);
			IDocument[] resultDocumentsFromEngine = ((NotificationEventArgs)e).Data as IDocument[];

			// Lookup documents in 'all' to be able to edit them.
            ArrayList resultDocumentsFromOrganizer = new ArrayList();
            // Each search hit is replaced by the matching instance from the repository's All view,
            // found by FullName, carrying over the hit's SearchScore so that editing acts on the
            // organizer's object. Hits absent from All are logged and dropped: with 3 hits of
            // which 1 is missing, the controller gets a 2-element array.
            foreach (IDocument doc in resultDocumentsFromEngine)
            {
                if (!this.m_controller.Repository.All.ContainsDocument(doc.FullName))
                {
                    Log.Error(string.Format("Document found by search is not in All view {0}",doc.FullName));
                    continue;
                }
                IDocument docFromOrganizer = this.m_controller.Repository.All.GetDocument(doc.FullName);
                docFromOrganizer.SearchScore = doc.SearchScore;
                resultDocumentsFromOrganizer.Add(docFromOrganizer);

            }
			IDocument[] documents = new IDocument[resultDocumentsFromOrganizer.Count];
			resultDocumentsFromOrganizer.CopyTo(documents, 0);
			// Results are stored on the controller before it is asked to display them.
			m_controller.SearchResults = documents;
			m_controller.DisplaySearchResult();
		}
		#endregion protected methods

		#region protected event raisers
		protected void RaiseDocumentSelectedEvent(IDocument document)
		{
			// Looks up the delegate stored under the key, and nothing is raised when there are no
			// subscribers. The event data is the document, or null when nothing is selected.
			NotificationHandler handler = (NotificationHandler)Events[DOCUMENT_SELECTED_EVENT];
			if(handler != null)
				handler(this, new NotificationEventArgs(document));
		}

		protected void RaiseDocumentSelectedForEditionEvent(IDocument document)
		{
			NotificationHandler handler = (NotificationHandler)Events[DOCUMENT_SELECTED_FOR_EDITION_EVENT];
			if(handler != null)
				handler(this, new NotificationEventArgs(document));
		}
		
		protected void RaiseDocumentRenamedEvent(Object sender, IDocument document, System.EventArgs e)
		{
			NotificationHandler handler = (NotificationHandler)Events[DOCUMENT_RENAMED_EVENT];
			// The data is an object array ordered as sender, event arguments, document, and
			// handlers must unpack it in that order.
			if(handler != null)
				handler(this, new NotificationEventArgs(new object[]{sender, e, document}));
		}
		#endregion

		#region event handlers
		/// <summary>
		/// This custom comparer overloads the base .Net ListViewItemComparer
		/// in order to be able to sort the columns of row with alphanumerical context  
		/// </summary>
		private class ListViewItemComparer : System.Collections.IComparer
		{
			#region members
			/// <summary>
			/// Column to compare and sort direction; subclasses reuse m_order but may ignore
			/// m_column.
			/// </summary>
			protected int m_column;
			protected System.Windows.Forms.SortOrder m_order;
			#endregion
			
			/// <summary>
			/// Ascending on column 0; being protected, it is reachable only from subclasses.
			/// </summary>
			protected ListViewItemComparer()
			{
				m_column = 0;
				m_order = SortOrder.Ascending;
			}
			
			public ListViewItemComparer(int column, System.Windows.Forms.SortOrder order)
			{
				// SortOrder.None is rejected, so a list's Sorting must be Ascending or Descending
				// whenever a comparer is created from it.
				Require.IsTrue(order == SortOrder.Ascending || order == SortOrder.Descending);
				m_column = column;
				m_order = order;
			}
			
			public virtual int Compare(object x, object y)
			{
				// Compares the column's sub-item text with string.Compare and flips the sign for
				// descending: "B" against "A" gives 1 ascending and -1 descending. Both items need
				// at least m_column + 1 sub-items.
				int reverter = m_order == SortOrder.Ascending ? 1 : -1;
				return reverter * string.Compare(((ListViewItem)x).SubItems[m_column].Text,
					((ListViewItem)y).SubItems[m_column].Text);
			}
		}

		private class ListViewItemDateComparer : ListViewItemComparer
		{
			protected ListViewItemDateComparer()
			{}

			public ListViewItemDateComparer(int column, System.Windows.Forms.SortOrder order)
				:base(column, order)
			{}

			/// <summary>
			/// Sorts by the tag's LastWriteTime rather than the displayed text, so ordering stays
			/// chronological whatever the date format.
			/// </summary>
			public override int Compare(object x, object y)
			{
				int reverter = m_order == SortOrder.Ascending ? 1 : -1;
				System.DateTime firstDateTime = ((IDocumentTag)((ListViewItem)x).Tag).LastWriteTime;
				System.DateTime secondDateTime = ((IDocumentTag)((ListViewItem)y).Tag).LastWriteTime;
				return reverter * System.DateTime.Compare(firstDateTime, secondDateTime);
			}
		}
		
		private class ListViewItemPageCountComparer : ListViewItemComparer
		{
			protected ListViewItemPageCountComparer()
			{}

			public ListViewItemPageCountComparer(int column, System.Windows.Forms.SortOrder order)
				:base(column, order)
			{}

			/// <summary>
			/// Compares page counts numerically, so 10 sorts after 9, where text sorting would put
			/// "10" before "9".
			/// </summary>
			public override int Compare(object x, object y)
			{
				int reverter = m_order == SortOrder.Ascending ? 1 : -1;
				int firstPageCount = ((IDocumentTag)((ListViewItem)x).Tag).Document.Pages.Count;
				int secondPageCount = ((IDocumentTag)((ListViewItem)y).Tag).Document.Pages.Count;
				return reverter * firstPageCount.CompareTo(secondPageCount);
			}
		}
		
		private class ListViewItemRelevancyComparer : ListViewItemComparer
		{
			protected ListViewItemRelevancyComparer()
			{}
			
			public ListViewItemRelevancyComparer(int column, System.Windows.Forms.SortOrder order)
				:base(column, order)
			{}

			/// <summary>
			/// Relevancy is read from the tag's Data, which must hold a boxed float; any other type
			/// makes the cast throw InvalidCastException.
			/// </summary>
			public override int Compare(object x, object y)
			{
				int reverter = m_order == SortOrder.Ascending ? 1 : -1;
				float firstRelevancy = (float)((IDocumentTag)((ListViewItem)x).Tag).Data;
				float secondRelevancy = (float)((IDocumentTag)((ListViewItem)y).Tag).Data;
				return reverter * firstRelevancy.CompareTo(secondRelevancy);
			}
		}

		private NavigationPane.ListViewItemComparer CreateListViewItemComparer(ListView listView, int column)
		{
			NavigationPane.ListViewItemComparer itemComparer = null;
			// The list's style comes from the Tag set in Initialize. Date columns are tested
			// first, then search relevancy, then page count, with text comparison as the fallback.
			// Example: search column 4 gives the date comparer, column 2 relevancy and column 3
			// page count; inbox column 3 gives page count, and inbox has no date column.
			NavigationPaneStyle style = (NavigationPaneStyle)listView.Tag;
			if((style == NavigationPaneStyle.All && column == DateColumnIndexInAllListView)||
				(style == NavigationPaneStyle.Trash && column == DateColumnIndexInTrashListView)||
				(style == NavigationPaneStyle.User && column == DateColumnIndexInUserListView)||
				(style == NavigationPaneStyle.Search && column == DateColumnIndexInSearchListView)||
				(style == NavigationPaneStyle.Unfilled && column == DateColumnIndexInUnfiledListView))
				itemComparer = new NavigationPane.ListViewItemDateComparer(column, listView.Sorting);
			else if(style == NavigationPaneStyle.Search && column == RelevancyColumnIndexInSearchListView)
				itemComparer = new NavigationPane.ListViewItemRelevancyComparer(column, listView.Sorting);
			else if((style == NavigationPaneStyle.Inbox && column == PageCountColumnIndexInInboxListView) ||
				(style == NavigationPaneStyle.All && column == PageCountColumnIndexInAllListView)||
				(style == NavigationPaneStyle.Trash && column == PageCountColumnIndexInTrashListView)||
				(style == NavigationPaneStyle.User && column == PageCountColumnIndexInUserListView)||
				(style == NavigationPaneStyle.Search && column == PageCountColumnIndexInSearchListView)||
				(style == NavigationPaneStyle.Unfilled && column == PageCountColumnIndexInUnfiledListView))
				itemComparer = new NavigationPane.ListViewItemPageCountComparer(column, listView.Sorting);
			if(itemComparer == null)
				itemComparer = new NavigationPane.ListViewItemComparer(column, listView.Sorting);
			return itemComparer;
		}

		#endregion event handlers

		#region NavigationPane members
		/// <summary>
		/// Accesses Visible property getter and setter.
		/// </summary>
		/// <value> A boolean value</value>
		bool INavigationPane.Visible
		{
			get
			{
				// These explicit interface members forward to the base control, so INavigationPane
				// callers get the control's own visibility and focus behaviour.
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// Sets the input focus to this control.
		/// </summary>
		/// <returns> True if the input focus request was successful, otherwise, false.</returns>
		bool INavigationPane.Focus()
		{
			return base.Focus();
		}
			#endregion NavigationPane members
	}
}
