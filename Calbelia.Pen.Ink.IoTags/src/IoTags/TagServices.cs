/*
 * Finds handwritten tags on a page and drives their processing. FindTags sorts the page's drawing
 * strokes and treats a stroke as a candidate tag when its bounds contain those of its neighbour
 * before or after it, as the tag style allows. The enclosed strokes are then recognized and must
 * match a configured tag id. Tags flagged as end tags attach to the last opening tag found instead
 * of being added. PopulateTags chooses body markers, then headers, then bodies, each step given
 * the strokes of every tag, and Process hands each tag the export preferences.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.PageEditor;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.Ink.IoTags
{
	public class TagServices
	{
		private static Log log = new Log();

        /// <summary>
		/// Inspect all IStrokes of a IPage and create TagInfo instances for the identified tags.
		/// A IStroke is identified as a Tag if it surrounds other strokes.
		/// </summary>
		/// <param name="graphicsPage"></param>
		/// <param name="tagConfiguration"></param>
		/// <returns>TagInfo array of all found tags in the IPage.</returns>
        public static TagInfo[] FindTags(GraphicsPage graphicsPage, TagConfiguration tagConfiguration)
		{
			log.MethodEntry();
            IPage page = graphicsPage.Page;
			ArrayList foundTags = new ArrayList();
            // Only strokes in the page's drawing area are searched.
            IStroke[] strokes = page.Areas.Drawing.Strokes.ToArray();

			// Sort the IStrokes
			Array.Sort(strokes);

			// Check every IStroke if it is a tag
            for (int i = 0; i < strokes.Length; i++)
            {
                try
                {
                    IStroke stroke = strokes[i];
                    RectangleF strokeBounds = ((StrokeGraphicsFeatures)stroke.Features).GraphicsPath.GetBounds();
                    // The first stroke has no previous and the last has no next, so those tests
                    // are skipped for them.
                    GraphicsPath previousGraphicsPath = (i == 0 ? null : ((StrokeGraphicsFeatures)strokes[i - 1].Features).GraphicsPath);
                    GraphicsPath nextGraphicsPath = (i == strokes.Length - 1 ? null : ((StrokeGraphicsFeatures)strokes[i + 1].Features).GraphicsPath);

                    // CircleIsBefore disables the previous-stroke test and CircleIsAfter disables
                    // the next-stroke test; any other style tries both. With CircleIsAfter, stroke
                    // i qualifies only if its bounds contain those of stroke i-1.
                    if ( 
                        (Configuration.TagStyle != Configuration.TagStyleType.CircleIsBefore && previousGraphicsPath != null && strokeBounds.Contains(previousGraphicsPath.GetBounds()))
                        || (Configuration.TagStyle != Configuration.TagStyleType.CircleIsAfter && nextGraphicsPath != null && strokeBounds.Contains(nextGraphicsPath.GetBounds()))
                        )
                    {
                        // A null selection makes ConvertToTag log an error and return null, so
                        // that stroke is skipped.
                        Selection innerSelection = SelectInside(stroke, page);
                        TagInfo tagInfo = ConvertToTag(innerSelection, stroke, tagConfiguration);

                        if (tagInfo != null)
                        {
                            // An end tag found before any opening tag is added as an ordinary tag.
                            // Otherwise it is attached to the most recently added tag, replacing
                            // any end tag set there earlier.
                            if (tagInfo.Configuration.IsEndTag && foundTags.Count != 0)
                            {
                                TagInfo lastTagInfo = (TagInfo)foundTags[foundTags.Count - 1];
                                lastTagInfo.EndTag = tagInfo;
                            }
                            else
                            {
                                foundTags.Add(tagInfo);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failing stroke is logged and the scan goes on with the next one.
                    log.Error(e);
                }
            }

			log.MethodEnd(string.Format("{0} tags found", foundTags.Count));

			return (TagInfo[]) foundTags.ToArray(typeof(TagInfo));
		}

		/// <summary>
		/// Gather all information on tridents of tags (body Markers).
		/// </summary>
		/// <param name="tags"></param>
		/// <param name="grPage"></param>
		public static void PopulateTags(TagInfo[] tags, GraphicsPage grPage)
		{
			log.MethodEntry();
			ChooseBodyMarkers(tags, grPage);
			PopulateHeaders(tags);
			PopulateBodies(tags);
		}

		/// <summary>
		/// Select all tridents (MarkerStroke or EndTag) already found in the IPage.
		/// </summary>
		/// <param name="tags"></param>
		/// <param name="graphicsPage"></param>
		public static MarkerSet ChooseBodyMarkers(TagInfo[] tags, GraphicsPage graphicsPage)
		{
			log.MethodEntry();

			// Sorts the caller's array in place, so callers see the reordered tags, and the header
			// and body steps in PopulateTags follow this order too.
			Array.Sort(tags, new TagOrdinateComparer());

			// Retrieve all the strokes of all tags 
			IStroke[] allStrokes = GetAllStrokes(tags);
            // One MarkerSet, built from the page and the strokes of all tags, is shared by every
            // tag.
            MarkerSet markers = new MarkerSet(graphicsPage, allStrokes);

			// Tags are visited from last to first in the sorted order, all against the same
			// MarkerSet.
			for (int i = tags.Length - 1 ; i >= 0 ; i--)
			{
				tags[i].ChooseBodyMarker(markers);
			}

			return markers;
		}

        #region Header Populate Methods ///////////////////////////////////////
		/// <summary>
        /// Recognize the strokes of the header of the tags (the tag strokes excluding the markers)
		/// </summary>
		/// <param name="tags"></param>
		public static void PopulateHeaders(TagInfo[] tags)
		{
			log.MethodEntry();

            // Every tag receives the same combined list of strokes from all tags.
            IStroke[] allStrokes = GetAllStrokes(tags);

            foreach (TagInfo tag in tags)
            {
                tag.PopulateHeader(allStrokes);
            }
		}

        #endregion Header Populate Methods ///////////////////////////////////////

        #region Body Populate Methods /////////////////////////////////////////
		public static void PopulateBodies(TagInfo[] tags)
		{
			log.MethodEntry();

            IStroke[] allStrokes = GetAllStrokes(tags);

			foreach (TagInfo tag in tags)
			{
				tag.PopulateBody(allStrokes);
			}
		}

        #endregion Body Methods /////////////////////////////////////////////
        
		/// <summary>
		/// Parse body of all tags and export relevant information using their exporter.
		/// </summary>
		/// <param name="tags"></param>
		/// <param name="exportPreferences"></param>
		public static void Process(TagInfo[] tags, ExportPreferences exportPreferences)
		{
			Process(tags, exportPreferences, false);
		}

        public static void Process(TagInfo[] tags, ExportPreferences exportPreferences, bool processOnlyRecentlyModified)
        {
            log.MethodEntry(processOnlyRecentlyModified);

            foreach (TagInfo tag in tags)
            {
                // In this mode a tag is processed only if at least one of its strokes comes from
                // the last synchronization; the break keeps it to one call per tag.
                if (processOnlyRecentlyModified)
                {
                    foreach(IStroke stroke in tag.AllStrokes)
                    {
                        if (tag.Page.IsFromLastSynchro(stroke))
                        {
                            tag.Process(exportPreferences);
                            break;
                        }
                    }
                }
                else
                {
                    tag.Process(exportPreferences);
                }
            }
        }

        /// <summary>
        /// Finds tags and chooses their markers without populating headers or bodies or exporting,
        /// then gathers each tag's FundationStrokes; any failure yields an empty array.
        /// </summary>
        public static IStroke[] GetFundationStrokes(IPage page, TagConfiguration tagConfiguration)
        {
            log.MethodEntry();

            try
            {
                GraphicsPage graphicsPage = new GraphicsPage(page, new GraphicsPageSettings());
                TagInfo[] foundTags = TagServices.FindTags(graphicsPage, tagConfiguration);

                TagServices.ChooseBodyMarkers(foundTags, graphicsPage);

                ArrayList strokes = new ArrayList();
                foreach (TagInfo tag in foundTags)
				{
                    strokes.AddRange(tag.FundationStrokes);
				}

                return strokes.ToArray(typeof(IStroke)) as IStroke[];
			}
			catch (Exception e)
			{
				log.Error(e);
			}

            return new IStroke[0];
        }

        /// <summary>
        /// Select strokes surrounded by the specified surroundingStroke.
        /// </summary>
        /// <param name="surroundingStroke"></param>
        /// <returns></returns>
        static private Selection SelectInside(IStroke surroundingStroke, IPage page)
        {
            try
            {
                // The region is the area enclosed by the stroke's own outline.
                Region region = new Region(((StrokeGraphicsFeatures)surroundingStroke.Features).GraphicsPath);
                Selection innerSelection = new Selection(page, region);

                // Drops the surrounding stroke itself so only the enclosed strokes remain.
                if (innerSelection.Contains(surroundingStroke))
                    innerSelection.RemoveStroke(surroundingStroke);
                
                return innerSelection;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Convert the selection to a tag : recognize the content of its primitive (text).
        /// </summary>
        /// <param name="innerSelection"></param>
        /// <param name="surroundingStroke"></param>
        /// <param name="tagConfiguration"></param>
        /// <returns></returns>
        static private TagInfo ConvertToTag(Selection innerSelection, IStroke surroundingStroke, TagConfiguration tagConfiguration)
        {
            try
            {
                // A stroke that encloses nothing cannot be a tag.
                if (innerSelection.Strokes.Count == 0)
                    return null;

                if (!Controller.IsRunning)
	            {
		            Controller.StartEngine();
	            }

				ArrayList innerStrokes = innerSelection.Strokes;
				bool surroundedStrokeProcessed = false;

                // With CircleIsAfter, the circle is recognized together with its contents, in
                // sorted order, through the tag-specific call limited to the configured ids.
                if (Configuration.TagStyle == Configuration.TagStyleType.CircleIsAfter)
				{
					innerStrokes.Add(surroundingStroke);
					innerStrokes.Sort();
					surroundedStrokeProcessed = true;
				}

				IStroke[] tagStrokes = (IStroke[]) innerStrokes.ToArray(typeof(IStroke));

                IRecognitionSegment segment;

                if (surroundedStrokeProcessed)
                {
                    segment = Controller.ProcessTag(tagStrokes, innerSelection.Page, new Calbelia.Collections.StringSet(tagConfiguration.TagIds));
                }
                else
                {
                    segment = Controller.Process(tagStrokes, innerSelection.Page, ContentType.None);
                }

                if (segment.Candidates.Count == 0)
                    return null;

                string tagText = segment.Candidates[0].Text;

                if (surroundedStrokeProcessed)
                {
                    if (!tagText.StartsWith("«") || !tagText.EndsWith("»"))
                        return null;

                    tagText = tagText.Remove(0, "«".Length);
                    tagText = tagText.Remove(tagText.Length - "»".Length, "»".Length);
                }

                // Recognized text that is not a configured tag rejects the candidate.
                if (!tagConfiguration.HasTag(tagText))
                {
                    return null;
                }

                IPageStrokeList strokes = Factory.CreatePageStrokeList();
				
				strokes.AddRange(tagStrokes);

                // The surrounding stroke is added only when tagStrokes does not already hold it,
                // so it appears once.
                if (Array.IndexOf(tagStrokes, surroundingStroke) == -1)
                    strokes.Add(surroundingStroke);

                TagConfigurationItem tagConfigurationItem = tagConfiguration[tagText];

                return new TagInfo(strokes, tagConfigurationItem, innerSelection.Page);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return null;
        }

		/// <summary>
		/// Concatenates each tag's AllStrokes in array order; a stroke that belongs to two tags
		/// appears twice.
		/// </summary>
		private static IStroke[] GetAllStrokes(TagInfo[] tags)
		{
			ArrayList allStrokes = new ArrayList();

			foreach (TagInfo tag in tags)
			{
				allStrokes.AddRange(tag.AllStrokes);
			}

			return (IStroke[]) allStrokes.ToArray(typeof(IStroke));
		}
	}
}
