using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Calbelia.UI.Drawing
{
	/// <summary>
	/// Rectangle helpers the framework lacks.
	/// </summary>
	public sealed class RectangleEx
	{
		private RectangleEx()
		{
		}

		/// <summary>
		/// Bounds of the rectangle once transformed by the matrix: the smallest upright rectangle
		/// holding its four transformed corners (a rotation gives the box around the rotated
		/// rectangle).
		/// </summary>
		public static RectangleF Transform(RectangleF rectangle, Matrix matrix)
		{
			PointF[] corners = new PointF[] {
				new PointF(rectangle.Left, rectangle.Top),
				new PointF(rectangle.Right, rectangle.Top),
				new PointF(rectangle.Right, rectangle.Bottom),
				new PointF(rectangle.Left, rectangle.Bottom) };
			matrix.TransformPoints(corners);

			float left = corners[0].X, right = corners[0].X, top = corners[0].Y, bottom = corners[0].Y;
			for (int i = 1; i < corners.Length; i++)
			{
				left = Math.Min(left, corners[i].X);
				right = Math.Max(right, corners[i].X);
				top = Math.Min(top, corners[i].Y);
				bottom = Math.Max(bottom, corners[i].Y);
			}
			return RectangleF.FromLTRB(left, top, right, bottom);
		}

		/// <summary>
		/// Integer bounds of the transformed rectangle, widened to whole pixels so that they hold
		/// it entirely.
		/// </summary>
		public static Rectangle Transform(Rectangle rectangle, Matrix matrix)
		{
			RectangleF bounds = Transform((RectangleF)rectangle, matrix);
			int left = (int)Math.Floor(bounds.Left);
			int top = (int)Math.Floor(bounds.Top);
			return Rectangle.FromLTRB(left, top, (int)Math.Ceiling(bounds.Right), (int)Math.Ceiling(bounds.Bottom));
		}
	}
}
