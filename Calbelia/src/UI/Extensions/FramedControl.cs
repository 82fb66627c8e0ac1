using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Container drawn as a frame with a title bar: an icon and a title on the left, and two
	/// groups of small buttons on the right (Button11 to Button13, then Button21 and Button22).
	/// The children dock inside DockPadding, which the owner sets to leave room for the title
	/// bar (Top) and the frame (Left, Right, Bottom).
	/// </summary>
	public class FramedControl : System.Windows.Forms.UserControl
	{
		#region Nested types
		/// <summary>
		/// How the frame is drawn.
		/// </summary>
		public enum BorderStyleEnum
		{
			/// <summary>
			/// Rounded frame around the control, with the title bar.
			/// </summary>
			FramedStyle,
			/// <summary>
			/// No frame; the icon and the title only.
			/// </summary>
			NoBorder,
			/// <summary>
			/// Square frame with a line under the title bar.
			/// </summary>
			LinesAndImages,
			/// <summary>
			/// Thin rectangle around the docked children, with the title above it.
			/// </summary>
			Rectangular,
			/// <summary>
			/// Nothing drawn, not even the title.
			/// </summary>
			Void
		}

		/// <summary>
		/// Glyph of a title bar button.
		/// </summary>
		public enum ButtonStyleEnum
		{
			ArrowDown,
			ArrowUp,
			Close,
			Previous,
			Next,
			/// <summary>
			/// Double chevron: rolls the frame's content away.
			/// </summary>
			wheeling
		}

		/// <summary>
		/// Flat title bar button. It draws its glyph, or, once an ImageList is given, the image of
		/// its state: 0 normal, 1 under the mouse, 2 pressed, 3 disabled (0 when the list is
		/// shorter).
		/// </summary>
		private class FrameButton : System.Windows.Forms.Button
		{
			private ButtonStyleEnum m_buttonStyle = ButtonStyleEnum.ArrowDown;
			private bool m_visibleInFrame = true;
			private bool m_hot = false;
			private bool m_pressed = false;

			public FrameButton()
			{
				SetStyle(ControlStyles.Selectable, false);
				TabStop = false;
			}

			public ButtonStyleEnum ButtonStyle
			{
				get { return m_buttonStyle; }
				set
				{
					m_buttonStyle = value;
					Invalidate();
				}
			}

			/// <summary>
			/// The button's own visibility, kept apart from its group's.
			/// </summary>
			public bool VisibleInFrame
			{
				get { return m_visibleInFrame; }
				set { m_visibleInFrame = value; }
			}

			protected override void OnMouseEnter(EventArgs e)
			{
				m_hot = true;
				Invalidate();
				base.OnMouseEnter(e);
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				m_hot = false;
				m_pressed = false;
				Invalidate();
				base.OnMouseLeave(e);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				m_pressed = (e.Button == MouseButtons.Left);
				Invalidate();
				base.OnMouseDown(e);
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				m_pressed = false;
				Invalidate();
				base.OnMouseUp(e);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Graphics g = e.Graphics;
				Rectangle bounds = ClientRectangle;
				Color background = (Parent != null && Parent.BackColor != Color.Transparent) ? Parent.BackColor : SystemColors.Control;
				using (Brush brush = new SolidBrush(background))
				{
					g.FillRectangle(brush, bounds);
				}

				int state = !Enabled ? 3 : (m_pressed ? 2 : (m_hot ? 1 : 0));
				if (ImageList != null && ImageList.Images.Count > 0)
				{
					int index = (state < ImageList.Images.Count) ? state : 0;
					g.DrawImage(ImageList.Images[index], bounds);
					return;
				}

				if (Enabled && (m_hot || m_pressed))
				{
					ControlPaint.DrawBorder3D(g, bounds, m_pressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
				}
				Color color = Enabled ? ForeColor : SystemColors.GrayText;
				Rectangle glyph = Rectangle.Inflate(bounds, -bounds.Width / 4, -bounds.Height / 4);
				if (m_pressed)
				{
					glyph.Offset(1, 1);
				}
				DrawGlyph(g, glyph, color);
			}

			private void DrawGlyph(Graphics g, Rectangle r, Color color)
			{
				int cx = r.X + r.Width / 2;
				int cy = r.Y + r.Height / 2;
				using (Brush brush = new SolidBrush(color))
				using (Pen pen = new Pen(color, 2))
				{
					switch (m_buttonStyle)
					{
						case ButtonStyleEnum.ArrowDown:
							g.FillPolygon(brush, new Point[] { new Point(r.Left, r.Top + r.Height / 4), new Point(r.Right, r.Top + r.Height / 4), new Point(cx, r.Bottom - r.Height / 4) });
							break;
						case ButtonStyleEnum.ArrowUp:
							g.FillPolygon(brush, new Point[] { new Point(r.Left, r.Bottom - r.Height / 4), new Point(r.Right, r.Bottom - r.Height / 4), new Point(cx, r.Top + r.Height / 4) });
							break;
						case ButtonStyleEnum.Previous:
							g.FillPolygon(brush, new Point[] { new Point(r.Right - r.Width / 4, r.Top), new Point(r.Right - r.Width / 4, r.Bottom), new Point(r.Left + r.Width / 4, cy) });
							break;
						case ButtonStyleEnum.Next:
							g.FillPolygon(brush, new Point[] { new Point(r.Left + r.Width / 4, r.Top), new Point(r.Left + r.Width / 4, r.Bottom), new Point(r.Right - r.Width / 4, cy) });
							break;
						case ButtonStyleEnum.Close:
							g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
							g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
							break;
						case ButtonStyleEnum.wheeling:
							g.DrawLines(pen, new Point[] { new Point(cx, r.Top), new Point(r.Left, cy), new Point(cx, r.Bottom) });
							g.DrawLines(pen, new Point[] { new Point(r.Right, r.Top), new Point(cx, cy), new Point(r.Right, r.Bottom) });
							break;
					}
				}
			}
		}
		#endregion

		#region Private members
		/// <summary>
		/// Side of a title bar button, and the gaps around the buttons and between the groups.
		/// </summary>
		private const int ButtonSize = 20;
		private const int ButtonGap = 2;
		private const int GroupGap = 8;
		private const int IconSize = 16;
		/// <summary>
		/// Radius of the corners in FramedStyle.
		/// </summary>
		private const int CornerRadius = 8;
		private static readonly Color FrameColor = Color.FromArgb(51, 102, 153);

		private string m_title = null;
		private Font m_titleFont = null;
		private Icon m_icon = null;
		private BorderStyleEnum m_borderStyle = BorderStyleEnum.FramedStyle;
		private bool m_groupButton1Visible = true;
		private bool m_groupButton2Visible = true;
		private FrameButton m_button11;
		private FrameButton m_button12;
		private FrameButton m_button13;
		private FrameButton m_button21;
		private FrameButton m_button22;
		#endregion

		public FramedControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.m_button11 = new FrameButton();
			this.m_button12 = new FrameButton();
			this.m_button13 = new FrameButton();
			this.m_button21 = new FrameButton();
			this.m_button22 = new FrameButton();
			this.SuspendLayout();
			this.m_button11.Name = "m_button11";
			this.m_button12.Name = "m_button12";
			this.m_button13.Name = "m_button13";
			this.m_button21.Name = "m_button21";
			this.m_button22.Name = "m_button22";
			this.Controls.Add(this.m_button11);
			this.Controls.Add(this.m_button12);
			this.Controls.Add(this.m_button13);
			this.Controls.Add(this.m_button21);
			this.Controls.Add(this.m_button22);
			this.Name = "FramedControl";
			this.ResumeLayout(false);
		}

		#region Frame properties
		/// <summary>
		/// Text of the title bar; null or empty shows no title.
		/// </summary>
		[DefaultValue(null)]
		public string Title
		{
			get { return m_title; }
			set
			{
				m_title = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Font of the title; the control's Font when null.
		/// </summary>
		public Font TitleFont
		{
			get { return (m_titleFont != null) ? m_titleFont : Font; }
			set
			{
				m_titleFont = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Icon drawn left of the title, at 16 by 16; none when null.
		/// </summary>
		[DefaultValue(null)]
		public Icon Icon
		{
			get { return m_icon; }
			set
			{
				m_icon = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Hides the control's BorderStyle, which has another type.
		/// </summary>
		[DefaultValue(BorderStyleEnum.FramedStyle)]
		public new BorderStyleEnum BorderStyle
		{
			get { return m_borderStyle; }
			set
			{
				m_borderStyle = value;
				Invalidate();
			}
		}
		#endregion

		#region Button properties
		public Button Button11 { get { return m_button11; } }
		public Button Button12 { get { return m_button12; } }
		public Button Button13 { get { return m_button13; } }
		public Button Button21 { get { return m_button21; } }
		public Button Button22 { get { return m_button22; } }

		/// <summary>
		/// Shows Button11 to Button13, each as far as its own visibility allows.
		/// </summary>
		[DefaultValue(true)]
		public bool GroupButton1Visible
		{
			get { return m_groupButton1Visible; }
			set
			{
				m_groupButton1Visible = value;
				LayoutButtons();
			}
		}

		/// <summary>
		/// Shows Button21 and Button22, each as far as its own visibility allows.
		/// </summary>
		[DefaultValue(true)]
		public bool GroupButton2Visible
		{
			get { return m_groupButton2Visible; }
			set
			{
				m_groupButton2Visible = value;
				LayoutButtons();
			}
		}

		[DefaultValue(true)]
		public bool Button11Visible { get { return m_button11.VisibleInFrame; } set { SetButtonVisible(m_button11, value); } }
		[DefaultValue(true)]
		public bool Button12Visible { get { return m_button12.VisibleInFrame; } set { SetButtonVisible(m_button12, value); } }
		[DefaultValue(true)]
		public bool Button13Visible { get { return m_button13.VisibleInFrame; } set { SetButtonVisible(m_button13, value); } }
		[DefaultValue(true)]
		public bool Button21Visible { get { return m_button21.VisibleInFrame; } set { SetButtonVisible(m_button21, value); } }
		[DefaultValue(true)]
		public bool Button22Visible { get { return m_button22.VisibleInFrame; } set { SetButtonVisible(m_button22, value); } }

		[DefaultValue(ButtonStyleEnum.ArrowDown)]
		public ButtonStyleEnum Button11Style { get { return m_button11.ButtonStyle; } set { m_button11.ButtonStyle = value; } }
		[DefaultValue(ButtonStyleEnum.ArrowDown)]
		public ButtonStyleEnum Button12Style { get { return m_button12.ButtonStyle; } set { m_button12.ButtonStyle = value; } }
		[DefaultValue(ButtonStyleEnum.ArrowDown)]
		public ButtonStyleEnum Button13Style { get { return m_button13.ButtonStyle; } set { m_button13.ButtonStyle = value; } }
		[DefaultValue(ButtonStyleEnum.ArrowDown)]
		public ButtonStyleEnum Button21Style { get { return m_button21.ButtonStyle; } set { m_button21.ButtonStyle = value; } }
		[DefaultValue(ButtonStyleEnum.ArrowDown)]
		public ButtonStyleEnum Button22Style { get { return m_button22.ButtonStyle; } set { m_button22.ButtonStyle = value; } }
		#endregion

		#region Layout and painting
		private void SetButtonVisible(FrameButton button, bool visible)
		{
			button.VisibleInFrame = visible;
			LayoutButtons();
		}

		/// <summary>
		/// Height of the title bar: the top padding, or one button row when the padding is
		/// smaller.
		/// </summary>
		private int TitleBarHeight
		{
			get { return Math.Max(DockPadding.Top, ButtonSize + 2 * ButtonGap); }
		}

		/// <summary>
		/// Places the visible buttons right to left from the right edge of the title bar: group 2
		/// (Button22, Button21), a gap, then group 1 (Button13 to Button11).
		/// </summary>
		private void LayoutButtons()
		{
			int right = ClientSize.Width - Math.Max(DockPadding.Right, ButtonGap);
			int top = (Math.Min(DockPadding.Top, TitleBarHeight) - ButtonSize) / 2;
			top = Math.Max(ButtonGap, top);
			bool anyInGroup2 = false;
			foreach (FrameButton button in new FrameButton[] { m_button22, m_button21 })
			{
				bool visible = m_groupButton2Visible && button.VisibleInFrame;
				button.Visible = visible;
				if (visible)
				{
					right -= ButtonSize;
					button.SetBounds(right, top, ButtonSize, ButtonSize);
					right -= ButtonGap;
					anyInGroup2 = true;
				}
			}
			if (anyInGroup2)
			{
				right -= GroupGap;
			}
			foreach (FrameButton button in new FrameButton[] { m_button13, m_button12, m_button11 })
			{
				bool visible = m_groupButton1Visible && button.VisibleInFrame;
				button.Visible = visible;
				if (visible)
				{
					right -= ButtonSize;
					button.SetBounds(right, top, ButtonSize, ButtonSize);
					right -= ButtonGap;
				}
			}
			Invalidate();
		}

		/// <summary>
		/// Left edge of the visible buttons, where the title stops.
		/// </summary>
		private int ButtonsLeft
		{
			get
			{
				int left = ClientSize.Width;
				foreach (FrameButton button in new FrameButton[] { m_button11, m_button12, m_button13 })
				{
					if (m_groupButton1Visible && button.VisibleInFrame)
					{
						left = Math.Min(left, button.Left);
					}
				}
				foreach (FrameButton button in new FrameButton[] { m_button21, m_button22 })
				{
					if (m_groupButton2Visible && button.VisibleInFrame)
					{
						left = Math.Min(left, button.Left);
					}
				}
				return left;
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			LayoutButtons();
		}

		/// <summary>
		/// Draws the frame and the title bar, then raises Paint so that handlers draw over them.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle bounds = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
			if (m_borderStyle != BorderStyleEnum.Void && bounds.Width > 0 && bounds.Height > 0)
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using (Pen pen = new Pen(FrameColor))
				{
					switch (m_borderStyle)
					{
						case BorderStyleEnum.FramedStyle:
							using (GraphicsPath path = RoundedRectangle(bounds, CornerRadius))
							{
								g.DrawPath(pen, path);
							}
							break;
						case BorderStyleEnum.LinesAndImages:
							g.DrawRectangle(pen, bounds);
							g.DrawLine(pen, bounds.Left, DockPadding.Top - 1, bounds.Right, DockPadding.Top - 1);
							break;
						case BorderStyleEnum.Rectangular:
							g.DrawRectangle(pen, new Rectangle(DockPadding.Left - 1, DockPadding.Top - 1,
								ClientSize.Width - DockPadding.Left - DockPadding.Right + 1, ClientSize.Height - DockPadding.Top - DockPadding.Bottom + 1));
							break;
					}
				}
				g.SmoothingMode = SmoothingMode.Default;
				DrawTitle(g);
			}
			base.OnPaint(e);
		}

		private void DrawTitle(Graphics g)
		{
			int left = Math.Max(DockPadding.Left, CornerRadius);
			int titleHeight = Math.Max(DockPadding.Top, IconSize);
			if (m_icon != null)
			{
				g.DrawIcon(m_icon, new Rectangle(left, (titleHeight - IconSize) / 2, IconSize, IconSize));
				left += IconSize + 4;
			}
			if (m_title != null && m_title.Length > 0)
			{
				Rectangle textBounds = new Rectangle(left, 0, Math.Max(0, ButtonsLeft - left - ButtonGap), titleHeight);
				TextRenderer.DrawText(g, m_title, TitleFont, textBounds, ForeColor,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			}
		}

		private static GraphicsPath RoundedRectangle(Rectangle bounds, int radius)
		{
			int diameter = Math.Min(2 * radius, Math.Min(bounds.Width, bounds.Height));
			GraphicsPath path = new GraphicsPath();
			if (diameter <= 0)
			{
				path.AddRectangle(bounds);
				return path;
			}
			path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180f, 90f);
			path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270f, 90f);
			path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0f, 90f);
			path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90f, 90f);
			path.CloseFigure();
			return path;
		}
		#endregion
	}
}
