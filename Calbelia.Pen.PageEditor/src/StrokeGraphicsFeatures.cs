using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// This class encapsulate graphics data for a stroke.
	/// </summary>
	[Serializable]
	public class StrokeGraphicsFeatures : ICloneable
	{
		#region fields
		/// <summary>
		/// The display log instance
		/// </summary>
		[NonSerialized]
		protected static Log t = new Log();
		/// <summary>
		/// Not serialized, so both fields are null after deserialization until set again.
		/// </summary>
		[NonSerialized]
		protected GraphicsPath m_gp;
		[NonSerialized]
		protected PencilBox m_pencilBox;
		#endregion

		public StrokeGraphicsFeatures(IStroke stroke, PencilBox pencilBox)
		{
			Require.IsTrue(stroke != null, "Failed to instanciate a StrokeGraphicsFeatures with a null stroke!");
			Require.IsTrue(pencilBox != null, "Failed to instanciate a StrokeGraphicsFeatures with a null pencilbox!");

			m_pencilBox = pencilBox;

			CreateGraphicsPath(stroke);
		}

		/// <summary>
		/// Clone an instance of StrokeGraphicsFeatures
		/// </summary>
		public object Clone()
		{
			// Uses the empty constructor so the path is copied rather than rebuilt from a stroke.
			StrokeGraphicsFeatures clone = new StrokeGraphicsFeatures();
			clone.m_gp = (GraphicsPath)m_gp.Clone();
			clone.m_pencilBox = PencilBox.Clone();
			return clone;
		}

		public void Draw(Graphics dc, bool selected)
		{
			// When selected, the selection pen is drawn first and the interior pen over it, so the
			// selection shows as an outline around the stroke.
			if (selected)
			{
				dc.DrawPath(PencilBox.SelectionPen, GraphicsPath);
				dc.DrawPath(PencilBox.InteriorPen, GraphicsPath);
			}
			else
			{
				dc.DrawPath(PencilBox.NormalPen, GraphicsPath);
			}
		}

		/// <summary>
		/// For cloning purpose only
		/// </summary>
		protected StrokeGraphicsFeatures()
		{
		}

		protected PointF[] CreateGraphicsPath(IStroke stroke)
		{
			PointF[] points = GetOptimizedPath(stroke);
			m_gp = new GraphicsPath();
			// A curve needs at least three points, so one or two points are joined with straight
			// lines.
			if (points.Length > 2)
				m_gp.AddCurve(points);
			else
				m_gp.AddLines(points);
			return points;
		}

		/// <summary>
		/// This function remove duplicated points
		/// </summary>
		/// <param name="stroke"></param>
		/// <returns></returns>
		protected PointF[] GetOptimizedPath(IStroke stroke)
		{
			// Avoid duplicated points from the path:
			ArrayList temp = new ArrayList(stroke.Points.Length); 
			// Keeps a point only when it differs from the next one, so runs of repeats collapse,
			// e.g. A,A,B,B,C becomes A,B,C.
			for (int i = 0; i < stroke.Points.Length - 1; ++i)
				if (stroke.Points[i] != stroke.Points[i+1])
					temp.Add(stroke.Points[i]);

			// The last point has no successor to compare with, so it is always kept; an empty
			// stroke yields an empty array.
			if (stroke.Points.Length != 0) temp.Add (stroke.Points[stroke.Points.Length - 1]);

			PointF[] points = new PointF[temp.Count];
			temp.CopyTo(points);

			return points;
		}

		/// <summary>
		/// Gets the GraphicsPath
		/// </summary>
		public GraphicsPath GraphicsPath 
		{
			get 
			{
				return m_gp;
			}
		}

		/// <summary>
		/// Gets the PencilBox
		/// </summary>
		/// <value>The pencil box.</value>
		public PencilBox PencilBox
		{
			get 
			{
				return m_pencilBox;
			}
			set
			{
				Require.IsTrue(value != null, "Failed to set a null pencilbox!");
				m_pencilBox = value;
			}
		}
	}
}
