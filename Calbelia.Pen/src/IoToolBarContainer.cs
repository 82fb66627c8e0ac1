/*
 * A user control that scrolls a toolbar sideways when it is wider than the space between two edge
 * panels, each holding a clickable picture box. Clicking an edge moves the toolbar 35 pixels.
 * Resizing re-docks the right edge. Both paths then call UpdateToolBar, which clamps the toolbar's
 * X position and sets each edge's image and enabled state from m_edgeImageList. Most layout values
 * are loaded from the resource manager.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Calbelia.Pen
{
    /// <summary>
    /// Summary description for IoToolBarContainer.
    /// </summary>
    public class IoToolBarContainer : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelEdgeRight;
        private System.Windows.Forms.PictureBox pictureBoxRight;
        private System.Windows.Forms.Panel panelToolBar;
        private System.Windows.Forms.Panel panelEdgeLeft;
        private System.Windows.Forms.PictureBox pictureBoxLeft;

        protected System.Windows.Forms.ToolBar m_toolBar;
        private System.Windows.Forms.ImageList m_edgeImageList;
        /// <summary>
        /// Owns m_edgeImageList, so disposing it releases the edge images.
        /// </summary>
        private IContainer components;

        public IoToolBarContainer()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IoToolBarContainer));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelEdgeRight = new System.Windows.Forms.Panel();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            this.panelToolBar = new System.Windows.Forms.Panel();
            this.panelEdgeLeft = new System.Windows.Forms.Panel();
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.m_toolBar = new System.Windows.Forms.ToolBar();
            this.m_edgeImageList = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.panelEdgeRight.SuspendLayout();
            this.panelToolBar.SuspendLayout();
            this.panelEdgeLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.panelEdgeRight);
            this.panel1.Controls.Add(this.panelToolBar);
            this.panel1.Controls.Add(this.panelEdgeLeft);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.DockPadding.Top = 12;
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
            // panelEdgeRight
            // 
            this.panelEdgeRight.AccessibleDescription = resources.GetString("panelEdgeRight.AccessibleDescription");
            this.panelEdgeRight.AccessibleName = resources.GetString("panelEdgeRight.AccessibleName");
            this.panelEdgeRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelEdgeRight.Anchor")));
            this.panelEdgeRight.AutoScroll = ((bool)(resources.GetObject("panelEdgeRight.AutoScroll")));
            this.panelEdgeRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelEdgeRight.AutoScrollMargin")));
            this.panelEdgeRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelEdgeRight.AutoScrollMinSize")));
            this.panelEdgeRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEdgeRight.BackgroundImage")));
            this.panelEdgeRight.Controls.Add(this.pictureBoxRight);
            this.panelEdgeRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelEdgeRight.Dock")));
            this.panelEdgeRight.Enabled = ((bool)(resources.GetObject("panelEdgeRight.Enabled")));
            this.panelEdgeRight.Font = ((System.Drawing.Font)(resources.GetObject("panelEdgeRight.Font")));
            this.panelEdgeRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelEdgeRight.ImeMode")));
            this.panelEdgeRight.Location = ((System.Drawing.Point)(resources.GetObject("panelEdgeRight.Location")));
            this.panelEdgeRight.Name = "panelEdgeRight";
            this.panelEdgeRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelEdgeRight.RightToLeft")));
            this.panelEdgeRight.Size = ((System.Drawing.Size)(resources.GetObject("panelEdgeRight.Size")));
            this.panelEdgeRight.TabIndex = ((int)(resources.GetObject("panelEdgeRight.TabIndex")));
            this.panelEdgeRight.Text = resources.GetString("panelEdgeRight.Text");
            this.panelEdgeRight.Visible = ((bool)(resources.GetObject("panelEdgeRight.Visible")));
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.AccessibleDescription = resources.GetString("pictureBoxRight.AccessibleDescription");
            this.pictureBoxRight.AccessibleName = resources.GetString("pictureBoxRight.AccessibleName");
            this.pictureBoxRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxRight.Anchor")));
            this.pictureBoxRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxRight.BackgroundImage")));
            this.pictureBoxRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxRight.Dock")));
            this.pictureBoxRight.Enabled = ((bool)(resources.GetObject("pictureBoxRight.Enabled")));
            this.pictureBoxRight.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxRight.Font")));
            this.pictureBoxRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRight.Image")));
            this.pictureBoxRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxRight.ImeMode")));
            this.pictureBoxRight.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxRight.Location")));
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxRight.RightToLeft")));
            this.pictureBoxRight.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxRight.Size")));
            this.pictureBoxRight.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxRight.SizeMode")));
            this.pictureBoxRight.TabIndex = ((int)(resources.GetObject("pictureBoxRight.TabIndex")));
            this.pictureBoxRight.TabStop = false;
            this.pictureBoxRight.Text = resources.GetString("pictureBoxRight.Text");
            this.pictureBoxRight.Visible = ((bool)(resources.GetObject("pictureBoxRight.Visible")));
            this.pictureBoxRight.Click += new System.EventHandler(this.pictureBoxRight_Click);
            // 
            // panelToolBar
            // 
            this.panelToolBar.AccessibleDescription = resources.GetString("panelToolBar.AccessibleDescription");
            this.panelToolBar.AccessibleName = resources.GetString("panelToolBar.AccessibleName");
            this.panelToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelToolBar.Anchor")));
            this.panelToolBar.AutoScroll = ((bool)(resources.GetObject("panelToolBar.AutoScroll")));
            this.panelToolBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelToolBar.AutoScrollMargin")));
            this.panelToolBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelToolBar.AutoScrollMinSize")));
            this.panelToolBar.BackColor = System.Drawing.SystemColors.Control;
            this.panelToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelToolBar.BackgroundImage")));
            this.panelToolBar.Controls.Add(this.m_toolBar);
            this.panelToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelToolBar.Dock")));
            this.panelToolBar.Enabled = ((bool)(resources.GetObject("panelToolBar.Enabled")));
            this.panelToolBar.Font = ((System.Drawing.Font)(resources.GetObject("panelToolBar.Font")));
            this.panelToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelToolBar.ImeMode")));
            this.panelToolBar.Location = ((System.Drawing.Point)(resources.GetObject("panelToolBar.Location")));
            this.panelToolBar.Name = "panelToolBar";
            this.panelToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelToolBar.RightToLeft")));
            this.panelToolBar.Size = ((System.Drawing.Size)(resources.GetObject("panelToolBar.Size")));
            this.panelToolBar.TabIndex = ((int)(resources.GetObject("panelToolBar.TabIndex")));
            this.panelToolBar.Text = resources.GetString("panelToolBar.Text");
            this.panelToolBar.Visible = ((bool)(resources.GetObject("panelToolBar.Visible")));
            // 
            // panelEdgeLeft
            // 
            this.panelEdgeLeft.AccessibleDescription = resources.GetString("panelEdgeLeft.AccessibleDescription");
            this.panelEdgeLeft.AccessibleName = resources.GetString("panelEdgeLeft.AccessibleName");
            this.panelEdgeLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelEdgeLeft.Anchor")));
            this.panelEdgeLeft.AutoScroll = ((bool)(resources.GetObject("panelEdgeLeft.AutoScroll")));
            this.panelEdgeLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelEdgeLeft.AutoScrollMargin")));
            this.panelEdgeLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelEdgeLeft.AutoScrollMinSize")));
            this.panelEdgeLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEdgeLeft.BackgroundImage")));
            this.panelEdgeLeft.Controls.Add(this.pictureBoxLeft);
            this.panelEdgeLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelEdgeLeft.Dock")));
            this.panelEdgeLeft.Enabled = ((bool)(resources.GetObject("panelEdgeLeft.Enabled")));
            this.panelEdgeLeft.Font = ((System.Drawing.Font)(resources.GetObject("panelEdgeLeft.Font")));
            this.panelEdgeLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelEdgeLeft.ImeMode")));
            this.panelEdgeLeft.Location = ((System.Drawing.Point)(resources.GetObject("panelEdgeLeft.Location")));
            this.panelEdgeLeft.Name = "panelEdgeLeft";
            this.panelEdgeLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelEdgeLeft.RightToLeft")));
            this.panelEdgeLeft.Size = ((System.Drawing.Size)(resources.GetObject("panelEdgeLeft.Size")));
            this.panelEdgeLeft.TabIndex = ((int)(resources.GetObject("panelEdgeLeft.TabIndex")));
            this.panelEdgeLeft.Text = resources.GetString("panelEdgeLeft.Text");
            this.panelEdgeLeft.Visible = ((bool)(resources.GetObject("panelEdgeLeft.Visible")));
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.AccessibleDescription = resources.GetString("pictureBoxLeft.AccessibleDescription");
            this.pictureBoxLeft.AccessibleName = resources.GetString("pictureBoxLeft.AccessibleName");
            this.pictureBoxLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxLeft.Anchor")));
            this.pictureBoxLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxLeft.BackgroundImage")));
            this.pictureBoxLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxLeft.Dock")));
            this.pictureBoxLeft.Enabled = ((bool)(resources.GetObject("pictureBoxLeft.Enabled")));
            this.pictureBoxLeft.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxLeft.Font")));
            this.pictureBoxLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLeft.Image")));
            this.pictureBoxLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxLeft.ImeMode")));
            this.pictureBoxLeft.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxLeft.Location")));
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxLeft.RightToLeft")));
            this.pictureBoxLeft.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxLeft.Size")));
            this.pictureBoxLeft.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxLeft.SizeMode")));
            this.pictureBoxLeft.TabIndex = ((int)(resources.GetObject("pictureBoxLeft.TabIndex")));
            this.pictureBoxLeft.TabStop = false;
            this.pictureBoxLeft.Text = resources.GetString("pictureBoxLeft.Text");
            this.pictureBoxLeft.Visible = ((bool)(resources.GetObject("pictureBoxLeft.Visible")));
            this.pictureBoxLeft.Click += new System.EventHandler(this.pictureBoxLeft_Click);
            // 
            // m_toolBar
            // 
            this.m_toolBar.AccessibleDescription = resources.GetString("m_toolBar.AccessibleDescription");
            this.m_toolBar.AccessibleName = resources.GetString("m_toolBar.AccessibleName");
            this.m_toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toolBar.Anchor")));
            this.m_toolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("m_toolBar.Appearance")));
            this.m_toolBar.AutoSize = ((bool)(resources.GetObject("m_toolBar.AutoSize")));
            this.m_toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toolBar.BackgroundImage")));
            this.m_toolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("m_toolBar.ButtonSize")));
            this.m_toolBar.Divider = false;
            this.m_toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toolBar.Dock")));
            this.m_toolBar.DropDownArrows = ((bool)(resources.GetObject("m_toolBar.DropDownArrows")));
            this.m_toolBar.Enabled = ((bool)(resources.GetObject("m_toolBar.Enabled")));
            this.m_toolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_toolBar.Font")));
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
            // m_edgeImageList
            // 
            this.m_edgeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_edgeImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_edgeImageList.ImageSize")));
            this.m_edgeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_edgeImageList.ImageStream")));
            this.m_edgeImageList.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // IoToolBarContainer
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.panel1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "IoToolBarContainer";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.SizeChanged += new System.EventHandler(this.IoToolBarContainer_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panelEdgeRight.ResumeLayout(false);
            this.panelToolBar.ResumeLayout(false);
            this.panelEdgeLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Event Handlers

        private void IoToolBarContainer_SizeChanged(object sender, System.EventArgs e)
        {
            // When the toolbar and both edges together are wider than the control, the right edge
            // docks to the control's right side. Otherwise it docks left, beside the toolbar
            // panel.
            if (panelToolBar.Width + panelEdgeRight.Width + panelEdgeLeft.Width > Width)
            {
                panelEdgeRight.Dock = DockStyle.Right;
            }
            else
            {
                panelEdgeRight.Dock = DockStyle.Left; 
            }

            UpdateToolBar();

        }

        private void pictureBoxRight_Click(object sender, System.EventArgs e)
        {
            // Moving the toolbar left brings its right-hand buttons into view. UpdateToolBar then
            // corrects any overshoot past the right end.
            int newLocationX = this.m_toolBar.Location.X - 35;
            this.m_toolBar.Location = new Point(newLocationX, this.m_toolBar.Location.Y);

            UpdateToolBar();

        }

        private void pictureBoxLeft_Click(object sender, System.EventArgs e)
        {
            // Moving the toolbar right shows earlier buttons. UpdateToolBar resets X to 0 if this
            // overshoots.
            int newLocationX = this.m_toolBar.Location.X + 35; 

            this.m_toolBar.Location = new Point(newLocationX, this.m_toolBar.Location.Y);

            UpdateToolBar();

        }
        protected void UpdateToolBar()
        {
            //if we're going off of the screen to the right on size change
            //set the end of the toolbar to the edge
            if (m_toolBar.Right + panelEdgeLeft.Right < panelEdgeRight.Location.X)
            {
                // Pins the toolbar's right end to the right edge. For example, with the right edge
                // at X 300, a left edge Right of 20 and a toolbar 400 wide, X becomes 300-20-400 =
                // -120.
                m_toolBar.Location = new Point(panelEdgeRight.Location.X - panelEdgeLeft.Right - m_toolBar.Width, m_toolBar.Location.Y);
 
            }

            //if the view is too far right, the first button should start at the left edge
            if (m_toolBar.Location.X > 0)
            {
                // This runs after the pin above, so a toolbar narrower than the space (pinned X =
                // 80 for width 200) still starts at 0.
                m_toolBar.Location = new Point(0, m_toolBar.Location.Y);
            }
            

            // The right arrow is enabled only while part of the toolbar lies beyond the right
            // edge. Image 2 is the enabled state and image 3 the disabled state.
            if (m_toolBar.Right + panelEdgeLeft.Right > panelEdgeRight.Location.X)
            {
                pictureBoxRight.Image = m_edgeImageList.Images[2];
                pictureBoxRight.Enabled = true;
            }
            else
            {
                pictureBoxRight.Image = m_edgeImageList.Images[3];
                pictureBoxRight.Enabled = false;
            }

            // The left arrow is enabled only while the toolbar is scrolled past its start.
            if (m_toolBar.Location.X < 0) 
            {
                pictureBoxLeft.Image = m_edgeImageList.Images[0];
                pictureBoxLeft.Enabled = true;
            }
            else
            {
                pictureBoxLeft.Image = m_edgeImageList.Images[1];
                pictureBoxLeft.Enabled = false;
            }

        }
        #endregion

        #region Public Properties
        public ToolBar IoToolBar
        {
            get { return m_toolBar;  }
            // Replacing the field changes which toolbar UpdateToolBar and the click handlers move.
            set { m_toolBar = value; }
        }

        #endregion

    }
}
