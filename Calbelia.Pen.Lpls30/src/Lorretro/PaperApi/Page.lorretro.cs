/*
 * Adapts the Lorretro paper objects to the neutral paper interfaces. PaperManager creates the
 * device paper manager once and turns each page address into a Page adapter, which forwards every
 * property read to the device page it holds.
 */
using Calbelia.Pen.Lpls.PaperApi;

namespace Calbelia.Pen.Lorretro.PaperApi
{
    using Lorretro = Evmetix.Lorretro;

    public class Page : IPage
    {
        public Page(Lorretro.PaperAPI.IPage lplsObject) {m_lplsObject = lplsObject;}

        public Calbelia.Pen.Lpls.PlatformId PlatformId
        {
            // Reports Lorretro, like the pen wrapper, so lookups keyed by this
            // id resolve to the Lorretro platform.
            get { return Calbelia.Pen.Lpls.PlatformId.Lorretro; }
        }

        #region Calbelia.Pen.Lpls.PaperApi.IPage Members

        public string NotePadName
        {
            get { return m_lplsObject.NotePadName; }
        }

        public string[] Services
        {
            get { return m_lplsObject.Services; }
        }

        public string DefaultService
        {
            get { return m_lplsObject.DefaultService; }
        }

        public string PaperCategory
        {
            get { return m_lplsObject.PaperCategory; }
        }

        public string PatternPageType
        {
            get { return m_lplsObject.PatternPageType; }
        }

        public string PageNumber
        {
            get { return m_lplsObject.PageNumber; }
        }

        public bool IsVisible
        {
            get { return m_lplsObject.IsVisible; }
        }

        public int PhysicalPageWidth
        {
            get { return m_lplsObject.PhysicalPageWidth; }
        }

        public int PhysicalPageHeight
        {
            get { return m_lplsObject.PhysicalPageHeight; }
        }

        public int TotalPageCount
        {
            get { return m_lplsObject.TotalPageCount; }
        }

        #endregion

        /// <summary>
        /// Device page supplied at construction and never replaced.
        /// </summary>
        Lorretro.PaperAPI.IPage m_lplsObject;
    }

    public class PaperManager : Calbelia.Pen.Lpls.PaperApi.IPaperManager
    {
        #region IPaperManager Members

        public PaperManager()
        {
            // The COM class is created when the manager is constructed, and that one device
            // instance serves all later GetPage calls.
            m_lplsObject = new Evmetix.Lorretro.PaperAPI.PaperManagerClass();
        }

        public IPage GetPage(string pageAddress)
        {
            // Wraps whatever the device returns for the address; a new Page object is built on
            // every call.
            return new Page(m_lplsObject.GetPage(pageAddress));
        }

        #endregion

        Lorretro.PaperAPI.IPaperManager m_lplsObject;
    }
}
