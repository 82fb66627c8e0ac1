using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Notifications;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// The range selector of the time line: two cursors (C1, C2) on the strokes of a page, taken
	/// in the order they were written, from Minimum to Maximum; a mark shows where each layer starts.
	/// Moving a cursor raises Scroll with both values (TimeSpanSelectorEventArgs).
	/// </summary>
	public interface ITimeSpanSelector
	{
		int Minimum						{get; set;}
		int Maximum						{get; set;}
		int ValueC1						{get; set;}
		int ValueC2						{get; set;}
		int[] FirstStrokeIdOfEachLayer	{get; set;}
		event NotificationHandler Scroll;
	}

	/// <summary>
	/// The time line shown under the page when the time-span selection tool is chosen: it holds
	/// the TimeSpanSelector and links its Scroll event to the command manager.
	/// </summary>
	public class TimeLine : System.Windows.Forms.UserControl
	{
		private TimeSpanSelector m_timeSpanSelector;

		public TimeLine(ICommandManager commandManager)
		{
			// The selector's Scroll event reaches the commands through its own executor.
			commandManager.RegisterCommandExecutor(typeof(TimeSpanSelector), new TimeSpanSelectorCommandExecutor());

			m_timeSpanSelector = new TimeSpanSelector();
			m_timeSpanSelector.Dock = DockStyle.Fill;
			m_timeSpanSelector.Name = "m_timeSpanSelector";
			this.DockPadding.All = 2;
			this.Controls.Add(m_timeSpanSelector);
			this.Name = "TimeLine";
		}

		public ITimeSpanSelector TimeSpanSelector
		{
			get { return m_timeSpanSelector; }
		}
	}

	/// <summary>
	/// The control behind ITimeSpanSelector.
	/// </summary>
	public class TimeSpanSelector : System.Windows.Forms.UserControl, ITimeSpanSelector
	{
		private const int Margin = 8;
		private const int ThumbHalfWidth = 5;

		private int m_minimum = 0;
		private int m_maximum = 0;
		private int m_valueC1 = 0;
		private int m_valueC2 = 0;
		private int[] m_firstStrokeIdOfEachLayer = new int[0];
		// 0: no cursor held, 1: C1, 2: C2
		private int m_draggedThumb = 0;

		public TimeSpanSelector()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			this.BackColor = Color.White;
		}

		public event NotificationHandler Scroll;

		public int Minimum
		{
			get { return m_minimum; }
			set { m_minimum = value; Clamp(); Invalidate(); }
		}

		public int Maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; Clamp(); Invalidate(); }
		}

		public int ValueC1
		{
			get { return m_valueC1; }
			set { m_valueC1 = value; Clamp(); Invalidate(); }
		}

		public int ValueC2
		{
			get { return m_valueC2; }
			set { m_valueC2 = value; Clamp(); Invalidate(); }
		}

		public int[] FirstStrokeIdOfEachLayer
		{
			get { return m_firstStrokeIdOfEachLayer; }
			set { m_firstStrokeIdOfEachLayer = (value != null) ? value : new int[0]; Invalidate(); }
		}

		private void Clamp()
		{
			if (m_maximum < m_minimum)
				m_maximum = m_minimum;
			m_valueC1 = Math.Max(m_minimum, Math.Min(m_maximum, m_valueC1));
			m_valueC2 = Math.Max(m_minimum, Math.Min(m_maximum, m_valueC2));
		}

		private int ValueToX(int value)
		{
			int width = Math.Max(1, ClientSize.Width - 2 * Margin);
			int range = m_maximum - m_minimum;
			if (range <= 0)
				return Margin;
			return Margin + (int)((long)(value - m_minimum) * width / range);
		}

		private int XToValue(int x)
		{
			int width = Math.Max(1, ClientSize.Width - 2 * Margin);
			int range = m_maximum - m_minimum;
			int value = m_minimum + (int)Math.Round((double)(x - Margin) * range / width);
			return Math.Max(m_minimum, Math.Min(m_maximum, value));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int y = ClientSize.Height / 2;

			using (System.Drawing.Pen trackPen = new System.Drawing.Pen(Color.Gray, 3))
				g.DrawLine(trackPen, Margin, y, ClientSize.Width - Margin, y);

			// the selected span
			int x1 = ValueToX(Math.Min(m_valueC1, m_valueC2));
			int x2 = ValueToX(Math.Max(m_valueC1, m_valueC2));
			using (System.Drawing.Pen spanPen = new System.Drawing.Pen(Color.SteelBlue, 5))
				g.DrawLine(spanPen, x1, y, x2, y);

			// where each layer starts
			using (System.Drawing.Pen layerPen = new System.Drawing.Pen(Color.DarkOrange, 1))
			{
				foreach (int strokeId in m_firstStrokeIdOfEachLayer)
				{
					int x = ValueToX(strokeId);
					g.DrawLine(layerPen, x, y - 7, x, y + 7);
				}
			}

			DrawThumb(g, ValueToX(m_valueC1), y, m_draggedThumb == 1);
			DrawThumb(g, ValueToX(m_valueC2), y, m_draggedThumb == 2);
		}

		private void DrawThumb(Graphics g, int x, int y, bool pressed)
		{
			Rectangle thumb = new Rectangle(x - ThumbHalfWidth, y - 8, 2 * ThumbHalfWidth, 16);
			using (Brush brush = new SolidBrush(pressed ? Color.SteelBlue : Color.LightSteelBlue))
				g.FillRectangle(brush, thumb);
			g.DrawRectangle(Pens.DarkSlateGray, thumb);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			// the nearest cursor follows the mouse (C2 when both stand at the same place and the
			// mouse is not on their left)
			int d1 = Math.Abs(e.X - ValueToX(m_valueC1));
			int d2 = Math.Abs(e.X - ValueToX(m_valueC2));
			m_draggedThumb = (d2 < d1 || (d2 == d1 && e.X >= ValueToX(m_valueC2))) ? 2 : 1;
			MoveThumb(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_draggedThumb != 0)
				MoveThumb(e.X);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			m_draggedThumb = 0;
			Invalidate();
		}

		private void MoveThumb(int x)
		{
			int value = XToValue(x);
			int oldC1 = m_valueC1, oldC2 = m_valueC2;
			// the cursors do not cross: C1 starts the span, C2 ends it
			if (m_draggedThumb == 1)
				m_valueC1 = Math.Min(value, m_valueC2);
			else
				m_valueC2 = Math.Max(value, m_valueC1);
			Invalidate();
			if (oldC1 != m_valueC1 || oldC2 != m_valueC2)
				RaiseScroll();
		}

		protected void RaiseScroll()
		{
			NotificationHandler handler = Scroll;
			if (handler != null)
				handler(this, new TimeSpanSelectorEventArgs(new int[] { m_valueC1, m_valueC2 }));
		}
	}
}
