/*
 * Wraps an ink page with a settings object and gives each stroke in an included area a drawing
 * path and pen, stored as the stroke's features. It also builds one bounding rectangle that covers
 * those strokes and the rotated comments. Setting Settings runs Update, which rebuilds the
 * rectangle and the drawn-stroke count through CreateGraphicsFeatures. The constructor and both
 * add methods reach that same path, so the rectangle follows every change made through this class.
 * Strokes that already carry features keep them, and strokes of excluded areas lose theirs.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.UI.Drawing;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// This class define a page with its graphics features
	/// </summary>
	public class GraphicsPage
	{
		static protected Log t = new Log();

		protected IPage m_page;
		protected GraphicsPageSettings m_settings;
		/// <summary>
		/// Number of strokes that received or kept features in the latest CreateGraphicsFeatures
		/// run; strokes of excluded areas are not counted.
		/// </summary>
		protected int m_nbGraphicsStrokes = 0;
		protected RectangleF m_boundingRect = new RectangleF ();

		#region Constructor

		public GraphicsPage (IPage page, GraphicsPageSettings settings)
		{
			Require.IsTrue ((page != null), "Failed to build a GraphicsPage with a null page!");
			Require.IsTrue ((settings != null), "Failed to build a GraphicsPage with a null settings!");

			this.m_page = page;
			// The page must be assigned first, because this setter runs Update, which walks
			// m_page's comments, areas and strokes.
			this.Settings = settings;
		}

		#endregion Constructor

		#region ToString

		public override string ToString ()
		{
			string s = "{BoundingRect=" + this.BoundingRect;
			s += ", Settings=" + this.Settings;
			s += "}";
			return s;
		}
		#endregion ToString

		/// <summary>
		/// force all stroke features in the graphics page to be recalculated
		/// </summary>
		public void Update ()
		{
			this.m_boundingRect = this.CreateGraphicsFeatures ();
		}

		/// <summary>
		/// add strokes and regenerate features
		/// </summary>
		/// <param name="strokes">strokes to add</param>
		/// <param name="destinationArea">area destination</param>
		public void AddStrokes (IStrokeList strokes, IArea destinationArea, int downloadId)
		{
			// Update then builds paths for strokes whose features are still null and widens the
			// bounding rectangle to include them.
			this.Page.InsertStrokes (strokes, destinationArea, downloadId);
			this.Update ();
		}

		/// <summary>
		/// add comments and regenerate features
		/// </summary>
		/// <param name="commentList">comments to add to the page</param>
		public void AddComments (ICommentList commentList)
		{
			this.Page.AddComments (commentList);
			this.Update ();
		}
		#region Properties

		public IPage Page
		{
			get
			{
				return this.m_page;
			}
		}


		public GraphicsPageSettings Settings 
		{ 
			get
			{
				return this.m_settings;
			}
			set
			{
				this.m_settings = value;
				this.Update ();
			}
		}


		public RectangleF BoundingRect
		{
			get 
			{ 
				return this.m_boundingRect;
			}
		}


		public int NbGraphicsStrokes
		{
			get 
			{ 
				return this.m_nbGraphicsStrokes;
			}
		}
		#endregion Properties

		/// <summary>
		/// Leaves the page and settings null and runs no Update, so the features and the bounding
		/// rectangle stay empty until a derived class fills them.
		/// </summary>
		protected GraphicsPage ()
		{
		}

		#region CreateGraphicsFeatures method
		/// <summary>
		/// Initialize the graphics data of the current page.
		/// </summary>
		/// <remarks>
		/// If any area has been removed of the settings, its strokes wont have any graphics data
		/// </remarks>
		protected RectangleF CreateGraphicsFeatures ()
		{
			RectangleF boundingRect = RectangleF.Empty;
			this.m_nbGraphicsStrokes = 0;
			Matrix identity = new Matrix ();
			PencilBox pencil = new PencilBox ();
			// manage comments
			foreach (IComment comment in this.m_page.Comments)
			{
				Matrix matrix = new Matrix ();
				// Rotates the comment's bounds by its orientation about their top-left corner, so
				// the rectangle covers the rotated box.
				matrix.RotateAt (comment.Orientation, comment.Bounds.Location);
				RectangleF commentBounds = RectangleEx.Transform (comment.Bounds, matrix);
				// The first rectangle is taken as it is, because a union with the empty rectangle
				// would stretch the bounds to the origin: Union of (0,0,0,0) and (10,10,5,5) gives
				// (0,0,15,15).
				if (boundingRect.IsEmpty)
				{
					boundingRect = commentBounds;
				}
				else
				{
					boundingRect = RectangleF.Union (boundingRect,
												 commentBounds);
				}
			}
			// manage areas's stroke graphics features
			foreach (IArea area in this.m_page.Areas)
			{
				bool isFilteredOut = false;
				Matrix matrixArea = new Matrix ();
				// The test is bitwise, so every bit of the area type must be set in the filter.
				// Excluded areas get no translation, and their strokes are cleared below.
				if (this.Settings.IsIncluded (area.EnumType))
				{
					matrixArea.Translate (area.Bounds.X,
									  area.Bounds.Y,
									  MatrixOrder.Append);
				}
				else
				{
					isFilteredOut = true;
				}
				foreach (ILayer layer in area.Layers)
				{
					for (int id = layer.FirstStrokeIndex ; id < layer.StrokesCount + layer.FirstStrokeIndex ; id++)
					{
						IStroke stroke = this.m_page.Strokes[id];
						if (isFilteredOut)
						{
							stroke.Features = null;
							continue;
						}
						// Features that are already set are reused unchanged, so a path is built
						// only once; later Updates only recount the stroke and add its bounds
						// again.
						StrokeGraphicsFeatures features = (StrokeGraphicsFeatures)stroke.Features;
						if (features == null)
						{
							pencil.NormalPenColor = stroke.Color;
							pencil.NormalPenWidth = (float)(stroke.Width) * 1.0f;
							features = new StrokeGraphicsFeatures (stroke, pencil.Clone ());
							// Moves the path by the area's top-left offset into page coordinates.
							features.GraphicsPath.Transform (matrixArea);
							// A one-point path has no extent to draw. Adding a second point 0.1
							// away, for example (10,20) to (10.1,20.1), gives a dot the pen can
							// show.
							if (features.GraphicsPath.PathPoints.Length == 1)
							{
								features.GraphicsPath.AddLines (new PointF [] {new PointF (features.GraphicsPath.PathPoints[0].X + 0.1f,
																									   features.GraphicsPath.PathPoints[0].Y + 0.1f )} );
							}
						}
						// Bounds taken with the pen are widened by the stroke width, so thick
						// strokes fit inside the rectangle.
						RectangleF currentBoundingRect = features.GraphicsPath.GetBounds (identity,
																					 features.PencilBox.NormalPen);
						if (boundingRect.IsEmpty)
						{
							boundingRect = currentBoundingRect;
						}
						else
						{
							boundingRect = RectangleF.Union (boundingRect,
															   currentBoundingRect);
						}
						stroke.Features = features;
						this.m_nbGraphicsStrokes ++;
					}
				}
			}
			return boundingRect;
		}
		#endregion    
	}
}
