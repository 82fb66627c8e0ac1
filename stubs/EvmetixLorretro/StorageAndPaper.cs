// Stands in for the Evmetix.Lorretro stroke storage (StrokeStorageClass) and paper manager
// (PaperManagerClass) COM servers: the stroke storage reads the pages copied to the PC side of
// each simulated pen (its local/ folder), the paper manager the page descriptions in them.
// ../EvmetixLpls30 compiles this file too, with LPLS30 defined, as the Evmetix.Lpls30 (R3)
// servers of the same two type libraries.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Evmetix.Lorretro.DockingEngine;
using Evmetix.Simulation;

#if LPLS30
namespace Evmetix.Lpls30.StorageAPI
{
    [ProgId("Evmetix.Lpls30.StorageAPI.StrokeStorage.1")]
#else
namespace Evmetix.Lorretro.StorageAPI
{
    [ProgId("Evmetix.Lorretro.StorageAPI.StrokeStorage.1")]
#endif
    public class StrokeStorageClass : IStrokeStorage
    {
        public IPens Pens
        {
            get
            {
                ArrayList pens = new ArrayList();
                foreach (SimulatedPen pen in PenFolders.All())
#if LPLS30
                    if (pen.IsLpls30) pens.Add(new SimStoragePen(pen));
#else
                    if (pen.IsLorretro) pens.Add(new SimStoragePen(pen));
#endif
                return new SimStoragePens(pens);
            }
        }

        public IPen GetPen(string penid)
        {
            SimulatedPen pen = PenFolders.Find(penid);
            if (pen == null)
                throw new COMException("No stroke storage for pen " + penid, -2147220685);
            return new SimStoragePen(pen);
        }
    }

    public class SimStoragePens : ComList, IPens
    {
        public SimStoragePens(ICollection pens) : base(pens) { }
    }

    public class SimStoragePen : IPen
    {
        private readonly SimulatedPen m_pen;

        public SimStoragePen(SimulatedPen pen) { m_pen = pen; }

        public string PenId { get { return m_pen.Id; } }

        /// <summary>The addresses come as a string, or an array of strings (physical or logical); null means every page.</summary>
        private SimulatedPage[] Select(object address)
        {
            if (address == null) return m_pen.Pages(true);
            ArrayList pages = new ArrayList();
            IEnumerable addresses = address is string ? new object[] { address } : address as IEnumerable;
            if (addresses != null)
            {
                foreach (object item in addresses)
                {
                    // A logical address (address#copy) names the page of its physical address.
                    string pageAddress = Convert.ToString(item).Split('#')[0];
                    SimulatedPage page = m_pen.LocalPage(pageAddress);
                    if (page != null) pages.Add(page);
                }
            }
            return (SimulatedPage[])pages.ToArray(typeof(SimulatedPage));
        }

        public IStacks GetStacks(object address, int syncId)
        {
            ArrayList stacks = new ArrayList();
            foreach (SimulatedPage page in Select(address))
                stacks.Add(new SimStack(page));
            return new SimStacks(stacks);
        }

        /// <summary>Each page is a book of its own: the pad and page number tell nothing more here.</summary>
        public IBooks GetBooks(object address, int syncId)
        {
            ArrayList books = new ArrayList();
            int number = 0;
            foreach (SimulatedPage page in Select(address))
                books.Add(new SimBook(++number, page));
            return new SimBooks(books);
        }

        public void DeletePages(object address)
        {
            foreach (SimulatedPage page in Select(address))
                m_pen.DeleteLocalPage(page.Address);
        }
    }

    public class SimStacks : ComList, IStacks
    {
        public SimStacks(ICollection stacks) : base(stacks) { }
    }

    public class SimBooks : ComList, IBooks
    {
        public SimBooks(ICollection books) : base(books) { }
    }

    /// <summary>The copies of one page address; a simulated page has one copy, number 0.</summary>
    public class SimStack : ComList, IStack
    {
        private readonly SimulatedPage m_page;

        public SimStack(SimulatedPage page) : base(new object[] { new SimStackPage(page) }) { m_page = page; }

        public string PageAddress { get { return m_page.Address; } }

        public IStackPage GetPage(int copyNumber) { return (IStackPage)m_items[copyNumber]; }
    }

    public class SimBook : ComList, IBook
    {
        private readonly int m_number;
        private readonly SimulatedPage m_page;

        public SimBook(int number, SimulatedPage page) : base(new object[] { new SimStackPage(page) }) { m_number = number; m_page = page; }

        public int BookNumber { get { return m_number; } }
        public string BookAddress { get { return m_page.Address; } }

        public IBookPage GetPage(string address) { return address == m_page.Address ? (IBookPage)m_items[0] : null; }
    }

    /// <summary>
    /// A page with its strokes. The whole page is one area, "page"; other areas come from
    /// "area.NAME=left,top,right,bottom" lines and hold the strokes that start inside them.
    /// </summary>
    public class SimStackPage : IStackPage, IBookPage
#if !LPLS30
        , IRequestPage
#endif
    {
        private readonly SimulatedPage m_page;

        public SimStackPage(SimulatedPage page) { m_page = page; }

        public string PageAddress { get { return m_page.Address; } }
        public int CopyNumber { get { return 0; } }
        public string Category { get { return m_page.Category; } }
        public string Service { get { return m_page.Service; } }
        public bool UsesDefaultPAD { get { return !m_page.HasPad; } }
        public bool HasPenStrokes { get { return m_page.Strokes.Length > 0; } }
        public IAttachments Attachments { get { return new SimAttachments(new ArrayList()); } }
        public IBounds Bounds { get { return SimBounds.Of(m_page.Strokes); } }

        public object AttributeList
        {
            get
            {
                ArrayList names = new ArrayList();
                foreach (string key in m_page.Values.Keys)
                    if (key.StartsWith("attribute.")) names.Add(key.Substring(10));
                names.Sort();
                return names.ToArray(typeof(string));
            }
        }

        public string GetAttribute(string attribute) { return m_page.Get("attribute." + attribute, ""); }
        public bool HasAttribute(string attribute) { return m_page.Values.ContainsKey("attribute." + attribute); }

        private ArrayList Areas
        {
            get
            {
                ArrayList areas = new ArrayList();
                areas.Add(new SimPageArea("page", "drawing", null, m_page.Strokes));
                ArrayList keys = new ArrayList(m_page.Values.Keys);
                keys.Sort();
                foreach (string key in keys)
                {
                    if (!key.StartsWith("area.")) continue;
                    string[] box = ((string)m_page.Values[key]).Split(',');
                    int[] rect = new int[] { int.Parse(box[0]), int.Parse(box[1]), int.Parse(box[2]), int.Parse(box[3]) };
                    areas.Add(new SimPageArea(key.Substring(5), key.Substring(5) == "magicbox" ? "magicbox" : "icr", rect, m_page.Strokes));
                }
                return areas;
            }
        }

        public IPageAreas PageAreas { get { return new SimPageAreas(Areas); } }

        public IPageArea GetPageArea(string areaName)
        {
            foreach (SimPageArea area in Areas)
                if (area.Name == areaName) return area;
            throw new COMException("No area " + areaName, -2147220658);
        }

        public bool HasPageArea(string areaName)
        {
            foreach (SimPageArea area in Areas)
                if (area.Name == areaName) return true;
            return false;
        }

        public IPageArea GetMagicBoxArea()
        {
            return HasPageArea("magicbox") ? GetPageArea("magicbox") : new SimPageArea("magicbox", "magicbox", new int[4], new SimulatedStroke[0]);
        }

        public IPenStrokes GetPenStrokes() { return new SimPenStrokes(m_page.Strokes); }
    }

    public class SimPageAreas : ComList, IPageAreas
    {
        public SimPageAreas(ICollection areas) : base(areas) { }
    }

    public class SimAttachments : ComList, IAttachments
    {
        public SimAttachments(ICollection attachments) : base(attachments) { }
    }

    public class SimPageArea : IPageArea
    {
        private readonly string m_name;
        private readonly string m_type;
        private readonly int[] m_rect;
        private readonly SimulatedStroke[] m_strokes;

        public SimPageArea(string name, string type, int[] rect, SimulatedStroke[] strokes)
        {
            m_name = name;
            m_type = type;
            m_rect = rect;
            ArrayList inside = new ArrayList();
            foreach (SimulatedStroke stroke in strokes)
                if (rect == null || (stroke.X.Length > 0 && stroke.X[0] >= rect[0] && stroke.Y[0] >= rect[1] && stroke.X[0] <= rect[2] && stroke.Y[0] <= rect[3]))
                    inside.Add(stroke);
            m_strokes = (SimulatedStroke[])inside.ToArray(typeof(SimulatedStroke));
        }

        public string Name { get { return m_name; } }
        public string Type { get { return m_type; } }
        public bool HasPenStrokes { get { return m_strokes.Length > 0; } }
        public object AttributeList { get { return new string[0]; } }
        public string GetAttribute(string attribute) { return ""; }
        public bool HasAttribute(string attribute) { return false; }

        public IBounds Bounds
        {
            get { return m_rect == null ? SimBounds.Of(m_strokes) : new SimBounds(m_rect[0], m_rect[1], m_rect[2], m_rect[3]); }
        }

        public IPenStrokes GetPenStrokes() { return new SimPenStrokes(m_strokes); }
        public IPenStrokes GetCroppedPenStrokes() { return new SimPenStrokes(m_strokes); }
    }

    public class SimPenStrokes : ComList, IPenStrokes
    {
        private readonly SimulatedStroke[] m_strokes;
        private object m_stream;

        public SimPenStrokes(SimulatedStroke[] strokes) : base(Wrap(strokes)) { m_strokes = strokes; }

        private static ICollection Wrap(SimulatedStroke[] strokes)
        {
            ArrayList list = new ArrayList();
            foreach (SimulatedStroke stroke in strokes) list.Add(new SimPenStroke(stroke));
            return list;
        }

        public IBounds Bounds { get { return SimBounds.Of(m_strokes); } }

        public object Stream
        {
            get { return m_stream; }
            set { m_stream = value; }
        }
    }

    /// <summary>One stroke: coordinates, force and the time between samples as int arrays.</summary>
    public class SimPenStroke : IPenStroke
    {
        private readonly SimulatedStroke m_stroke;
        private int m_color;
        private byte m_lineWidth = 1;

        public SimPenStroke(SimulatedStroke stroke) { m_stroke = stroke; }

        public object X { get { return m_stroke.X; } }
        public object Y { get { return m_stroke.Y; } }
        public object Force { get { return m_stroke.Force; } }

        public object DeltaTime
        {
            get
            {
                int[] deltas = new int[m_stroke.X.Length];
                for (int i = 1; i < deltas.Length; i++) deltas[i] = SimulatedPage.SampleMilliseconds;
                return deltas;
            }
        }

        private TimeSpan SinceReference { get { return m_stroke.Start - Evmetix.Constants.UtcReference; } }
        public int StartSecond { get { return (int)Math.Floor(SinceReference.TotalSeconds); } }
        public int StartMillisecond { get { return SinceReference.Milliseconds; } }
        public int Duration { get { return Math.Max(0, m_stroke.X.Length - 1) * SimulatedPage.SampleMilliseconds; } }
        public IBounds Bounds { get { return SimBounds.Of(new SimulatedStroke[] { m_stroke }); } }
        public int Color { get { return m_color; } set { m_color = value; } }
        public byte LineWidth { get { return m_lineWidth; } set { m_lineWidth = value; } }
    }

    public class SimBounds : IBounds
    {
        private readonly int m_left, m_top, m_right, m_bottom;

        public SimBounds(int left, int top, int right, int bottom)
        {
            m_left = left; m_top = top; m_right = right; m_bottom = bottom;
        }

        public static SimBounds Of(SimulatedStroke[] strokes)
        {
            int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
            foreach (SimulatedStroke stroke in strokes)
            {
                for (int i = 0; i < stroke.X.Length; i++)
                {
                    left = Math.Min(left, stroke.X[i]);
                    right = Math.Max(right, stroke.X[i]);
                    top = Math.Min(top, stroke.Y[i]);
                    bottom = Math.Max(bottom, stroke.Y[i]);
                }
            }
            if (left > right) return new SimBounds(0, 0, 0, 0);
            return new SimBounds(left, top, right, bottom);
        }

        public int Top { get { return m_top; } }
        public int Left { get { return m_left; } }
        public int Bottom { get { return m_bottom; } }
        public int Right { get { return m_right; } }
        public int Height { get { return m_bottom - m_top; } }
        public int Width { get { return m_right - m_left; } }
    }
}

#if LPLS30
namespace Evmetix.Lpls30.PaperAPI
{
    /// <summary>Describes the paper of the page addresses the simulated pens hold.</summary>
    [ProgId("Evmetix.Lpls30.PaperAPI.PaperManager.1")]
#else
namespace Evmetix.Lorretro.PaperAPI
{
    /// <summary>Describes the paper of the page addresses the simulated pens hold.</summary>
    [ProgId("Evmetix.Lorretro.PaperAPI.PaperManager.1")]
#endif
    public class PaperManagerClass : IPaperManager
    {
        public IPage GetPage(string pageAddress)
        {
            foreach (SimulatedPen pen in PenFolders.All())
            {
                SimulatedPage page = pen.LocalPage(pageAddress);
                if (page == null)
                    foreach (SimulatedPage held in pen.Pages(false))
                        if (held.Address == pageAddress) page = held;
                if (page != null && page.HasPad)
                    return new SimPaperPage(page);
            }
            throw new COMException("No paper is known for page " + pageAddress, -2147220673);
        }
    }

    /// <summary>Paper from the page file: pad, page-number, pages, width and height (in 0.1 mm).</summary>
    public class SimPaperPage : IPage
    {
        private readonly SimulatedPage m_page;

        public SimPaperPage(SimulatedPage page) { m_page = page; }

        public string NotePadName { get { return m_page.Get("pad", ""); } }
        public string[] Services { get { return m_page.Service.Length == 0 ? new string[0] : new string[] { m_page.Service }; } }
        public string DefaultService { get { return m_page.Service; } }
        public string PaperCategory { get { return m_page.Category; } }
        public string PatternPageType { get { return m_page.Get("pattern-page-type", "page"); } }
        public string PageNumber { get { return m_page.Get("page-number", "1"); } }
        public bool IsVisible { get { return true; } }
        public int PhysicalPageWidth { get { return int.Parse(m_page.Get("width", "1480")); } }
        public int PhysicalPageHeight { get { return int.Parse(m_page.Get("height", "2100")); } }
        public int TotalPageCount { get { return int.Parse(m_page.Get("pages", "1")); } }
    }
}
