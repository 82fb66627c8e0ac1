using System;
using System.Drawing;

using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// How a page is looked at: its rotation, zoom, the user's translation and which bounds frame
	/// the drawing (see DrawingManager.UpdateDrawingRectangle).
	/// </summary>
	[Serializable]
	public class DrawingContext
	{
		public enum BoundsType
		{
			/// <summary>The whole page: paper, areas and strokes.</summary>
			PageBounds,
			/// <summary>The areas the page settings include, and the strokes.</summary>
			AreasBounds,
			/// <summary>The strokes only.</summary>
			StrokesBounds,

			// Names the callers use for the same framings.
			All = PageBounds,
			Document = PageBounds,
			Screen = PageBounds,
			RemovedBackground = AreasBounds,
			Content = StrokesBounds,
			FitStrokes = StrokesBounds
		}

		protected OrientationType m_rotationAngle = OrientationType.Page0;
		protected float m_scaleFactor = 1;
		protected PointF m_translation = PointF.Empty;
		protected BoundsType m_bounds = BoundsType.PageBounds;

		public DrawingContext()
		{
		}

		public OrientationType RotationAngle
		{
			get { return m_rotationAngle; }
			set { m_rotationAngle = value; }
		}

		public float ScaleFactor
		{
			get { return m_scaleFactor; }
			set { m_scaleFactor = value; }
		}

		public PointF Translation
		{
			get { return m_translation; }
			set { m_translation = value; }
		}

		public BoundsType Bounds
		{
			get { return m_bounds; }
			set { m_bounds = value; }
		}

		public DrawingContext Clone()
		{
			return (DrawingContext)MemberwiseClone();
		}
	}
}
