/*
 * Adapts the Lorretro storage objects to the neutral storage interfaces, one adapter per device
 * type. Books holds Book objects, a Book holds BookPage objects, and a page leads to its PageArea,
 * Attachments, Bounds and pen strokes, each reached by wrapping the device object returned at that
 * step. Every adapter keeps only the device reference it was given and builds a new wrapper on
 * each read or call, so nothing is cached. Collections take zero-based indexes and add one before
 * calling the device Item. Attachment turns its second and millisecond offsets into a DateTime.
 */
using System;
using System.Collections;

namespace Calbelia.Pen.Lorretro.StorageApi {
    using Lorretro = Evmetix.Lorretro;

    /// <summary>
    /// Represents a overlay book page
    /// </summary>
    public class BookPage : Calbelia.Pen.Lpls.StorageApi.IBookPage {
        public BookPage(Lorretro.StorageAPI.IBookPage lplsObject) { m_lplsObject = lplsObject; }

        public string PageAddress
        { 
            get { return m_lplsObject.PageAddress; }
        }

        public Calbelia.Pen.Lpls.StorageApi.IPageAreas PageAreas
        { 
            // PageAreas, Attachments and Bounds each build a new adapter on every read; keep the
            // result if it is used repeatedly.
            get { return new PageAreas(m_lplsObject.PageAreas); }
        }
        public Calbelia.Pen.Lpls.StorageApi.IAttachments Attachments
        { 
            get { return new Attachments(m_lplsObject.Attachments); }
        }
        public bool HasPenStrokes
        { 
            get { return m_lplsObject.HasPenStrokes; }
        }
        public object AttributeList
        { 
            get { return m_lplsObject.AttributeList; }
        }
        public Calbelia.Pen.Lpls.StorageApi.IBounds Bounds
        { 
            get { return new Bounds(m_lplsObject.Bounds); }
        }
        public string Category
        { 
            get { return m_lplsObject.Category; }
        }
        public string Service
        { 
            get { return m_lplsObject.Service; }
        }
        public bool UsesDefaultPAD
        {
            get { return m_lplsObject.UsesDefaultPAD; }
        }

        /// <summary>
        /// Wraps the device result for the name with no local check; HasPageArea is the separate
        /// test for whether a name exists.
        /// </summary>
        public Calbelia.Pen.Lpls.StorageApi.IPageArea GetPageArea(string areaName)
        { 
            return new PageArea(m_lplsObject.GetPageArea(areaName));
        }

        public bool HasPageArea(string areaName)
        {
            return m_lplsObject.HasPageArea(areaName);
        }

        public string GetAttribute(string attribute)
        { 
            return m_lplsObject.GetAttribute(attribute);
        }

        public bool HasAttribute(string attribute)
        {
            return m_lplsObject.HasAttribute(attribute);
        }

        public Calbelia.Pen.Lpls.StorageApi.IPageArea GetMagicBoxArea()
        { 
            // The magic-box area comes back through the same PageArea adapter as named areas.
            return new PageArea(m_lplsObject.GetMagicBoxArea());
        }

        public Calbelia.Pen.Lpls.StorageApi.IPenStrokes GetPenStrokes()
        { 
            // Strokes for the whole page; PageArea offers per-area and cropped variants.
            return new PenStrokes(m_lplsObject.GetPenStrokes());
        }

        private Lorretro.StorageAPI.IBookPage m_lplsObject;
    }

    public class BookPageEnumerator : IEnumerator
    {
	public BookPageEnumerator(IEnumerator lplsObject) {m_lplsObject = lplsObject;}
	
	#region IEnumerator Members

	public object Current
	{
		// Creates a BookPage on every read; a device item of another type gives a BookPage around
		// null because of the as cast.
		get {return new BookPage(m_lplsObject.Current as Lorretro.StorageAPI.IBookPage);}
	}
	
	public bool MoveNext()
	{
        	return m_lplsObject.MoveNext();
	}
	
	public void Reset()
	{
        	m_lplsObject.Reset();
	}
	
	#endregion
    	
    	private IEnumerator m_lplsObject;
    }

    /// <summary>
    /// A numbered collection of overlay blocks
    /// </summary>
    public class Book : Calbelia.Pen.Lpls.StorageApi.IBook, IEnumerable
    { 
        public Book(Lorretro.StorageAPI.IBook lplsObject) { m_lplsObject = lplsObject; }
        /// <summary>
        /// Number and address are read from the device book each time, not stored here.
        /// </summary>
        public int BookNumber { get { return m_lplsObject.BookNumber; } }
        public string BookAddress { get { return m_lplsObject.BookAddress; } }

        /// <summary>
        /// Looks a page up by address, whereas the indexer goes by zero-based position.
        /// </summary>
        public Calbelia.Pen.Lpls.StorageApi.IBookPage GetPage(string address) { return new BookPage(m_lplsObject.GetPage(address)); }

        /// <summary>
        /// Returns the number of entries in the collection
        /// </summary>
        public int Count { get { return m_lplsObject.Count; } }

        /// <summary>
        /// Returns an item from the collection based on its index.
        /// </summary>
        /// <param name="index">Index of item (0 == first)</param>
        /// <returns>Returns the item at the specified index</returns>
        public Calbelia.Pen.Lpls.StorageApi.IBookPage this[int index] { get { return new BookPage((Lorretro.StorageAPI.IBookPage)m_lplsObject.Item(index+1)); } }

	/// <summary>
	/// foreach yields BookPage adapters in the device enumerator's order.
	/// </summary>
	public IEnumerator GetEnumerator() {return new BookPageEnumerator(m_lplsObject.GetEnumerator());}

        private Lorretro.StorageAPI.IBook m_lplsObject;
    }

    public class BookEnumerator : IEnumerator
    {
	public BookEnumerator(IEnumerator lplsObject) {m_lplsObject = lplsObject;}
	
	#region IEnumerator Members

	public object Current
	{
		// Unlike the Books indexer, whose direct cast throws InvalidCastException on a wrong item
		// type, this as cast yields a Book around null.
		get {return new Book(m_lplsObject.Current as Lorretro.StorageAPI.IBook);}
	}
	
	public bool MoveNext()
	{
        	return m_lplsObject.MoveNext();
	}
	
	public void Reset()
	{
        	m_lplsObject.Reset();
	}
	
	#endregion
    	
    	private IEnumerator m_lplsObject;
    }

    /// <summary>
    /// A collection of overlay books
    /// </summary>
    public class Books : Calbelia.Pen.Lpls.StorageApi.IBooks, IEnumerable
    { 
        /// <summary>
        /// Entry to the overlay book hierarchy; indexing and enumeration both return Book adapters.
        /// </summary>
        public Books(Lorretro.StorageAPI.IBooks lplsObject) { m_lplsObject = lplsObject; }

        /// <summary>
        /// Returns the number of entries in the collection
        /// </summary>
        public int Count { get { return m_lplsObject.Count; } }

        /// <summary>
        /// Returns an item from the collection based on its index.
        /// </summary>
        /// <param name="index">Index of item (0 == first)</param>
        /// <returns>Returns the item at the specified index</returns>
        public Calbelia.Pen.Lpls.StorageApi.IBook this[int index] { get { return new Book((Lorretro.StorageAPI.IBook)m_lplsObject.Item(index+1)); } }

	/// <summary>
	/// Enumeration wraps the device enumerator, so each Book adapter is built only when Current is
	/// read.
	/// </summary>
	public IEnumerator GetEnumerator() {return new BookEnumerator(m_lplsObject.GetEnumerator());}

        private Lorretro.StorageAPI.IBooks m_lplsObject;
    }

    /// <summary>
    /// An area in a overlay book page
    /// </summary>
    public class PageArea : Calbelia.Pen.Lpls.StorageApi.IPageArea {
        public PageArea(Lorretro.StorageAPI.IPageArea lplsObject) { m_lplsObject = lplsObject; }

        /// <summary>
        /// The area's bounds
        /// </summary>
        public Calbelia.Pen.Lpls.StorageApi.IBounds Bounds { get { return new Bounds(m_lplsObject.Bounds); } }

        /// <summary>
        /// The name of the area
        /// </summary>
        public string Name { get { return m_lplsObject.Name; } }

        /// <summary>
        /// The type of the area
        /// </summary>
        public string Type { get { return m_lplsObject.Type; } }

        /// <summary>
        /// Indicates whether there is any pen information within the page area
        /// </summary>
        public bool HasPenStrokes { get { return m_lplsObject.HasPenStrokes; } }
        public object AttributeList { get { return m_lplsObject.AttributeList; } }
        public string GetAttribute(string attribute) { return m_lplsObject.GetAttribute(attribute); }
        public bool HasAttribute(string attribute) { return m_lplsObject.HasAttribute(attribute); }
        /// <summary>
        /// GetPenStrokes and GetCroppedPenStrokes both wrap their device result in PenStrokes; each
        /// comes from its own device call.
        /// </summary>
        public Calbelia.Pen.Lpls.StorageApi.IPenStrokes GetPenStrokes() { return new PenStrokes(m_lplsObject.GetPenStrokes()); }
        public Calbelia.Pen.Lpls.StorageApi.IPenStrokes GetCroppedPenStrokes() { return new PenStrokes(m_lplsObject.GetCroppedPenStrokes()); }

        private Lorretro.StorageAPI.IPageArea m_lplsObject;
    }

    public class AttachmentEnumerator : IEnumerator
    {
	public AttachmentEnumerator(IEnumerator lplsObject) {m_lplsObject = lplsObject;}
	
	#region IEnumerator Members

	public object Current
	{
		// A device item of another type gives an Attachment around null because of the as cast.
		get {return new Attachment(m_lplsObject.Current as Lorretro.StorageAPI.IAttachment);}
	}
	
	public bool MoveNext()
	{
        	return m_lplsObject.MoveNext();
	}
	
	public void Reset()
	{
        	m_lplsObject.Reset();
	}
	
	#endregion
    	
    	private IEnumerator m_lplsObject;
    }

    public class Attachments : Calbelia.Pen.Lpls.StorageApi.IAttachments, IEnumerable
    { 
        public Attachments(Lorretro.StorageAPI.IAttachments lplsObject) { m_lplsObject = lplsObject; }

        /// <summary>
        /// Returns the number of entries in the collection
        /// </summary>
        public int Count { get { return m_lplsObject.Count; } }

        /// <summary>
        /// Returns an item from the collection based on its index.
        /// </summary>
        /// <param name="index">Index of item (0 == first)</param>
        /// <returns>Returns the item at the specified index</returns>
        public Calbelia.Pen.Lpls.StorageApi.IAttachment this[int index] { get { return new Attachment((Lorretro.StorageAPI.IAttachment)m_lplsObject.Item(index+1)); } }

	/// <summary>
	/// Yields Attachment adapters in device order; the indexer instead reaches an item by position,
	/// adding one to the index.
	/// </summary>
	public System.Collections.IEnumerator GetEnumerator() {return new AttachmentEnumerator(m_lplsObject.GetEnumerator());}

        private Lorretro.StorageAPI.IAttachments m_lplsObject;
    }

    /// <summary>
    /// An attachment in an overlay book
    /// </summary>
    public class Attachment : Calbelia.Pen.Lpls.StorageApi.IAttachment
    { 
        public Attachment(Lorretro.StorageAPI.IAttachment lplsObject) { m_lplsObject = lplsObject; }

        /// <summary>
        /// Attachment type
        /// </summary>
        public int Type { get { return m_lplsObject.Type; } }
        /// <summary>
        /// Value is passed through as the device returns it, with no conversion based on Type.
        /// </summary>
        public object Value { get { return m_lplsObject.Value; } }
        public int StartSecond { get { return m_lplsObject.StartSecond; } }
        public int StartMillisecond { get { return m_lplsObject.StartMillisecond; } }
        public DateTime StartTime
        {
        	get
        	{
        		// Adds both offsets to the reference epoch; e.g. StartSecond 90 and
        		// StartMillisecond 250 give UtcReference + 1 min 30.25 s, the same scheme the
        		// pen's UtcClock getter uses.
        		DateTime time = Evmetix.Constants.UtcReference;
        		time = time.AddSeconds(StartSecond);
        		time = time.AddMilliseconds(StartMillisecond);
        		return time;
        	}
        }

        private Lorretro.StorageAPI.IAttachment m_lplsObject;
    }

    /// <summary>
    /// Forwards image-rendering calls unchanged: the Create methods pass a target width and height,
    /// the Update methods pass x and y offsets, and piDispatch and fileName go straight to the
    /// device.
    /// </summary>
    public class ImageRender : Calbelia.Pen.Lpls.StorageApi.IImageRender {
        public ImageRender(Lorretro.StorageAPI.IImageRender lplsObject) { m_lplsObject = lplsObject; }

        public Object PatternDPI { get { return m_lplsObject.PatternDPI; } }
        /// <summary>
        /// Antialias and the two scale factors are write-only here; they are forwarded to the
        /// device renderer and cannot be read back through this adapter.
        /// </summary>
        public bool Antialias { set { m_lplsObject.Antialias = value; } }
        public object ScaleX { set { m_lplsObject.ScaleX = value; } }
        public object ScaleY { set { m_lplsObject.ScaleY = value; } }
        public bool CreateBMP(object piDispatch, string fileName, int Width, int Height) { return m_lplsObject.CreateBMP(piDispatch, fileName, Width, Height); }
        public bool CreatePNG(object piDispatch, string fileName, int Width, int Height) { return m_lplsObject.CreatePNG(piDispatch, fileName, Width, Height); }
        public bool CreateJPG(object piDispatch, string fileName, int Width, int Height) { return m_lplsObject.CreateJPG(piDispatch, fileName, Width, Height); }
        public bool UpdateBMP(object piDispatch, string fileName, int xoffset, int yoffset) { return m_lplsObject.UpdateBMP(piDispatch, fileName, xoffset, yoffset); }
        public bool UpdatePNG(object piDispatch, string fileName, int xoffset, int yoffset) { return m_lplsObject.UpdatePNG(piDispatch, fileName, xoffset, yoffset); }
        public bool UpdateJPG(object piDispatch, string fileName, int xoffset, int yoffset) { return m_lplsObject.UpdateJPG(piDispatch, fileName, xoffset, yoffset); }

        private Lorretro.StorageAPI.IImageRender m_lplsObject;
    }


    /// <summary>
    /// A rectangular area
    /// </summary>
    public class Bounds : Calbelia.Pen.Lpls.StorageApi.IBounds
    { 
        public Bounds(Lorretro.StorageAPI.IBounds lplsObject) { m_lplsObject = lplsObject; }
        /// <summary>
        /// All six values come from the device; Height and Width are not derived from the edges
        /// here.
        /// </summary>
        public int Top { get { return m_lplsObject.Top; } }
        public int Left { get { return m_lplsObject.Left; } }
        public int Bottom { get { return m_lplsObject.Bottom; } }
        public int Right { get { return m_lplsObject.Right; } }
        public int Height { get { return m_lplsObject.Height; } }
        public int Width { get { return m_lplsObject.Width; } }

        private Lorretro.StorageAPI.IBounds m_lplsObject;
    }
}
