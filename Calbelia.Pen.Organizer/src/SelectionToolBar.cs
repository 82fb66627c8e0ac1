/*
 * A scrolling toolbar control that hosts one ToolBarEx with page navigation, selection tools,
 * rotation, page-view and zoom buttons. InitializeComponent builds the buttons, reads almost every
 * property from this class's resources, and places the toolbar inside the inherited container.
 * Buttons are public fields so owning code can handle their clicks and state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Calbelia.UI;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Runtime;
using Calbelia.UI.Extensions;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Summary description for SelectionToolBar.
	/// </summary>
	public class SelectionToolBar : ScrollingToolBar, ISelectionToolBar
	{
        /// <summary>
        /// Holds the button icons, which are drawn at 24-bit depth with fuchsia treated as
        /// transparent; each button's resource ImageIndex points into this list.
        /// </summary>
        private ImageList imageList1;
        /// <summary>
        /// Button order in this toolbar is both the display order and the order that
        /// ActualToolBarWidth sums.
        /// </summary>
        public Calbelia.UI.Extensions.ToolBarEx ToolBar;
        public System.Windows.Forms.ToolBarButton toolBarButtonPreviousPage;
        public System.Windows.Forms.ToolBarButton toolBarButtonNextPage;
        /// <summary>
        /// A plain button used as a spacer, since its style is not set to Separator; its look comes
        /// entirely from resources.
        /// </summary>
        private System.Windows.Forms.ToolBarButton space1;
        public System.Windows.Forms.ToolBarButton ToolBarButtonLasso;
        public System.Windows.Forms.ToolBarButton ToolBarButtonRectangle;
        public System.Windows.Forms.ToolBarButton ToolBarButtonPoint;
        public System.Windows.Forms.ToolBarButton ToolBarButtonTimeLine;
        private System.Windows.Forms.ToolBarButton separator1;
        public ToolBarButton m_toolBarButtonRotateLeft;
        public ToolBarButton m_toolBarButtonRotateRight;
        private ToolBarButton separator2;
        /// <summary>
        /// This is the only button set to ToggleButton style, so it keeps a pushed state between
        /// clicks.
        /// </summary>
        public System.Windows.Forms.ToolBarButton toolBarButtonTwoPages;
        public System.Windows.Forms.ToolBarButton toolBarButtonZoomIn;
        public System.Windows.Forms.ToolBarButton toolBarButtonFitToWindow;
        public System.Windows.Forms.ToolBarButton toolBarButtonZoomOut;
        private System.Windows.Forms.ToolBarButton separator3;
        public System.Windows.Forms.ToolBarButton toolBarButtonfilmStrip;
        public System.Windows.Forms.ToolBarButton toolBarButtonFitToWidth;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the designer layout, then switches the inherited scrolling bar to flat buttons;
        /// the style is set after InitializeComponent so the resource values do not override it.
        /// </summary>
        public SelectionToolBar()
		{
			// This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // ScrollingToolbar
            this.ToolBarStyle = ScrollingToolBarStyle.FlatButtonsStyle;
        }

        /// <summary>
        /// Only the designer container is disposed here; the toolbar and buttons are released
        /// through the container and the base control.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Resource keys follow the "member.Property" pattern, so renaming a field needs the
        /// matching keys renamed; a missing key returns null, and casting that null to bool or int
        /// throws.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectionToolBar));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ToolBar = new Calbelia.UI.Extensions.ToolBarEx();
            this.toolBarButtonPreviousPage = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonNextPage = new System.Windows.Forms.ToolBarButton();
            this.space1 = new System.Windows.Forms.ToolBarButton();
            this.ToolBarButtonLasso = new System.Windows.Forms.ToolBarButton();
            this.ToolBarButtonRectangle = new System.Windows.Forms.ToolBarButton();
            this.ToolBarButtonPoint = new System.Windows.Forms.ToolBarButton();
            this.ToolBarButtonTimeLine = new System.Windows.Forms.ToolBarButton();
            this.separator1 = new System.Windows.Forms.ToolBarButton();
            this.m_toolBarButtonRotateLeft = new System.Windows.Forms.ToolBarButton();
            this.m_toolBarButtonRotateRight = new System.Windows.Forms.ToolBarButton();
            this.separator2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonTwoPages = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonZoomIn = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFitToWindow = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFitToWidth = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonZoomOut = new System.Windows.Forms.ToolBarButton();
            this.separator3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonfilmStrip = new System.Windows.Forms.ToolBarButton();

            ((System.Windows.Forms.Control)m_toolBarContainer).SuspendLayout();

            //
            // panelEdgeRight
            //
            ((System.Windows.Forms.Control)panelEdgeRight).Location = ((System.Drawing.Point)(resources.GetObject("panelEdgeRight.Location")));
            ((System.Windows.Forms.Control)panelEdgeRight).Name = "panelEdgeRight";
            ((System.Windows.Forms.Control)panelEdgeRight).Size = ((System.Drawing.Size)(resources.GetObject("panelEdgeRight.Size")));

            //
            // pictureBoxRight
            //
            pictureBoxRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRight.Image")));
            ((System.Windows.Forms.Control)pictureBoxRight).Name = "pictureBoxRight";
            ((System.Windows.Forms.Control)pictureBoxRight).Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxRight.Size")));

            //
            // panelEdgeLeft
            //
            ((System.Windows.Forms.Control)panelEdgeLeft).Name = "panelEdgeLeft";
            ((System.Windows.Forms.Control)panelEdgeLeft).Size = ((System.Drawing.Size)(resources.GetObject("panelEdgeLeft.Size")));

            //
            // pictureBoxLeft
            //
            pictureBoxLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLeft.Image")));
            ((System.Windows.Forms.Control)pictureBoxLeft).Name = "pictureBoxLeft";
            ((System.Windows.Forms.Control)pictureBoxLeft).Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxLeft.Size")));

            //
            // panel
            //
            ((System.Windows.Forms.Control)panel).BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
            ((System.Windows.Forms.Control)panel).Name = "panel";
            ((System.Windows.Forms.Control)panel).Size = ((System.Drawing.Size)(resources.GetObject("panel.Size")));

            //
            // panelToolBar
            //
            ((System.Windows.Forms.Control)panelToolBar).Name = "panelToolBar";
            ((System.Windows.Forms.Control)panelToolBar).Size = ((System.Drawing.Size)(resources.GetObject("panelToolBar.Size")));

            // 
            // m_toolBarContainer
            // 
            ((System.Windows.Forms.Control)m_toolBarContainer).Controls.Add(ToolBar);
            ((System.Windows.Forms.Control)m_toolBarContainer).Name = "m_toolBarContainer";
            ((System.Windows.Forms.Control)m_toolBarContainer).Size = ((System.Drawing.Size)(resources.GetObject("m_toolBarContainer.Size")));

            //
            // imageList1
            //
            imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Fuchsia;

            // 
            // toolBar
            // 
            ((System.Windows.Forms.Control)ToolBar).AccessibleDescription = ((string)(resources.GetObject("ToolBar.AccessibleDescription")));
            ((System.Windows.Forms.Control)ToolBar).AccessibleName = ((string)(resources.GetObject("ToolBar.AccessibleName")));
            ((System.Windows.Forms.Control)ToolBar).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ToolBar.Anchor")));
            ToolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("ToolBar.Appearance")));
            ToolBar.AutoSize = ((bool)(resources.GetObject("ToolBar.AutoSize")));
            ((System.Windows.Forms.Control)ToolBar).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBar.BackgroundImage")));
            ToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                        toolBarButtonPreviousPage,
                                                        toolBarButtonNextPage,
                                                        space1,
                                                        ToolBarButtonLasso,
                                                        ToolBarButtonRectangle,
                                                        ToolBarButtonPoint,
                                                        ToolBarButtonTimeLine,
                                                        separator1,
                                                        m_toolBarButtonRotateLeft,
                                                        m_toolBarButtonRotateRight,
                                                        separator2,
                                                        toolBarButtonTwoPages,
                                                        toolBarButtonZoomIn,
                                                        toolBarButtonFitToWindow,
                                                        toolBarButtonFitToWidth,                                                    
                                                        toolBarButtonZoomOut,
                                                        separator3,
                                                        toolBarButtonfilmStrip});
            ToolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("ToolBar.ButtonSize")));
            ToolBar.Divider = false;
            ((System.Windows.Forms.Control)ToolBar).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ToolBar.Dock")));
            ToolBar.DropDownArrows = ((bool)(resources.GetObject("ToolBar.DropDownArrows")));
            ((System.Windows.Forms.Control)ToolBar).Enabled = ((bool)(resources.GetObject("ToolBar.Enabled")));
            ((System.Windows.Forms.Control)ToolBar).Font = ((System.Drawing.Font)(resources.GetObject("ToolBar.Font")));
            ToolBar.ImageList = imageList1;
            ToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ToolBar.ImeMode")));
            ((System.Windows.Forms.Control)ToolBar).Location = ((System.Drawing.Point)(resources.GetObject("ToolBar.Location")));
            ((System.Windows.Forms.Control)ToolBar).Name = "ToolBar";
            ((System.Windows.Forms.Control)ToolBar).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ToolBar.RightToLeft")));
            ToolBar.ShowToolTips = ((bool)(resources.GetObject("ToolBar.ShowToolTips")));
            ((System.Windows.Forms.Control)ToolBar).Size = ((System.Drawing.Size)(resources.GetObject("ToolBar.Size")));
            ((System.Windows.Forms.Control)ToolBar).TabIndex = ((int)(resources.GetObject("ToolBar.TabIndex")));
            ToolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("ToolBar.TextAlign")));
            ToolBar.UseCustomDisabledImages = true;
            ((System.Windows.Forms.Control)ToolBar).Visible = ((bool)(resources.GetObject("ToolBar.Visible")));
            ToolBar.Wrappable = ((bool)(resources.GetObject("ToolBar.Wrappable")));

            // 
            // toolBarButtonPreviousPage
            // 
            toolBarButtonPreviousPage.Enabled = ((bool)(resources.GetObject("toolBarButtonPreviousPage.Enabled")));
            toolBarButtonPreviousPage.ImageIndex = ((int)(resources.GetObject("toolBarButtonPreviousPage.ImageIndex")));
            toolBarButtonPreviousPage.Text = ((string)(resources.GetObject("toolBarButtonPreviousPage.Text")));
            toolBarButtonPreviousPage.ToolTipText = ((string)(resources.GetObject("toolBarButtonPreviousPage.ToolTipText")));
            toolBarButtonPreviousPage.Visible = ((bool)(resources.GetObject("toolBarButtonPreviousPage.Visible")));

            // 
            // toolBarButtonNextPage
            // 
            toolBarButtonNextPage.Enabled = ((bool)(resources.GetObject("toolBarButtonNextPage.Enabled")));
            toolBarButtonNextPage.ImageIndex = ((int)(resources.GetObject("toolBarButtonNextPage.ImageIndex")));
            toolBarButtonNextPage.Text = ((string)(resources.GetObject("toolBarButtonNextPage.Text")));
            toolBarButtonNextPage.ToolTipText = ((string)(resources.GetObject("toolBarButtonNextPage.ToolTipText")));
            toolBarButtonNextPage.Visible = ((bool)(resources.GetObject("toolBarButtonNextPage.Visible")));

            // 
            // space1
            // 
            space1.Enabled = ((bool)(resources.GetObject("space1.Enabled")));
            space1.ImageIndex = ((int)(resources.GetObject("space1.ImageIndex")));
            space1.Text = ((string)(resources.GetObject("space1.Text")));
            space1.ToolTipText = ((string)(resources.GetObject("space1.ToolTipText")));
            space1.Visible = ((bool)(resources.GetObject("space1.Visible")));

            //
            // ToolBarButtonLasso
            //
            ToolBarButtonLasso.Enabled = ((bool)(resources.GetObject("ToolBarButtonLasso.Enabled")));
            ToolBarButtonLasso.ImageIndex = ((int)(resources.GetObject("ToolBarButtonLasso.ImageIndex")));
            ToolBarButtonLasso.Text = ((string)(resources.GetObject("ToolBarButtonLasso.Text")));
            ToolBarButtonLasso.ToolTipText = ((string)(resources.GetObject("ToolBarButtonLasso.ToolTipText")));
            ToolBarButtonLasso.Visible = ((bool)(resources.GetObject("ToolBarButtonLasso.Visible")));

            //
            // ToolBarButtonRectangle
            //
            ToolBarButtonRectangle.Enabled = ((bool)(resources.GetObject("ToolBarButtonRectangle.Enabled")));
            ToolBarButtonRectangle.ImageIndex = ((int)(resources.GetObject("ToolBarButtonRectangle.ImageIndex")));
            ToolBarButtonRectangle.Text = ((string)(resources.GetObject("ToolBarButtonRectangle.Text")));
            ToolBarButtonRectangle.ToolTipText = ((string)(resources.GetObject("ToolBarButtonRectangle.ToolTipText")));
            ToolBarButtonRectangle.Visible = ((bool)(resources.GetObject("ToolBarButtonRectangle.Visible")));

            //
            // ToolBarButtonPoint
            //
            ToolBarButtonPoint.Enabled = ((bool)(resources.GetObject("ToolBarButtonPoint.Enabled")));
            ToolBarButtonPoint.ImageIndex = ((int)(resources.GetObject("ToolBarButtonPoint.ImageIndex")));
            ToolBarButtonPoint.Text = ((string)(resources.GetObject("ToolBarButtonPoint.Text")));
            ToolBarButtonPoint.ToolTipText = ((string)(resources.GetObject("ToolBarButtonPoint.ToolTipText")));
            ToolBarButtonPoint.Visible = ((bool)(resources.GetObject("ToolBarButtonPoint.Visible")));            

            //
            // ToolBarButtonTimeLine
            //
            ToolBarButtonTimeLine.Enabled = ((bool)(resources.GetObject("ToolBarButtonTimeLine.Enabled")));
            ToolBarButtonTimeLine.ImageIndex = ((int)(resources.GetObject("ToolBarButtonTimeLine.ImageIndex")));
            ToolBarButtonTimeLine.Text = ((string)(resources.GetObject("ToolBarButtonTimeLine.Text")));
            ToolBarButtonTimeLine.ToolTipText = ((string)(resources.GetObject("ToolBarButtonTimeLine.ToolTipText")));
            ToolBarButtonTimeLine.Visible = ((bool)(resources.GetObject("ToolBarButtonTimeLine.Visible")));

            // 
            // separator1
            // 
            separator1.Enabled = ((bool)(resources.GetObject("separator1.Enabled")));
            separator1.ImageIndex = ((int)(resources.GetObject("separator1.ImageIndex")));
            separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            separator1.Text = ((string)(resources.GetObject("separator1.Text")));
            separator1.ToolTipText = ((string)(resources.GetObject("separator1.ToolTipText")));
            separator1.Visible = ((bool)(resources.GetObject("separator1.Visible")));
            // 
            // m_toolBarButtonRotateLeft
            // 
            m_toolBarButtonRotateLeft.Enabled = ((bool)(resources.GetObject("m_toolBarButtonRotateLeft.Enabled")));
            m_toolBarButtonRotateLeft.ImageIndex = ((int)(resources.GetObject("m_toolBarButtonRotateLeft.ImageIndex")));
            m_toolBarButtonRotateLeft.Text = ((string)(resources.GetObject("m_toolBarButtonRotateLeft.Text")));
            m_toolBarButtonRotateLeft.ToolTipText = ((string)(resources.GetObject("m_toolBarButtonRotateLeft.ToolTipText")));
            m_toolBarButtonRotateLeft.Visible = ((bool)(resources.GetObject("m_toolBarButtonRotateLeft.Visible")));
            // 
            // m_toolBarButtonRotateRight
            // 
            m_toolBarButtonRotateRight.Enabled = ((bool)(resources.GetObject("m_toolBarButtonRotateRight.Enabled")));
            m_toolBarButtonRotateRight.ImageIndex = ((int)(resources.GetObject("m_toolBarButtonRotateRight.ImageIndex")));
            m_toolBarButtonRotateRight.Text = ((string)(resources.GetObject("m_toolBarButtonRotateRight.Text")));
            m_toolBarButtonRotateRight.ToolTipText = ((string)(resources.GetObject("m_toolBarButtonRotateRight.ToolTipText")));
            m_toolBarButtonRotateRight.Visible = ((bool)(resources.GetObject("m_toolBarButtonRotateRight.Visible")));
            // 
            // separator2
            // 
            separator2.Enabled = ((bool)(resources.GetObject("separator2.Enabled")));
            separator2.ImageIndex = ((int)(resources.GetObject("separator2.ImageIndex")));
            separator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            separator2.Text = ((string)(resources.GetObject("separator2.Text")));
            separator2.ToolTipText = ((string)(resources.GetObject("separator2.ToolTipText")));
            separator2.Visible = ((bool)(resources.GetObject("separator2.Visible")));
            // 
            // twoPagesToolBarButton
            // 
            toolBarButtonTwoPages.Enabled = ((bool)(resources.GetObject("toolBarButtonTwoPages.Enabled")));
            toolBarButtonTwoPages.ImageIndex = ((int)(resources.GetObject("toolBarButtonTwoPages.ImageIndex")));
            toolBarButtonTwoPages.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            toolBarButtonTwoPages.Text = ((string)(resources.GetObject("toolBarButtonTwoPages.Text")));
            toolBarButtonTwoPages.ToolTipText = ((string)(resources.GetObject("toolBarButtonTwoPages.ToolTipText")));
            toolBarButtonTwoPages.Visible = ((bool)(resources.GetObject("toolBarButtonTwoPages.Visible")));
            // 
            // zoomInToolBarButton
            // 
            toolBarButtonZoomIn.Enabled = ((bool)(resources.GetObject("toolBarButtonZoomIn.Enabled")));
            toolBarButtonZoomIn.ImageIndex = ((int)(resources.GetObject("toolBarButtonZoomIn.ImageIndex")));
            toolBarButtonZoomIn.Text = ((string)(resources.GetObject("toolBarButtonZoomIn.Text")));
            toolBarButtonZoomIn.ToolTipText = ((string)(resources.GetObject("toolBarButtonZoomIn.ToolTipText")));
            toolBarButtonZoomIn.Visible = ((bool)(resources.GetObject("toolBarButtonZoomIn.Visible")));
            // 
            // fitToWindowToolBarButton
            // 
            toolBarButtonFitToWindow.Enabled = ((bool)(resources.GetObject("toolBarButtonFitToWindow.Enabled")));
            toolBarButtonFitToWindow.ImageIndex = ((int)(resources.GetObject("toolBarButtonFitToWindow.ImageIndex")));
            toolBarButtonFitToWindow.Text = ((string)(resources.GetObject("toolBarButtonFitToWindow.Text")));
            toolBarButtonFitToWindow.ToolTipText = ((string)(resources.GetObject("toolBarButtonFitToWindow.ToolTipText")));
            toolBarButtonFitToWindow.Visible = ((bool)(resources.GetObject("toolBarButtonFitToWindow.Visible")));

            // 
            // FitToWidthToolBarButton
            // 
            toolBarButtonFitToWidth.Enabled = ((bool)(resources.GetObject("toolBarButtonFitToWidth.Enabled")));
            toolBarButtonFitToWidth.ImageIndex = ((int)(resources.GetObject("toolBarButtonFitToWidth.ImageIndex")));
            toolBarButtonFitToWidth.Text = ((string)(resources.GetObject("toolBarButtonFitToWidth.Text")));
            toolBarButtonFitToWidth.ToolTipText = ((string)(resources.GetObject("toolBarButtonFitToWidth.ToolTipText")));
            toolBarButtonFitToWidth.Visible = ((bool)(resources.GetObject("toolBarButtonFitToWidth.Visible")));

            // 
            // zoomOutToolBarButton
            // 
            toolBarButtonZoomOut.Enabled = ((bool)(resources.GetObject("toolBarButtonZoomOut.Enabled")));
            toolBarButtonZoomOut.ImageIndex = ((int)(resources.GetObject("toolBarButtonZoomOut.ImageIndex")));
            toolBarButtonZoomOut.Text = ((string)(resources.GetObject("toolBarButtonZoomOut.Text")));
            toolBarButtonZoomOut.ToolTipText = ((string)(resources.GetObject("toolBarButtonZoomOut.ToolTipText")));
            toolBarButtonZoomOut.Visible = ((bool)(resources.GetObject("toolBarButtonZoomOut.Visible")));
            // 
            // separator3
            // 
            separator3.Enabled = ((bool)(resources.GetObject("separator3.Enabled")));
            separator3.ImageIndex = ((int)(resources.GetObject("separator3.ImageIndex")));
            separator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            separator3.Text = ((string)(resources.GetObject("separator3.Text")));
            separator3.ToolTipText = ((string)(resources.GetObject("separator3.ToolTipText")));
            separator3.Visible = ((bool)(resources.GetObject("separator3.Visible")));
            // 
            // filmStripToolBarButton
            // 
            toolBarButtonfilmStrip.Enabled = ((bool)(resources.GetObject("toolBarButtonfilmStrip.Enabled")));
            toolBarButtonfilmStrip.ImageIndex = ((int)(resources.GetObject("toolBarButtonfilmStrip.ImageIndex")));
            toolBarButtonfilmStrip.Text = ((string)(resources.GetObject("toolBarButtonfilmStrip.Text")));
            toolBarButtonfilmStrip.ToolTipText = ((string)(resources.GetObject("toolBarButtonfilmStrip.ToolTipText")));
            toolBarButtonfilmStrip.Visible = ((bool)(resources.GetObject("toolBarButtonfilmStrip.Visible")));
            //
            // SelectionToolBar
            //
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "SelectionToolBar";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ScrollingRate = 25;
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

            ((System.Windows.Forms.Control)m_toolBarContainer).ResumeLayout(false);
        }

        /// <summary>
        /// Sums the laid-out rectangles of every button, separators and the spacer included, so the
        /// scrolling base can compare it with the visible width. Buttons not yet laid out add their
        /// current rectangle width, which may be zero.
        /// </summary>
        public override int ActualToolBarWidth
        {	
            get
            {
                int width = 0;
                // For example, three 24-pixel buttons and one 8-pixel separator give 80.
                foreach (ToolBarButton button in ToolBar.Buttons)
                {
                    width += button.Rectangle.Width;
                }

                return width;
            }
        }

        /// <summary>
        /// Read-only access to the same button object that the public field also exposes.
        /// </summary>
        public ToolBarButton ToolBarButtonRotateLeft
        {
            get
            {
                return m_toolBarButtonRotateLeft;
            }
        }

        public ToolBarButton ToolBarButtonRotateRight
        {
            get
            {
                return m_toolBarButtonRotateRight;
            }
        }
        #region ISelectionToolBar Membres

        /// <summary>
        /// Explicit interface member that forwards straight to the control's own Visible, so
        /// callers through ISelectionToolBar show or hide the whole bar.
        /// </summary>
        bool ISelectionToolBar.Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        #endregion
    }
}
