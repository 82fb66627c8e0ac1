/*
 * Maps a handwritten page held in a GraphicsPage onto a client drawing surface and back. It picks
 * a drawing rectangle (page, areas or strokes bounds) and builds a matrix that translates, rotates
 * and scales page coordinates into client coordinates. The inverse of that matrix turns client
 * points, regions and paths into page coordinates for selection, comment hit tests and new
 * strokes. The cached rectangles depend on the page, the background image and
 * DrawingContext.Bounds, so CalculateBounds must run again whenever m_graphicsPage is replaced, as
 * DeleteStrokes does. The highlight setters fill m_highlightedRectangles with bounding boxes of
 * stroke paths that match words or a stroke range.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.HandwrittenData;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IStroke = Calbelia.Pen.Ink.HandwrittenData.IStroke;
using IComment = Calbelia.Pen.Ink.HandwrittenData.IComment;
using IArea = Calbelia.Pen.Ink.HandwrittenData.IArea;
using IRecognitionSegment = Calbelia.Pen.Ink.HandwrittenData.IRecognitionSegment;
using Calbelia.UI.Drawing;

namespace Calbelia.Pen.PageEditor
{
	public partial class DrawingManager
	{
		protected GraphicsPage	m_graphicsPage = null;
		protected DrawingContext m_drawingContext = null;

		protected SmoothingMode	m_smoothingMode;
		protected PixelOffsetMode m_pixelOffsetMode;

		protected Image	m_backgroundImage = null;
        /// <summary>
        /// Set only by CalculateBounds, and only when the page has a pad file and a background
        /// image; it stays SizeF.Empty otherwise.
        /// </summary>
        protected SizeF m_backgroundImageEvmetixDotSize = SizeF.Empty;
		protected Brush	m_backgroundBrush = null;

		/// <summary>
		/// m_drawingRect is copied from one of the next three rectangles by UpdateDrawingRectangle,
		/// chosen by DrawingContext.Bounds.
		/// </summary>
		protected Rectangle	m_drawingRect = Rectangle.Empty;
		protected Rectangle	m_pageRect = Rectangle.Empty;
		protected Rectangle m_areasRect = Rectangle.Empty;
		protected Rectangle m_strokesRect = Rectangle.Empty;
		protected RectangleF m_physicalPageRect = Rectangle.Empty;

        protected Selection m_selection = null;

		protected static Log t = new Log(); 
        /// <summary>
        /// Layer that AddStroke puts new strokes on: one past the last layer's DownloadId, or 0
        /// when reading that id throws.
        /// </summary>
        protected int m_editionLayerId = 0;

        // highlighted areas
        protected bool m_highlightOnlyExactMatches = false;
        /// <summary>
        /// Holds the RectangleF bounds produced by the highlight setters; each of those setters
        /// clears it first.
        /// </summary>
        protected ArrayList m_highlightedRectangles = null;
        
        public enum HighlightStyleType
        {
            HighlightZone, 
            TriangleMark,
            EnlargeStrokeStyle,
            StireStringStyle
        }

        protected HighlightStyleType m_highlightStyle = HighlightStyleType.HighlightZone;

		public DrawingManager(IPage page)
            : this()
		{
			Require.IsNotNull(page, "page");

            BackgroundImage = BackgroundManager.GetBackGroundImage(page);

			m_backgroundBrush = Brushes.White;

			m_drawingContext = new DrawingContext();
            m_drawingContext.RotationAngle = page.Properties.Orientation;

            GraphicsPageSettings graphicsPageSettings;

            // Without a background image, only the drawing area type is included and the bounds
            // switch to AreasBounds. With an image, only visible areas are included and the
            // context keeps its default bounds.
            if (m_backgroundImage == null)
            {
                m_drawingContext.Bounds = DrawingContext.BoundsType.AreasBounds;
                graphicsPageSettings = new GraphicsPageSettings(DrawingArea.AreaTypes.Drawing);
            }
            else
            {
                graphicsPageSettings = new GraphicsPageSettings(DrawingArea.AreaTypes.OnlyVisibleAreas);
            }

            m_graphicsPage = new GraphicsPage(page, graphicsPageSettings);

			m_smoothingMode = SmoothingMode.AntiAlias;
			m_pixelOffsetMode = PixelOffsetMode.HighQuality;

            // highlighted areas
            m_highlightedRectangles = new ArrayList();

			// Must come after the page, context and background image are set, because it reads all
			// three and ends by refreshing m_drawingRect.
			CalculateBounds();
            m_selection = new Selection(this.GraphicsPage.Page, Selection.SelectionType.None);

            try
            {
                // If the page has no usable last layer, this throws and the catch falls back to
                // layer 0.
                m_editionLayerId = m_graphicsPage.Page.Layers.Last.DownloadId + 1;
            }
            catch
            {
                m_editionLayerId = 0;
            }

		}

        public DrawingManager(GraphicsPage graphicsPage, DrawingContext drawingContext, Image backgroundImage)
            : this()
		{
			Require.IsTrue(graphicsPage != null, "Failed to build a drawingManager with a null graphicsPage!");
			Require.IsTrue(drawingContext != null, "Failed to build a drawingManager with a null drawingContext!");

			m_graphicsPage = graphicsPage;
            // Goes through the property, so the manager keeps the result of drawingContext.Clone()
            // rather than the caller's instance.
            DrawingContext = drawingContext;

			m_smoothingMode = SmoothingMode.AntiAlias;
			m_pixelOffsetMode = PixelOffsetMode.HighQuality;
			BackgroundImage = backgroundImage;
			m_backgroundBrush = Brushes.White;

            // highlighted areas
            m_highlightedRectangles = new ArrayList();

			CalculateBounds();
            m_selection = new Selection( this.GraphicsPage.Page, Selection.SelectionType.None );

            try
            {
                m_editionLayerId = m_graphicsPage.Page.Layers.Last.DownloadId + 1;
            }
            catch
            {
                m_editionLayerId = 0;
            }

		}

        /// <summary>
        /// Chained by both public constructors, so the highlight list and style exist before their
        /// bodies run.
        /// </summary>
        protected DrawingManager()
        {
            // highlighted areas
            m_highlightedRectangles = new ArrayList();
            m_highlightStyle = HighlightStyleType.HighlightZone;
	    }

		public SmoothingMode SmoothingMode
		{
			get {return m_smoothingMode;}
			set	{m_smoothingMode = value;}
		}

		public PixelOffsetMode PixelOffsetMode
		{
			get {return m_pixelOffsetMode;}
			set	{m_pixelOffsetMode = value;}
		}
        
		public Selection Selection
		{
			get { return m_selection; }
			set 
			{
				Require.IsTrue(value != null, "Failed to set a null selection");
				// A selection built on the same page is just swapped in. Otherwise each selected
				// stroke and comment is written into the page at the index equal to its Id. For
				// example, stroke Id 3 on a page of 10 strokes replaces page stroke 3, while Id 12
				// is skipped.
				if (value.IsBuiltOnSamePage(m_selection))
				{
					m_selection = value;
					return;
				}

				m_selection = value;

				foreach (IStroke stroke in value.Strokes)
				{
					if (stroke.Id < this.GraphicsPage.Page.Strokes.Count)
					{
						this.GraphicsPage.Page.Strokes[stroke.Id] = stroke;
					}
				}

				foreach (IComment comment in value.Comments)
				{
					if (comment.Id < this.GraphicsPage.Page.Comments.Count)
					{
						this.GraphicsPage.Page.Comments[comment.Id] = comment;
					}
				}
			}
		}
        
		public GraphicsPage GraphicsPage
		{
			get {return m_graphicsPage;}
		}

		public DrawingContext DrawingContext
		{
			get {return m_drawingContext;}
			// The value must not be null, since Clone is called on it.
			set { m_drawingContext = value.Clone(); }
		}

		public float Scale
		{
			get {return this.DrawingContext.ScaleFactor;}
			set	{this.DrawingContext.ScaleFactor = value;}
		}

		public OrientationType RotationAngle
		{
			get {return this.DrawingContext.RotationAngle;}
			set	{this.DrawingContext.RotationAngle = value;}
		}
		
		public PointF Translation
		{
			get {return this.DrawingContext.Translation;}
			set {this.DrawingContext.Translation = value;}
		}
	
		public DrawingContext.BoundsType Bounds
		{
			get {return this.DrawingContext.Bounds;}
			set	
			{
				this.DrawingContext.Bounds = value;
				// Refreshes m_drawingRect at once so size and matrix queries see the new bounds
				// choice.
				UpdateDrawingRectangle();
			}
		}

		public Size CurrentDrawingSize
		{
			get
			{
				UpdateDrawingRectangle();
                
                
				// A quarter turn swaps the sides: an 800x600 drawing rectangle at Rotate90FlipNone
				// gives 600x800. Any other orientation value falls to the default case and is not
				// swapped.
				switch (this.DrawingContext.RotationAngle)
				{
					case OrientationType.RotateNoneFlipNone:
					case OrientationType.Rotate180FlipNone:
					default:
						return new Size(m_drawingRect.Width, m_drawingRect.Height);
                            
					case OrientationType.Rotate90FlipNone:
					case OrientationType.Rotate270FlipNone:
						return new Size(m_drawingRect.Height, m_drawingRect.Width);
				}
			}
		}

		public Rectangle DrawingRect
		{
			get
			{
				UpdateDrawingRectangle();
		        return m_drawingRect;
			}
		}

		public float CurrentRatio
		{
			get	
			{
                Size size = CurrentDrawingSize;
				// Float division: 600x800 gives 0.75, and a zero height gives infinity or NaN
				// rather than an exception.
				return (float) size.Width / size.Height;

			}
		}

		public Image BackgroundImage
		{
			get	{return m_backgroundImage;}
			set	{m_backgroundImage = value;}
		}

        public SizeF BackgroundImageEvmetixDotSize
        {
            get { return m_backgroundImageEvmetixDotSize; }
        }

		public Brush BackgroundBrush
		{
			get	{return m_backgroundBrush;}
			set	
			{
				Require.IsTrue(value != null, "Failed to set a null background brush!");
				m_backgroundBrush = value;
			}
		}

		public RectangleF PhysicalPageRect
		{
			get {return m_physicalPageRect;}
		}

		public void Select(Selection.SelectionType selectionType)
		{
			m_selection = new Selection(this.GraphicsPage.Page, selectionType);
		}

        public bool InvertSelection()
        {
            Selection invertSelection = new Selection(this.GraphicsPage.Page, Selection.SelectionType.All);
            return m_selection.Append(invertSelection, true);
        }

		public void SelectStrokesByIds(int[] strokeIds)
		{
			// The current selection is emptied even when every id turns out to be invalid.
			m_selection.Empty();
			for (int i=0; i<strokeIds.Length; i++)
			{
				if (strokeIds[i] >= 0 && strokeIds[i] < this.GraphicsPage.Page.Strokes.Count)
				{
					IStroke stroke = this.GraphicsPage.Page.Strokes[strokeIds[i]];
					m_selection.AddStroke(stroke);
				}
				else
				{
					// Out-of-range ids are skipped; the message reports the array position i, not
					// the rejected id.
					t.Warning("Failed to add stroke " + i + " to selection!");   
				}
			}
		}

		public bool SelectPoint(Point point, bool appendToSelection)
		{
			// The client point is pushed through the inverse matrix as the end point of a
			// two-point path, and PathPoints[1] then reads it back in page coordinates.
			Matrix transformationMatrix = GetTransformationMatrix();
			transformationMatrix.Invert();
			GraphicsPath pointPath = new GraphicsPath();
			pointPath.AddLine(new Point(0, 0), point);
			pointPath.Transform(transformationMatrix);

			Selection selection = new Selection(this.GraphicsPage.Page, pointPath.PathPoints[1]);

			if (appendToSelection)
			{
				// When appending, a click that hits nothing returns false and leaves the current
				// selection unchanged. Without appending, the new, possibly empty, selection
				// always replaces the old one.
				if (selection.IsEmpty)
				{
					return false;
				}

				return m_selection.Append(selection, true);
			}

			m_selection = selection;
			return true;
		}

		public bool SelectRegion(Region region, bool appendToSelection)
		{
			if (region == null)
            {
				return false;
            }
            
            Matrix transformationMatrix = GetTransformationMatrix();
            transformationMatrix.Invert();
            // Transforms the caller's Region in place, so after this call it is in page
            // coordinates.
            region.Transform(transformationMatrix);

			Selection selection = new Selection(this.GraphicsPage.Page, region);
			if (appendToSelection)
			{
				return m_selection.Append(selection,false);
			}
			m_selection = selection;
			return true;
		}

		public void SelectTimeSpan(int firstStrokeIndex, int lastStrokeIndex)
		{
			m_selection = new Selection(this.GraphicsPage.Page, firstStrokeIndex, lastStrokeIndex);
		}

		public void SelectComment(Point point)
		{
			IComment comment = GetComment(point);

			// A click that misses every comment clears the selection instead of keeping it.
			if (comment == null)
			{
				m_selection.Empty();
				return;
			}
	
			m_selection = new Selection(this.GraphicsPage.Page, comment);
		}
		
		public Region GetSelectedRegion()
		{
			// Clones first so the stored selection region stays in page coordinates while the copy
			// is moved to client coordinates.
			Region region = m_selection.Region.Clone();
			region.Transform(GetTransformationMatrix());
			return region;
		}
  
		public RectangleF GetSelectedRect()
		{
            return RectangleEx.Transform(m_selection.BoundingRect, GetTransformationMatrix());
		}

        public bool HighlightOnlyExactMatches
        {
            get { return m_highlightOnlyExactMatches; }
            set { m_highlightOnlyExactMatches = value; }
        }

        public string[] HighlightedWords
        {
            set
            {
                m_highlightedRectangles.Clear();
                // Assigning words always resets the style to HighlightZone, and a null or empty
                // array leaves no highlights.
                m_highlightStyle = HighlightStyleType.HighlightZone;
                if ((value == null) || (value.Length == 0))
                    return;

                foreach (string highlightedWord in value)
                {
                    ContainingTextCriterion containingTextCriterion = new ContainingTextCriterion(highlightedWord);
                    containingTextCriterion.MatchesExactly = this.HighlightOnlyExactMatches;
                    // Each matching run of stroke indexes becomes one rectangle. For example, a
                    // word found in two runs adds two rectangles, plus one per matching
                    // recognition-result area in the loop below.
                    MatchingStrokes[] matchingStrokesCollection = containingTextCriterion.GetMatchingStrokes(this.GraphicsPage.Page);
                    foreach (MatchingStrokes matchingStrokes in matchingStrokesCollection)
                    {
                        GraphicsPath graphicsPath = new GraphicsPath();
                        for (int i = matchingStrokes.FirstStrokeIndex; i <= matchingStrokes.LastStrokeIndex; i++)
                        {
                            try
                            {
                                // Indexes the drawing area's stroke list. An index that throws is
                                // silently skipped, so the rectangle covers only the strokes that
                                // could be read.
                                StrokeGraphicsFeatures strokeGraphicsFeatures = this.GraphicsPage.Page.Areas.Drawing.Strokes[i].Features as StrokeGraphicsFeatures;
                                if (strokeGraphicsFeatures != null)
                                    graphicsPath.AddPath(strokeGraphicsFeatures.GraphicsPath, false);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        m_highlightedRectangles.Add(graphicsPath.GetBounds());
                    }
                }
                
                // highlight recognition results
                foreach (IArea area in this.GraphicsPage.Page.Areas)
                {
                    foreach (string highlightedWord in value)
                    {
                        // Second pass: a recognition-result area counts when its custom result
                        // text contains the word, ignoring case. An area containing several of the
                        // words adds one rectangle per word.
                        if (area.EnumType == AreaType.RecognitionResult && 
                            area.CustomAttributes.Contains("calbelia_recognition_result") &&
                            area.CustomAttributes["calbelia_recognition_result"].ToLower().IndexOf(highlightedWord.ToLower()) != -1)
                        {
                            GraphicsPath graphicsPath = new GraphicsPath();
                            foreach (IStroke stroke in area.Strokes)
                            {
                                StrokeGraphicsFeatures strokeGraphicsFeatures = stroke.Features as StrokeGraphicsFeatures;
                                if (strokeGraphicsFeatures != null)
                                    graphicsPath.AddPath(strokeGraphicsFeatures.GraphicsPath, false);
                            }
                            m_highlightedRectangles.Add(graphicsPath.GetBounds());
                        }
                    }
                }
            }
        }

        public HighlightStyleType HighlightStyle
        {
            get { return m_highlightStyle; }
            // Changing the style leaves the current rectangles as they are.
            set { m_highlightStyle = value; }
        }

        public IRecognitionSegment HighlightedStrokes
        {
            set
            {
                // Unlike HighlightedWords, this keeps the current style and indexes the page's own
                // stroke list. The whole range is merged into a single rectangle.
                m_highlightedRectangles.Clear();
                if (value == null)
                    return;
                GraphicsPath graphicsPath = new GraphicsPath();
                for (int i = value.FirstStrokeIndex; i <= value.LastStrokeIndex; i++)
                {
                    try
                    {
                        StrokeGraphicsFeatures strokeGraphicsFeatures = this.GraphicsPage.Page.Strokes[i].Features as StrokeGraphicsFeatures;
                        if (strokeGraphicsFeatures != null)
                            graphicsPath.AddPath(strokeGraphicsFeatures.GraphicsPath, false);
                    }
                    catch (Exception)
                    {
                    }
                }
                m_highlightedRectangles.Add(graphicsPath.GetBounds());
            }
        }

        public void DeleteSelection()
        {
            // Comments go first because DeleteStrokes replaces m_selection with a fresh empty
            // selection, which would drop the list of selected comments.
            DeleteSelectedComments();
            // Delete all the strokes
            DeleteStrokes(Extractor.StrokesFilterType.SelectedStrokes);
            m_selection.Empty();
        }

        private void DeleteSelectedComments()
        {
            // Delete all the comments
            foreach (IComment comment in m_selection.Comments)
            {
                this.GraphicsPage.Page.Comments.Remove(comment);
            }
            // Renumbers the remaining comments 0..n-1 so each Id again equals its list position,
            // which the Selection setter and ModifyComment rely on. For example, removing Id 1
            // from ids 0,1,2 leaves ids 0,1.
            int idx = 0;
            foreach (IComment comment2 in this.GraphicsPage.Page.Comments)
            {
                comment2.Id = idx++;
            }
            m_selection.Comments.Clear();
        }

        public void DeleteStrokes(Extractor.StrokesFilterType strokesFilter)
		{
			// Deletion works by extracting the complement into a new GraphicsPage from the
			// selected layers. Deleting SelectedStrokes keeps NotSelectedStrokes, and AllStrokes
			// keeps NoStroke.
			Extractor extractor = new Extractor(this);
			switch(strokesFilter)
			{
				case Extractor.StrokesFilterType.NotSelectedStrokes:
					m_graphicsPage = extractor.ExtractGraphicsPage(Extractor.VisibleFilterType.SelectedLayers, Extractor.StrokesFilterType.SelectedStrokes);
					break;
				case Extractor.StrokesFilterType.SelectedStrokes:
					m_graphicsPage = extractor.ExtractGraphicsPage(Extractor.VisibleFilterType.SelectedLayers, Extractor.StrokesFilterType.NotSelectedStrokes);
					break;
				case Extractor.StrokesFilterType.StrokesFromLastSynchro:
					m_graphicsPage = extractor.ExtractGraphicsPage(Extractor.VisibleFilterType.SelectedLayers, Extractor.StrokesFilterType.StrokesNotFromLastSynchro);
					break;
				case Extractor.StrokesFilterType.StrokesNotFromLastSynchro:
					m_graphicsPage = extractor.ExtractGraphicsPage(Extractor.VisibleFilterType.SelectedLayers, Extractor.StrokesFilterType.StrokesFromLastSynchro);
					break;
				case Extractor.StrokesFilterType.AllStrokes:
					m_graphicsPage = extractor.ExtractGraphicsPage(Extractor.VisibleFilterType.SelectedLayers, Extractor.StrokesFilterType.NoStroke);
					break;
			}
			// The page object has been replaced, so the cached rectangles are recomputed and the
			// old selection, which refers to the previous page, is discarded. A filter value not
			// listed above still reaches this point with the page unchanged.
			CalculateBounds();
            m_selection = new Selection(this.GraphicsPage.Page, Selection.SelectionType.None);	
		}

		public IStroke AddStroke(GraphicsPath clientPath, System.Drawing.Pen pen)
		{
			IStroke stroke = null;

			// if the rectangle is empty then the clientPath has no real surface (it contains only one point)
			RectangleF rectangle = clientPath.GetBounds();
			if (rectangle.IsEmpty)
			{
				rectangle = new RectangleF(clientPath.PathPoints[0], new SizeF(1, 1));
			}
            // create the stroke
            IArea drawingArea = this.GraphicsPage.Page.Areas.Drawing;
            if (drawingArea != null)
            {
                // The inverse matrix turns client coordinates into page coordinates, and the
                // appended translation makes them relative to the drawing area. For example, with
                // the area at (100,50), page point (130,70) becomes (30,20). The caller's path is
                // modified in place.
                Matrix matrix = GetTransformationMatrix();
                matrix.Invert();
                matrix.Translate(-drawingArea.Bounds.X, -drawingArea.Bounds.Y, MatrixOrder.Append);

                clientPath.Transform(matrix);

                // Every point gets the same force value, 127.
                byte[] forces = new byte[clientPath.PathPoints.Length];
                for (int i=0; i<forces.Length; i++)
                {
                    forces[i] = 127;
                }

                // compute the number of seconds since the UTC reference time
                TimeSpan time = DateTime.UtcNow.Subtract(Evmetix.Constants.UtcReference);

                stroke = Factory.CreateStroke(clientPath.PathPoints, forces, (int) time.TotalSeconds, 0, 1, pen.Color.ToArgb(), pen.Width);
                
                IPageStrokeList _tmpStrokes = Factory.CreatePageStrokeList();
                _tmpStrokes.Add(stroke);
                // New strokes go onto m_editionLayerId, which is kept apart from the layers
                // already on the page.
                this.GraphicsPage.AddStrokes(_tmpStrokes,drawingArea,m_editionLayerId);
                return stroke;
            }

	        // Without a drawing area, nothing is added and the caller receives null.
	        return null;
        }

		public void RemoveComment(int commentId)
		{	
			// update the selection
			foreach (IComment comment in this.Selection.Comments)
			{
				// Breaking right after Remove avoids continuing a foreach over the list it just
				// changed. Only the first comment with that Id is removed from the selection.
				if (comment.Id == commentId)
				{
					this.Selection.Comments.Remove(comment);
					break;
				}
			}
			// Selection bounds are refreshed before the page removal, whether or not a comment was
			// found.
			this.Selection.UpdateBounds();

			// remove it from the page
			this.GraphicsPage.Page.RemoveComment(commentId);
		}


		public void ModifyComment(IComment comment)
		{
			// Ids outside the page's comment list are ignored, leaving both the page and the
			// selection untouched.
			if (comment.Id < 0 || comment.Id >= this.GraphicsPage.Page.Comments.Count)    
			{ 
				return;
			}
			this.GraphicsPage.Page.Comments[comment.Id] = comment;
			
			// update the this.selection
			for (int i=0; i<this.Selection.Comments.Count; i++)
			{
				IComment comparedComment = (IComment)this.Selection.Comments[i];
				if (comparedComment.Id == comment.Id)
				{
					// Keeps the selection's copy in step with the page, so both lists hold the
					// same comment object.
					this.Selection.Comments[i] = comment;
					return;
				}
			}
		}
		
		public override string ToString()
		{
			string str = "{CurrentDrawingSize=" + CurrentDrawingSize;
			str += ", CurrentRatio=" + CurrentRatio;
			str += "}";
			return str;
		}

		public Size Rescale(Size maxSize)
		{
			// try to rescale the image and graphics path to match the client window size
			try
			{
				// compute the smallest factor to scale the strokes in both direction
				float factor = (float)maxSize.Width / (float)this.CurrentDrawingSize.Width;
				// Fits the width first, then falls back to the height if the height overflows. For
				// example, an 800x600 drawing in 400x150: 0.5 gives a height of 300, which is
				// above 150, so the factor becomes 150/600 = 0.25 and the result is 200x150.
				if ((this.CurrentDrawingSize.Height * factor) > maxSize.Height)
				{
					factor = (float)maxSize.Height / (float)this.CurrentDrawingSize.Height;
				}

				// apply the 'zoom'
				this.Scale = factor;
			}
			catch
			{}
			
			Size displayedSize;
			// Float division by zero does not throw, so a 0x0 drawing rectangle leaves an infinite
			// factor. In that case the whole maxSize is returned and the scale is reset to 1.
			if (float.IsInfinity(this.Scale))
			{
				displayedSize = maxSize;
				this.Scale = 1;
			}
			else
			{
				SizeF displayedRealSize = new SizeF(CurrentDrawingSize.Width * this.Scale, CurrentDrawingSize.Height * this.Scale);
				// Rounds up so the returned size never cuts off a fractional pixel of the scaled
				// drawing.
				displayedSize = Size.Ceiling(displayedRealSize);
			}

			return displayedSize;
		}

		public void CalculateBounds()
		{
			// Both rectangles start from the ceiling of the graphics page's bounding rectangle.
			// The areas rectangle then grows with the included areas.
			m_strokesRect = Rectangle.Ceiling(this.GraphicsPage.BoundingRect);
            m_areasRect = Rectangle.Ceiling(this.GraphicsPage.BoundingRect);
            if (this.GraphicsPage.Page.PadFileProvided)
            {
                if (m_backgroundImage == null)
                {
                    m_pageRect = Rectangle.Union(this.m_strokesRect, this.GraphicsPage.Page.Bounds);
                }
                else
                {
                    // The background image is laid over the page the pad file gives.
                    m_backgroundImageEvmetixDotSize = this.GraphicsPage.Page.Bounds.Size;
                    // The page rectangle is anchored at the origin and sized by the pad file's
                    // page size, then grown to cover any strokes outside it.
                    m_pageRect = Rectangle.Union(this.m_strokesRect, new Rectangle(
                        0, 0,
                        (int)this.BackgroundImageEvmetixDotSize.Width,
                        (int)this.BackgroundImageEvmetixDotSize.Height));
                }
            }
            else
            {
                // Rectangle.Union does not ignore an empty rectangle, so this stretches the
                // rectangle to reach the origin. For example, strokes at (100,100,50,50) give
                // (0,0,150,150).
                m_pageRect = Rectangle.Union(m_strokesRect, new Rectangle(0,0,0,0));
            }

			foreach (IArea area in this.GraphicsPage.Page.Areas)
			{
				// Every area enlarges the page rectangle, but only area types included by the page
				// settings enlarge the areas rectangle.
				m_pageRect = Rectangle.Union(m_pageRect, area.Bounds);
                if (this.GraphicsPage.Settings.IsIncluded(area.EnumType))
				{
					// The areas rectangle is Empty only when the strokes bounds were. The first
					// included area then replaces it, so the union is not pulled toward the
					// origin.
					if (m_areasRect == Rectangle.Empty)
					{
						m_areasRect = area.Bounds;
					}
					else
					{
						m_areasRect = Rectangle.Union(m_areasRect, area.Bounds);
					}
				}
			}
			UpdateDrawingRectangle();
		}


		public void UpdateDrawingRectangle()
		{
			// A bounds value other than these three leaves m_drawingRect as it was.
			switch (this.DrawingContext.Bounds)
			{
				case DrawingContext.BoundsType.PageBounds:
					m_drawingRect = m_pageRect;
					break;

				case DrawingContext.BoundsType.AreasBounds:
					m_drawingRect = m_areasRect;
					break;

				case DrawingContext.BoundsType.StrokesBounds:
					m_drawingRect = m_strokesRect;
					break;
			}
		}

		public Matrix GetTransformationMatrix()
		{
			UpdateDrawingRectangle();

			/* transform the strokes (in a matrix)
			 * apply successively :
			 * 1°) a translation, to bring the strokes to the top left corner (translation internal to the rectangle)
			 * 2°) a translation manually set by the user
			 * 3°) a rotation around the center of the rectangle,
			 * 4°) a translation linked to the size of the rectangle
			 * 5°) a 'zoom' between the displayed sized and the original sized
			 */ 

			
			// translation (to bring the strokes to the top left corner of rectangle)
			PointF rectangleTranslation = new PointF(-m_drawingRect.X, -m_drawingRect.Y);
			Matrix transformationMatrix = new Matrix();
			// Each step uses MatrixOrder.Append, so it applies after the previous ones. The user
			// translation is therefore in page units and is scaled along with everything else.
			transformationMatrix.Translate(rectangleTranslation.X + this.DrawingContext.Translation.X, rectangleTranslation.Y + this.DrawingContext.Translation.Y, MatrixOrder.Append);

			// rotation and translation (on the rectangle level)
			float xRotationTranslation = 0;
			float yRotationTranslation = 0;
			if (this.DrawingContext.RotationAngle == OrientationType.Rotate90FlipNone || this.DrawingContext.RotationAngle == OrientationType.Rotate270FlipNone)
			{
				// Integer division on the sides. For an 800x600 rectangle at 90 degrees, the shift
				// is (-100,100) and the center is (400,300). The corner (0,0) rotates to
				// (700,-100) and is then shifted to (600,0), the top-right corner of a 600x800
				// result.
				xRotationTranslation = (m_drawingRect.Height - m_drawingRect.Width)/2;
				yRotationTranslation = (m_drawingRect.Width - m_drawingRect.Height)/2;			
			}
			PointF center = new PointF(m_drawingRect.Width/2, m_drawingRect.Height/2);
			// The orientation's integer value is passed to RotateAt as the angle in degrees.
			transformationMatrix.RotateAt((int) this.DrawingContext.RotationAngle, center, MatrixOrder.Append);
			transformationMatrix.Translate(xRotationTranslation, yRotationTranslation, MatrixOrder.Append);

			// -- zoom --
			transformationMatrix.Scale(this.DrawingContext.ScaleFactor, this.DrawingContext.ScaleFactor, MatrixOrder.Append);
			
			return transformationMatrix;
		}

		public IArea GetContainingArea(Rectangle rectangle)
		{
			foreach (IArea area in this.GraphicsPage.Page.Areas)
			{
				Region checkingRegion = new Region(area.Bounds);
				checkingRegion.Transform(GetTransformationMatrix());
				// Complement leaves the part of the rectangle lying outside the area's
				// client-space bounds. No scans means the rectangle is fully inside. The first
				// such area in page order wins.
				checkingRegion.Complement(rectangle);
				if (checkingRegion.GetRegionScans(new Matrix()).Length == 0)
				{
					return area;
				}
			}
			return null;
		}

		public IComment GetComment(Point point)
		{	
			// Transformation matrix between client coordinates and physical coordinates
			Matrix transformationMatrix = GetTransformationMatrix();
			transformationMatrix.Invert();
			GraphicsPath pointPath = new GraphicsPath();
			pointPath.AddLine(new Point(0, 0), point);
			pointPath.Transform(transformationMatrix);

			// Check the containing rectangle
			foreach (IComment comment in this.GraphicsPage.Page.Comments)
			{				
				Matrix commentTransformationMatrix = new Matrix();
				// Each comment's bounds are rotated by its Orientation about its top-left corner,
				// so the hit test follows the rotated box. The first comment in list order that
				// contains the page-space point is returned.
				commentTransformationMatrix.RotateAt(comment.Orientation,comment.Bounds.Location);
				Region commentRegion = new Region(comment.Bounds);
				commentRegion.Transform(commentTransformationMatrix);
				RegionEx commentRegionEx = new RegionEx(commentRegion);
				
				if (commentRegionEx.Contains(pointPath.PathPoints[1]))
				{
					return comment;
				}
			}
			return null;
		}
	}
}
