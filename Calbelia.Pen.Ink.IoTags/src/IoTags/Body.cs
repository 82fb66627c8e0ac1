/*
 * Gathers the strokes that form a tag's body and turns them into text, using the page and marker
 * data held by a TagInfo. Populate builds a region from the tag's marker, which is an end tag, a
 * vertical stroke or a surrounding stroke. It selects the page strokes inside that region, drops
 * the excluded ones and stores the rest. Recognize then runs handwriting recognition on those
 * stored strokes, so Populate must run first for Recognize to see any strokes. The static
 * constructor lets the adapter manager convert between this Body and the Sdk Body.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbelia.Diagnostics.Log;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.Ink.IoTags
{
	[Serializable]
	public class Body : AdaptableObject, IBody
	{
        /// <summary>
        /// Shared by all instances for entry, warning and error tracing.
        /// </summary>
        private static Log log = new Log();
		/// <summary>
		/// Supplies the page, the marker type and the marker geometry; set once in the constructor
		/// and required to be non-null.
		/// </summary>
		private TagInfo m_tagInfo;
        /// <summary>
        /// Replaced by each Populate call that finds a marker; a call with no marker leaves the
        /// previous array in place.
        /// </summary>
        private IStroke[] m_strokes;
        /// <summary>
        /// Reset to empty at the start of every Recognize, and stays empty if recognition fails or
        /// returns no candidates.
        /// </summary>
        private string m_text;

		/// <summary>
		/// Runs once before Body is first used and registers one factory for both the local Body
		/// and the Sdk Body, so either can be adapted to IBody or the Sdk IBody.
		/// </summary>
		static Body()
		{
			IAdapterManager manager = ExtensionInterface.Platform.AdapterManager;
			IAdapterFactory factory = new BodyAdapterFactory();

			manager.RegisterAdapters(factory, typeof(Body));
			manager.RegisterAdapters(factory, typeof(Calbelia.Pen.Ink.Sdk.Body));
		}

		public Body(TagInfo tagInfo)
		{
            Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(tagInfo, "tagInfo");

            log.MethodEntry();
			m_tagInfo = tagInfo;
            // Empty rather than null, so Strokes can be enumerated before Populate.
            m_strokes = new IStroke[0];
            m_text = string.Empty;
		}

        #region Populate Methods //////////////////////////////////////////////
		/// <summary>
		/// Retrieve inside strokes excluding the specified excluded strokes.
		/// </summary>
		/// <param name="excludedStrokes"></param>
        public void Populate(IStroke[] excludedStrokes)
		{
            log.MethodEntry();

            Region region = null;
			RectangleF regionRectangle;
            GraphicsPath graphicsPath;

            // Each marker type yields a different Region; None or an unknown type logs a warning
            // and returns without changing m_strokes.
            switch (m_tagInfo.BodyMarker)
            {
                case TagInfo.MarkerType.EndTag :
                    Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(m_tagInfo.EndTag, "m_tagInfo.EndTag");
                    
                    // Vertically the zone runs from the opening tag to the end tag: tag bounds
                    // (50,100,40,20) and end tag (60,300,30,20) give X 50, Y 100, Width 40, Height
                    // 220.
                    regionRectangle = RectangleF.Union(m_tagInfo.GestureBounds, m_tagInfo.EndTag.GestureBounds);

                    // Only the horizontal extent changes here; the vertical extent stays that of
                    // the union.
                    switch (Configuration.BodyZone)
                    {
                        case Configuration.BodyZoneType.RightSideOfMarker :
                            // X keeps the union's left edge, so the zone runs rightward from there
                            // by one page width.
                            regionRectangle.Width = Page.Size.Width;
                            break;

                        case Configuration.BodyZoneType.LeftSideOfMarker :
                            regionRectangle.X = 0;
                            // Uses the right edge of the opening tag alone, not of the union, so
                            // the zone runs from the page's left edge to that edge.
                            regionRectangle.Width = m_tagInfo.GestureBounds.Right;
                            break;
                        
                        case Configuration.BodyZoneType.BothSideOfMarker :
                        default :
                            regionRectangle.X = 0;
                            regionRectangle.Width = Page.Size.Width;
                            break;
                    }

                    region = new Region(regionRectangle);
                    break;

                case TagInfo.MarkerType.VerticalStroke :
                    Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(m_tagInfo.MarkerStroke, "m_tagInfo.MarkerStroke");
                    Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(m_tagInfo.MarkerStroke.Features, "m_tagInfo.MarkerStroke.Features");

                    // The vertical extent of the zone is that of the marker stroke's bounding box.
                    regionRectangle = ((StrokeGraphicsFeatures)m_tagInfo.MarkerStroke.Features).GraphicsPath.GetBounds();

					switch (Configuration.BodyZone)
					{
						case Configuration.BodyZoneType.RightSideOfMarker :
							regionRectangle.Width = Page.Size.Width;
							break;

						case Configuration.BodyZoneType.LeftSideOfMarker :
							// Width takes Right before X is zeroed; in the other order Right would
							// be computed from X 0. Bounds at X 200 with Width 10 give Width 210,
							// then X 0, spanning 0 to 210.
							regionRectangle.Width = regionRectangle.Right;
							regionRectangle.X = 0;
							break;
                        
						case Configuration.BodyZoneType.BothSideOfMarker :
						default :
							regionRectangle.X = 0;
							regionRectangle.Width = Page.Size.Width;
							break;
					}

                    region = new Region(regionRectangle);
                    break;

                case TagInfo.MarkerType.SurroundingStroke :
                    Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(m_tagInfo.MarkerStroke, "m_tagInfo.MarkerStroke");
                    Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(m_tagInfo.MarkerStroke.Features, "m_tagInfo.MarkerStroke.Features");

                    // The marker's outline is closed and used as the region, so the zone is the
                    // area the stroke encloses rather than a rectangle.
                    graphicsPath = ((StrokeGraphicsFeatures)m_tagInfo.MarkerStroke.Features).GraphicsPath;
                    graphicsPath.CloseFigure();
                    region = new Region(graphicsPath);
                    break;

                case TagInfo.MarkerType.None :
                default :
                    log.Warning("No Marker found!!!!");
                    return;
            }

            // Selects the page strokes that fall in the region built above.
            Selection selection = new Selection(Page, region);

            // excludedStrokes must not be null; a null array throws here.
            foreach (IStroke stroke in excludedStrokes)
            {
                selection.RemoveStroke(stroke);
            }

            m_strokes = (IStroke[])selection.Strokes.ToArray(typeof(IStroke));
        }

		/// <summary>
		/// Recognize the strokes of the body of tags (the strokes excluded the tag and the markers strokes).
		/// </summary>
        public void Recognize()
        {
            log.MethodEntry();

            m_text = string.Empty;

            try
            {
                if (!Controller.IsRunning)
                {
                    Controller.StartEngine();
                }

                // All body strokes are recognized together as one segment with no content type
                // hint.
                IRecognitionSegment segment = Controller.Process(Strokes, Page, ContentType.None);

                // Only the top-ranked candidate is kept.
                if (segment.Candidates.Count != 0)
                {
                    m_text = segment.Candidates[0].Text;
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed, leaving Text empty.
                log.Error(e);
            }

            log.MethodEnd(m_text);
        }

#endregion Populate Methods /////////////////////////////////////////////////
        public IStroke[] Strokes
        {
            get { return m_strokes; }
        }

        public IPage Page
        {
            get { return m_tagInfo.Page; }
        }

        public string Text
        {
            get
            {
                return m_text;
            }
        }
    }
}
