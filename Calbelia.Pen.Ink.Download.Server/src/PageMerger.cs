using System;
using System.Collections;

using Calbelia.Diagnostics.Log;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Download.Server
{
    /// <summary>
    /// Merges a page downloaded from the pen into the page of a stored document that has the same
    /// id, then runs recognition on the result.
    /// </summary>
    public class PageMerger
    {
        /// <summary>
        /// How the downloaded page goes into the stored one.
        /// </summary>
        public enum MergeMode
        {
            /// <summary>The downloaded strokes are added to the page as it stands.</summary>
            Modify,
            /// <summary>The strokes the stored page lacks are added to it.</summary>
            Synchronize,
            /// <summary>The page takes the downloaded page's layout (bounds and areas), then the
            /// strokes it lacks.</summary>
            RelocateAll,
            /// <summary>As Synchronize, for pages read again for the text converter.</summary>
            TC
        }

        [NonSerialized]
        private static Log Log = new Log();

        private IPage m_page;

        public PageMerger(IPage page)
        {
            m_page = page;
        }

        /// <summary>
        /// The strokes of each downloaded area go into the stored area of the same name, as one
        /// new download layer; an area the stored page lacks is added first. A stroke the stored
        /// page already holds (same start time and samples) is not added twice.
        /// </summary>
        public void Merge(IPage downloadedPage, MergeMode mode)
        {
            Log.MethodEntry(downloadedPage.Address, mode);

            if (mode == MergeMode.RelocateAll)
            {
                m_page.Bounds = downloadedPage.Bounds;
                m_page.PadFileProvided = downloadedPage.PadFileProvided;
                foreach (IArea area in downloadedPage.Areas)
                {
                    IArea stored = m_page.Areas[area.Name];
                    if (stored != null)
                        stored.Bounds = area.Bounds;
                }
            }

            int downloadId = NextDownloadId();

            foreach (IArea area in downloadedPage.Areas)
            {
                ArrayList strokes = new ArrayList();
                foreach (IStroke stroke in area.Strokes)
                {
                    if (!Holds(stroke))
                        strokes.Add(((ICloneable)stroke).Clone());
                }
                if (strokes.Count == 0)
                    continue;

                IArea destination = m_page.Areas[area.Name];
                if (destination == null)
                {
                    destination = Factory.CreateArea(area.Name, area.Type, area.Bounds);
                    foreach (ICustomAttribute attribute in area.CustomAttributes)
                        destination.CustomAttributes.Add(attribute.Name, attribute.Value);
                    m_page.Areas.Add(destination);
                }

                m_page.InsertStrokes(Factory.CreateAreaStrokeList((IStroke[])strokes.ToArray(typeof(IStroke))), destination, downloadId);
                destination.RecognitionDirty = true;
            }

            m_page.History.LastDownloaded = DateTime.Now;
        }

        /// <summary>
        /// Recognizes the merged page, leaving out the given strokes (the IO tags' foundation
        /// strokes). Returns true when the text of a character-box (ICR) field changed, so the
        /// document's properties have to be taken again from the page.
        /// </summary>
        public bool DoRecognition(IStroke[] excludedStrokes)
        {
            Hashtable before = IcrResults();

            Controller.Process(m_page, excludedStrokes);

            Hashtable after = IcrResults();
            foreach (string name in after.Keys)
            {
                if ((string)before[name] != (string)after[name])
                    return true;
            }
            return false;
        }

        private Hashtable IcrResults()
        {
            Hashtable results = new Hashtable();
            foreach (IArea area in m_page.Areas)
            {
                if (area.EnumType == AreaType.IsolatedCharacterList)
                    results[area.Name] = area.CustomAttributes.Contains("calbelia_recognition_result")
                        ? area.CustomAttributes["calbelia_recognition_result"] : null;
            }
            return results;
        }

        private int NextDownloadId()
        {
            int id = 0;
            foreach (ILayer layer in m_page.Layers)
                id = Math.Max(id, layer.DownloadId + 1);
            return id;
        }

        private bool Holds(IStroke stroke)
        {
            foreach (IStroke stored in m_page.Strokes)
            {
                if (stored.StartS == stroke.StartS && stored.StartMs == stroke.StartMs &&
                    stored.Points.Length == stroke.Points.Length &&
                    (stroke.Points.Length == 0 || stored.Points[0] == stroke.Points[0]))
                    return true;
            }
            return false;
        }
    }
}
