/*
 * Builds a Pen Organizer toolbar inside the ScrollingToolBar container it inherits, taking nearly
 * every button, menu and layout setting from the class's resources. Other code reaches the buttons
 * through the read-only properties and the inner toolbar through ParentToolBar. ActualToolBarWidth
 * reports the summed width of the buttons. The IMainToolBar members forward visibility and
 * resizing to the inherited control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.UI.Extensions;

namespace Calbelia.Pen.Organizer
{
	public class MainToolBar : ScrollingToolBar, IMainToolBar
	{
		#region Data members
		private System.Windows.Forms.ImageList m_imageList;
		private System.Windows.Forms.ToolBarButton m_fileDeleteToolBarButton;
		private System.Windows.Forms.ToolBarButton m_separator1;
		private System.Windows.Forms.ToolBarButton m_createFolderToolBarButton;
		private System.Windows.Forms.ToolBarButton m_printSelectedFilesToolBarButton;
		private System.Windows.Forms.ToolBarButton m_separator2;
		private System.Windows.Forms.ContextMenu m_actionContextMenu;
		private System.Windows.Forms.ContextMenu m_zoomContextMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private ToolBarEx m_mainToolBar;
		private System.Windows.Forms.ToolBarButton m_groupToolBarButton;
		private System.Windows.Forms.ToolBarButton m_ungroupToolBarButton;
		private System.Windows.Forms.ToolBarButton m_fileEditToolBarButton;
		private System.Windows.Forms.ToolBarButton m_addKeywordsToolBarButton;
		private System.Windows.Forms.ToolBarButton m_propertiesToolBarButton;
		private System.Windows.Forms.ToolBarButton m_separator3;
		private System.Windows.Forms.ToolBarButton m_separator4;
        private System.Windows.Forms.ToolBarButton m_searchToolBarButton;
        private System.Windows.Forms.ToolBarButton m_fileRenameToolBarButton;
        private ToolBarButton m_separator5;
        private ToolBarButton m_ioTagsToolBarButton;
        private System.ComponentModel.IContainer components;
        #endregion
        #region Default constructor / initialization / termination
        public MainToolBar()
		{
			InitializeComponent();

            // This must follow InitializeComponent, which sets UseCustomDisabledImages to false;
            // swapping the two lines would leave it false.
            m_mainToolBar.UseCustomDisabledImages = true;
		}

		/// <summary>
		/// Disposing components also disposes the image list, since it was created with
		/// this.components as its container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();				
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Values are read from the ResourceManager under keys of the form "controlName.Property",
        /// with "$this" for the control itself. The panel fields whose layout is suspended here and
        /// resumed at the end are inherited, not declared in this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainToolBar));
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_actionContextMenu = new System.Windows.Forms.ContextMenu();
            this.m_zoomContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.m_mainToolBar = new Calbelia.UI.Extensions.ToolBarEx();
            this.m_fileRenameToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_fileDeleteToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_fileEditToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_separator1 = new System.Windows.Forms.ToolBarButton();
            this.m_createFolderToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_printSelectedFilesToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_separator2 = new System.Windows.Forms.ToolBarButton();
            this.m_groupToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_ungroupToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_separator3 = new System.Windows.Forms.ToolBarButton();
            this.m_propertiesToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_addKeywordsToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_ioTagsToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_separator4 = new System.Windows.Forms.ToolBarButton();
            this.m_separator5 = new System.Windows.Forms.ToolBarButton();
            this.m_searchToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.panelEdgeRight.SuspendLayout();
            this.panelEdgeLeft.SuspendLayout();
            this.panel.SuspendLayout();
            this.panelToolBar.SuspendLayout();
            this.m_toolBarContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEdgeRight
            // 
            this.panelEdgeRight.Location = ((System.Drawing.Point)(resources.GetObject("panelEdgeRight.Location")));
            this.panelEdgeRight.Name = "panelEdgeRight";
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRight.Image")));
            this.pictureBoxRight.Name = "pictureBoxRight";
            // 
            // panelEdgeLeft
            // 
            this.panelEdgeLeft.Name = "panelEdgeLeft";
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLeft.Image")));
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            // 
            // panel
            // 
            this.panel.Name = "panel";
            // 
            // panelToolBar
            // 
            this.panelToolBar.Name = "panelToolBar";
            this.panelToolBar.Size = ((System.Drawing.Size)(resources.GetObject("panelToolBar.Size")));
            // 
            // m_toolBarContainer
            // 
            this.m_toolBarContainer.Controls.Add(this.m_mainToolBar);
            this.m_toolBarContainer.Name = "m_toolBarContainer";
            this.m_toolBarContainer.Size = ((System.Drawing.Size)(resources.GetObject("m_toolBarContainer.Size")));
            // 
            // m_imageList
            // 
            this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_imageList.ImageSize")));
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // m_actionContextMenu
            // 
            this.m_actionContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_actionContextMenu.RightToLeft")));
            // 
            // m_zoomContextMenu
            // 
            this.m_zoomContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItem3,
            this.menuItem4,
            this.menuItem5,
            this.menuItem6,
            this.menuItem7,
            this.menuItem8});
            this.m_zoomContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_zoomContextMenu.RightToLeft")));
            // 
            // menuItem1
            // 
            this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
            this.menuItem1.Index = 0;
            this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
            this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
            this.menuItem1.Text = resources.GetString("menuItem1.Text");
            this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
            // 
            // menuItem2
            // 
            this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
            this.menuItem2.Index = 1;
            this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
            this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
            this.menuItem2.Text = resources.GetString("menuItem2.Text");
            this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
            // 
            // menuItem3
            // 
            this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
            this.menuItem3.Index = 2;
            this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
            this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
            this.menuItem3.Text = resources.GetString("menuItem3.Text");
            this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
            // 
            // menuItem4
            // 
            this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
            this.menuItem4.Index = 3;
            this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
            this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
            this.menuItem4.Text = resources.GetString("menuItem4.Text");
            this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
            // 
            // menuItem5
            // 
            this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
            this.menuItem5.Index = 4;
            this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
            this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
            this.menuItem5.Text = resources.GetString("menuItem5.Text");
            this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
            // 
            // menuItem6
            // 
            this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
            this.menuItem6.Index = 5;
            this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
            this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
            this.menuItem6.Text = resources.GetString("menuItem6.Text");
            this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
            // 
            // menuItem7
            // 
            this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
            this.menuItem7.Index = 6;
            this.menuItem7.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem7.Shortcut")));
            this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
            this.menuItem7.Text = resources.GetString("menuItem7.Text");
            this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
            // 
            // menuItem8
            // 
            this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
            this.menuItem8.Index = 7;
            this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
            this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
            this.menuItem8.Text = resources.GetString("menuItem8.Text");
            this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
            // 
            // m_mainToolBar
            // 
            this.m_mainToolBar.AccessibleDescription = resources.GetString("m_mainToolBar.AccessibleDescription");
            this.m_mainToolBar.AccessibleName = resources.GetString("m_mainToolBar.AccessibleName");
            this.m_mainToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mainToolBar.Anchor")));
            this.m_mainToolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("m_mainToolBar.Appearance")));
            this.m_mainToolBar.AutoSize = ((bool)(resources.GetObject("m_mainToolBar.AutoSize")));
            this.m_mainToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mainToolBar.BackgroundImage")));
            this.m_mainToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.m_fileRenameToolBarButton,
            this.m_fileDeleteToolBarButton,
            this.m_fileEditToolBarButton,
            this.m_separator1,
            this.m_createFolderToolBarButton,
            this.m_printSelectedFilesToolBarButton,
            this.m_separator2,
            this.m_groupToolBarButton,
            this.m_ungroupToolBarButton,
            this.m_separator3,
            this.m_propertiesToolBarButton,
            this.m_addKeywordsToolBarButton,
            this.m_ioTagsToolBarButton,
            this.m_separator4,
            this.m_separator5,
            this.m_searchToolBarButton});
            this.m_mainToolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("m_mainToolBar.ButtonSize")));
            this.m_mainToolBar.Divider = false;
            this.m_mainToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mainToolBar.Dock")));
            this.m_mainToolBar.DropDownArrows = ((bool)(resources.GetObject("m_mainToolBar.DropDownArrows")));
            this.m_mainToolBar.Enabled = ((bool)(resources.GetObject("m_mainToolBar.Enabled")));
            this.m_mainToolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_mainToolBar.Font")));
            this.m_mainToolBar.ImageList = this.m_imageList;
            this.m_mainToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mainToolBar.ImeMode")));
            this.m_mainToolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_mainToolBar.Location")));
            this.m_mainToolBar.Name = "m_mainToolBar";
            this.m_mainToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainToolBar.RightToLeft")));
            this.m_mainToolBar.ShowToolTips = ((bool)(resources.GetObject("m_mainToolBar.ShowToolTips")));
            this.m_mainToolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_mainToolBar.Size")));
            this.m_mainToolBar.TabIndex = ((int)(resources.GetObject("m_mainToolBar.TabIndex")));
            this.m_mainToolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("m_mainToolBar.TextAlign")));
            this.m_mainToolBar.UseCustomDisabledImages = false;
            this.m_mainToolBar.Visible = ((bool)(resources.GetObject("m_mainToolBar.Visible")));
            this.m_mainToolBar.Wrappable = ((bool)(resources.GetObject("m_mainToolBar.Wrappable")));
            // 
            // m_fileRenameToolBarButton
            // 
            this.m_fileRenameToolBarButton.Enabled = ((bool)(resources.GetObject("m_fileRenameToolBarButton.Enabled")));
            this.m_fileRenameToolBarButton.ImageIndex = ((int)(resources.GetObject("m_fileRenameToolBarButton.ImageIndex")));
            this.m_fileRenameToolBarButton.Text = resources.GetString("m_fileRenameToolBarButton.Text");
            this.m_fileRenameToolBarButton.ToolTipText = resources.GetString("m_fileRenameToolBarButton.ToolTipText");
            this.m_fileRenameToolBarButton.Visible = ((bool)(resources.GetObject("m_fileRenameToolBarButton.Visible")));
            // 
            // m_fileDeleteToolBarButton
            // 
            this.m_fileDeleteToolBarButton.Enabled = ((bool)(resources.GetObject("m_fileDeleteToolBarButton.Enabled")));
            this.m_fileDeleteToolBarButton.ImageIndex = ((int)(resources.GetObject("m_fileDeleteToolBarButton.ImageIndex")));
            this.m_fileDeleteToolBarButton.Text = resources.GetString("m_fileDeleteToolBarButton.Text");
            this.m_fileDeleteToolBarButton.ToolTipText = resources.GetString("m_fileDeleteToolBarButton.ToolTipText");
            this.m_fileDeleteToolBarButton.Visible = ((bool)(resources.GetObject("m_fileDeleteToolBarButton.Visible")));
            // 
            // m_fileEditToolBarButton
            // 
            this.m_fileEditToolBarButton.Enabled = ((bool)(resources.GetObject("m_fileEditToolBarButton.Enabled")));
            this.m_fileEditToolBarButton.ImageIndex = ((int)(resources.GetObject("m_fileEditToolBarButton.ImageIndex")));
            this.m_fileEditToolBarButton.Text = resources.GetString("m_fileEditToolBarButton.Text");
            this.m_fileEditToolBarButton.ToolTipText = resources.GetString("m_fileEditToolBarButton.ToolTipText");
            this.m_fileEditToolBarButton.Visible = ((bool)(resources.GetObject("m_fileEditToolBarButton.Visible")));
            // 
            // m_separator1
            // 
            this.m_separator1.Enabled = ((bool)(resources.GetObject("m_separator1.Enabled")));
            this.m_separator1.ImageIndex = ((int)(resources.GetObject("m_separator1.ImageIndex")));
            this.m_separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_separator1.Text = resources.GetString("m_separator1.Text");
            this.m_separator1.ToolTipText = resources.GetString("m_separator1.ToolTipText");
            this.m_separator1.Visible = ((bool)(resources.GetObject("m_separator1.Visible")));
            // 
            // m_createFolderToolBarButton
            // 
            this.m_createFolderToolBarButton.Enabled = ((bool)(resources.GetObject("m_createFolderToolBarButton.Enabled")));
            this.m_createFolderToolBarButton.ImageIndex = ((int)(resources.GetObject("m_createFolderToolBarButton.ImageIndex")));
            this.m_createFolderToolBarButton.Text = resources.GetString("m_createFolderToolBarButton.Text");
            this.m_createFolderToolBarButton.ToolTipText = resources.GetString("m_createFolderToolBarButton.ToolTipText");
            this.m_createFolderToolBarButton.Visible = ((bool)(resources.GetObject("m_createFolderToolBarButton.Visible")));
            // 
            // m_printSelectedFilesToolBarButton
            // 
            this.m_printSelectedFilesToolBarButton.Enabled = ((bool)(resources.GetObject("m_printSelectedFilesToolBarButton.Enabled")));
            this.m_printSelectedFilesToolBarButton.ImageIndex = ((int)(resources.GetObject("m_printSelectedFilesToolBarButton.ImageIndex")));
            this.m_printSelectedFilesToolBarButton.Text = resources.GetString("m_printSelectedFilesToolBarButton.Text");
            this.m_printSelectedFilesToolBarButton.ToolTipText = resources.GetString("m_printSelectedFilesToolBarButton.ToolTipText");
            this.m_printSelectedFilesToolBarButton.Visible = ((bool)(resources.GetObject("m_printSelectedFilesToolBarButton.Visible")));
            // 
            // m_separator2
            // 
            this.m_separator2.Enabled = ((bool)(resources.GetObject("m_separator2.Enabled")));
            this.m_separator2.ImageIndex = ((int)(resources.GetObject("m_separator2.ImageIndex")));
            this.m_separator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_separator2.Text = resources.GetString("m_separator2.Text");
            this.m_separator2.ToolTipText = resources.GetString("m_separator2.ToolTipText");
            this.m_separator2.Visible = ((bool)(resources.GetObject("m_separator2.Visible")));
            // 
            // m_groupToolBarButton
            // 
            this.m_groupToolBarButton.Enabled = ((bool)(resources.GetObject("m_groupToolBarButton.Enabled")));
            this.m_groupToolBarButton.ImageIndex = ((int)(resources.GetObject("m_groupToolBarButton.ImageIndex")));
            this.m_groupToolBarButton.Text = resources.GetString("m_groupToolBarButton.Text");
            this.m_groupToolBarButton.ToolTipText = resources.GetString("m_groupToolBarButton.ToolTipText");
            this.m_groupToolBarButton.Visible = ((bool)(resources.GetObject("m_groupToolBarButton.Visible")));
            // 
            // m_ungroupToolBarButton
            // 
            this.m_ungroupToolBarButton.Enabled = ((bool)(resources.GetObject("m_ungroupToolBarButton.Enabled")));
            this.m_ungroupToolBarButton.ImageIndex = ((int)(resources.GetObject("m_ungroupToolBarButton.ImageIndex")));
            this.m_ungroupToolBarButton.Text = resources.GetString("m_ungroupToolBarButton.Text");
            this.m_ungroupToolBarButton.ToolTipText = resources.GetString("m_ungroupToolBarButton.ToolTipText");
            this.m_ungroupToolBarButton.Visible = ((bool)(resources.GetObject("m_ungroupToolBarButton.Visible")));
            // 
            // m_separator3
            // 
            this.m_separator3.Enabled = ((bool)(resources.GetObject("m_separator3.Enabled")));
            this.m_separator3.ImageIndex = ((int)(resources.GetObject("m_separator3.ImageIndex")));
            this.m_separator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_separator3.Text = resources.GetString("m_separator3.Text");
            this.m_separator3.ToolTipText = resources.GetString("m_separator3.ToolTipText");
            this.m_separator3.Visible = ((bool)(resources.GetObject("m_separator3.Visible")));
            // 
            // m_propertiesToolBarButton
            // 
            this.m_propertiesToolBarButton.Enabled = ((bool)(resources.GetObject("m_propertiesToolBarButton.Enabled")));
            this.m_propertiesToolBarButton.ImageIndex = ((int)(resources.GetObject("m_propertiesToolBarButton.ImageIndex")));
            this.m_propertiesToolBarButton.Text = resources.GetString("m_propertiesToolBarButton.Text");
            this.m_propertiesToolBarButton.ToolTipText = resources.GetString("m_propertiesToolBarButton.ToolTipText");
            this.m_propertiesToolBarButton.Visible = ((bool)(resources.GetObject("m_propertiesToolBarButton.Visible")));
            // 
            // m_addKeywordsToolBarButton
            // 
            this.m_addKeywordsToolBarButton.Enabled = ((bool)(resources.GetObject("m_addKeywordsToolBarButton.Enabled")));
            this.m_addKeywordsToolBarButton.ImageIndex = ((int)(resources.GetObject("m_addKeywordsToolBarButton.ImageIndex")));
            this.m_addKeywordsToolBarButton.Text = resources.GetString("m_addKeywordsToolBarButton.Text");
            this.m_addKeywordsToolBarButton.ToolTipText = resources.GetString("m_addKeywordsToolBarButton.ToolTipText");
            this.m_addKeywordsToolBarButton.Visible = ((bool)(resources.GetObject("m_addKeywordsToolBarButton.Visible")));
            // 
            // m_ioTagsToolBarButton
            // 
            this.m_ioTagsToolBarButton.Enabled = ((bool)(resources.GetObject("m_ioTagsToolBarButton.Enabled")));
            this.m_ioTagsToolBarButton.ImageIndex = ((int)(resources.GetObject("m_ioTagsToolBarButton.ImageIndex")));
            this.m_ioTagsToolBarButton.Text = resources.GetString("m_ioTagsToolBarButton.Text");
            this.m_ioTagsToolBarButton.ToolTipText = resources.GetString("m_ioTagsToolBarButton.ToolTipText");
            this.m_ioTagsToolBarButton.Visible = ((bool)(resources.GetObject("m_ioTagsToolBarButton.Visible")));
            // 
            // m_separator4
            // 
            this.m_separator4.Enabled = ((bool)(resources.GetObject("m_separator4.Enabled")));
            this.m_separator4.ImageIndex = ((int)(resources.GetObject("m_separator4.ImageIndex")));
            this.m_separator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_separator4.Text = resources.GetString("m_separator4.Text");
            this.m_separator4.ToolTipText = resources.GetString("m_separator4.ToolTipText");
            this.m_separator4.Visible = ((bool)(resources.GetObject("m_separator4.Visible")));
            // 
            // m_separator5
            // 
            this.m_separator5.Enabled = ((bool)(resources.GetObject("m_separator5.Enabled")));
            this.m_separator5.ImageIndex = ((int)(resources.GetObject("m_separator5.ImageIndex")));
            this.m_separator5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.m_separator5.Text = resources.GetString("m_separator5.Text");
            this.m_separator5.ToolTipText = resources.GetString("m_separator5.ToolTipText");
            this.m_separator5.Visible = ((bool)(resources.GetObject("m_separator5.Visible")));
            // 
            // m_searchToolBarButton
            // 
            this.m_searchToolBarButton.Enabled = ((bool)(resources.GetObject("m_searchToolBarButton.Enabled")));
            this.m_searchToolBarButton.ImageIndex = ((int)(resources.GetObject("m_searchToolBarButton.ImageIndex")));
            this.m_searchToolBarButton.Text = resources.GetString("m_searchToolBarButton.Text");
            this.m_searchToolBarButton.ToolTipText = resources.GetString("m_searchToolBarButton.ToolTipText");
            this.m_searchToolBarButton.Visible = ((bool)(resources.GetObject("m_searchToolBarButton.Visible")));
            // 
            // MainToolBar
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MainToolBar";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.panelEdgeRight.ResumeLayout(false);
            this.panelEdgeLeft.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panelToolBar.ResumeLayout(false);
            this.m_toolBarContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


		#region Properties
		/// <summary>
		/// Returns the inner ToolBarEx rather than this container; every button property below
		/// returns a member of its Buttons collection.
		/// </summary>
		public System.Windows.Forms.ToolBar ParentToolBar
		{
			get
			{
				return m_mainToolBar as ToolBar;
			}
		}

		public System.Windows.Forms.ToolBarButton RenameButton
		{
			get
			{
				return m_fileRenameToolBarButton;
			}
		}

		public System.Windows.Forms.ToolBarButton DeleteButton
		{
			get
			{
				return m_fileDeleteToolBarButton;
			}
		}

        public System.Windows.Forms.ToolBarButton EditButton
		{
			get
			{
                return m_fileEditToolBarButton;
			}
		}

        /// <summary>
        /// NewButton returns the create-folder button.
        /// </summary>
        public System.Windows.Forms.ToolBarButton NewButton
		{
			get
			{
				return m_createFolderToolBarButton;
			}
		}

        public System.Windows.Forms.ToolBarButton PrintButton
        {
            get
            {
                return m_printSelectedFilesToolBarButton;
            }
        }

		public System.Windows.Forms.ToolBarButton GroupButton
		{
			get
			{
				return m_groupToolBarButton;
			}
		}

		public System.Windows.Forms.ToolBarButton UngroupButton
		{
			get
			{
				return m_ungroupToolBarButton;
			}
		}

        public System.Windows.Forms.ToolBarButton PropertiesButton
        {
            get
            {
                return m_propertiesToolBarButton;
            }
        }

		public System.Windows.Forms.ToolBarButton AddKeywordsButton
		{
			get
			{
				return m_addKeywordsToolBarButton;
			}
		}

		public System.Windows.Forms.ToolBarButton SearchButton
		{
			get
			{
				return m_searchToolBarButton;
			}
		}


        public System.Windows.Forms.ToolBarButton IoTagsButton
        {
            get
            {
                return m_ioTagsToolBarButton;
            }
        }
		#endregion

        /// <summary>
        /// Sums Rectangle.Width over every entry in Buttons, separators included, so gaps outside
        /// the button rectangles are not counted. For example, three buttons 23 pixels wide and one
        /// separator 8 pixels wide give 77.
        /// </summary>
        public override int ActualToolBarWidth
        {
            get
            {
                int actualToolBarWidth = 0;
                foreach (ToolBarButton button in m_mainToolBar.Buttons)
                {
                    actualToolBarWidth += button.Rectangle.Width;
                }

                return actualToolBarWidth;
            }
        }

        #region IMainToolBar Members

        /// <summary>
        /// Gets and sets the control's own Visible property.
        /// </summary>
        bool IMainToolBar.Visible
        {
            set
            {
                this.Visible = value;
            }
            get
            {
                return this.Visible;
            }
        }

        /// <summary>
        /// Calls the ScrollingToolBar implementation directly through base, so a caller holding
        /// only the IMainToolBar interface can trigger a resize.
        /// </summary>
        void IMainToolBar.UpdateSize()
        {
            base.UpdateSize();
        }

        #endregion
    }
}
