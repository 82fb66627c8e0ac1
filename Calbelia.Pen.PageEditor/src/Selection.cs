using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.UI.Drawing;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// The strokes and comments selected on one page. Strokes and comments are matched by Id, so
	/// a selection also recognises the copies that an Extractor makes of the page. Geometry is in
	/// page coordinates (the coordinates of the strokes' graphics features).
	/// </summary>
	public class Selection
	{
		#region Enums
		public enum SelectionType
		{
			None,
			All
		}

		public enum ReferencePoint
		{
			Center,
			TopLeft,
			Top,
			TopRight,
			Right,
			BottomRight,
			Bottom,
			BottomLeft,
			Left
		}
		#endregion

		#region Members
		protected IPage m_page;
		protected ArrayList m_strokes = new ArrayList();
		protected ArrayList m_comments = new ArrayList();
		protected RectangleF m_boundingRect = RectangleF.Empty;
		protected Region m_region = new Region(RectangleF.Empty);
		#endregion

		#region Constructors
		protected Selection(IPage page)
		{
			m_page = page;
		}

		public Selection(IPage page, SelectionType type) : this(page)
		{
			if (type == SelectionType.All)
			{
				foreach (IStroke stroke in page.Strokes)
				{
					if (stroke.Features is StrokeGraphicsFeatures)
						m_strokes.Add(stroke);
				}
				foreach (IComment comment in page.Comments)
				{
					m_comments.Add(comment);
				}
			}
			UpdateBounds();
		}

		public Selection(IPage page, IComment comment) : this(page)
		{
			if (comment != null)
				m_comments.Add(comment);
			UpdateBounds();
		}

		/// <summary>The last drawn stroke under the point, else the last comment under it.</summary>
		public Selection(IPage page, PointF point) : this(page)
		{
			for (int i = page.Strokes.Count - 1; i >= 0; i--)
			{
				IStroke stroke = page.Strokes[i];
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features == null)
					continue;
				using (System.Drawing.Pen hitPen = new System.Drawing.Pen(Color.Black, Math.Max(features.PencilBox.NormalPenWidth, 1) + 20))
				{
					if (features.GraphicsPath.IsOutlineVisible(point, hitPen))
					{
						m_strokes.Add(stroke);
						break;
					}
				}
			}
			if (m_strokes.Count == 0)
			{
				for (int i = page.Comments.Count - 1; i >= 0; i--)
				{
					if (GetCommentRegion(page.Comments[i]).IsVisible(point))
					{
						m_comments.Add(page.Comments[i]);
						break;
					}
				}
			}
			UpdateBounds();
		}

		/// <summary>The strokes with at least half of their points inside the region, and the
		/// comments whose centre lies inside it.</summary>
		public Selection(IPage page, Region region) : this(page)
		{
			foreach (IStroke stroke in page.Strokes)
			{
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features == null)
					continue;
				PointF[] points = features.GraphicsPath.PathPoints;
				int inside = 0;
				foreach (PointF p in points)
				{
					if (region.IsVisible(p))
						inside++;
				}
				if (points.Length > 0 && inside * 2 >= points.Length)
					m_strokes.Add(stroke);
			}
			foreach (IComment comment in page.Comments)
			{
				RectangleF bounds = comment.Bounds;
				if (region.IsVisible(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2))
					m_comments.Add(comment);
			}
			UpdateBounds();
		}

		/// <summary>The drawn strokes from index first to index last, both included.</summary>
		public Selection(IPage page, int firstStrokeIndex, int lastStrokeIndex) : this(page)
		{
			for (int i = Math.Max(firstStrokeIndex, 0); i <= lastStrokeIndex && i < page.Strokes.Count; i++)
			{
				if (page.Strokes[i].Features is StrokeGraphicsFeatures)
					m_strokes.Add(page.Strokes[i]);
			}
			UpdateBounds();
		}
		#endregion

		#region Properties
		public IPage Page
		{
			get { return m_page; }
		}

		public ArrayList Strokes
		{
			get { return m_strokes; }
		}

		public ArrayList Comments
		{
			get { return m_comments; }
		}

		public bool IsEmpty
		{
			get { return m_strokes.Count == 0 && m_comments.Count == 0; }
		}

		public bool ContainsStrokes
		{
			get { return m_strokes.Count != 0; }
		}

		public bool ContainsText
		{
			get { return m_comments.Count != 0; }
		}

		public Region Region
		{
			get { return m_region; }
		}

		public RectangleF BoundingRect
		{
			get { return m_boundingRect; }
		}
		#endregion

		#region Content
		public void Empty()
		{
			m_strokes.Clear();
			m_comments.Clear();
			UpdateBounds();
		}

		public void AddStroke(IStroke stroke)
		{
			if (!Contains(stroke))
				m_strokes.Add(stroke);
			UpdateBounds();
		}

		public void RemoveStroke(IStroke stroke)
		{
			for (int i = 0; i < m_strokes.Count; i++)
			{
				if (((IStroke)m_strokes[i]).Id == stroke.Id)
				{
					m_strokes.RemoveAt(i);
					break;
				}
			}
			UpdateBounds();
		}

		public void AddComment(IComment comment)
		{
			if (!Contains(comment))
				m_comments.Add(comment);
			UpdateBounds();
		}

		public bool Contains(IStroke stroke)
		{
			foreach (IStroke selected in m_strokes)
			{
				if (selected.Id == stroke.Id)
					return true;
			}
			return false;
		}

		public bool Contains(IComment comment)
		{
			foreach (IComment selected in m_comments)
			{
				if (selected.Id == comment.Id)
					return true;
			}
			return false;
		}

		public bool IsBuiltOnSamePage(Selection selection)
		{
			return selection != null && selection.m_page == m_page;
		}

		/// <summary>
		/// Adds the items of another selection. With exclusive, an item found in both is removed
		/// instead (so a second click on a stroke unselects it). Returns whether anything changed.
		/// </summary>
		public bool Append(Selection selection, bool exclusive)
		{
			bool changed = false;
			foreach (IStroke stroke in selection.Strokes)
			{
				if (Contains(stroke))
				{
					if (exclusive)
					{
						RemoveStroke(stroke);
						changed = true;
					}
				}
				else
				{
					m_strokes.Add(stroke);
					changed = true;
				}
			}
			foreach (IComment comment in selection.Comments)
			{
				if (Contains(comment))
				{
					if (exclusive)
					{
						for (int i = 0; i < m_comments.Count; i++)
						{
							if (((IComment)m_comments[i]).Id == comment.Id)
							{
								m_comments.RemoveAt(i);
								break;
							}
						}
						changed = true;
					}
				}
				else
				{
					m_comments.Add(comment);
					changed = true;
				}
			}
			UpdateBounds();
			return changed;
		}

		/// <summary>
		/// A copy of the selected items on a copy of the page: setting it back on a drawing
		/// manager writes these copies into the page, which is how commands undo.
		/// </summary>
		public Selection Clone()
		{
			IPage page = (IPage)m_page.Clone();
			return GetCopy(page);
		}

		/// <summary>The same items (by Id) taken from the given page.</summary>
		public Selection GetCopy(IPage page)
		{
			Selection copy = new Selection(page);
			foreach (IStroke stroke in m_strokes)
			{
				if (stroke.Id >= 0 && stroke.Id < page.Strokes.Count)
					copy.m_strokes.Add(page.Strokes[stroke.Id]);
			}
			foreach (IComment comment in m_comments)
			{
				if (comment.Id >= 0 && comment.Id < page.Comments.Count)
					copy.m_comments.Add(page.Comments[comment.Id]);
			}
			copy.UpdateBounds();
			return copy;
		}
		#endregion

		#region Geometry
		public void UpdateBounds()
		{
			RectangleF bounds = RectangleF.Empty;
			Matrix identity = new Matrix();
			foreach (IStroke stroke in m_strokes)
			{
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features == null)
					continue;
				RectangleF strokeBounds = features.GraphicsPath.GetBounds(identity, features.PencilBox.NormalPen);
				bounds = bounds.IsEmpty ? strokeBounds : RectangleF.Union(bounds, strokeBounds);
			}
			foreach (IComment comment in m_comments)
			{
				Matrix matrix = new Matrix();
				matrix.RotateAt(comment.Orientation, comment.Bounds.Location);
				RectangleF commentBounds = RectangleEx.Transform(comment.Bounds, matrix);
				bounds = bounds.IsEmpty ? commentBounds : RectangleF.Union(bounds, commentBounds);
			}
			m_boundingRect = bounds;
			m_region = new Region(bounds);
		}

		public bool Rotate(float angle)
		{
			if (IsEmpty)
				return false;
			PointF center = new PointF(m_boundingRect.X + m_boundingRect.Width / 2, m_boundingRect.Y + m_boundingRect.Height / 2);
			Matrix matrix = new Matrix();
			matrix.RotateAt(angle, center);
			Transform(matrix, 1);
			foreach (IComment comment in m_comments)
			{
				comment.Orientation = (comment.Orientation + angle) % 360;
			}
			UpdateBounds();
			return true;
		}

		/// <summary>
		/// Scales the selection by xFactor and yFactor around the reference point of its bounds.
		/// With scaleWidths the stroke widths and comment fonts follow the mean factor.
		/// </summary>
		public bool Inflate(float xFactor, float yFactor, ReferencePoint reference, bool scaleWidths)
		{
			if (IsEmpty || xFactor <= 0 || yFactor <= 0)
				return false;
			PointF origin = GetReferencePoint(reference);
			Matrix matrix = new Matrix();
			matrix.Translate(-origin.X, -origin.Y, MatrixOrder.Append);
			matrix.Scale(xFactor, yFactor, MatrixOrder.Append);
			matrix.Translate(origin.X, origin.Y, MatrixOrder.Append);
			Transform(matrix, scaleWidths ? (xFactor + yFactor) / 2 : 1);
			UpdateBounds();
			return true;
		}

		public void SetStrokesColor(int color)
		{
			foreach (IStroke stroke in m_strokes)
			{
				stroke.Color = color;
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features != null)
					features.PencilBox.NormalPenColor = color;
			}
		}

		public void SetStrokesWidth(float width)
		{
			foreach (IStroke stroke in m_strokes)
			{
				stroke.Width = width;
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features != null)
					features.PencilBox.NormalPenWidth = width;
			}
			UpdateBounds();
		}

		public PointF GetReferencePoint(ReferencePoint reference)
		{
			RectangleF r = m_boundingRect;
			switch (reference)
			{
				case ReferencePoint.TopLeft: return new PointF(r.Left, r.Top);
				case ReferencePoint.Top: return new PointF(r.Left + r.Width / 2, r.Top);
				case ReferencePoint.TopRight: return new PointF(r.Right, r.Top);
				case ReferencePoint.Right: return new PointF(r.Right, r.Top + r.Height / 2);
				case ReferencePoint.BottomRight: return new PointF(r.Right, r.Bottom);
				case ReferencePoint.Bottom: return new PointF(r.Left + r.Width / 2, r.Bottom);
				case ReferencePoint.BottomLeft: return new PointF(r.Left, r.Bottom);
				case ReferencePoint.Left: return new PointF(r.Left, r.Top + r.Height / 2);
				default: return new PointF(r.Left + r.Width / 2, r.Top + r.Height / 2);
			}
		}

		/// <summary>
		/// Applies a page-coordinates transform to the selected strokes (their points, which are
		/// relative to their area, and their graphics paths) and to the comments' positions.
		/// </summary>
		protected internal void Transform(Matrix matrix, float widthFactor)
		{
			foreach (IStroke stroke in m_strokes)
			{
				IArea area;
				int downloadId;
				m_page.GetContainers(stroke, out area, out downloadId);
				PointF offset = area != null ? new PointF(area.Bounds.X, area.Bounds.Y) : PointF.Empty;
				Matrix strokeMatrix = new Matrix();
				strokeMatrix.Translate(offset.X, offset.Y, MatrixOrder.Append);
				strokeMatrix.Multiply(matrix, MatrixOrder.Append);
				strokeMatrix.Translate(-offset.X, -offset.Y, MatrixOrder.Append);
				stroke.Transform(strokeMatrix);
				StrokeGraphicsFeatures features = stroke.Features as StrokeGraphicsFeatures;
				if (features != null)
					features.GraphicsPath.Transform(matrix);
				if (widthFactor != 1)
				{
					stroke.Width *= widthFactor;
					if (features != null)
						features.PencilBox.NormalPenWidth = stroke.Width;
				}
			}
			foreach (IComment comment in m_comments)
			{
				RectangleF bounds = comment.Bounds;
				PointF[] corners = { bounds.Location, new PointF(bounds.Right, bounds.Bottom) };
				matrix.TransformPoints(corners);
				if (widthFactor != 1)
				{
					// The location follows the transform; the size and the font scale.
					comment.Bounds = new RectangleF(corners[0], new SizeF(bounds.Width * widthFactor, bounds.Height * widthFactor));
					comment.Font = new Font(comment.Font.FontFamily, comment.Font.Size * widthFactor, comment.Font.Style);
				}
				else
				{
					comment.Bounds = new RectangleF(corners[0], bounds.Size);
				}
			}
		}

		/// <summary>The comment's rectangle turned by its orientation around its top-left corner.</summary>
		protected static Region GetCommentRegion(IComment comment)
		{
			Matrix matrix = new Matrix();
			matrix.RotateAt(comment.Orientation, comment.Bounds.Location);
			Region region = new Region(comment.Bounds);
			region.Transform(matrix);
			return region;
		}
		#endregion
	}
}
