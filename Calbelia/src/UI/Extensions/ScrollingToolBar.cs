using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Holds tool bars on one row that scrolls sideways when the row is wider than the control.
	/// Derived classes add their tool bars to m_toolBarContainer and report the row width through
	/// ActualToolBarWidth. While part of the row is hidden, arrows at both edges scroll it by
	/// ScrollingRate pixels per step, repeating while the mouse button is held.
	/// </summary>
	public class ScrollingToolBar : System.Windows.Forms.UserControl
	{
		#region Designer members
		/// <summary>
		/// Fills the control; holds the edge panels and the visible part of the row.
		/// </summary>
		protected System.Windows.Forms.Panel panel;
		protected System.Windows.Forms.Panel panelEdgeLeft;
		protected System.Windows.Forms.Panel panelEdgeRight;
		protected System.Windows.Forms.PictureBox pictureBoxLeft;
		protected System.Windows.Forms.PictureBox pictureBoxRight;
		/// <summary>
		/// Clips the row: only the part of m_toolBarContainer inside it shows.
		/// </summary>
		protected System.Windows.Forms.Panel panelToolBar;
		/// <summary>
		/// Carries the tool bars; moved left by the scroll offset.
		/// </summary>
		protected System.Windows.Forms.Panel m_toolBarContainer;
		private System.Windows.Forms.Timer m_scrollTimer;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Private members
		/// <summary>
		/// Width of each edge panel holding a scroll arrow.
		/// </summary>
		private const int EdgeWidth = 16;
		/// <summary>
		/// Height of a tool bar row above its buttons (borders of the tool bar).
		/// </summary>
		private const int ToolBarMargin = 6;
		private int m_scrollingRate = 20;
		/// <summary>
		/// Pixels of the row hidden on the left.
		/// </summary>
		private int m_scrollOffset = 0;
		/// <summary>
		/// -1 while the left arrow is held, +1 for the right one, 0 otherwise.
		/// </summary>
		private int m_scrollDirection = 0;
		private bool m_updatingSize = false;
		private ScrollingToolBarStyle m_toolBarStyle = ScrollingToolBarStyle.Default;
		#endregion

		public ScrollingToolBar()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				m_scrollTimer.Stop();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel = new System.Windows.Forms.Panel();
			this.panelToolBar = new System.Windows.Forms.Panel();
			this.m_toolBarContainer = new System.Windows.Forms.Panel();
			this.panelEdgeLeft = new System.Windows.Forms.Panel();
			this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
			this.panelEdgeRight = new System.Windows.Forms.Panel();
			this.pictureBoxRight = new System.Windows.Forms.PictureBox();
			this.m_scrollTimer = new System.Windows.Forms.Timer(this.components);
			this.panel.SuspendLayout();
			this.panelToolBar.SuspendLayout();
			this.panelEdgeLeft.SuspendLayout();
			this.panelEdgeRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			// The fill panel is added first so that the edge panels dock before it.
			this.panel.Controls.Add(this.panelToolBar);
			this.panel.Controls.Add(this.panelEdgeLeft);
			this.panel.Controls.Add(this.panelEdgeRight);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Name = "panel";
			// 
			// panelToolBar
			// 
			this.panelToolBar.Controls.Add(this.m_toolBarContainer);
			this.panelToolBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelToolBar.Name = "panelToolBar";
			this.panelToolBar.Resize += new System.EventHandler(this.OnPanelToolBarResize);
			// 
			// m_toolBarContainer
			// 
			this.m_toolBarContainer.Location = new System.Drawing.Point(0, 0);
			this.m_toolBarContainer.Name = "m_toolBarContainer";
			this.m_toolBarContainer.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.OnToolBarContainerControlAdded);
			// 
			// panelEdgeLeft
			// 
			this.panelEdgeLeft.Controls.Add(this.pictureBoxLeft);
			this.panelEdgeLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelEdgeLeft.Name = "panelEdgeLeft";
			this.panelEdgeLeft.Visible = false;
			this.panelEdgeLeft.Width = EdgeWidth;
			// 
			// pictureBoxLeft
			// 
			this.pictureBoxLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxLeft.Name = "pictureBoxLeft";
			this.pictureBoxLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnArrowMouseDown);
			this.pictureBoxLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnArrowMouseUp);
			this.pictureBoxLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.OnArrowPaint);
			// 
			// panelEdgeRight
			// 
			this.panelEdgeRight.Controls.Add(this.pictureBoxRight);
			this.panelEdgeRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelEdgeRight.Name = "panelEdgeRight";
			this.panelEdgeRight.Visible = false;
			this.panelEdgeRight.Width = EdgeWidth;
			// 
			// pictureBoxRight
			// 
			this.pictureBoxRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxRight.Name = "pictureBoxRight";
			this.pictureBoxRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnArrowMouseDown);
			this.pictureBoxRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnArrowMouseUp);
			this.pictureBoxRight.Paint += new System.Windows.Forms.PaintEventHandler(this.OnArrowPaint);
			// 
			// m_scrollTimer
			// 
			this.m_scrollTimer.Interval = 100;
			this.m_scrollTimer.Tick += new System.EventHandler(this.OnScrollTimerTick);
			// 
			// ScrollingToolBar
			// 
			this.Controls.Add(this.panel);
			this.Name = "ScrollingToolBar";
			this.panel.ResumeLayout(false);
			this.panelToolBar.ResumeLayout(false);
			this.panelEdgeLeft.ResumeLayout(false);
			this.panelEdgeRight.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Pixels the row moves on each scroll step.
		/// </summary>
		[DefaultValue(20)]
		public int ScrollingRate
		{
			get { return m_scrollingRate; }
			set { m_scrollingRate = Math.Max(1, value); }
		}

		/// <summary>
		/// Look of the hosted tool bars and of the scroll arrows. Tool bars added later take the
		/// style too.
		/// </summary>
		[DefaultValue(ScrollingToolBarStyle.Default)]
		public ScrollingToolBarStyle ToolBarStyle
		{
			get { return m_toolBarStyle; }
			set
			{
				m_toolBarStyle = value;
				foreach (Control control in m_toolBarContainer.Controls)
				{
					ApplyStyle(control as ToolBar);
				}
				pictureBoxLeft.Invalidate();
				pictureBoxRight.Invalidate();
			}
		}

		/// <summary>
		/// Width of the whole row of buttons, hidden part included. Derived classes that know
		/// their buttons override it; by default it adds up the buttons of the hosted tool bars
		/// and the width of any other hosted control.
		/// </summary>
		[Browsable(false)]
		public virtual int ActualToolBarWidth
		{
			get
			{
				int width = 0;
				foreach (Control control in m_toolBarContainer.Controls)
				{
					ToolBar toolBar = control as ToolBar;
					if (toolBar == null)
					{
						width += control.Width;
						continue;
					}
					foreach (ToolBarButton button in toolBar.Buttons)
					{
						width += button.Rectangle.Width;
					}
				}
				return width;
			}
		}

		/// <summary>
		/// Width the control needs right of its left padding to show the whole row without
		/// scrolling.
		/// </summary>
		[Browsable(false)]
		public int TotalToolBarWidth
		{
			get { return ActualToolBarWidth + DockPadding.Right; }
		}

		/// <summary>
		/// Height of one row of the hosted tool bars: their button height plus the tool bar
		/// borders, whether or not the tool bars wrap. Mini rows are 24 pixels high and Large ones
		/// 40 when there is no tool bar yet.
		/// </summary>
		[Browsable(false)]
		public int ToolBarHeight
		{
			get
			{
				int height = 0;
				foreach (Control control in m_toolBarContainer.Controls)
				{
					ToolBar toolBar = control as ToolBar;
					int controlHeight = (toolBar != null) ? toolBar.ButtonSize.Height + ToolBarMargin : control.Height;
					height = Math.Max(height, controlHeight);
				}
				if (height == 0)
				{
					height = (m_toolBarStyle == ScrollingToolBarStyle.Mini) ? 24 : 40;
				}
				return height;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Lays the row out again after buttons were added, removed or resized: shows the scroll
		/// arrows only while the row is wider than the control and keeps the scroll offset in
		/// range.
		/// </summary>
		public void UpdateSize()
		{
			if (m_updatingSize)
			{
				return;
			}
			m_updatingSize = true;
			try
			{
				int actualWidth = ActualToolBarWidth;
				int available = panel.ClientSize.Width;
				bool scrolling = actualWidth > available;
				panelEdgeLeft.Visible = scrolling;
				panelEdgeRight.Visible = scrolling;

				int visibleWidth = scrolling ? Math.Max(0, available - 2 * EdgeWidth) : available;
				int maxOffset = Math.Max(0, actualWidth - visibleWidth);
				m_scrollOffset = Math.Max(0, Math.Min(m_scrollOffset, maxOffset));

				m_toolBarContainer.SetBounds(-m_scrollOffset, 0,
					Math.Max(actualWidth, visibleWidth), Math.Max(panelToolBar.ClientSize.Height, ToolBarHeight));

				pictureBoxLeft.Enabled = m_scrollOffset > 0;
				pictureBoxRight.Enabled = m_scrollOffset < maxOffset;
				pictureBoxLeft.Invalidate();
				pictureBoxRight.Invalidate();
			}
			finally
			{
				m_updatingSize = false;
			}
		}

		/// <summary>
		/// Moves the row by one step; direction -1 shows more of the left part, +1 of the right.
		/// </summary>
		protected void ScrollRow(int direction)
		{
			m_scrollOffset += direction * m_scrollingRate;
			UpdateSize();
		}

		/// <summary>
		/// Flat styles give flat tool bar buttons; OneLine also stops the buttons from wrapping.
		/// </summary>
		private void ApplyStyle(ToolBar toolBar)
		{
			if (toolBar == null)
			{
				return;
			}
			toolBar.Appearance = IsFlat ? ToolBarAppearance.Flat : ToolBarAppearance.Normal;
			if (m_toolBarStyle == ScrollingToolBarStyle.OneLine)
			{
				toolBar.Wrappable = false;
			}
		}

		private bool IsFlat
		{
			get
			{
				return m_toolBarStyle == ScrollingToolBarStyle.Flat ||
					m_toolBarStyle == ScrollingToolBarStyle.FlatButtonsStyle ||
					m_toolBarStyle == ScrollingToolBarStyle.OneLine ||
					m_toolBarStyle == ScrollingToolBarStyle.NavigationOnly;
			}
		}
		#endregion

		#region Event handlers
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			UpdateSize();
		}

		private void OnPanelToolBarResize(object sender, EventArgs e)
		{
			UpdateSize();
		}

		private void OnToolBarContainerControlAdded(object sender, ControlEventArgs e)
		{
			ApplyStyle(e.Control as ToolBar);
		}

		private void OnArrowMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || !((Control)sender).Enabled)
			{
				return;
			}
			m_scrollDirection = (sender == pictureBoxLeft) ? -1 : 1;
			ScrollRow(m_scrollDirection);
			m_scrollTimer.Start();
		}

		private void OnArrowMouseUp(object sender, MouseEventArgs e)
		{
			m_scrollTimer.Stop();
			m_scrollDirection = 0;
		}

		private void OnScrollTimerTick(object sender, EventArgs e)
		{
			if (m_scrollDirection == 0)
			{
				m_scrollTimer.Stop();
				return;
			}
			ScrollRow(m_scrollDirection);
		}

		/// <summary>
		/// Draws the arrow when the picture box has no image of its own: a scroll button in the
		/// Default, Large and Mini styles, a plain triangle otherwise; grey when there is nothing
		/// more to scroll that way.
		/// </summary>
		private void OnArrowPaint(object sender, PaintEventArgs e)
		{
			PictureBox pictureBox = (PictureBox)sender;
			if (pictureBox.Image != null)
			{
				return;
			}
			bool left = (pictureBox == pictureBoxLeft);
			Rectangle bounds = pictureBox.ClientRectangle;
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}
			if (!IsFlat)
			{
				ControlPaint.DrawScrollButton(e.Graphics, bounds, left ? ScrollButton.Left : ScrollButton.Right,
					pictureBox.Enabled ? ButtonState.Normal : ButtonState.Inactive);
				return;
			}
			int half = Math.Min(bounds.Width, bounds.Height) / 4;
			int centerX = bounds.X + bounds.Width / 2;
			int centerY = bounds.Y + bounds.Height / 2;
			Point[] triangle = left
				? new Point[] { new Point(centerX - half, centerY), new Point(centerX + half, centerY - 2 * half), new Point(centerX + half, centerY + 2 * half) }
				: new Point[] { new Point(centerX + half, centerY), new Point(centerX - half, centerY - 2 * half), new Point(centerX - half, centerY + 2 * half) };
			using (Brush brush = new SolidBrush(pictureBox.Enabled ? ForeColor : SystemColors.GrayText))
			{
				e.Graphics.FillPolygon(brush, triangle);
			}
		}
		#endregion
	}
}
