using System;
using System.Collections;
using System.Drawing;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.PageEditor;
using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;

namespace Calbelia.Pen.Ink.IoTags
{
    /// <summary>
    /// Tag information.
    /// </summary>
    [Serializable]
    public class TagInfo : AdaptableObject, ITagInfo
    {
        #region Debug
        private static Log log = new Log();
        #endregion Debug        

        #region Initialization
        /// <summary>
        /// Registers one factory for both the IoTags and Sdk tag types, so either can be adapted to
        /// the other; runs once before first use.
        /// </summary>
        static TagInfo()
        {
            // Adapter in the SDK
            IAdapterManager adapterManager = Calbelia.ExtensionInterface.Platform.AdapterManager;
            IAdapterFactory factory = new TagInfoAdapterFactory();
            adapterManager.RegisterAdapters(factory, typeof(Calbelia.Pen.Ink.IoTags.TagInfo));
            adapterManager.RegisterAdapters(factory, typeof(Calbelia.Pen.Ink.Sdk.TagInfo));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gestureStrokes">The strokes of the gesture.</param>
        /// <param name="configuration">the associated configuration</param>
        /// <param name="page">The page reference.</param>
        public TagInfo(IStrokeList gestureStrokes, TagConfigurationItem configuration, IPage page)
        {
            Require.IsNotNull(gestureStrokes, "gestureStrokes");
            Require.IsNotNull(configuration, "configuration");
            Require.IsNotNull(page, "page");

            Log log = TagInfo.log;
            log.MethodEntry(new object[] { configuration });

            m_page = page;
            m_configuration = configuration;
            m_id = new TagInfoId(configuration.Id, configuration.ActionId);

            m_gestureStrokes = gestureStrokes;
            // Bounds are taken once here; later changes to the gesture stroke list are not
            // reflected in GestureBounds.
            m_gestureBounds = GetBounds(m_gestureStrokes);

            // Body is built before Header; both keep a reference back to this tag.
            m_body = new Body(this);
            m_header = new Header(this, m_configuration.Header);

            m_markerType = MarkerType.None;
        }

        #endregion Initialization

        #region Public methods
        /// <summary>
        /// Choose a body marker for the current tag information.
        /// </summary>
        /// <param name="markerSet">Marker list object of the current page.</param>
        public void ChooseBodyMarker(MarkerSet markerSet)
        {
            log.MethodEntryId(m_id);

            // An end tag already assigned as marker takes precedence; vertical and surrounding
            // markers are only searched otherwise.
            if (BodyMarker != MarkerType.EndTag)
            {
                // Short-circuit: the surrounding marker is tried when vertical markers are
                // disabled or none was found.
                if (!IoTags.Configuration.VerticalMarkerAllowed || !ChooseVerticalMarker(markerSet))
                {
                    if (IoTags.Configuration.SurroundingMarkerAllowed)
                    {
                        ChooseSurroundingMarker(markerSet);
                    }
                }
            }

            log.MethodEndId(m_id, BodyMarker);
        }

        /// <summary>
        /// Populate the header field of the tag information in the given stroke list.
        /// </summary>
        /// <param name="excludedStrokes">Strokes that have already been processed.</param>
        public void PopulateHeader(IStroke[] excludedStrokes)
        {
            m_header.Populate(excludedStrokes);
        }

        /// <summary>
        /// Populate the body field of the tag information in the given stroke list.
        /// </summary>
        /// <param name="excludedStrokes">Strokes that have already been processed.</param>
        public void PopulateBody(IStroke[] excludedStrokes)
        {
            m_body.Populate(excludedStrokes);
        }

        /// <summary>
        /// Process the action of the tag information object.
        /// </summary>
        public void Process(ExportPreferences exportPreferences)
        {
            log.MethodEntryId(m_id);

            // Any failure in recognition, plugin lookup or execution is logged and swallowed, so
            // one tag cannot stop processing of others.
            try
            {
                RecognizeHeader();
                RecognizeBody();

                // Both recognitions must run first because the plugin reads the recognized text
                // through the exported tag.
                string pluginId = GetCandidatePluginId(exportPreferences);
                ExecuteAction(pluginId);
            }
            catch (Exception e)
            {
                log.ErrorId(m_id, e);
            }

        }

        /// <summary>
        /// Recognize the tag header.
        /// </summary>
        public void RecognizeHeader()
        {
            m_header.Recognize();
        }

        /// <summary>
        /// Recognize the tag body.
        /// </summary>
        public void RecognizeBody()
        {
            m_body.Recognize();
        }
        #endregion Public methods

        #region Public properties
        /// <summary>
        /// The tag gesture strokes bounds.
        /// </summary>
        public RectangleF GestureBounds
        {
            get
            {
                return m_gestureBounds;
            }
        }

        /// <summary>
        /// Strokes that create the tag.
        /// </summary>
        public IStroke[] GestureStrokes
        {
            get
            {
                // Returns a new array each call.
                return m_gestureStrokes.ToArray();
            }
        }

        /// <summary>
        /// The parent page that contains the tag information.
        /// </summary>
        public IPage Page
        {
            get
            {
                return m_page;
            }
        }

        /// <summary>
        /// The body marker.
        /// This marker is either a vertical stroke or an EndTag.
        /// </summary>
        public MarkerType BodyMarker
        {
            get
            {
                return m_markerType;
            }
        }

        /// <summary>
        /// The TagId of the tag, as specified in the iotags.xml file.
        /// </summary>
        public string TagId
        {
            get
            {
                return m_id.TagId;
            }
        }
        /// <summary>
        /// The ActionId of the tag, as specified in the iotags.xml file.
        /// </summary>
        public string ActionId
        {
            get
            {
                return m_id.ActionId;
            }
        }

        /// <summary>
        /// Strokes of the tag foundation.
        /// DOES NOT CONTAIN header or body strokes.
        /// </summary>
        public IStroke[] FundationStrokes
        {
            get
            {
                ArrayList strokeList = new ArrayList(GestureStrokes);

                // With an EndTag marker its gesture strokes form the foundation; otherwise the
                // single marker stroke, if any, is added.
                if (BodyMarker == MarkerType.EndTag && EndTag != null)
                {
                    strokeList.AddRange(EndTag.GestureStrokes);
                }
                else if (MarkerStroke != null)
                {
                    strokeList.Add(MarkerStroke);
                }
                return (IStroke[])strokeList.ToArray(typeof(IStroke));
            }
        }

        /// <summary>
        /// All strokes in the tag; Gesture, markers, header and body strokes.
        /// </summary>
        public IStroke[] AllStrokes
        {
            get
            {
                ArrayList strokeList = new ArrayList(this.FundationStrokes);

                strokeList.AddRange(m_header.Strokes);
                strokeList.AddRange(m_body.Strokes);

                return (IStroke[])strokeList.ToArray(typeof(IStroke));
            }
        }

        /// <summary>
        /// Marker stroke of the tag.
        /// </summary>
        public IStroke MarkerStroke
        {
            get
            {
                return m_markerStroke;
            }
        }

        /// <summary>
        /// Tag configuration information.
        /// </summary>
        public TagConfigurationItem Configuration
        {
            get
            {
                return m_configuration;
            }
        }

        /// <summary>
        /// Tag header information.
        /// </summary>
        public Header Header
        {
            get
            {
                return m_header;
            }
        }
        public Body Body
        {
            get
            {
                return m_body;
            }
        }

        /// <summary>
        /// End tag attached to this tag as a marker.
        /// NULL if unassigned.
        /// </summary>
        public TagInfo EndTag
        {
            get
            {
                return m_endTag;
            }
            set
            {
                // Assigning an end tag also switches the marker type, so BodyMarker reports EndTag
                // from then on.
                Require.IsNotNull(value);

                m_markerType = MarkerType.EndTag;
                m_endTag = value;
            }
        }

        #endregion Public properties

        #region Association marker type
        /// <summary>
        /// Possible marker type for the tag information.
        /// </summary>
        public enum MarkerType
        {
            VerticalStroke = 0,
            EndTag,
            SurroundingStroke,
            None,
        }
        #endregion Association marker type

        #region Private methods
        /// <summary>
        /// Gets the bounds of a list of strokes (handles empty lists).
        /// </summary>
        /// <param name="strokes">The list of strokes.</param>
        /// <returns>The bounds of the strokes in the list. Empty rectangle if no strokes.</returns>
        private RectangleF GetBounds(IEnumerable strokes)
        {
            RectangleF strokeBounds, foundationBounds = RectangleF.Empty;

            foreach (IStroke stroke in strokes)
            {
                strokeBounds = ((StrokeGraphicsFeatures)stroke.Features).GraphicsPath.GetBounds();
                // Starts from the first stroke's bounds instead of unioning with an empty
                // rectangle at the origin, which would stretch the box to 0,0.
                foundationBounds = foundationBounds.IsEmpty ? strokeBounds : RectangleF.Union(foundationBounds, strokeBounds);
            }
            return foundationBounds;
        }

        private bool ChooseVerticalMarker(MarkerSet markerSet)
        {
            ArrayList verticalMarkerList = markerSet.GetCandidateMarkers(MarkerList.MarkerType.VerticalStroke, MarkerList.SortDirection.PreferredMarkerFirst);

            // Copy GestureBounds
            RectangleF GestureAreaBounds = GestureBounds;

            // The search zone keeps the gesture's top and extends by a full page height, so
            // markers anywhere below the tag are accepted.
            GestureAreaBounds.Height = m_page.Size.Height;

            // Add X margin
            GestureAreaBounds.X -= VerticalZoneMargin;
            // Widens by 5 units on each side; a gesture at X=100, width 20 yields a zone from 95
            // to 125.
            GestureAreaBounds.Width += 2 * VerticalZoneMargin;

            foreach (IStroke stroke in verticalMarkerList)
            {
                RectangleF verticalStrokeBounds = ((StrokeGraphicsFeatures)stroke.Features).GraphicsPath.GetBounds();

                // The whole stroke must lie inside the zone; the first candidate in preferred
                // order wins and is marked as used.
                if (GestureAreaBounds.Contains(verticalStrokeBounds))
                {
                    m_markerType = MarkerType.VerticalStroke;
                    m_markerStroke = stroke;

                    markerSet.ValidateMarker(MarkerList.MarkerType.VerticalStroke, stroke);

                    return true;
                }
            }
            return false;
        }

        private bool ChooseSurroundingMarker(MarkerSet markerSet)
        {
            ArrayList surroundingMarkerList = markerSet.GetCandidateMarkers(MarkerList.MarkerType.SurroundingStroke, MarkerList.SortDirection.PreferredMarkerFirst);

            // Copy GestureBounds
            RectangleF GestureAreaBounds = GestureBounds;

            // Keeps the gesture's top-left and sets a page-sized area, so only strokes lying right
            // of and below that corner qualify.
            GestureAreaBounds.Size = m_page.Size;

            foreach (IStroke stroke in surroundingMarkerList)
            {
                RectangleF verticalStrokeBounds = ((StrokeGraphicsFeatures)stroke.Features).GraphicsPath.GetBounds();

                if (GestureAreaBounds.Contains(verticalStrokeBounds))
                {
                    m_markerType = MarkerType.SurroundingStroke;
                    m_markerStroke = stroke;

                    markerSet.ValidateMarker(MarkerList.MarkerType.SurroundingStroke, stroke);

                    return true;
                }
            }
            return false;
        }
        #endregion Private methods

        #region Processing action
        private string GetCandidatePluginId(ExportPreferences exportPreferences)
        {
            Require.IsNotNull(exportPreferences, "exportPreferences");
            // A tag whose action is "NoAction" must not reach plugin lookup.
            Require.IsTrue(this.ActionId != "NoAction", string.Format("Action id cannot be '{0}'", "NoAction"));

            ApplicationCollection applications = exportPreferences.Applications[this.ActionId];
            Require.IsTrue(applications.Count > 0, string.Format("No Application available for action : '{0}'", this.ActionId), typeof(NoApplicationException));

            // The first application in the list is treated as the preferred one.
            Application preferredApplication = applications[0];
            Require.IsNotNull(preferredApplication, "preferredApplication", string.Format("No plugin available for application : '{0}'", preferredApplication), typeof(NoPlugInException));

            return preferredApplication.PlugInId;
        }

        private void ExecuteAction(string pluginId)
        {
            log.MethodEntryId(this.m_id, pluginId);

            // Clone of the source page;
            IPage page = (IPage)Page.Clone();
            page.DeleteAllStrokes();

            IPageStrokeList fakeGestureStrokes = Factory.CreatePageStrokeList();

            foreach (IStroke stroke in Header.Strokes)
            {
                fakeGestureStrokes.Add((IStroke)stroke.Clone());
            }

            foreach (IStroke stroke in Body.Strokes)
            {
                fakeGestureStrokes.Add((IStroke)stroke.Clone());
            }

            // Without a drawing area the cloned page stays empty of strokes.
            if (page.Areas.Drawing != null)
            {
                page.InsertStrokes(fakeGestureStrokes, 
                                   page.Areas.Drawing, 
                                   0);
                // Flags the inserted ink for recognition again.
                page.Areas.Drawing.RecognitionDirty = true;
            }

            // Create document....
            IDocument document = Factory.CreateDocument();
            document.Pages.Add(page);
            document.Properties.IsoLanguage = page.Properties.IsoLanguage;
            // The exported document carries the source document's name and language so the plugin
            // can relate output to it.
            document.FullName = this.Page.ContainingDocument.FullName;

            // Get the Ink.Sdk interfaces
            Ink.Sdk.IDocument sdkDocument	= (Ink.Sdk.IDocument)   document.GetAdapter(typeof(Ink.Sdk.IDocument));
            Ink.Sdk.ITagInfo  sdkTagInfo	= (Ink.Sdk.ITagInfo)    base.GetAdapter(typeof(Ink.Sdk.ITagInfo));

            // Get the plugin
            IApplicationPlatform AppPlatform = Calbelia.PlugIns.Core.Runtime.Platform.Instance;

            // Export context
            Ink.Sdk.IExportContext exportContext = new ExportContext(Calbelia.Pen.Configuration.Export.ExportAsText, sdkTagInfo, false);

            // execute the plugin
            AppPlatform.Run ( pluginId,
                              new Calbelia.PlugIns.Core.Runtime.Action(ActionId),
                              new Calbelia.PlugIns.Core.Runtime.Selection (new SelectedItem[] {new SelectedItem(sdkDocument)}),
                              new object[] { exportContext }
                            );
        }
        #endregion Processing action

        #region Private fields
        private const int VerticalZoneMargin = 5;

        private IPage                   m_page;
        private TagConfigurationItem    m_configuration;
        private TagInfoId               m_id;
        private IStrokeList             m_gestureStrokes;
        private RectangleF              m_gestureBounds;
        private MarkerType              m_markerType;
        private IStroke                 m_markerStroke;
        private TagInfo                 m_endTag;
        private Body                    m_body;
        private Header                  m_header;
        #endregion Private fields
    } // class TagInfo

    #region Comparers
    /// <summary>
    /// Sort the tags in their vertical order.
    /// </summary>
    public class TagOrdinateComparer : IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            // Assumes both arguments are TagInfo; any other type or null throws
            // NullReferenceException.
            RectangleF xOwnerBounds = (x as TagInfo).GestureBounds;
            RectangleF yOwnerBounds = (y as TagInfo).GestureBounds;

            // Orders by top edge only; tags at the same Y compare equal regardless of X.
            if (xOwnerBounds.Y > yOwnerBounds.Y)
            {
                return 1;
            }
            else if (xOwnerBounds.Y < yOwnerBounds.Y)
            {
                return -1;
            }
            return 0;
        }

        #endregion
    } // class TagOrdinateComparer
    #endregion
} // namespace Calbelia.Pen.Ink.IoTags
