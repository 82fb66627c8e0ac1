/*
 * Builds a one-line scrolling toolbar of ten buttons, two of them spacers, and hosts it in the
 * inherited toolbar container. Button images, text, tooltips, visibility and most layout values
 * are read from this class's resources. It also reports the width the buttons occupy.
 */
using System;
using Calbelia.UI.Extensions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.TextConverter
{
    public class SelectionToolBar : ScrollingToolBar
    {
        private ImageList imageList1;
        public ToolBarEx ToolBar;
        public ToolBarButton toolBarButtonPreviousPage;
        public ToolBarButton toolBarButtonNextPage;
        private ToolBarButton space1;
        public ToolBarButton toolBarButtonZoomIn;
        public ToolBarButton toolBarButtonFitToWindow;
        public ToolBarButton toolBarButtonZoomOut;
        public ToolBarButton toolBarButtonFitToWidth;
        private ToolBarButton space2;
        public ToolBarButton toolBarButtonAutoScroll;
        public ToolBarButton toolBarButtonHighLightWord;
        private System.ComponentModel.IContainer components;
     
        public SelectionToolBar() 
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The style is set after InitializeComponent, so the buttons have already been built
            // and added to the container.
            this.ToolBarStyle = ScrollingToolBarStyle.OneLine;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) 							
        {
            // The image list is owned by components, so it is released only on an explicit Dispose
            // and not from a finalizer.
            if( disposing )
            {
                if( components != null )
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectionToolBar));
            imageList1 = new ImageList(components);
            ToolBar = new ToolBarEx();
            toolBarButtonPreviousPage = new ToolBarButton();
            toolBarButtonNextPage = new ToolBarButton();
            space1 = new ToolBarButton();
            toolBarButtonZoomIn = new ToolBarButton();
            toolBarButtonFitToWindow = new ToolBarButton();
            toolBarButtonFitToWidth = new ToolBarButton();
            toolBarButtonZoomOut = new ToolBarButton();
            space2 = new ToolBarButton();
            toolBarButtonAutoScroll = new ToolBarButton();
            toolBarButtonHighLightWord = new ToolBarButton();
            panelEdgeRight.SuspendLayout();
            panelEdgeLeft.SuspendLayout();
            panel.SuspendLayout();
            panelToolBar.SuspendLayout();
            m_toolBarContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEdgeRight
            // 
            this.panelEdgeRight.Location = ((Point)(resources.GetObject("panelEdgeRight.Location")));
            this.panelEdgeRight.Name = "panelEdgeRight";
            this.panelEdgeRight.Size = ((Size)(resources.GetObject("panelEdgeRight.Size")));
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.Image = ((Image)(resources.GetObject("pictureBoxRight.Image")));
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.Size = ((Size)(resources.GetObject("pictureBoxRight.Size")));
            // 
            // panelEdgeLeft
            // 
            this.panelEdgeLeft.Name = "panelEdgeLeft";
            this.panelEdgeLeft.Size = ((Size)(resources.GetObject("panelEdgeLeft.Size")));
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Image = ((Image)(resources.GetObject("pictureBoxLeft.Image")));
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.Size = ((Size)(resources.GetObject("pictureBoxLeft.Size")));
            // 
            // panel
            // 
            this.panel.BackColor = Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(202)))), ((int)(((byte)(197)))));
            this.panel.Name = "panel";
            this.panel.Size = ((Size)(resources.GetObject("panel.Size")));
            // 
            // panelToolBar
            // 
            this.panelToolBar.Name = "panelToolBar";
            this.panelToolBar.Size = ((Size)(resources.GetObject("panelToolBar.Size")));
            // 
            // m_toolBarContainer
            // 
            this.m_toolBarContainer.Controls.Add(this.ToolBar);
            this.m_toolBarContainer.Name = "m_toolBarContainer";
            this.m_toolBarContainer.Size = ((Size)(resources.GetObject("m_toolBarContainer.Size")));
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = ((Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Fuchsia;
            // 
            // ToolBar
            // 
            this.ToolBar.AccessibleDescription = resources.GetString("ToolBar.AccessibleDescription");
            this.ToolBar.AccessibleName = resources.GetString("ToolBar.AccessibleName");
            this.ToolBar.Anchor = ((AnchorStyles)(resources.GetObject("ToolBar.Anchor")));
            this.ToolBar.Appearance = ((ToolBarAppearance)(resources.GetObject("ToolBar.Appearance")));
            this.ToolBar.AutoSize = ((Boolean)(resources.GetObject("ToolBar.AutoSize")));
            this.ToolBar.BackgroundImage = ((Image)(resources.GetObject("ToolBar.BackgroundImage")));
            this.ToolBar.Buttons.AddRange(new ToolBarButton[] {
                                                                  this.toolBarButtonPreviousPage,
                                                                  this.toolBarButtonNextPage,
                                                                  this.space1,
                                                                  this.toolBarButtonZoomIn,
                                                                  this.toolBarButtonFitToWindow,
                                                                  this.toolBarButtonFitToWidth,
                                                                  this.toolBarButtonZoomOut,
                                                                  this.space2,
                                                                  this.toolBarButtonAutoScroll,
                                                                  this.toolBarButtonHighLightWord});
            this.ToolBar.ButtonSize = ((Size)(resources.GetObject("ToolBar.ButtonSize")));
            this.ToolBar.Divider = false;
            this.ToolBar.Dock = ((DockStyle)(resources.GetObject("ToolBar.Dock")));
            this.ToolBar.DropDownArrows = ((Boolean)(resources.GetObject("ToolBar.DropDownArrows")));
            this.ToolBar.Enabled = ((Boolean)(resources.GetObject("ToolBar.Enabled")));
            this.ToolBar.Font = ((Font)(resources.GetObject("ToolBar.Font")));
            this.ToolBar.ImageList = this.imageList1;
            this.ToolBar.ImeMode = ((ImeMode)(resources.GetObject("ToolBar.ImeMode")));
            this.ToolBar.Location = ((Point)(resources.GetObject("ToolBar.Location")));
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RightToLeft = ((RightToLeft)(resources.GetObject("ToolBar.RightToLeft")));
            this.ToolBar.ShowToolTips = ((Boolean)(resources.GetObject("ToolBar.ShowToolTips")));
            this.ToolBar.Size = ((Size)(resources.GetObject("ToolBar.Size")));
            this.ToolBar.TabIndex = ((Int32)(resources.GetObject("ToolBar.TabIndex")));
            this.ToolBar.TextAlign = ((ToolBarTextAlign)(resources.GetObject("ToolBar.TextAlign")));
            this.ToolBar.UseCustomDisabledImages = true;
            this.ToolBar.Visible = ((Boolean)(resources.GetObject("ToolBar.Visible")));
            this.ToolBar.Wrappable = ((Boolean)(resources.GetObject("ToolBar.Wrappable")));
            // 
            // toolBarButtonPreviousPage
            // 
            this.toolBarButtonPreviousPage.Enabled = ((Boolean)(resources.GetObject("toolBarButtonPreviousPage.Enabled")));
            this.toolBarButtonPreviousPage.ImageIndex = ((Int32)(resources.GetObject("toolBarButtonPreviousPage.ImageIndex")));
            this.toolBarButtonPreviousPage.Text = resources.GetString("toolBarButtonPreviousPage.Text");
            this.toolBarButtonPreviousPage.ToolTipText = resources.GetString("toolBarButtonPreviousPage.ToolTipText");
            this.toolBarButtonPreviousPage.Visible = ((Boolean)(resources.GetObject("toolBarButtonPreviousPage.Visible")));
            // 
            // toolBarButtonNextPage
            // 
            this.toolBarButtonNextPage.Enabled = ((Boolean)(resources.GetObject("toolBarButtonNextPage.Enabled")));
            this.toolBarButtonNextPage.ImageIndex = ((Int32)(resources.GetObject("toolBarButtonNextPage.ImageIndex")));
            this.toolBarButtonNextPage.Text = resources.GetString("toolBarButtonNextPage.Text");
            this.toolBarButtonNextPage.ToolTipText = resources.GetString("toolBarButtonNextPage.ToolTipText");
            this.toolBarButtonNextPage.Visible = ((Boolean)(resources.GetObject("toolBarButtonNextPage.Visible")));
            // 
            // space1
            // 
            this.space1.Enabled = ((Boolean)(resources.GetObject("space1.Enabled")));
            this.space1.ImageIndex = ((Int32)(resources.GetObject("space1.ImageIndex")));
            this.space1.Text = resources.GetString("space1.Text");
            this.space1.ToolTipText = resources.GetString("space1.ToolTipText");
            this.space1.Visible = ((Boolean)(resources.GetObject("space1.Visible")));
            // 
            // toolBarButtonZoomIn
            // 
            this.toolBarButtonZoomIn.Enabled = ((Boolean)(resources.GetObject("toolBarButtonZoomIn.Enabled")));
            this.toolBarButtonZoomIn.ImageIndex = ((Int32)(resources.GetObject("toolBarButtonZoomIn.ImageIndex")));
            this.toolBarButtonZoomIn.Text = resources.GetString("toolBarButtonZoomIn.Text");
            this.toolBarButtonZoomIn.ToolTipText = resources.GetString("toolBarButtonZoomIn.ToolTipText");
            this.toolBarButtonZoomIn.Visible = ((Boolean)(resources.GetObject("toolBarButtonZoomIn.Visible")));
            // 
            // toolBarButtonFitToWindow
            // 
            this.toolBarButtonFitToWindow.Enabled = ((Boolean)(resources.GetObject("toolBarButtonFitToWindow.Enabled")));
            this.toolBarButtonFitToWindow.ImageIndex = ((Int32)(resources.GetObject("toolBarButtonFitToWindow.ImageIndex")));
            this.toolBarButtonFitToWindow.Text = resources.GetString("toolBarButtonFitToWindow.Text");
            this.toolBarButtonFitToWindow.ToolTipText = resources.GetString("toolBarButtonFitToWindow.ToolTipText");
            this.toolBarButtonFitToWindow.Visible = ((Boolean)(resources.GetObject("toolBarButtonFitToWindow.Visible")));
            // 
            // toolBarButtonFitToWidth
            // 
            this.toolBarButtonFitToWidth.Enabled = ((Boolean)(resources.GetObject("toolBarButtonFitToWidth.Enabled")));
            this.toolBarButtonFitToWidth.ImageIndex = ((Int32)(resources.GetObject("toolBarButtonFitToWidth.ImageIndex")));
            this.toolBarButtonFitToWidth.Text = resources.GetString("toolBarButtonFitToWidth.Text");
            this.toolBarButtonFitToWidth.ToolTipText = resources.GetString("toolBarButtonFitToWidth.ToolTipText");
            this.toolBarButtonFitToWidth.Visible = ((Boolean)(resources.GetObject("toolBarButtonFitToWidth.Visible")));
            // 
            // toolBarButtonZoomOut
            // 
            this.toolBarButtonZoomOut.Enabled = ((Boolean)(resources.GetObject("toolBarButtonZoomOut.Enabled")));
            this.toolBarButtonZoomOut.ImageIndex = ((Int32)(resources.GetObject("toolBarButtonZoomOut.ImageIndex")));
            this.toolBarButtonZoomOut.Text = resources.GetString("toolBarButtonZoomOut.Text");
            this.toolBarButtonZoomOut.ToolTipText = resources.GetString("toolBarButtonZoomOut.ToolTipText");
            this.toolBarButtonZoomOut.Visible = ((Boolean)(resources.GetObject("toolBarButtonZoomOut.Visible")));
            // 
            // space2
            // 
            this.space2.Enabled = ((Boolean)(resources.GetObject("space2.Enabled")));
            this.space2.ImageIndex = ((Int32)(resources.GetObject("space2.ImageIndex")));
            this.space2.Text = resources.GetString("space2.Text");
            this.space2.ToolTipText = resources.GetString("space2.ToolTipText");
            this.space2.Visible = ((Boolean)(resources.GetObject("space2.Visible")));
            // 
            // toolBarButtonAutoScroll
            // 
            this.toolBarButtonAutoScroll.Enabled = ((Boolean)(resources.GetObject("toolBarButtonAutoScroll.Enabled")));
            this.toolBarButtonAutoScroll.ImageIndex = ((Int32)(resources.GetObject("toolBarButtonAutoScroll.ImageIndex")));
            this.toolBarButtonAutoScroll.Text = resources.GetString("toolBarButtonAutoScroll.Text");
            this.toolBarButtonAutoScroll.ToolTipText = resources.GetString("toolBarButtonAutoScroll.ToolTipText");
            this.toolBarButtonAutoScroll.Visible = ((Boolean)(resources.GetObject("toolBarButtonAutoScroll.Visible")));
            // 
            // toolBarButtonHighLightWord
            // 
            this.toolBarButtonHighLightWord.Enabled = ((Boolean)(resources.GetObject("toolBarButtonHighLightWord.Enabled")));
            this.toolBarButtonHighLightWord.ImageIndex = ((Int32)(resources.GetObject("toolBarButtonHighLightWord.ImageIndex")));
            this.toolBarButtonHighLightWord.Text = resources.GetString("toolBarButtonHighLightWord.Text");
            this.toolBarButtonHighLightWord.ToolTipText = resources.GetString("toolBarButtonHighLightWord.ToolTipText");
            this.toolBarButtonHighLightWord.Visible = ((Boolean)(resources.GetObject("toolBarButtonHighLightWord.Visible")));
            // 
            // SelectionToolBar
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((Boolean)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(202)))), ((int)(((byte)(197)))));
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((Boolean)(resources.GetObject("$this.Enabled")));
            this.Font = ((Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((Point)(resources.GetObject("$this.Location")));
            this.Name = "SelectionToolBar";
            this.RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ScrollingRate = 25;
            this.Size = ((Size)(resources.GetObject("$this.Size")));
            panelEdgeRight.ResumeLayout(false);
            panelEdgeLeft.ResumeLayout(false);
            panel.ResumeLayout(false);
            panelToolBar.ResumeLayout(false);
            m_toolBarContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Adds up the Rectangle width of every button, spacers included, so it returns 0 when
        /// there are no buttons; for example, widths 24, 24 and 8 give 56.
        /// </summary>
        public override int ActualToolBarWidth
        {
            get
            {
                int count = 0;
                foreach(ToolBarButton TB in this.ToolBar.Buttons)
                {
                    count += TB.Rectangle.Width;
                }

                return count;
            }
        }
    }
}
