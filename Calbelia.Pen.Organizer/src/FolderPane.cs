/*
 * Shows folders in two interchangeable views, a flat large-icon ListView and a nested TreeView,
 * with ViewAllFolders deciding which one is visible. The Add methods put each folder into both
 * views, and the image index they pass also sets the ListView order, since that list is re-sorted
 * by image index and then by name. User selections raise DocumentContainerSelected, while
 * selections made in code set m_programmaticSelection so they raise nothing. During a drag,
 * hovered items are painted gray, and a tree node expands after a short timer. Label edits raise
 * DocumentContainerRenamed, then cancel the control's own edit and redisplay whatever name the
 * container holds afterwards.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

using Calbelia.IO;
using Calbelia.Notifications;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
    public class FolderPane : UserControl, IFolderPane
    {
        /// <summary>
        /// Set through ContextualHelpPanel; WndProc writes to it when a menu loop ends, so it must
        /// be assigned before any context menu closes.
        /// </summary>
        private StatusBarPanel m_contextualHelpPanel = null;
        /// <summary>
        /// Supplies the Repository used for trash, user-folder and renamable checks; it must be set
        /// before AddTrashFolder, any repository insert or any label edit.
        /// </summary>
        private OrganizerController m_controller;

        /// <summary>
        /// Holds the container last passed to the DocumentContainer setter.
        /// </summary>
        private IDocumentContainer m_selectedDocumentContainer;

        /// <summary>
        /// Container under the last mouse-down, compared by reference with the clicked item's Tag
        /// so that only a click on a different container can raise a right-click selection.
        /// </summary>
        private IDocumentContainer m_currentDocumentContainer = Factory.CreateFolderView(FolderViews.AllName);
        /// <summary>
        /// True shows the tree view, false shows the list view.
        /// </summary>
        private bool m_viewAllFolders = false;
        /// <summary>
        /// ListView items have no IsEditing, so the list's edit state is tracked here: set by
        /// BeginRenameFolder and BeforeLabelEdit, cleared by AfterLabelEdit.
        /// </summary>
        private bool m_renamingFolderInListView = false;

        /// <summary>
        /// Stored only for callers, through DropOccured and DragDropInitiated; nothing else in this
        /// class reads these two flags.
        /// </summary>
        private bool m_dropOccured = false;
        private bool m_dragDropInitiated = false;

        // This flag is used to suppress notification of a selection event when selection is done programmatically.
        private bool m_programmaticSelection = false;

        /// <summary>
        /// Index of the list item currently painted gray, or UNDEFINED when none is.
        /// </summary>
        private int m_previouslyHoveredListItemIndex = -1;
        /// <summary>
        /// Tree node currently painted gray; it is also the node the expand timer opens.
        /// </summary>
        private System.Windows.Forms.TreeNode m_previouslyHoveredTreeViewNode = null;

        /// <summary>
        /// Created on the first tree hover and reused after that.
        /// </summary>
        private System.Windows.Forms.Timer m_nodeExpandTimer;

        // Ensure you update constants below appropriately if you alter the image list.
        private const int UNDEFINED = -1;
        /// <summary>
        /// The list is sorted by image index, so these values also set its display order: inbox,
        /// all, forms, search, repository, custom folders, trash.
        /// </summary>
        private const int INBOX_FOLDER_IMAGE_INDEX = 0;
        /// <summary>
        /// Used as an index into SelectedItems, where 0 picks the one selected item because
        /// MultiSelect is off.
        /// </summary>
        private const int INBOX_FOLDER_INDEX = 0;
        private const int ALL_FOLDER_IMAGE_INDEX = 1;
        private const int FORMS_FOLDER_IMAGE_INDEX = 2;
        private const int SEARCH_FOLDER_IMAGE_INDEX = 3;
        private const int REPOSITORY_FOLDER_IMAGE_INDEX = 4;
        private const int CUSTOM_FOLDER_IMAGE_INDEX = 5;
        private const int TRASH_FOLDER_IMAGE_INDEX = 6;
        /// <summary>
        /// Milliseconds a drag must rest on one tree node before that node expands.
        /// </summary>
        private const int TREE_NODE_EXPAND_TIMER_INTERVAL = 800;

        /// <summary>
        /// Windows message sent when a menu's modal loop exits.
        /// </summary>
        private const int WM_EXITMENULOOP = 0x0212;

        public FolderPane()
        {
            // The designer fills both views with seven resource entries each, and Clear below
            // removes them, so the pane starts empty until the Add methods run.
            this.InitializeComponent();

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.Clear();
        }

        /// <summary>
        /// Disposing components also disposes the image lists and the tooltip created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderPane));
            this.m_contextMenu = new System.Windows.Forms.ContextMenu();
            this.m_searchContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_emptyTrashContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_renameContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_createContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_deleteContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_largeImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_framedControl = new Calbelia.UI.Extensions.FramedControl();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_treeView = new System.Windows.Forms.TreeView();
            this.m_toolBar = new Calbelia.Pen.Organizer.FolderPaneToolBar();
            this.m_framedControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_contextMenu.RightToLeft")));
            this.m_contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_searchContextMenuItem,
            this.m_emptyTrashContextMenuItem,
            this.m_renameContextMenuItem,
            this.m_createContextMenuItem,
            this.m_deleteContextMenuItem});
            // 
            // m_searchContextMenuItem
            // 
            this.m_searchContextMenuItem.Enabled = ((bool)(resources.GetObject("m_searchContextMenuItem.Enabled")));
            this.m_searchContextMenuItem.Index = 0;
            this.m_searchContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_searchContextMenuItem.Shortcut")));
            this.m_searchContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_searchContextMenuItem.ShowShortcut")));
            this.m_searchContextMenuItem.Text = resources.GetString("m_searchContextMenuItem.Text");
            this.m_searchContextMenuItem.Visible = ((bool)(resources.GetObject("m_searchContextMenuItem.Visible")));
            // 
            // m_emptyTrashContextMenuItem
            // 
            this.m_emptyTrashContextMenuItem.Enabled = ((bool)(resources.GetObject("m_emptyTrashContextMenuItem.Enabled")));
            this.m_emptyTrashContextMenuItem.Index = 1;
            this.m_emptyTrashContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_emptyTrashContextMenuItem.Shortcut")));
            this.m_emptyTrashContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_emptyTrashContextMenuItem.ShowShortcut")));
            this.m_emptyTrashContextMenuItem.Text = resources.GetString("m_emptyTrashContextMenuItem.Text");
            this.m_emptyTrashContextMenuItem.Visible = ((bool)(resources.GetObject("m_emptyTrashContextMenuItem.Visible")));
            // 
            // m_renameContextMenuItem
            // 
            this.m_renameContextMenuItem.Enabled = ((bool)(resources.GetObject("m_renameContextMenuItem.Enabled")));
            this.m_renameContextMenuItem.Index = 2;
            this.m_renameContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_renameContextMenuItem.Shortcut")));
            this.m_renameContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_renameContextMenuItem.ShowShortcut")));
            this.m_renameContextMenuItem.Text = resources.GetString("m_renameContextMenuItem.Text");
            this.m_renameContextMenuItem.Visible = ((bool)(resources.GetObject("m_renameContextMenuItem.Visible")));
            // 
            // m_createContextMenuItem
            // 
            this.m_createContextMenuItem.Enabled = ((bool)(resources.GetObject("m_createContextMenuItem.Enabled")));
            this.m_createContextMenuItem.Index = 3;
            this.m_createContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_createContextMenuItem.Shortcut")));
            this.m_createContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_createContextMenuItem.ShowShortcut")));
            this.m_createContextMenuItem.Text = resources.GetString("m_createContextMenuItem.Text");
            this.m_createContextMenuItem.Visible = ((bool)(resources.GetObject("m_createContextMenuItem.Visible")));
            // 
            // m_deleteContextMenuItem
            // 
            this.m_deleteContextMenuItem.Enabled = ((bool)(resources.GetObject("m_deleteContextMenuItem.Enabled")));
            this.m_deleteContextMenuItem.Index = 4;
            this.m_deleteContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_deleteContextMenuItem.Shortcut")));
            this.m_deleteContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_deleteContextMenuItem.ShowShortcut")));
            this.m_deleteContextMenuItem.Text = resources.GetString("m_deleteContextMenuItem.Text");
            this.m_deleteContextMenuItem.Visible = ((bool)(resources.GetObject("m_deleteContextMenuItem.Visible")));
            // 
            // m_largeImageList
            // 
            this.m_largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_largeImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_largeImageList.ImageSize")));
            this.m_largeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_largeImageList.ImageStream")));
            this.m_largeImageList.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // m_smallImageList
            // 
            this.m_smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_smallImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_smallImageList.ImageSize")));
            this.m_smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_smallImageList.ImageStream")));
            this.m_smallImageList.TransparentColor = System.Drawing.Color.Fuchsia;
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
            this.m_framedControl.Button11Visible = false;
            this.m_framedControl.Button12Visible = false;
            this.m_framedControl.Button13Visible = false;
            this.m_framedControl.Button21Visible = false;
            this.m_framedControl.Button22Visible = false;
            this.m_framedControl.Controls.Add(this.m_listView);
            this.m_framedControl.Controls.Add(this.m_treeView);
            this.m_framedControl.Controls.Add(this.m_toolBar);
            this.m_framedControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_framedControl.Dock")));
            this.m_framedControl.DockPadding.Bottom = 7;
            this.m_framedControl.DockPadding.Left = 7;
            this.m_framedControl.DockPadding.Right = 7;
            this.m_framedControl.DockPadding.Top = 30;
            this.m_framedControl.Enabled = ((bool)(resources.GetObject("m_framedControl.Enabled")));
            this.m_framedControl.Font = ((System.Drawing.Font)(resources.GetObject("m_framedControl.Font")));
            this.m_framedControl.GroupButton1Visible = false;
            this.m_framedControl.GroupButton2Visible = false;
            this.m_framedControl.Icon = ((System.Drawing.Icon)(resources.GetObject("m_framedControl.Icon")));
            this.m_framedControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_framedControl.ImeMode")));
            this.m_framedControl.Location = ((System.Drawing.Point)(resources.GetObject("m_framedControl.Location")));
            this.m_framedControl.Name = "m_framedControl";
            this.m_framedControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_framedControl.RightToLeft")));
            this.m_framedControl.Size = ((System.Drawing.Size)(resources.GetObject("m_framedControl.Size")));
            this.m_framedControl.TabIndex = ((int)(resources.GetObject("m_framedControl.TabIndex")));
            this.m_framedControl.Title = "";
            this.m_framedControl.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_toolTip.SetToolTip(this.m_framedControl, resources.GetString("m_framedControl.ToolTip"));
            this.m_framedControl.Visible = ((bool)(resources.GetObject("m_framedControl.Visible")));
            // 
            // m_listView
            // 
            this.m_listView.AccessibleDescription = resources.GetString("m_listView.AccessibleDescription");
            this.m_listView.AccessibleName = resources.GetString("m_listView.AccessibleName");
            this.m_listView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_listView.Alignment")));
            this.m_listView.AllowDrop = true;
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_listView.Anchor")));
            this.m_listView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_listView.BackgroundImage")));
            this.m_listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_listView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_listView.Dock")));
            this.m_listView.Enabled = ((bool)(resources.GetObject("m_listView.Enabled")));
            this.m_listView.Font = ((System.Drawing.Font)(resources.GetObject("m_listView.Font")));
            this.m_listView.HideSelection = false;
            this.m_listView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_listView.ImeMode")));
            this.m_listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items6")))});
            this.m_listView.LabelEdit = true;
            this.m_listView.LabelWrap = ((bool)(resources.GetObject("m_listView.LabelWrap")));
            this.m_listView.LargeImageList = this.m_largeImageList;
            this.m_listView.Location = ((System.Drawing.Point)(resources.GetObject("m_listView.Location")));
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_listView.RightToLeft")));
            this.m_listView.Size = ((System.Drawing.Size)(resources.GetObject("m_listView.Size")));
            this.m_listView.TabIndex = ((int)(resources.GetObject("m_listView.TabIndex")));
            this.m_listView.Text = resources.GetString("m_listView.Text");
            this.m_toolTip.SetToolTip(this.m_listView, resources.GetString("m_listView.ToolTip"));
            this.m_listView.Visible = ((bool)(resources.GetObject("m_listView.Visible")));
            this.m_listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewOrTreeViewMouseDown);
            this.m_listView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragOver);
            this.m_listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragDrop);
            this.m_listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewAfterLabelEdit);
            this.m_listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragEnter);
            this.m_listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewOrTreeViewMouseMove);
            this.m_listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewBeforeLabelEdit);
            this.m_listView.DragLeave += new System.EventHandler(this.OnListViewOrTreeViewDragLeave);
            this.m_listView.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
            // 
            // m_treeView
            // 
            this.m_treeView.AccessibleDescription = resources.GetString("m_treeView.AccessibleDescription");
            this.m_treeView.AccessibleName = resources.GetString("m_treeView.AccessibleName");
            this.m_treeView.AllowDrop = true;
            this.m_treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_treeView.Anchor")));
            this.m_treeView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_treeView.BackgroundImage")));
            this.m_treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_treeView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_treeView.Dock")));
            this.m_treeView.Enabled = ((bool)(resources.GetObject("m_treeView.Enabled")));
            this.m_treeView.Font = ((System.Drawing.Font)(resources.GetObject("m_treeView.Font")));
            this.m_treeView.FullRowSelect = true;
            this.m_treeView.HideSelection = false;
            this.m_treeView.ImageIndex = ((int)(resources.GetObject("m_treeView.ImageIndex")));
            this.m_treeView.ImageList = this.m_smallImageList;
            this.m_treeView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_treeView.ImeMode")));
            this.m_treeView.Indent = ((int)(resources.GetObject("m_treeView.Indent")));
            this.m_treeView.ItemHeight = ((int)(resources.GetObject("m_treeView.ItemHeight")));
            this.m_treeView.LabelEdit = true;
            this.m_treeView.Location = ((System.Drawing.Point)(resources.GetObject("m_treeView.Location")));
            this.m_treeView.Name = "m_treeView";
            this.m_treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes3"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes4"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes5"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes6")))});
            this.m_treeView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_treeView.RightToLeft")));
            this.m_treeView.SelectedImageIndex = ((int)(resources.GetObject("m_treeView.SelectedImageIndex")));
            this.m_treeView.ShowLines = false;
            this.m_treeView.Size = ((System.Drawing.Size)(resources.GetObject("m_treeView.Size")));
            this.m_treeView.TabIndex = ((int)(resources.GetObject("m_treeView.TabIndex")));
            this.m_treeView.Text = resources.GetString("m_treeView.Text");
            this.m_toolTip.SetToolTip(this.m_treeView, resources.GetString("m_treeView.ToolTip"));
            this.m_treeView.Visible = ((bool)(resources.GetObject("m_treeView.Visible")));
            this.m_treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewOrTreeViewMouseDown);
            this.m_treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragOver);
            this.m_treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterSelect);
            this.m_treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeViewBeforeSelect);
            this.m_treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnTreeViewAfterLabelEdit);
            this.m_treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragEnter);
            this.m_treeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewOrTreeViewMouseMove);
            this.m_treeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnTreeViewBeforeLabelEdit);
            this.m_treeView.DragLeave += new System.EventHandler(this.OnListViewOrTreeViewDragLeave);
            this.m_treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragDrop);
            // 
            // m_toolBar
            // 
            this.m_toolBar.AccessibleDescription = resources.GetString("m_toolBar.AccessibleDescription");
            this.m_toolBar.AccessibleName = resources.GetString("m_toolBar.AccessibleName");
            this.m_toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toolBar.Anchor")));
            this.m_toolBar.AutoScroll = ((bool)(resources.GetObject("m_toolBar.AutoScroll")));
            this.m_toolBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_toolBar.AutoScrollMargin")));
            this.m_toolBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_toolBar.AutoScrollMinSize")));
            this.m_toolBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
            this.m_toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toolBar.BackgroundImage")));
            this.m_toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toolBar.Dock")));
            this.m_toolBar.Enabled = ((bool)(resources.GetObject("m_toolBar.Enabled")));
            this.m_toolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_toolBar.Font")));
            this.m_toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toolBar.ImeMode")));
            this.m_toolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_toolBar.Location")));
            this.m_toolBar.Name = "m_toolBar";
            this.m_toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toolBar.RightToLeft")));
            this.m_toolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_toolBar.Size")));
            this.m_toolBar.TabIndex = ((int)(resources.GetObject("m_toolBar.TabIndex")));
            this.m_toolTip.SetToolTip(this.m_toolBar, resources.GetString("m_toolBar.ToolTip"));
            this.m_toolBar.Visible = ((bool)(resources.GetObject("m_toolBar.Visible")));
            // 
            // FolderPane
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AllowDrop = true;
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ContextMenu = this.m_contextMenu;
            this.Controls.Add(this.m_framedControl);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FolderPane";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.m_framedControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Must be set before any method that reaches Controller.Repository.
        /// </summary>
        public OrganizerController Controller
        {
            get { return this.m_controller; }
            set { this.m_controller = value; }
        }

        #region IFolderPane implmentation (methods and properties)
        /// <summary>
        /// Empties both views and restores their display settings. The flag keeps selection events
        /// fired while items are removed from raising notifications.
        /// </summary>
        public void Clear()
        {
            m_programmaticSelection = true;
            m_listView.Items.Clear();
            m_listView.LargeImageList = m_largeImageList;
            m_listView.View = View.LargeIcon;
            m_listView.Alignment = ListViewAlignment.Top;
            m_listView.Dock = DockStyle.Fill;

            m_treeView.Nodes.Clear();
            m_treeView.ShowPlusMinus = true;
            m_treeView.ShowRootLines = true;
            m_treeView.ShowLines = true;
            m_treeView.ImageList = m_smallImageList;
            m_treeView.Dock = DockStyle.Fill;
            m_programmaticSelection = false;
        }

        public string Title
        {
            set { this.m_framedControl.Title = value; }
        }

        public StatusBarPanel ContextualHelpPanel
        {
            get { return this.m_contextualHelpPanel; }
            set { this.m_contextualHelpPanel = value; }
        }

        /// <summary>
        /// Switches which view is visible and sets the pane's width to 200 for the tree or 135 for
        /// the list, keeping the current height.
        /// </summary>
        public bool ViewAllFolders
        {
            get { return this.m_viewAllFolders; }
            set
            {
                this.m_viewAllFolders = value;
                m_listView.Dock = DockStyle.Fill;
                m_treeView.Dock = DockStyle.Fill;
                m_treeView.Visible = m_viewAllFolders;
                m_listView.Visible = !(m_viewAllFolders);
                this.Size = new Size(m_viewAllFolders ? 200 : 135, this.Size.Height);
                this.Refresh();
            }
        }

        /// <summary>
        /// Suspends painting in both views; every call must be paired with EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            m_treeView.BeginUpdate();
            m_listView.BeginUpdate();
        }

        public void EndUpdate()
        {
            m_treeView.EndUpdate();
            m_listView.EndUpdate();
        }

        public ToolBarButton ViewMainButton
        {
            get { return m_toolBar.ViewMainButton; }
        }

        public ToolBarButton ViewAllButton
        {
            get { return m_toolBar.ViewAllButton; }
        }

        public MenuItem EmptyTrashMenuItem
        {
            get { return m_emptyTrashContextMenuItem; }
        }

        public MenuItem SearchMenuItem
        {
            get { return m_searchContextMenuItem; }
        }

        public MenuItem NewFolderMenuItem
        {
            get { return m_createContextMenuItem; }
        }

        public MenuItem DeleteFolderMenuItem
        {
            get { return m_deleteContextMenuItem; }
        }

        public MenuItem RenameFolderMenuItem
        {
            get { return m_renameContextMenuItem; }
        }

        /// <summary>
        /// The Factory is called once for each view, and SelectDocumentContainer matches the views
        /// by FullName rather than by reference. The tree gets no sorting, so its root order is the
        /// order of the Add calls.
        /// </summary>
        public void AddInboxFolderView()
        {
            InsertListViewItem(0, Factory.CreateFolderView(FolderViews.InboxName));
            InsertTreeViewItem(null, 0, Factory.CreateFolderView(FolderViews.InboxName));
        }

        public void AddAllFolderView()
        {
            InsertListViewItem(1, Factory.CreateFolderView(FolderViews.AllName));
            InsertTreeViewItem(null, 1, Factory.CreateFolderView(FolderViews.AllName));
        }

        public void AddFormsFolderView()
        {
            InsertListViewItem(2, Factory.CreateFolderView(FolderViews.FormsName));
            InsertTreeViewItem(null, 2, Factory.CreateFolderView(FolderViews.FormsName));
        }

        public void AddSearchFolderView()
        {
            InsertListViewItem(3, Factory.CreateFolderView(FolderViews.SearchName));
            InsertTreeViewItem(null, 3, Factory.CreateFolderView(FolderViews.SearchName));
        }

        /// <summary>
        /// Both views share the repository's trash object; Controller must already be set.
        /// </summary>
        public void AddTrashFolder()
        {
            InsertListViewItem(6, Controller.Repository.TrashFolder);
            InsertTreeViewItem(null, 6, Controller.Repository.TrashFolder);
        }

        /// <summary>
        /// The list gets the repository and only its direct subfolders, while the tree gets the
        /// whole nested hierarchy. The trash is skipped in both because AddTrashFolder adds it
        /// separately.
        /// </summary>
        public void AddRepositoryFolder(IRepository folder)
        {
            InsertRepositoryListViewItem(4, folder);
            InsertRepositoryTreeViewItem(4, folder);
        }

        /// <summary>
        /// In the tree, the folder goes under the selected node, or at the root when nothing is
        /// selected; in the list, it joins the custom-folder group in name order.
        /// </summary>
        public void AddCustomFolder(IFolder folder)
        {
            InsertListViewItem(5, folder);
            InsertTreeViewItem(m_treeView.SelectedNode, 5, folder);
        }

        /// <summary>
        /// Removal matches by reference, so the same object that was added must be passed in.
        /// </summary>
        public void RemoveCustomFolder(IFolder folder)
        {
            RemoveListViewItem(folder);
            RemoveTreeViewItem(((IDocumentContainer)(folder)));
        }

        /// <summary>
        /// Only the list is sorted; tree order is left as inserted.
        /// </summary>
        public void Reorder()
        {
            ReorderListView();
        }

        /// <summary>
        /// Selects the matching item in both views without raising DocumentContainerSelected.
        /// </summary>
        public IDocumentContainer DocumentContainer
        {
            set
            {
                m_selectedDocumentContainer = value;
                SelectDocumentContainer(m_selectedDocumentContainer);
            }
        }

        public void ClearSelection()
        {
            ClearListViewSelection();
            ClearTreeViewSelection();
        }

        /// <summary>
        /// Has a side effect: the hit-test helpers also update the gray hover highlight. Returns
        /// null when the point is over no item.
        /// </summary>
        public IDocumentContainer GetHoveredDocumentContainer(Point cursorPosition)
        {
            if (ViewAllFolders)
            {
                TreeNode node = GetTreeViewNodeAt(cursorPosition);
                if (node == null)
                {
                    return null;
                }

                return (IDocumentContainer)node.Tag;
            }
            else
            {
                int index = GetListViewItemIndexAt(cursorPosition);
                if (index == UNDEFINED)
                {
                    return null;
                }

                return (IDocumentContainer)m_listView.Items[index].Tag;
            }
        }

        public void ClearHoverSelection()
        {
            ClearListViewHoverSelection();
            ClearTreeViewHoverSelection();
        }

        /// <summary>
        /// Needs a current selection in the visible view. The list view's LabelEdit is switched
        /// back on because a mouse-down may have turned it off, and BeforeLabelEdit may still
        /// cancel the edit.
        /// </summary>
        public void BeginRenameFolder()
        {
            if (ViewAllFolders)
            {
                m_treeView.Focus();
                m_treeView.SelectedNode.Expand();
                m_treeView.SelectedNode.BeginEdit();
            }
            else
            {
                m_listView.Focus();
                m_listView.LabelEdit = true;
                m_listView.SelectedItems[INBOX_FOLDER_INDEX].BeginEdit();
                m_renamingFolderInListView = true;
            }
        }

        public bool RenamingFolder
        {
            get
            {
                if (ViewAllFolders)
                {
                    if (m_treeView.SelectedNode == null)
                    {
                        return false;
                    }
                    return m_treeView.SelectedNode.IsEditing;
                }
                else
                {
                    return m_renamingFolderInListView;
                }
            }
        }

        public bool DropOccured
        {
            get { return m_dropOccured; }
            set { m_dropOccured = value; }
        }

        public bool DragDropInitiated
        {
            get { return m_dragDropInitiated; }
            set { m_dragDropInitiated = value; }
        }

        /// <summary>
        /// Handlers are stored in the control's Events list under a static key object rather than
        /// in a delegate field.
        /// </summary>
        public event NotificationHandler DocumentContainerSelected
        {
            add { base.Events.AddHandler(DocumentContainerSelectedEvent, value); }
            remove { base.Events.RemoveHandler(DocumentContainerSelectedEvent, value); }
        }

        public event NotificationHandler DocumentContainerRenamed
        {
            add { base.Events.AddHandler(DocumentContainerRenamedEvent, value); }
            remove { base.Events.RemoveHandler(DocumentContainerRenamedEvent, value); }
        }
        #endregion

        /// <summary>
        /// These look up items by their displayed text and return UNDEFINED when no item matches.
        /// </summary>
        protected int InboxFolderViewIndex
        {
            get { return GetFolderIndex(FolderViews.InboxName); }
        }

        protected int AllFolderViewIndex
        {
            get { return GetFolderIndex(FolderViews.AllName); }
        }

        protected int FormsFolderViewIndex
        {
            get { return GetFolderIndex(FolderViews.FormsName); }
        }

        protected int SearchFolderViewIndex
        {
            get { return GetFolderIndex(FolderViews.SearchName); }
        }

        /// <summary>
        /// For example, 9 items give 8, the last index, and 6 or fewer items give 5.
        /// </summary>
        private int CUSTOM_FOLDER_INDEX
        {
            get { return Math.Max(5, m_listView.Items.Count - 1); }
        }

        /// <summary>
        /// Linear search that returns the first item whose displayed text matches.
        /// </summary>
        protected int GetFolderIndex(string folderName)
        {
            foreach (ListViewItem item in m_listView.Items)
            {
                if (item.Text == folderName)
                {
                    return item.Index;
                }
            }
            return UNDEFINED;
        }

        protected int TrashFolderIndex
        {
            get { return GetFolderIndex(Folders.TrashName); }
        }

        /// <summary>
        /// Each insert re-sorts the list, and a final Reorder runs once the subfolders are in.
        /// </summary>
        protected void InsertRepositoryListViewItem(int imageIndex, IRepository repository)
        {
            InsertListViewItem(imageIndex, repository);

            foreach (IFolder subFolder in repository.Folders)
            {
                if (!Controller.Repository.IsTrashFolder(subFolder))
                {
                    InsertListViewItem(CUSTOM_FOLDER_IMAGE_INDEX, subFolder);
                }
            }

            Reorder();
        }

        /// <summary>
        /// The displayed text comes from PathServices, while Tag keeps the container. The item is
        /// appended and then the whole list is re-sorted, so its position depends on image index
        /// and name.
        /// </summary>
        protected void InsertListViewItem(int imageIndex, IDocumentContainer documentContainer)
        {
            string name = PathServices.MakeSmartDirectoryName(documentContainer.Name);
            ListViewItem item = new ListViewItem(name, imageIndex);
            item.Tag = documentContainer;

            m_listView.Items.Add(item);

            Reorder();
        }

        /// <summary>
        /// Sorts a copy of the items, then clears the list and re-adds them in that order.
        /// </summary>
        protected void ReorderListView()
        {
            ArrayList arrayList = new ArrayList(m_listView.Items);
            arrayList.Sort(new ListViewImageIndexComparer());

            m_listView.Items.Clear();
            foreach (ListViewItem item in arrayList)
            {
                m_listView.Items.Add(item);
            }
        }

        /// <summary>
        /// Matches by reference equality on Tag.
        /// </summary>
        protected void RemoveListViewItem(IDocumentContainer documentContainer)
        {
            foreach (ListViewItem item in m_listView.Items)
            {
                if (item.Tag == documentContainer)
                {
                    m_listView.Items.Remove(item);
                }
            }
        }

        /// <summary>
        /// The returned root node becomes the parent of the recursive subfolder fill.
        /// </summary>
        protected void InsertRepositoryTreeViewItem(int imageIndex, IRepository repository)
        {
            TreeNode repositoryNode = InsertTreeViewItem(null, imageIndex, repository);
            PopulateTreeViewWithFolders(CUSTOM_FOLDER_IMAGE_INDEX, repositoryNode, repository);
        }

        /// <summary>
        /// Walks depth-first, skipping the trash at every level. Node text is the last path segment
        /// from Path.GetFileName, unlike the root nodes, which use MakeSmartDirectoryName.
        /// </summary>
        protected void PopulateTreeViewWithFolders(int imageIndex, TreeNode parentNode, IFolder folder)
        {
            foreach (IFolder subFolder in folder.Folders)
            {
                if (!Controller.Repository.IsTrashFolder(subFolder))
                {
                    TreeNode subNode = new TreeNode(System.IO.Path.GetFileName(subFolder.Name), imageIndex, imageIndex);
                    subNode.Tag = subFolder;

                    parentNode.Nodes.Add(subNode);

                    // Recurse.
                    PopulateTreeViewWithFolders(imageIndex, subNode, subFolder);
                }
            }
        }

        /// <summary>
        /// A null parent adds the node at the root. The node is returned so callers can hang
        /// children on it.
        /// </summary>
        protected TreeNode InsertTreeViewItem(TreeNode parentNode, int imageIndex, IDocumentContainer documentContainer)
        {
            string name = PathServices.MakeSmartDirectoryName(documentContainer.Name);
            TreeNode node = new TreeNode(name, imageIndex, imageIndex);
            node.Tag = documentContainer;

            if (parentNode == null)
            {
                m_treeView.Nodes.Add(node);
            }
            else
            {
                parentNode.Nodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// Searches the whole tree; a matched node's subtree is removed with it.
        /// </summary>
        protected void RemoveTreeViewItem(IDocumentContainer documentContainer)
        {
            RemoveTreeViewItem(m_treeView.Nodes, documentContainer);

            m_treeView.Refresh();
        }

        /// <summary>
        /// Matches by reference; a matched node's children are not searched because they leave with
        /// it.
        /// </summary>
        protected void RemoveTreeViewItem(TreeNodeCollection nodes, IDocumentContainer documentContainer)
        {
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                TreeNode childNode = nodes[i];
                if (childNode.Tag == documentContainer)
                {
                    // Nodes are removed through their parent's collection, walked
                    // backwards so a removal does not shift the nodes still to visit.
                    nodes.Remove(childNode);
                }
                else
                {
                    // Recurse.
                    RemoveTreeViewItem(childNode.Nodes, documentContainer);
                }
            }
        }

        protected void SelectDocumentContainer(IDocumentContainer documentContainer)
        {
            SelectDocumentContainerInListView(documentContainer);
            SelectDocumentContainerInTreeView(documentContainer);
        }

        /// <summary>
        /// Matches by FullName and selects only the first match; when nothing matches, the current
        /// selection is left unchanged.
        /// </summary>
        protected void SelectDocumentContainerInListView(IDocumentContainer documentContainer)
        {
            foreach (ListViewItem item in m_listView.Items)
            {
                if (documentContainer.FullName == ((IDocumentContainer)item.Tag).FullName)
                {
                    // We are doing this to supress notification for programmatic selections.
                    m_programmaticSelection = true;
                    item.Selected = true;
                    item.Focused = true;
                    item.EnsureVisible();
                    m_programmaticSelection = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Stops at the first root whose subtree holds a match.
        /// </summary>
        protected void SelectDocumentContainerInTreeView(IDocumentContainer documentContainer)
        {
            foreach (TreeNode childNode in m_treeView.Nodes)
            {
                if (SelectDocumentContainerInTreeView(childNode, documentContainer))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Pre-order depth-first search: the node itself is tested before its children, and true is
        /// returned on the first match.
        /// </summary>
        protected bool SelectDocumentContainerInTreeView(TreeNode parentNode, IDocumentContainer documentContainer)
        {
            if (documentContainer.FullName == ((IDocumentContainer)parentNode.Tag).FullName)
            {
                m_programmaticSelection = true;
                parentNode.TreeView.SelectedNode = parentNode;
                parentNode.EnsureVisible();
                m_programmaticSelection = false;
                return true;
            }

            foreach (TreeNode childNode in parentNode.Nodes)
            {
                bool found = SelectDocumentContainerInTreeView(childNode, documentContainer);
                if (found)
                {
                    return true; // The node has been found.
                }
            }

            return false; // The node wasn't found in this parentNode's sub-tree.
        }

        /// <summary>
        /// Converts screen coordinates to client coordinates and hit-tests every item rectangle.
        /// The highlight is repainted only when the hovered index changes, so repeated drag-over
        /// calls on one item do not redraw it.
        /// </summary>
        protected int GetListViewItemIndexAt(Point cursorPosition)
        {
            int foundInboxIndex = UNDEFINED;

            Point pt = m_listView.PointToClient(cursorPosition);
            foreach (ListViewItem item in m_listView.Items)
            {
                Rectangle theRect = m_listView.GetItemRect(item.Index);
                if (theRect.Contains(pt))
                {
                    foundInboxIndex = item.Index;
                    break;
                }
            }

            if (foundInboxIndex != m_previouslyHoveredListItemIndex)
            {
                SetListViewHoverSelection(foundInboxIndex);
            }

            return foundInboxIndex;
        }

        /// <summary>
        /// Records the index even when it is UNDEFINED, so the next change check compares against
        /// no item.
        /// </summary>
        protected void SetListViewHoverSelection(int hoveredItemIndex)
        {
            ClearListViewHoverSelection();

            if (hoveredItemIndex != UNDEFINED)
            {
                m_listView.Items[hoveredItemIndex].BackColor = Color.Gray;
            }

            m_previouslyHoveredListItemIndex = hoveredItemIndex;
        }

        protected void ClearListViewSelection()
        {
            foreach (ListViewItem item in m_listView.Items)
            {
                item.Selected = false;
            }
        }

        /// <summary>
        /// The bounds check covers items removed since the highlight was set. The color is reset to
        /// White, not to any earlier color.
        /// </summary>
        protected void ClearListViewHoverSelection()
        {
            if (m_previouslyHoveredListItemIndex != UNDEFINED && m_previouslyHoveredListItemIndex < m_listView.Items.Count)
            {
                m_listView.Items[m_previouslyHoveredListItemIndex].BackColor = Color.White;
            }
            m_previouslyHoveredListItemIndex = UNDEFINED;
        }

        /// <summary>
        /// As in the list version, a change of hovered node repaints the highlight and restarts the
        /// expand timer.
        /// </summary>
        protected TreeNode GetTreeViewNodeAt(Point cursorPosition)
        {
            System.Drawing.Point pt = m_treeView.PointToClient(cursorPosition);

            TreeNode hoveredNode = m_treeView.GetNodeAt(pt);
            if (hoveredNode != m_previouslyHoveredTreeViewNode)
            {
                SetTreeViewHoverSelection(hoveredNode);
            }

            return hoveredNode;
        }

        /// <summary>
        /// A null node stops the timer so nothing expands. Otherwise the timer restarts, so the
        /// interval always counts from the moment the current node was entered.
        /// </summary>
        protected void SetTreeViewHoverSelection(TreeNode hoveredNode)
        {
            ClearTreeViewHoverSelection();

            if (hoveredNode == null)
            {
                m_previouslyHoveredTreeViewNode = null;
                if (m_nodeExpandTimer != null)
                {
                    m_nodeExpandTimer.Stop();
                }
                return;
            }

            hoveredNode.BackColor = Color.Gray;
            m_previouslyHoveredTreeViewNode = hoveredNode;

            if (m_nodeExpandTimer == null)
            {
                m_nodeExpandTimer = new System.Windows.Forms.Timer();
                m_nodeExpandTimer.Tick += new System.EventHandler(OnNodeExpandTimerTick);
                m_nodeExpandTimer.Interval = TREE_NODE_EXPAND_TIMER_INTERVAL;
            }

            m_nodeExpandTimer.Stop();
            m_nodeExpandTimer.Start();
        }

        /// <summary>
        /// Stopped first so each hover expands the node only once.
        /// </summary>
        private void OnNodeExpandTimerTick(object sender, System.EventArgs e)
        {
            m_nodeExpandTimer.Stop();
            m_previouslyHoveredTreeViewNode.Expand();
        }

        protected void ClearTreeViewSelection()
        {
            m_treeView.SelectedNode = null;
        }

        /// <summary>
        /// Only the color is restored; the node reference stays, so a running timer can still
        /// expand it.
        /// </summary>
        protected void ClearTreeViewHoverSelection()
        {
            if (m_previouslyHoveredTreeViewNode != null)
            {
                m_previouslyHoveredTreeViewNode.BackColor = Color.White;
            }
        }

        /// <summary>
        /// The base handler runs first; then the help text shown while a menu was open is cleared
        /// once the menu loop exits.
        /// </summary>
        protected override void WndProc(ref Message message)
        {
            base.WndProc(ref message);

            switch (message.Msg)
            {
                case WM_EXITMENULOOP:
                    ContextualHelpPanel.Text = String.Empty;
                    break;
            }
        }

        /// <summary>
        /// Also called directly by the mouse-down handler on right-clicks. An empty selection
        /// raises the notification with null.
        /// </summary>
        protected virtual void OnListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_programmaticSelection == true)
            {
                return;
            }

            if (m_listView.SelectedItems.Count == 0)
            {
                RaiseDocumentContainerSelectedEvent(null);
            }
            else
            {
                RaiseDocumentContainerSelectedEvent((IDocumentContainer)m_listView.SelectedItems[0].Tag);
            }
        }

        private void OnTreeViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// Returns early for selections made in code, so only user selections notify subscribers.
        /// </summary>
        private void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_programmaticSelection == true)
            {
                return;
            }

            if (e.Node == null)
            {
                RaiseDocumentContainerSelectedEvent(null);
            }
            else
            {
                RaiseDocumentContainerSelectedEvent((IDocumentContainer)e.Node.Tag);
            }
        }

        /// <summary>
        /// Cancels the edit unless the folder can be renamed, and records the list's edit state.
        /// Command states are refreshed so that commands which depend on RenamingFolder update.
        /// </summary>
        private void OnListViewBeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            IDocumentContainer documentContainer = (IDocumentContainer)((ListView)sender).Items[e.Item].Tag;
            e.CancelEdit = !IsRenamable(documentContainer);
            m_renamingFolderInListView = !e.CancelEdit;
            CommandManager.Instance.RefreshUserInterface();
        }

        /// <summary>
        /// Only user folders can be renamed, and the repository root itself is excluded.
        /// </summary>
        private bool IsRenamable(IDocumentContainer documentContainer)
        {
            return Controller.Repository.IsUserFolder(documentContainer) && (documentContainer != Controller.Repository);
        }

        /// <summary>
        /// No flag is kept here because RenamingFolder reads IsEditing for the tree.
        /// </summary>
        private void OnTreeViewBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            IDocumentContainer documentContainer = (IDocumentContainer)e.Node.Tag;
            e.CancelEdit = !IsRenamable(documentContainer);
            CommandManager.Instance.RefreshUserInterface();
        }

        /// <summary>
        /// Subscribers receive the original event args, which carry the typed label, and do the
        /// renaming themselves.
        /// </summary>
        protected virtual void OnListViewAfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            m_renamingFolderInListView = false;

            ListView listView = (ListView)sender;
            ListViewItem listViewItem = listView.Items[e.Item];
            IDocumentContainer item = (IDocumentContainer)listViewItem.Tag;
            // An edit cancelled before it began (a folder view) renames nothing.
            if (!IsRenamable(item))
            {
                return;
            }
            RaiseDocumentContainerRenamedEvent(item, e);

            // Cancelling keeps the ListView from writing the typed label itself; the text then
            // shows the container's name, renamed or not.
            e.CancelEdit = true;
            // The subscribers may have sorted the list again: the item read above is set, not index e.Item.
            listViewItem.Text = item.Name;
            listView.Invalidate(listViewItem.Bounds);
        }

        /// <summary>
        /// Relies on BeforeLabelEdit having blocked edits of folders that cannot be renamed. The
        /// node text is then set from the container's name in the same way as in the list.
        /// </summary>
        protected virtual void OnTreeViewAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            IDocumentContainer item = (IDocumentContainer)e.Node.Tag;
            RaiseDocumentContainerRenamedEvent(item, e);

            e.CancelEdit = true;
            e.Node.Text = item.Name;
        }

        /// <summary>
        /// These handlers re-raise the child views' drag and mouse events on the pane, so
        /// subscribers to the pane see them.
        /// </summary>
        private void OnListViewOrTreeViewDragEnter(object sender, DragEventArgs e)
        {
            this.OnDragEnter(e);
        }

        private void OnListViewOrTreeViewDragLeave(object sender, System.EventArgs e)
        {
            // Stopping the timer keeps a node from expanding after the drag has left the view.
            if (m_nodeExpandTimer != null)
            {
                m_nodeExpandTimer.Stop();
            }

            this.OnDragLeave(e);
        }

        private void OnListViewOrTreeViewDragOver(object sender, DragEventArgs e)
        {
            this.OnDragOver(e);
        }

        private void OnListViewOrTreeViewDragDrop(object sender, DragEventArgs e)
        {
            this.OnDragDrop(e);
        }

        private void OnListViewOrTreeViewMouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        /// <summary>
        /// The exact runtime type decides which view was clicked. A right-click on a different
        /// container raises the selection notification here; a left-click only records the
        /// container and leaves notification to the normal selection events.
        /// </summary>
        private void OnListViewOrTreeViewMouseDown(object sender, MouseEventArgs e)
        {
            if (sender.GetType() == typeof(ListView))
            {
                ListViewItem item = m_listView.GetItemAt(e.X, e.Y);
                // Mono begins the label edit within this mouse-down, and one cancelled there ends
                // its click on a null item: only a folder the user can rename begins an edit.
                m_listView.LabelEdit = (item != null && IsRenamable((IDocumentContainer)item.Tag));
                if (item != null)
                {
                    if ((IDocumentContainer)item.Tag != m_currentDocumentContainer)
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            OnListViewSelectedIndexChanged(sender, e);
                        }

                        m_currentDocumentContainer = (IDocumentContainer)item.Tag;
                    }
                }
            }
            else if (sender.GetType() == typeof(TreeView))
            {
                TreeNode node = ((TreeView)sender).GetNodeAt(e.X, e.Y);
                if (node != null)
                {
                    if ((IDocumentContainer)node.Tag != m_currentDocumentContainer)
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            // The args carry the clicked node, so the notification names the
                            // right-clicked container even though the tree selection is not
                            // changed here.
                            TreeViewEventArgs args = new TreeViewEventArgs(node, TreeViewAction.ByMouse);
                            OnTreeViewAfterSelect(sender, args);
                        }

                        m_currentDocumentContainer = (IDocumentContainer)node.Tag;
                    }
                }
            }

            // Forwarded last, so the pane's own mouse-down subscribers run after the bookkeeping
            // above.
            this.OnMouseDown(e);
        }

        /// <summary>
        /// The container may be null, which signals that nothing is selected.
        /// </summary>
        protected void RaiseDocumentContainerSelectedEvent(IDocumentContainer documentContainer)
        {
            NotificationHandler handler = (NotificationHandler)base.Events[DocumentContainerSelectedEvent];

            if (handler != null)
            {
                handler(this, new NotificationEventArgs(documentContainer));
            }
        }

        /// <summary>
        /// Subscribers get an object array holding the container and the view's label-edit args,
        /// from which the new text can be read.
        /// </summary>
        protected void RaiseDocumentContainerRenamedEvent(IDocumentContainer documentContainer, System.EventArgs e)
        {
            NotificationHandler handler = (NotificationHandler)base.Events[DocumentContainerRenamedEvent];

            if (handler != null)
            {
                handler(this, new NotificationEventArgs(
                    new object[] { documentContainer, e }));
            }
        }

        #region Private variables
        private ToolTip m_toolTip;
        private ImageList m_smallImageList;
        private ImageList m_largeImageList;
        private MenuItem m_renameContextMenuItem;
        private MenuItem m_emptyTrashContextMenuItem;
        private ContextMenu m_contextMenu;
        private MenuItem m_searchContextMenuItem;
        private MenuItem m_createContextMenuItem;
        private Calbelia.UI.Extensions.FramedControl m_framedControl;
        private MenuItem m_deleteContextMenuItem;
        private FolderPaneToolBar m_toolBar;

        /// <summary>
        /// Protected so that derived panes can reach the list view.
        /// </summary>
        protected ListView m_listView;
        private TreeView m_treeView;
        #endregion

        #region Private components
        private System.ComponentModel.IContainer components;
        #endregion

        #region IFolderPane.Visible
        /// <summary>
        /// Explicit interface member that passes straight through to the control's Visible
        /// property.
        /// </summary>
        bool IFolderPane.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }
        #endregion

        #region Static constructor (used to register command executor)
        /// <summary>
        /// Runs once per type before first use and registers the executor that handles this pane's
        /// commands.
        /// </summary>
        static FolderPane()
        {
            CommandManager.Instance.RegisterCommandExecutor(typeof(FolderPane), new FolderPaneCommandExecutor());
        }
        #endregion

        #region Event related variables
        static private readonly object DocumentContainerSelectedEvent = new object();
        static private readonly object DocumentContainerRenamedEvent = new object();
        #endregion

        #region ListView item comparer.
        // This class is used to sort ListView items based on the ImageIndex value.
        protected class ListViewImageIndexComparer : System.Collections.IComparer
        {
            /// <summary>
            /// Sorts by image index first, then by container Name, which is not the displayed text.
            /// For example, custom folders "A" and "B" (image 5) sort in that order, and both come
            /// before the trash (image 6).
            /// </summary>
            public int Compare(object o1, object o2)
            {
                int retVal = ((ListViewItem)o1).ImageIndex.CompareTo(((ListViewItem)o2).ImageIndex);
                if (retVal != 0)
                {
                    return retVal;
                }

                return ((IDocumentContainer)(((ListViewItem)o1).Tag)).Name.CompareTo(((IDocumentContainer)(((ListViewItem)o2).Tag)).Name);
            }
        }
        #endregion
    }
}
