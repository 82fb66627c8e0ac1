/*
 * User control wrapping a toolbar with two buttons, view-all and view-main, which it exposes
 * through IFolderPaneToolBar so outside code can reach them. Nearly all size, layout, images, text
 * and visibility settings come from the control's resource file, loaded in InitializeComponent.
 */
using System;
using Calbelia.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Summary description for FolderPaneToolBar.
	/// </summary>
	public class FolderPaneToolBar : System.Windows.Forms.UserControl, IFolderPaneToolBar
	{
		#region member variables

		private System.Windows.Forms.ImageList m_imageList;
		private System.Windows.Forms.ToolBarButton m_viewMainToolBarButton;
		private System.Windows.Forms.ToolBarButton m_viewAllToolBarButton;
		private System.Windows.Forms.ToolBar m_toolBar;
		private System.ComponentModel.IContainer components;

		#endregion

		#region construction

		public FolderPaneToolBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region interface implementation

		/// <summary>
		/// Returns the button instance built in InitializeComponent, so changes that callers make
		/// show directly on the toolbar.
		/// </summary>
		public ToolBarButton ViewMainButton
		{
			get
			{
				return m_viewMainToolBarButton;
			}
		}

		public ToolBarButton ViewAllButton
		{
			get
			{
				return m_viewAllToolBarButton;
			}
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed disposal path releases the components container, which owns the
			// image list; the base dispose runs in either case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderPaneToolBar));
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.m_viewMainToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.m_toolBar = new System.Windows.Forms.ToolBar();
			this.m_viewAllToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.SuspendLayout();
			// 
			// m_imageList
			// 
			this.m_imageList.ColorDepth = ((System.Windows.Forms.ColorDepth)(24));
			this.m_imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_imageList.ImageSize")));
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// m_viewMainToolBarButton
			// 
			this.m_viewMainToolBarButton.Enabled = ((bool)(resources.GetObject("m_viewMainToolBarButton.Enabled")));
			this.m_viewMainToolBarButton.ImageIndex = ((int)(resources.GetObject("m_viewMainToolBarButton.ImageIndex")));
			this.m_viewMainToolBarButton.Text = resources.GetString("m_viewMainToolBarButton.Text");
			this.m_viewMainToolBarButton.ToolTipText = resources.GetString("m_viewMainToolBarButton.ToolTipText");
			this.m_viewMainToolBarButton.Visible = ((bool)(resources.GetObject("m_viewMainToolBarButton.Visible")));
			// 
			// m_toolBar
			// 
			this.m_toolBar.AccessibleDescription = resources.GetString("m_toolBar.AccessibleDescription");
			this.m_toolBar.AccessibleName = resources.GetString("m_toolBar.AccessibleName");
			this.m_toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toolBar.Anchor")));
			this.m_toolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("m_toolBar.Appearance")));
			this.m_toolBar.AutoSize = ((bool)(resources.GetObject("m_toolBar.AutoSize")));
			this.m_toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toolBar.BackgroundImage")));
			this.m_toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						 this.m_viewAllToolBarButton,
																						 this.m_viewMainToolBarButton});
			this.m_toolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("m_toolBar.ButtonSize")));
			this.m_toolBar.Divider = false;
			this.m_toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toolBar.Dock")));
			this.m_toolBar.DropDownArrows = ((bool)(resources.GetObject("m_toolBar.DropDownArrows")));
			this.m_toolBar.Enabled = ((bool)(resources.GetObject("m_toolBar.Enabled")));
			this.m_toolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_toolBar.Font")));
			this.m_toolBar.ImageList = this.m_imageList;
			this.m_toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toolBar.ImeMode")));
			this.m_toolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_toolBar.Location")));
			this.m_toolBar.Name = "m_toolBar";
			this.m_toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toolBar.RightToLeft")));
			this.m_toolBar.ShowToolTips = ((bool)(resources.GetObject("m_toolBar.ShowToolTips")));
			this.m_toolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_toolBar.Size")));
			this.m_toolBar.TabIndex = ((int)(resources.GetObject("m_toolBar.TabIndex")));
			this.m_toolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("m_toolBar.TextAlign")));
			this.m_toolBar.Visible = ((bool)(resources.GetObject("m_toolBar.Visible")));
			this.m_toolBar.Wrappable = ((bool)(resources.GetObject("m_toolBar.Wrappable")));
			// 
			// m_viewAllToolBarButton
			// 
			this.m_viewAllToolBarButton.Enabled = ((bool)(resources.GetObject("m_viewAllToolBarButton.Enabled")));
			this.m_viewAllToolBarButton.ImageIndex = ((int)(resources.GetObject("m_viewAllToolBarButton.ImageIndex")));
			this.m_viewAllToolBarButton.Text = resources.GetString("m_viewAllToolBarButton.Text");
			this.m_viewAllToolBarButton.ToolTipText = resources.GetString("m_viewAllToolBarButton.ToolTipText");
			this.m_viewAllToolBarButton.Visible = ((bool)(resources.GetObject("m_viewAllToolBarButton.Visible")));
			// 
			// FolderPaneToolBar
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_toolBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FolderPaneToolBar";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
	}
}
