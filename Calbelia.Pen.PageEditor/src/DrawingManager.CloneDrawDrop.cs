using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	public partial class DrawingManager
	{
		/// <summary>
		/// An independent copy: a copy of the page seen with the same context, background and
		/// highlights, and the same items selected. Commands keep one to undo.
		/// </summary>
		public DrawingManager Clone()
		{
			IPage page = (IPage)m_graphicsPage.Page.Clone();
			GraphicsPage graphicsPage = new GraphicsPage(page, m_graphicsPage.Settings.Clone());
			DrawingManager clone = new DrawingManager(graphicsPage, m_drawingContext, m_backgroundImage);
			clone.m_backgroundBrush = m_backgroundBrush;
			clone.m_backgroundImageEvmetixDotSize = m_backgroundImageEvmetixDotSize;
			clone.m_smoothingMode = m_smoothingMode;
			clone.m_pixelOffsetMode = m_pixelOffsetMode;
			clone.m_editionLayerId = m_editionLayerId;
			clone.m_highlightOnlyExactMatches = m_highlightOnlyExactMatches;
			clone.m_highlightStyle = m_highlightStyle;
			clone.m_highlightedRectangles = new ArrayList(m_highlightedRectangles);
			clone.m_selection = m_selection.GetCopy(page);
			clone.CalculateBounds();
			return clone;
		}

		/// <summary>
		/// Draws the page on the graphics: background, highlights, the strokes the filter keeps
		/// (selected ones marked when all are drawn), and the comments. The graphics is left with
		/// the page-to-screen transform, applied before the transform it had.
		/// </summary>
		public void Draw(Graphics graphics, Extractor.StrokesFilterType strokesFilter)
		{
			graphics.SmoothingMode = m_smoothingMode;
			graphics.PixelOffsetMode = m_pixelOffsetMode;
			graphics.MultiplyTransform(GetTransformationMatrix());

			// 1. background; a page with nothing to frame (a blank page framed on its strokes) is
			// shown with the background over the whole graphics
			graphics.FillRectangle(m_backgroundBrush, m_drawingRect.IsEmpty ? graphics.VisibleClipBounds : m_drawingRect);
			if (m_backgroundImage != null)
			{
				Rectangle imageRect = m_pageRect;
				if (!m_backgroundImageEvmetixDotSize.IsEmpty)
					imageRect = new Rectangle(0, 0, (int)m_backgroundImageEvmetixDotSize.Width, (int)m_backgroundImageEvmetixDotSize.Height);
				else if (this.GraphicsPage.Page.PadFileProvided)
					imageRect = this.GraphicsPage.Page.Bounds;
				graphics.DrawImage(m_backgroundImage, imageRect);
			}

			// 2. highlighted words, under the strokes
			DrawHighlights(graphics);

			// 3. strokes
			IPage page = this.GraphicsPage.Page;
			foreach (IStroke stroke in page.Strokes)
			{
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features == null)
					continue;
				bool selected = m_selection != null && m_selection.Contains(stroke);
				bool drawn;
				switch (strokesFilter)
				{
					case Extractor.StrokesFilterType.NoStroke:
						drawn = false;
						break;
					case Extractor.StrokesFilterType.SelectedStrokes:
						drawn = selected;
						break;
					case Extractor.StrokesFilterType.NotSelectedStrokes:
						drawn = !selected;
						break;
					case Extractor.StrokesFilterType.StrokesFromLastSynchro:
						drawn = page.IsFromLastSynchro(stroke);
						break;
					case Extractor.StrokesFilterType.StrokesNotFromLastSynchro:
						drawn = !page.IsFromLastSynchro(stroke);
						break;
					default:
						drawn = true;
						break;
				}
				if (drawn)
					features.Draw(graphics, selected && strokesFilter == Extractor.StrokesFilterType.AllStrokes);
			}

			// 4. comments, each turned by its orientation around its top-left corner
			foreach (IComment comment in page.Comments)
			{
				if (strokesFilter == Extractor.StrokesFilterType.NoStroke)
					break;
				bool selected = m_selection != null && m_selection.Contains(comment);
				if ((strokesFilter == Extractor.StrokesFilterType.SelectedStrokes && !selected)
					|| (strokesFilter == Extractor.StrokesFilterType.NotSelectedStrokes && selected))
					continue;
				GraphicsState state = graphics.Save();
				Matrix matrix = new Matrix();
				matrix.RotateAt(comment.Orientation, comment.Bounds.Location);
				graphics.MultiplyTransform(matrix);
				using (Brush brush = new SolidBrush(Color.FromArgb(comment.Color)))
				{
					graphics.DrawString(comment.Text, comment.Font, brush, comment.Bounds);
				}
				if (selected && strokesFilter == Extractor.StrokesFilterType.AllStrokes)
				{
					using (System.Drawing.Pen pen = new System.Drawing.Pen(Color.FromArgb(160, Color.RoyalBlue), 1 / Math.Max(this.Scale, 0.01f)))
					{
						RectangleF r = comment.Bounds;
						graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
					}
				}
				graphics.Restore(state);
			}
		}

		protected void DrawHighlights(Graphics graphics)
		{
			if (m_highlightedRectangles == null)
				return;
			foreach (RectangleF rect in m_highlightedRectangles)
			{
				if (rect.IsEmpty)
					continue;
				switch (m_highlightStyle)
				{
					case HighlightStyleType.TriangleMark:
					{
						float size = Math.Max(rect.Height / 2, 4);
						PointF[] triangle = {
							new PointF(rect.Left - size, rect.Top),
							new PointF(rect.Left, rect.Top + size / 2),
							new PointF(rect.Left - size, rect.Top + size) };
						graphics.FillPolygon(Brushes.Red, triangle);
						break;
					}
					case HighlightStyleType.EnlargeStrokeStyle:
						using (System.Drawing.Pen pen = new System.Drawing.Pen(Color.FromArgb(128, Color.Orange), 4 / Math.Max(this.Scale, 0.01f)))
						{
							graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
						}
						break;
					case HighlightStyleType.StireStringStyle:
						using (System.Drawing.Pen pen = new System.Drawing.Pen(Color.Red, 2 / Math.Max(this.Scale, 0.01f)))
						{
							float y = rect.Top + rect.Height / 2;
							graphics.DrawLine(pen, rect.Left, y, rect.Right, y);
						}
						break;
					default:
						using (Brush brush = new SolidBrush(Color.FromArgb(96, Color.Yellow)))
						{
							graphics.FillRectangle(brush, rect);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Puts a copy of the dragged strokes and comments on this page's drawing area. The
		/// dragged page is seen through dropMatrix (its page-to-screen transform) and placed with
		/// its top-left corner at location (screen coordinates of this drawing). The dragged
		/// selection then shows the items that were put here (DraggedSelection.Page).
		/// </summary>
		public void Drop(DraggedSelection draggedSelection, Matrix dropMatrix, Point location)
		{
			IArea drawingArea = this.GraphicsPage.Page.Areas.Drawing;
			if (drawingArea == null)
				return;

			IPage source = (IPage)draggedSelection.OriginalPage.Clone();

			// dragged page -> screen of this drawing -> this page
			Matrix toPage = GetTransformationMatrix();
			toPage.Invert();
			Matrix pageMatrix = dropMatrix.Clone();
			pageMatrix.Translate(location.X, location.Y, MatrixOrder.Append);
			pageMatrix.Multiply(toPage, MatrixOrder.Append);

			IPageStrokeList strokes = Factory.CreatePageStrokeList();
			foreach (IStroke stroke in source.Strokes)
			{
				IArea area;
				int downloadId;
				source.GetContainers(stroke, out area, out downloadId);
				Matrix strokeMatrix = new Matrix();
				if (area != null)
					strokeMatrix.Translate(area.Bounds.X, area.Bounds.Y, MatrixOrder.Append);
				strokeMatrix.Multiply(pageMatrix, MatrixOrder.Append);
				// stroke points are relative to the area they go in
				strokeMatrix.Translate(-drawingArea.Bounds.X, -drawingArea.Bounds.Y, MatrixOrder.Append);
				stroke.Transform(strokeMatrix);
				stroke.Features = null;
				strokes.Add(stroke);
			}

			foreach (IComment comment in source.Comments)
			{
				PointF[] location2 = { comment.Bounds.Location };
				pageMatrix.TransformPoints(location2);
				comment.Bounds = new RectangleF(location2[0], comment.Bounds.Size);
				comment.Id = this.GraphicsPage.Page.Comments.Count;
				this.GraphicsPage.Page.Comments.Add(comment);
			}

			if (strokes.Count != 0)
				this.GraphicsPage.AddStrokes(strokes, drawingArea, m_editionLayerId);
			else
				this.GraphicsPage.Update();

			draggedSelection.DroppedPage = source;
			CalculateBounds();
		}
	}
}
