/*
 * Adapts the stroke storage objects of the Evmetix.Lorretro.StorageAPI library to the
 * Calbelia.Pen.Lpls.StorageApi interfaces. Each class holds one library object in m_lplsObject and
 * forwards calls to it. StrokeStorage is the entry point: it creates the library storage object,
 * and data flows from it through pens, stacks or books, stack pages and pen strokes. Every library
 * object that is read comes back wrapped in a new adapter at that moment, and collection indexers
 * shift a zero-based index to the library's one-based Item. StackPage adds members that compare
 * stroke and attachment times, and a few interface members throw NotSupportedException.
 */
using System;
using System.Collections;
using Evmetix;
using Evmetix.Lorretro.StorageAPI;

namespace Calbelia.Pen.Lorretro.StorageApi
{
    /// <summary>
    /// Wraps a library enumerator over page areas so that each element comes out as a PageArea;
    /// position and reset are left entirely to the wrapped enumerator.
    /// </summary>
    public class PageAreaEnumerator : IEnumerator
    {
        /// <summary>
        /// The library enumerator this one forwards to; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private IEnumerator m_lplsObject;
        public PageAreaEnumerator(IEnumerator lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Object Current
        {
            // Builds a new PageArea on every read, so reading Current twice gives two distinct
            // objects over the same element. The as cast turns an element of another type into
            // null, which is then wrapped rather than rejected.
            get { return new PageArea(m_lplsObject.Current as IPageArea); }
        }

        public Boolean MoveNext()
        {
            return m_lplsObject.MoveNext();
        }

        public void Reset()
        {
            m_lplsObject.Reset();
        }
    }

    public class PageAreas : Calbelia.Pen.Lpls.StorageApi.IPageAreas, IEnumerable
    {
        private IPageAreas m_lplsObject;
        public PageAreas(IPageAreas lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Int32 Count
        {
            get { return m_lplsObject.Count; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IPageArea this[Int32 index]
        {
            // Callers index from zero while the library's Item counts from one, so index 0 asks
            // for Item(1) and index Count - 1 asks for Item(Count); every collection indexer in
            // this file uses the same shift.
            get { return new PageArea(m_lplsObject.Item(index+1) as IPageArea); }
        }

        public IEnumerator GetEnumerator()
        {
            // The returned enumerator wraps each element only when Current is read, and the order
            // is whatever the library enumerator yields.
            return new PageAreaEnumerator(m_lplsObject.GetEnumerator());
        }
    }

    /// <summary>
    /// Adapts a library pen request. Initialize passes its argument through unchanged, and Pages
    /// wraps the library page collection in a new RequestPages on each read.
    /// </summary>
    public class PenRequest : Calbelia.Pen.Lpls.StorageApi.IPenRequest
    {
        private IPenRequest m_lplsObject;
        public PenRequest(IPenRequest lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public String PenId
        {
            get { return m_lplsObject.PenId; }
        }


        public void Initialize(Object varData)
        {
            m_lplsObject.Initialize(varData);
        }

        public Calbelia.Pen.Lpls.StorageApi.IRequestPages Pages
        {
            get { return new RequestPages(m_lplsObject.Pages); }
        }

        public Calbelia.Pen.Lpls.StorageApi.IPenResponse PenResponse
        {
            // Always throws NotSupportedException, so code written against the interface must not
            // read PenResponse through this class.
            get { throw new NotSupportedException(); }
        }
    }

    /// <summary>
    /// Adapts a library pen and sits between StrokeStorage and the per-pen books and stacks.
    /// </summary>
    public class Pen : Calbelia.Pen.Lpls.StorageApi.IPen
    {
        private IPen m_lplsObject;
        public Pen(IPen lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public String PenId
        {
            get { return m_lplsObject.PenId; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IBooks GetBooks(Object address, Int32 syncId)
        {
            // address and syncId reach the library unchanged, and each call wraps the result in a
            // new Books.
            return new Books(m_lplsObject.GetBooks(address, syncId));
        }

        public Calbelia.Pen.Lpls.StorageApi.IStacks GetStacks(Object address, Int32 syncId)
        {
            // Same pass-through as GetBooks, with the result wrapped in a new Stacks that indexes
            // and enumerates the pen's stacks.
            return new Stacks(m_lplsObject.GetStacks(address, syncId));
        }

        public void DeletePages(Object address)
        {
            // not supported
        }
    }

    public class PenEnumerator : IEnumerator
    {
        private IEnumerator m_lplsObject;
        public PenEnumerator(IEnumerator lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Object Current
        {
            // A new Pen is made on every read of Current, and an element that is not an IPen
            // becomes a Pen around null.
            get { return new Pen(m_lplsObject.Current as IPen); }
        }

        public Boolean MoveNext()
        {
            return m_lplsObject.MoveNext();
        }

        public void Reset()
        {
            m_lplsObject.Reset();
        }
    }

    public class Pens : Calbelia.Pen.Lpls.StorageApi.IPens, IEnumerable
    {
        private IPens m_lplsObject;
        public Pens(IPens lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Int32 Count
        {
            get { return m_lplsObject.Count; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IPen this[Int32 index]
        {
            // Same one-based shift: Pens[0] reads library Item(1).
            get { return new Pen(m_lplsObject.Item(index + 1) as IPen); }
        }

        public IEnumerator GetEnumerator()
        {
            return new PenEnumerator(m_lplsObject.GetEnumerator());
        }
    }

    /// <summary>
    /// Adapts one library pen stroke. X, Y, Force and DeltaTime come back as untyped objects
    /// exactly as the library returns them, while Color and LineWidth can also be written.
    /// </summary>
    public class PenStroke : Calbelia.Pen.Lpls.StorageApi.IPenStroke
    {
        private IPenStroke m_lplsObject;
        public PenStroke(IPenStroke lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Object X
        {
            get { return m_lplsObject.X; }
        }

        public Object Y
        {
            get { return m_lplsObject.Y; }
        }

        public Object Force
        {
            get { return m_lplsObject.Force; }
        }

        public Int32 StartSecond
        {
            get { return m_lplsObject.StartSecond; }
        }

        public Int32 StartMillisecond
        {
            get { return m_lplsObject.StartMillisecond; }
        }

        public DateTime StartTime
        {
            get
            {
                // Takes StartSecond as whole seconds and StartMillisecond as extra milliseconds,
                // both counted from Constants.UtcReference. Example: StartSecond 90 and
                // StartMillisecond 250 give UtcReference plus 1 minute 30.25 seconds.
                DateTime dt = Constants.UtcReference;
                // Both parts are read from the library again on every read of StartTime, and
                // AddSeconds or AddMilliseconds throw ArgumentOutOfRangeException if the sum
                // leaves the DateTime range.
                dt = dt.AddSeconds(StartSecond);
                return dt.AddMilliseconds(StartMillisecond);
            }
        }

        public Int32 Duration
        {
            get { return m_lplsObject.Duration; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IBounds Bounds
        {
            get { return new Bounds(m_lplsObject.Bounds); }
        }

        public Object DeltaTime
        {
            get { return m_lplsObject.DeltaTime; }
        }

        public Int32 Color
        {
            get { return m_lplsObject.Color; }
            // The setter forwards to the library object and keeps no local copy, so a later get
            // returns whatever the library then reports.
            set { m_lplsObject.Color = value; }
        }

        public Byte LineWidth
        {
            get { return m_lplsObject.LineWidth; }
            set { m_lplsObject.LineWidth = value; }
        }
    }

    public class PenStrokeEnumerator : IEnumerator
    {
        private IEnumerator m_lplsObject;
        public PenStrokeEnumerator(IEnumerator lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Object Current
        {
            get { return new PenStroke(m_lplsObject.Current as IPenStroke); }
        }

        public Boolean MoveNext()
        {
            return m_lplsObject.MoveNext();
        }

        public void Reset()
        {
            m_lplsObject.Reset();
        }
    }

    public class PenStrokes : Calbelia.Pen.Lpls.StorageApi.IPenStrokes, IEnumerable
    {
        private IPenStrokes m_lplsObject;
        public PenStrokes(IPenStrokes lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Calbelia.Pen.Lpls.StorageApi.IBounds Bounds
        {
            get { return new Bounds(m_lplsObject.Bounds); }
        }

        public Object Stream
        {
            get { return m_lplsObject.Stream; }
            // Stream is read and written directly on the library object, with no conversion.
            set { m_lplsObject.Stream = value; }
        }

        public Int32 Count
        {
            get { return m_lplsObject.Count; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IPenStroke this[Int32 index]
        {
            // Same one-based shift; LastStroke on StackPage relies on this indexer to reach the
            // final stroke.
            get { return new PenStroke(m_lplsObject.Item(index + 1) as IPenStroke); }
        }

        public IEnumerator GetEnumerator()
        {
            return new PenStrokeEnumerator(m_lplsObject.GetEnumerator());
        }
    }

    /// <summary>
    /// Adapts a page of a pen request. Most members forward to the library, and page areas,
    /// attachments, bounds and strokes come back in new wrappers on each call.
    /// </summary>
    public class RequestPage : Calbelia.Pen.Lpls.StorageApi.IRequestPage
    {
        private IRequestPage m_lplsObject;
        public RequestPage(IRequestPage lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public String PageAddress
        {
            get { return m_lplsObject.PageAddress; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IPageAreas PageAreas
        {
            get { return new PageAreas(m_lplsObject.PageAreas); }
        }

        public Calbelia.Pen.Lpls.StorageApi.IAttachments Attachments
        {
            get { return new Attachments(m_lplsObject.Attachments); }
        }

        public Boolean HasPenStrokes
        {
            get { return m_lplsObject.HasPenStrokes; }
        }

        public Object AttributeList
        {
            get { return m_lplsObject.AttributeList; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IBounds Bounds
        {
            get { return new Bounds(m_lplsObject.Bounds); }
        }

        public Boolean UsesDefaultPAD
        {
            get { return m_lplsObject.UsesDefaultPAD; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IPageArea GetPageArea(String areaName)
        {
            // The area name reaches the library unchanged and the result is wrapped without a
            // check, so HasPageArea is the way to test a name first.
            return new PageArea(m_lplsObject.GetPageArea(areaName));
        }

        public Boolean HasPageArea(String areaName)
        {
            return m_lplsObject.HasPageArea(areaName);
        }

        public String GetAttribute(String attribute)
        {
            return m_lplsObject.GetAttribute(attribute);
        }

        public Boolean HasAttribute(String attribute)
        {
            return m_lplsObject.HasAttribute(attribute);
        }

        public Calbelia.Pen.Lpls.StorageApi.IPageArea GetMagicBoxArea()
        {
            return new PageArea(m_lplsObject.GetMagicBoxArea());
        }

        public Calbelia.Pen.Lpls.StorageApi.IPenStrokes GetPenStrokes()
        {
            return new PenStrokes(m_lplsObject.GetPenStrokes());
        }

        public String GetICRText(Calbelia.Pen.Lpls.StorageApi.IcrField field)
        {
            // Always throws NotSupportedException, whatever field is passed.
            throw new NotSupportedException();
        }
    }

    public class RequestPageEnumerator : IEnumerator
    {
        private IEnumerator m_lplsObject;
        public RequestPageEnumerator(IEnumerator lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Object Current
        {
            get { return new RequestPage(m_lplsObject.Current as IRequestPage); }
        }

        public Boolean MoveNext()
        {
            return m_lplsObject.MoveNext();
        }

        public void Reset()
        {
            m_lplsObject.Reset();
        }
    }

    public class RequestPages : Calbelia.Pen.Lpls.StorageApi.IRequestPages, IEnumerable
    {
        private IRequestPages m_lplsObject;
        public RequestPages(IRequestPages lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Int32 Count
        {
            get { return m_lplsObject.Count; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IRequestPage this[Int32 index]
        {
            get { return new RequestPage(m_lplsObject.Item(index + 1) as IRequestPage); }
        }

        public IEnumerator GetEnumerator()
        {
            return new RequestPageEnumerator(m_lplsObject.GetEnumerator());
        }
    }

    /// <summary>
    /// Adapts one copy of a page within a stack. Besides forwarding, it derives LastStroke,
    /// LastAttachment, HasRecentStrokes and AttachmentTimes from the page's strokes and
    /// attachments.
    /// </summary>
    public class StackPage : Calbelia.Pen.Lpls.StorageApi.IStackPage
    {
        private IStackPage m_lplsObject;
        public StackPage(IStackPage lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public String PageAddress
        {
            get { return m_lplsObject.PageAddress; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IPageAreas PageAreas
        {
            get { return new PageAreas(m_lplsObject.PageAreas); }
        }

        public Calbelia.Pen.Lpls.StorageApi.IAttachments Attachments
        {
            get { return new Attachments(m_lplsObject.Attachments); }
        }

        public Boolean HasPenStrokes
        {
            get { return m_lplsObject.HasPenStrokes; }
        }

        public Object AttributeList
        {
            get { return m_lplsObject.AttributeList; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IBounds Bounds
        {
            get { return new Bounds(m_lplsObject.Bounds); }
        }

        public Int32 CopyNumber
        {
            get { return m_lplsObject.CopyNumber; }
        }

        public String Category
        {
            get { return m_lplsObject.Category; }
        }

        public String Service
        {
            get { return m_lplsObject.Service; }
        }

        public Boolean UsesDefaultPAD
        {
            get { return m_lplsObject.UsesDefaultPAD; }
        }

        public Boolean PadFileProvided 
        { 
            // Always the opposite of UsesDefaultPAD, read from the library on each call.
            get { return !m_lplsObject.UsesDefaultPAD; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IPenStroke LastStroke
        {
            get
            {
                // Each read calls GetPenStrokes again, so every read makes a new PenStrokes
                // wrapper.
                Calbelia.Pen.Lpls.StorageApi.IPenStrokes strokes = GetPenStrokes();
                if (strokes == null) return null;
                int count = strokes.Count;
                // The last stroke sits at zero-based index count - 1, which the PenStrokes indexer
                // turns into library Item(count). For 3 strokes that is strokes[2], which reads
                // Item(3). With no strokes the result is null.
                if (count != 0) return strokes[count - 1];
                return null;
            }
        }

        public Calbelia.Pen.Lpls.StorageApi.IAttachment LastAttachment
        {
            get
            {
                Calbelia.Pen.Lpls.StorageApi.IAttachments attachments = Attachments;
                if (attachments == null) return null;
                int count = attachments.Count;
                // With no attachments the result is null; otherwise it is the element at
                // zero-based index count - 1 of the Attachments wrapper.
                if (count != 0) return attachments[count - 1];
                return null;
            }
        }

        public Boolean HasRecentStrokes
        {
            get
            {
                // The result is false when the page has no strokes and true when it has strokes
                // but no attachment. Otherwise the last stroke must start strictly after the last
                // attachment. Example: an attachment at UtcReference plus 100 s and a last stroke
                // at plus 100.5 s give true, while equal start times give false.
                if (!HasPenStrokes) return false;
                Calbelia.Pen.Lpls.StorageApi.IAttachment attachment = LastAttachment;
                if (attachment == null) return true;
                DateTime t0 = attachment.StartTime;
                // Reached only when HasPenStrokes is true and an attachment exists; LastStroke
                // fetches the stroke list from the library again.
                DateTime tStroke = LastStroke.StartTime;
                return (tStroke > t0);
            }
        }

        public DateTime[] AttachmentTimes
        {
            get
            {
                Calbelia.Pen.Lpls.StorageApi.IAttachments attachments = Attachments;
                // With no attachments the count is 0, so the result is an empty array rather than
                // null.
                int count = (attachments != null) ? attachments.Count : 0;
                DateTime[] result = new DateTime[count];
                for (int i = 0; i < count; i++)
                {
                    // Times keep attachment index order, and each element costs one indexer read
                    // through the Attachments wrapper.
                    result[i] = attachments[i].StartTime;
                }
                return result;
            }
        }


        public Calbelia.Pen.Lpls.StorageApi.IPageArea GetPageArea(String areaName)
        {
            return new PageArea(m_lplsObject.GetPageArea(areaName));
        }

        public Boolean HasPageArea(String areaName)
        {
            return m_lplsObject.HasPageArea(areaName);
        }

        public String GetAttribute(String attribute)
        {
            return m_lplsObject.GetAttribute(attribute);
        }

        public Boolean HasAttribute(String attribute)
        {
            return m_lplsObject.HasAttribute(attribute);
        }

        public Calbelia.Pen.Lpls.StorageApi.IPageArea GetMagicBoxArea()
        {
            return new PageArea(m_lplsObject.GetMagicBoxArea());
        }

        public Calbelia.Pen.Lpls.StorageApi.IPenStrokes GetPenStrokes()
        {
            return new PenStrokes(m_lplsObject.GetPenStrokes());
        }
    }

    public class StackPageEnumerator : IEnumerator
    {
        private IEnumerator m_lplsObject;
        public StackPageEnumerator(IEnumerator lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Object Current
        {
            get { return new StackPage(m_lplsObject.Current as IStackPage); }
        }

        public Boolean MoveNext()
        {
            return m_lplsObject.MoveNext();
        }

        public void Reset()
        {
            m_lplsObject.Reset();
        }
    }

    /// <summary>
    /// Adapts a library stack of page copies. A page can be reached by position through the indexer
    /// or by copy number through GetPage.
    /// </summary>
    public class Stack : Calbelia.Pen.Lpls.StorageApi.IStack, IEnumerable
    {
        private IStack m_lplsObject;
        public Stack(IStack lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public String PageAddress
        {
            get { return m_lplsObject.PageAddress; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IStackPage GetPage(Int32 CopyNumber)
        {
            // CopyNumber reaches the library unchanged, without the one-based shift the indexer
            // applies. this[0] maps to Item(1), while GetPage(0) passes 0 as it is.
            return new StackPage(m_lplsObject.GetPage(CopyNumber));
        }


        public Int32 Count
        {
            get { return m_lplsObject.Count; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IStackPage this[Int32 index]
        {
            get { return new StackPage(m_lplsObject.Item(index + 1) as IStackPage); }
        }

        public IEnumerator GetEnumerator()
        {
            return new StackPageEnumerator(m_lplsObject.GetEnumerator());
        }
    }

    public class StackEnumerator : IEnumerator
    {
        private IEnumerator m_lplsObject;
        public StackEnumerator(IEnumerator lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Object Current
        {
            // Each read wraps the current library element in a new Stack, whose own enumerator
            // then yields StackPage objects.
            get { return new Stack(m_lplsObject.Current as IStack); }
        }

        public Boolean MoveNext()
        {
            return m_lplsObject.MoveNext();
        }

        public void Reset()
        {
            m_lplsObject.Reset();
        }
    }

    public class Stacks : Calbelia.Pen.Lpls.StorageApi.IStacks, IEnumerable
    {
        private IStacks m_lplsObject;
        public Stacks(IStacks lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        public Int32 Count
        {
            get { return m_lplsObject.Count; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IStack this[Int32 index]
        {
            // Same one-based shift: Stacks[0] reads library Item(1).
            get { return new Stack(m_lplsObject.Item(index + 1) as IStack); }
        }

        public IEnumerator GetEnumerator()
        {
            return new StackEnumerator(m_lplsObject.GetEnumerator());
        }
    }

    /// <summary>
    /// Entry point of the chain. Each instance creates its own library storage object, and every
    /// walk down to stacks, pages and strokes starts from Pens or GetPen.
    /// </summary>
    public class StrokeStorage : Calbelia.Pen.Lpls.StorageApi.IStrokeStorage
    {
        private IStrokeStorage m_lplsObject;
        public StrokeStorage()
        {
            // The library object is created here and never replaced, so every pen read through
            // this instance comes from the same library storage.
            m_lplsObject = new Evmetix.Lorretro.StorageAPI.StrokeStorageClass();
        }

        public Calbelia.Pen.Lpls.StorageApi.IPens Pens
        {
            get { return new Pens(m_lplsObject.Pens); }
        }

        public Calbelia.Pen.Lpls.StorageApi.IPen GetPen(String penid)
        {
            // The pen id reaches the library unchanged, and the result is wrapped in a new Pen
            // without checking whether such a pen exists.
            return new Pen(m_lplsObject.GetPen(penid));
        }
    }
}
