using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.UI.Drawing;

namespace Calbelia.Pen.PageEditor
{
	using Pen = System.Drawing.Pen;

	public partial class PageControl
	{
		/// <summary>Side of the square stretching handles, in pixels.</summary>
		protected const float HandleSize = 6;

		/// <summary>
		/// Puts the control back to no page and no gesture: empty region, paths and text box, no
		/// drag, the default selection brush and pens. The user's tool is kept.
		/// </summary>
		public void Reset()
		{
			m_drawingManager = null;
			m_selectedRegion = new Region(RectangleF.Empty);
			m_selectionPoint = Point.Empty;
			m_lassoPath = new GraphicsPath();
			m_strokePath = new GraphicsPath();
			m_textBounds = RectangleF.Empty;
			m_selectionBackUp = null;
			m_draggedImage = null;
			m_draggingPoint = Point.Empty;
			m_dragOffset = PointF.Empty;
			m_dropOccured = false;
			m_dragDropInitiated = false;
			if (m_rectSelectionBrush == null)
				m_rectSelectionBrush = (Brush)m_defaultRectSelectionBrush.Clone();
			if (m_lassoSelectionPen == null)
				m_lassoSelectionPen = (Pen)m_defaultLassoSelectionPen.Clone();
			if (m_dragDropBoundingPen == null)
				m_dragDropBoundingPen = new Pen(Color.FromArgb(100, Color.Gray), 5);
			if (m_drawingPen == null)
				DrawingPen = new Pen(Color.Black, 1);
			if (m_commentColor.IsEmpty)
				m_commentColor = Color.Black;
			m_currentSelectionTool = m_userSelectionTool;
			Invalidate();
		}

		/// <summary>Places the eight stretching handles on the corners and edge middles of rect.</summary>
		public void SetSelectionHandle(RectangleF rect)
		{
			float h = HandleSize / 2;
			float midX = rect.Left + rect.Width / 2;
			float midY = rect.Top + rect.Height / 2;
			m_handle_N = new RectangleF(midX - h, rect.Top - h, HandleSize, HandleSize);
			m_handle_S = new RectangleF(midX - h, rect.Bottom - h, HandleSize, HandleSize);
			m_handle_E = new RectangleF(rect.Right - h, midY - h, HandleSize, HandleSize);
			m_handle_W = new RectangleF(rect.Left - h, midY - h, HandleSize, HandleSize);
			m_handle_NE = new RectangleF(rect.Right - h, rect.Top - h, HandleSize, HandleSize);
			m_handle_SE = new RectangleF(rect.Right - h, rect.Bottom - h, HandleSize, HandleSize);
			m_handle_SW = new RectangleF(rect.Left - h, rect.Bottom - h, HandleSize, HandleSize);
			m_handle_NW = new RectangleF(rect.Left - h, rect.Top - h, HandleSize, HandleSize);
		}

		/// <summary>
		/// Stretches the selection saved at mouse down (SelectionBackUp) so that the dragged
		/// handle follows the mouse, the opposite side staying in place.
		/// </summary>
		public void StretchSelection(Point point)
		{
			if (DrawingManager == null || m_selectionBackUp == null || m_selectionBackUp.IsEmpty)
				return;

			Matrix toScreen = DrawingManager.GetTransformationMatrix();
			RectangleF rect = RectangleEx.Transform(m_selectionBackUp.BoundingRect, toScreen);
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			float dx = point.X - SelectionPoint.X;
			float dy = point.Y - SelectionPoint.Y;
			float width = rect.Width;
			float height = rect.Height;
			// the fixed point is on the side opposite to the handle
			float fixedX = rect.Left + rect.Width / 2;
			float fixedY = rect.Top + rect.Height / 2;
			switch (m_stretchingDirection)
			{
				case StretchingDirection.North:
				case StretchingDirection.NorthEast:
				case StretchingDirection.NorthWest:
					height -= dy;
					fixedY = rect.Bottom;
					break;
				case StretchingDirection.South:
				case StretchingDirection.SouthEast:
				case StretchingDirection.SouthWest:
					height += dy;
					fixedY = rect.Top;
					break;
			}
			switch (m_stretchingDirection)
			{
				case StretchingDirection.East:
				case StretchingDirection.NorthEast:
				case StretchingDirection.SouthEast:
					width += dx;
					fixedX = rect.Left;
					break;
				case StretchingDirection.West:
				case StretchingDirection.NorthWest:
				case StretchingDirection.SouthWest:
					width -= dx;
					fixedX = rect.Right;
					break;
			}
			float xFactor = Math.Max(width, 1) / rect.Width;
			float yFactor = Math.Max(height, 1) / rect.Height;

			// the stretch is made on the screen and carried back to the page
			Matrix matrix = toScreen.Clone();
			matrix.Translate(-fixedX, -fixedY, MatrixOrder.Append);
			matrix.Scale(xFactor, yFactor, MatrixOrder.Append);
			matrix.Translate(fixedX, fixedY, MatrixOrder.Append);
			Matrix toPage = toScreen.Clone();
			toPage.Invert();
			matrix.Multiply(toPage, MatrixOrder.Append);

			// start again from the saved selection, so moves do not add up
			DrawingManager.Selection = m_selectionBackUp.Clone();
			DrawingManager.Selection.Transform(matrix, 1);
			DrawingManager.Selection.UpdateBounds();
			Invalidate();
		}

		/// <summary>
		/// Asks for the text of a new comment in the box drawn with the Text tool (or at the last
		/// click) and puts it on the page. Cancel, or an empty text, leaves the page unchanged.
		/// </summary>
		public DialogResult AddComment()
		{
			if (DrawingManager == null)
				return DialogResult.Cancel;

			RectangleF screenBounds = m_textBounds;
			if (screenBounds.Width < 1 || screenBounds.Height < 1)
				screenBounds = new RectangleF(SelectionPoint, new SizeF(150, 40));

			Matrix toPage = DrawingManager.GetTransformationMatrix();
			toPage.Invert();
			PointF[] corner = { screenBounds.Location };
			toPage.TransformPoints(corner);
			float scale = Scale > 0 ? Scale : 1;
			SizeF size = new SizeF(screenBounds.Width / scale, screenBounds.Height / scale);
			// the text reads upright on the screen whatever the page rotation
			float orientation = (360 - (int)RotationAngle) % 360;
			Color color = m_commentColor.IsEmpty ? Color.Black : m_commentColor;

			IComment comment = Calbelia.Pen.Ink.HandwrittenData.Factory.CreateComment(string.Empty, new RectangleF(corner[0], size), this.Font, color.ToArgb(), orientation);
			if (EditComment(ref comment) != DialogResult.OK || comment.Text == null || comment.Text.Length == 0)
			{
				Invalidate();
				return DialogResult.Cancel;
			}

			IPage page = DrawingManager.GraphicsPage.Page;
			comment.Id = page.Comments.Count;
			page.Comments.Add(comment);
			UpdateSize();
			Invalidate();
			return DialogResult.OK;
		}
	}
}
