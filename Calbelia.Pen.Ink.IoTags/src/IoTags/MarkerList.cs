/*
 * Finds candidate marker strokes on a page, built on first access from the MarkerType flags. One
 * kind is tall, narrow strokes; the other is large strokes whose closed outline encloses other
 * strokes. The list starts largest first. GetStrokes reverses it in place when a different order
 * is asked for and remembers that order. The two comparers order strokes by bounding-box height or
 * area. Both treat a stroke whose bounds can't be read as the smaller one.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.IoTags {
	public class MarkerList {
		public MarkerList(GraphicsPage graphicsPage, MarkerList.MarkerType markerType) {
			m_graphicsPage = graphicsPage;
			m_markerType = markerType;
			m_sortDirection = SortDirection.PreferredMarkerFirst;
		}
		/// <summary>
		/// Reverses the shared list itself, so anyone holding the Strokes list sees the new order.
		/// </summary>
		public ArrayList GetStrokes(SortDirection sortDirection) {  
			if (m_sortDirection != sortDirection) {   
				m_sortDirection = sortDirection;
				Strokes.Reverse();
			}
			return Strokes;
		}

		public ArrayList Strokes {   
			get{   
				if (m_markers == null) {
					CreateList(m_markerType);
				}
				return m_markers;
			}
		}
		private void CreateList(MarkerType markerType){   
			m_markers = new ArrayList();
			// Add vertical markers
			if ((markerType & MarkerList.MarkerType.VerticalStroke) != 0) {   
				AddVerticalMarkers();
			}
			
			// Add surrounding strokes
			if ((markerType & MarkerList.MarkerType.SurroundingStroke) != 0) {   
				AddSurroundingMarkers();
			}
		}
		private void AddVerticalMarkers() {
			// sort strokes by height descending order
			IStroke[] tempStrokes = m_graphicsPage.Page.Strokes.ToArray();
			Array.Sort(tempStrokes, new StrokeHeightComparer());
			// The ascending sort is reversed, so the tallest strokes come first; this lets the
			// loop stop at the first stroke below the minimum height.
			Array.Reverse(tempStrokes);
			m_sortDirection = MarkerList.SortDirection.PreferredMarkerFirst;

			foreach (IStroke stroke in tempStrokes) {
				try {   
					RectangleF bounds = (stroke.Features as StrokeGraphicsFeatures).GraphicsPath.GetBounds();
					// A zero-width stroke uses its raw height as the ratio. Otherwise a stroke 200
					// high and 20 wide gives a ratio of 10.
					float ratio = bounds.Height;
					if (bounds.Width != 0) {
						ratio = bounds.Height / bounds.Width;
					}

					if (bounds.Height < Configuration.VerticalMarkerMinHeight) {
						break;
					}

					if (ratio >= Configuration.VerticalMarkerMinFactor) {   
						m_markers.Add(stroke);
					}
				}
				catch (Exception) {
				}
			}
		}
		/// <summary>
		/// Orders strokes by area, largest first, and stops at the first one under
		/// SurroundingStrokeMinSurface: 50×100 = 5000 passes, 40×100 = 4000 ends the loop.
		/// </summary>
		private void AddSurroundingMarkers() {
			// order strokes by surface in descending order
			IStroke[] tempStrokes = m_graphicsPage.Page.Strokes.ToArray();
			Array.Sort(tempStrokes, new StrokeBoundsComparer());
			Array.Reverse(tempStrokes);
			m_sortDirection = MarkerList.SortDirection.PreferredMarkerFirst;

			foreach (IStroke stroke in tempStrokes) {
				try {
					RectangleF bounds = (stroke.Features as StrokeGraphicsFeatures).GraphicsPath.GetBounds();
					if (bounds.Height * bounds.Width < SurroundingStrokeMinSurface) {
						break;
					}

					// Works on a clone so that closing the figure leaves the stroke's own path
					// unchanged.
					GraphicsPath path = (GraphicsPath)((stroke.Features as StrokeGraphicsFeatures).GraphicsPath.Clone());
					path.CloseFigure();
					Selection selection = new Selection(m_graphicsPage.Page, new Region(path));
					if (selection.Strokes.Count > 1) {   
						m_markers.Add(stroke);
					}
				}
				catch (Exception) {
				}
			}
		}
		public enum SortDirection {   
			PreferredMarkerFirst,
			PreferredMarkerLast
		};
		public enum MarkerType {   
			/// <summary>
			/// The values are separate bits, so both types can be requested together.
			/// </summary>
			VerticalStroke = 0x0001,
			SurroundingStroke = 0x0002
		};
		private GraphicsPage m_graphicsPage;
		private MarkerType m_markerType;
		private ArrayList m_markers;
		private SortDirection m_sortDirection;
		/// <summary>
		/// Minimum bounding-box area, width times height, for a surrounding marker.
		/// </summary>
		private int SurroundingStrokeMinSurface = 5000;
	}
	public class StrokeBoundsComparer : IComparer {
		#region IComparer Members
		/// <summary>
		/// Orders strokes by bounding-box area. The same object compares as 0. If x's bounds can't
		/// be read, x counts as smaller; if only y's can't, y counts as smaller.
		/// </summary>
		public int Compare(object x, object y) {
			if (x.Equals(y)) {   
				return 0;
			}
			RectangleF r1;
			try {   
				r1 = ((x as IStroke).Features as StrokeGraphicsFeatures).GraphicsPath.GetBounds();
			}
			catch (Exception) {
				return -1;
			}
			RectangleF r2;
			try {   
				r2 = ((y as IStroke).Features as StrokeGraphicsFeatures).GraphicsPath.GetBounds();
			}
			catch (Exception) {
				return 1;
			}

			if (r1.Width * r1.Height > r2.Width * r2.Height) {  
				return 1;
			}
			else if(r1.Width * r1.Height < r2.Width * r2.Height){   
				return -1;
			}

			return 0;
		}
		#endregion
	}
	public class StrokeHeightComparer : IComparer {
		#region IComparer Members
		/// <summary>
		/// Same rules as StrokeBoundsComparer, but compares only bounding-box height.
		/// </summary>
		public int Compare(object x, object y) {
			if (x.Equals(y)) {   
				return 0;
			}
			RectangleF r1;
			try {   
				r1 = ((x as IStroke).Features as StrokeGraphicsFeatures).GraphicsPath.GetBounds();
			}
			catch (Exception) {
				return -1;
			}
			RectangleF r2;
			try {   
				r2 = ((y as IStroke).Features as StrokeGraphicsFeatures).GraphicsPath.GetBounds();
			}
			catch (Exception) {
				return 1;
			}

			if (r1.Height > r2.Height) {
				return 1;
			}

			if (r1.Height < r2.Height) {
				return -1;
			}

			return 0;
		}
		#endregion
	}
}
