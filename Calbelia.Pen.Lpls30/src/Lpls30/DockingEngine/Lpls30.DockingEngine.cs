/*
 * Adapts the Evmetix.Lpls30 docking-engine objects to the Calbelia.Pen.Lpls.DockingEngine
 * interfaces. Each class keeps the wrapped object in m_lplsObject and forwards its members to it.
 * Members that return another engine object (a parent, a child list, a collection element or an
 * enumerator's current item) build a new wrapper on every access, so two reads give distinct but
 * equivalent objects. Collection indexers take zero-based indexes and shift them onto the engine's
 * one-based Item calls. PostalAddress, UserData and AddressShortcuts expose the raw engine object
 * through Handle, and some members throw NotSupportedException.
 */
namespace Calbelia.Pen.Lpls30.DockingEngine
{
    /// <summary>
    /// Read-only view of one outbox entry. Every property reads the wrapped entry, so values change
    /// if the entry changes underneath; only Visited can be written back.
    /// </summary>
    public class OutboxItem : Calbelia.Pen.Lpls.DockingEngine.IOutboxItem
    {
        /// <summary>
        /// Wrapped engine entry that every member reads or calls through; it is set once in the
        /// constructor and never replaced.
        /// </summary>
        Evmetix.Lpls30.DockingEngine.IOutboxItem m_lplsObject;

        public OutboxItem (Evmetix.Lpls30.DockingEngine.IOutboxItem lplsObject)
        { m_lplsObject = lplsObject; }

        #region IOutboxItem Members

        public string PageAddress
        { get { return m_lplsObject.PageAddress; } }

        public int PidgetId
        { get { return m_lplsObject.PidgetId; } }

        public Calbelia.Pen.Lpls.DockingEngine.OutboxItemStatus Status
        { get { return m_lplsObject.Status; } }

        public string Url
        { get { return m_lplsObject.Url; } }

        public string Message
        { get { return m_lplsObject.Message; } }

        public Calbelia.Pen.Lpls.ErrorCode Error
        { get { return m_lplsObject.Error; } }

        public System.DateTime Timestamp
        {
            get
            {
                // The timestamp arrives as whole seconds plus a separate millisecond part counted
                // from Evmetix.Constants.UtcReference; both parts are added to rebuild one DateTime.
                // For 90 seconds and 250 milliseconds the result is the reference plus
                // 00:01:30.250.
                System.DateTime date = Evmetix.Constants.UtcReference;
                // Whole seconds are added first and the millisecond part after; both are offsets
                // from Evmetix.Constants.UtcReference and not from each other.
                date = date.AddSeconds(m_lplsObject.TimestampSecond);
                return date.AddMilliseconds(m_lplsObject.TimestampMilliSecond);
            }
        }

        public string ServiceName
        { get { return m_lplsObject.ServiceName; } }

        public bool IsNetworkService
        { get { return m_lplsObject.IsNetworkService; } }

        /// <summary>
        /// A fresh OutboxItem is built on each read, so comparing two Parent results by reference
        /// gives false even when they wrap the same entry.
        /// </summary>
        public Calbelia.Pen.Lpls.DockingEngine.IOutboxItem Parent
        { get { return new OutboxItem(m_lplsObject.Parent); } }

        /// <summary>
        /// Returns a new OutboxItems wrapper over the engine's child collection on each read;
        /// indexing into it is zero-based like the other collections here.
        /// </summary>
        public Calbelia.Pen.Lpls.DockingEngine.IOutboxItems Children
        { get { return new OutboxItems(m_lplsObject.Children); } }

        public Calbelia.Pen.Lpls.DockingEngine.OutboxItemType Type
        { get { return m_lplsObject.Type; } }

        /// <summary>
        /// Both accessors go straight to the engine entry, so a value set here is the one the
        /// engine later reports.
        /// </summary>
        public bool Visited
        { 
            get { return m_lplsObject.Visited; }
            set { m_lplsObject.Visited = value; }
        }

        /// <summary>
        /// Process and Remove forward to the engine entry with no checks of their own; any failure
        /// surfaces from the engine call.
        /// </summary>
        public void Process()
        { m_lplsObject.Process(); }

        public void Remove()
        { m_lplsObject.Remove(); }

        #endregion
    }

    /// <summary>
    /// Turns an engine enumerator into one that yields OutboxItem wrappers. MoveNext and Reset
    /// forward unchanged, so position and end-of-sequence behaviour are those of the wrapped
    /// enumerator.
    /// </summary>
    public class OutboxItemEnumerator : System.Collections.IEnumerator
    {
        System.Collections.IEnumerator m_lplsObject;

        public OutboxItemEnumerator(System.Collections.IEnumerator lplsObject)
        {
            m_lplsObject = lplsObject;
        }
        #region IEnumerator Members

        public object Current
        {
            get
            {
                // A new wrapper is made on every read of Current, so two reads at the same
                // position give two distinct OutboxItem objects over the same entry.
                return new OutboxItem(m_lplsObject.Current as Evmetix.Lpls30.DockingEngine.IOutboxItem);
            }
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
    }

    /// <summary>
    /// Zero-based collection over an engine outbox item list; Count and enumeration come from the
    /// engine, and elements are wrapped as they are read.
    /// </summary>
    public class OutboxItems : Calbelia.Pen.Lpls.DockingEngine.IOutboxItems
    {
        Evmetix.Lpls30.DockingEngine.IOutboxItems m_lplsObject;

        public OutboxItems(Evmetix.Lpls30.DockingEngine.IOutboxItems lplsObject)
        { m_lplsObject = lplsObject; }

        #region ICollection Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new OutboxItemEnumerator(m_lplsObject.GetEnumerator());
        }

        public int Count
        { get { return m_lplsObject.Count; } }

        #endregion

        #region IOutboxItems Members

        public Calbelia.Pen.Lpls.DockingEngine.IOutboxItem this[int index]
        {
            get 
            {
                // The caller's index is zero-based and the engine's Item is one-based, so index 0
                // reads Item(1) and index Count - 1 reads Item(Count). The explicit cast throws
                // InvalidCastException if the element is not an engine IOutboxItem.
                return new OutboxItem((Evmetix.Lpls30.DockingEngine.IOutboxItem)m_lplsObject.Item(index + 1));
            }
        } 

        #endregion
    }

    /// <summary>
    /// Wraps the whole outbox: enumeration, zero-based indexing, capacity figures, lookup by
    /// timestamp and bulk removal all forward to the engine outbox.
    /// </summary>
    public class Outbox : Calbelia.Pen.Lpls.DockingEngine.IOutbox
    {
        Evmetix.Lpls30.DockingEngine.IOutbox m_lplsObject;

        public Outbox(Evmetix.Lpls30.DockingEngine.IOutbox lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        #region ICollection Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Each call hands back a new OutboxItemEnumerator over a new engine enumerator, so
            // separate enumerations do not share a position.
            return new OutboxItemEnumerator(m_lplsObject.GetEnumerator());
        }

        public int Count
        {
            get { return m_lplsObject.Count; }
        }

        #endregion

        #region IOutbox Members

        public Calbelia.Pen.Lpls.DockingEngine.IOutboxItem this[int index]
        {
            get
            { 
                // Same one-based shift as OutboxItems: index 2 reads engine Item(3).
                return new OutboxItem((Evmetix.Lpls30.DockingEngine.IOutboxItem)m_lplsObject.Item(index + 1));
            }
        } 

        /// <summary>
        /// FreeOutboxItems and TotalOutboxItems are read straight from the engine on each access
        /// and are not cached.
        /// </summary>
        public int FreeOutboxItems
        { get { return m_lplsObject.FreeOutboxItems; } }

        public int TotalOutboxItems
        { get { return m_lplsObject.TotalOutboxItems; } }

        #endregion

        #region ITransactions Members

        /// <summary>
        /// The lookup key uses the same split as OutboxItem.Timestamp, whole seconds plus a
        /// millisecond part counted from the engine's reference time, so an entry's TimestampSecond
        /// and TimestampMilliSecond pair can be passed back here. The result is wrapped even if the
        /// engine returns null.
        /// </summary>
        public Calbelia.Pen.Lpls.DockingEngine.IOutboxItem GetItem(int timeStampSeconds, int timeStampMilliSeconds)
        { return new OutboxItem(m_lplsObject.GetItem(timeStampSeconds, timeStampMilliSeconds)); }

        /// <summary>
        /// Forwards to the engine; wrappers handed out earlier keep referring to whatever the
        /// engine leaves behind after the removal.
        /// </summary>
        public void RemoveAllItems()
        { m_lplsObject.RemoveAllItems(); }

        #endregion
    }

    /// <summary>
    /// Read-only view of one pen page held by the engine, adding time conversion and a pad lookup
    /// through the paper manager.
    /// </summary>
    public class PenPage : Calbelia.Pen.Lpls.DockingEngine.IPenPage
    {
        Evmetix.Lpls30.DockingEngine.IPenPage m_lplsObject;

        public PenPage(Evmetix.Lpls30.DockingEngine.IPenPage lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        #region IPenPage Members

        public string PageAddress
        { get { return m_lplsObject.PageAddress; } }

        public int CopyNumber
        { get { return m_lplsObject.CopyNumber; } }
        
        public System.DateTime MinTime
        {
            get
            {
                // MinTime is rebuilt from its seconds and milliseconds parts relative to
                // Evmetix.Constants.UtcReference, in the same way as OutboxItem.Timestamp.
                System.DateTime date = Evmetix.Constants.UtcReference;
                date = date.AddSeconds(m_lplsObject.MinTimeSecond);
                return date.AddMilliseconds(m_lplsObject.MinTimeMilliSecond);
            }
        }

        /// <summary>
        /// Rebuilt exactly as MinTime: MaxTimeSecond is added to the reference, then
        /// MaxTimeMilliSecond. For 3600 seconds and 5 milliseconds the result is the reference plus
        /// 01:00:00.005.
        /// </summary>
        public System.DateTime MaxTime
        {
            get
            {
                System.DateTime date = Evmetix.Constants.UtcReference;
                date = date.AddSeconds(m_lplsObject.MaxTimeSecond);
                return date.AddMilliseconds(m_lplsObject.MaxTimeMilliSecond);
            }
        }

        public int StrokeCount
        { get { return m_lplsObject.StrokeCount; } }

        public int DirtyStrokeCount
        { get { return m_lplsObject.DirtyStrokeCount; } }

        /// <summary>
        /// PageSize is not available through this adapter; any read throws NotSupportedException.
        /// </summary>
        public int PageSize
        { get { throw new System.NotSupportedException(); } }

        /// <summary>
        /// True when the paper manager can resolve this page's address to a page object. The lookup
        /// goes through the Lpls41 platform entry of Platform.Instance, not through the wrapped
        /// engine page.
        /// </summary>
        public bool HasPad
        {
            get
            {
                Calbelia.Pen.Lpls.PaperApi.IPaperManager paperMan = Calbelia.Pen.Lpls.Platform.Instance[Calbelia.Pen.Lpls.PlatformId.Lpls41].PaperManager;
                Calbelia.Pen.Lpls.PaperApi.IPage page = null;
                try
                {
                    // A null result means no pad and gives false without reaching the catch block.
                    page = paperMan.GetPage(PageAddress);
                    return (page != null);
                }
                catch (System.Runtime.InteropServices.COMException cex)
                {
                    // The COM exception's HRESULT is read as an ErrorCode so it can be compared
                    // with the library's own codes.
                    Calbelia.Pen.Lpls.ErrorCode error = (Calbelia.Pen.Lpls.ErrorCode)(cex as System.Runtime.InteropServices.ExternalException).ErrorCode;
                    // Only ParameterNotFound is treated as "no pad" and falls through to return
                    // false; any other COM error is rethrown with throw, which keeps the original
                    // stack trace.
                    if (error != Calbelia.Pen.Lpls.ErrorCode.ParameterNotFound)
                        throw;
                }

                // Reached only after a ParameterNotFound COM error has been swallowed.
                return false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Enumerator that yields PenPage wrappers; movement and reset are those of the wrapped engine
    /// enumerator, and Current builds a new wrapper on each read.
    /// </summary>
    public class PenPageEnumerator : System.Collections.IEnumerator
    {
        System.Collections.IEnumerator m_lplsObject;

        public PenPageEnumerator(System.Collections.IEnumerator lplsObject)
        {
            m_lplsObject = lplsObject;
        }
        #region IEnumerator Members

        public object Current
        {
            get
            {
                return new PenPage(m_lplsObject.Current as Evmetix.Lpls30.DockingEngine.IPenPage);
            }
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
    }

    /// <summary>
    /// Zero-based list of pen pages over an engine page list; elements are wrapped only when they
    /// are read.
    /// </summary>
    public class PageList : Calbelia.Pen.Lpls.DockingEngine.IPageList
    {
        Evmetix.Lpls30.DockingEngine.IPageList m_lplsObject;

        public PageList(Evmetix.Lpls30.DockingEngine.IPageList lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        #region IPageList Members

        public int Count
        {
            get
            {
                return m_lplsObject.Count;
            }
        }

        public Calbelia.Pen.Lpls.DockingEngine.IPenPage this[int index]
        {
            get 
            {
                // Index 0 maps to engine Item(1).
                return new PenPage(m_lplsObject.Item(index + 1) as Evmetix.Lpls30.DockingEngine.IPenPage);
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns a new PenPageEnumerator over a fresh engine enumerator on each call.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new PenPageEnumerator(m_lplsObject.GetEnumerator());
        }

        #endregion
    }

    /// <summary>
    /// Forwards pen data handling, request, upload, notification and pad calls to the engine's data
    /// handler.
    /// </summary>
    public class DataHandler : Calbelia.Pen.Lpls.DockingEngine.IDataHandler
    {
        Evmetix.Lpls30.DockingEngine.IDataHandler m_lplsObject;

        public DataHandler(Evmetix.Lpls30.DockingEngine.IDataHandler lplsObject)
        { m_lplsObject = lplsObject; }

        #region IDataHandler Members

        public int SyncNumber
        { get { return m_lplsObject.SyncNumber; } }

        /// <summary>
        /// The engine member is spelled penId; the wrapper exposes it as PenId.
        /// </summary>
        public string PenId
        { get { return m_lplsObject.penId; } }

        /// <summary>
        /// Builds a new Subscribers wrapper on each read; the subscriber list itself stays with the
        /// engine.
        /// </summary>
        public Calbelia.Pen.Lpls.DockingEngine.ISubscribers Subscribers
        { get { return new Subscribers(m_lplsObject.Subscribers); } }

        /// <summary>
        /// HandlePgc is not available through this adapter and always throws NotSupportedException,
        /// whatever inData is.
        /// </summary>
        public void HandlePgc(object inData)
        { throw new System.NotSupportedException(); }

        /// <summary>
        /// The input and the result are passed through as plain objects with no conversion.
        /// </summary>
        public object HandleRequest(object inData)
        { return m_lplsObject.handleRequest(inData); }

        /// <summary>
        /// CommitRequest and AbortRequest forward the pen id unchanged to the engine's
        /// commitRequest and abortRequest.
        /// </summary>
        public void CommitRequest(string penId)
        { m_lplsObject.commitRequest(penId); }

        public void AbortRequest(string penId)
        { m_lplsObject.abortRequest(penId); }

        /// <summary>
        /// BeginUpload passes its input through and returns the engine's result as is;
        /// CompleteUpload and AbortUpload take no arguments and forward to the engine.
        /// </summary>
        public object BeginUpload(object inData)
        { return m_lplsObject.BeginUpload(inData); }

        public void CompleteUpload()
        { m_lplsObject.CompleteUpload(); }

        public void AbortUpload()
        { m_lplsObject.AbortUpload(); }

        public void Notify()
        { m_lplsObject.Notify(); }

        public void DownloadPads()
        { m_lplsObject.DownloadPads(); }

        /// <summary>
        /// The result comes straight from the engine; DownloadPads is the separate call that asks
        /// the engine to fetch pads.
        /// </summary>
        public bool MissingPads()
        { return m_lplsObject.MissingPads(); }

        #endregion
    }
   
    /// <summary>
    /// Subscriber wrapper with value equality: two wrappers are equal when ProgId and PaperCategory
    /// match without regard to case, even when they wrap different engine objects.
    /// </summary>
    public class Subscriber : Calbelia.Runtime.Remoting.RemoteObject, Calbelia.Pen.Lpls.DockingEngine.ISubscriber
    {
        Evmetix.Lpls30.DockingEngine.ISubscriber m_lplsObject;

        public Subscriber(Evmetix.Lpls30.DockingEngine.ISubscriber lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        #region Object Members
        /// <summary>
        /// The hash is built from ToString, which joins ProgId and PaperCategory, ignoring case as
        /// Equals does, so equal subscribers hash alike.
        /// </summary>
        public override int GetHashCode()
        { return System.StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.ToString()); }
        /// <summary>
        /// Only another Subscriber can be equal; null or any other type returns false before the
        /// fields are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            Subscriber other = obj as Subscriber;
            if (other == null)
                return false;

            // The true argument makes string.Compare ignore case, so "Forms" and "FORMS" compare
            // as equal here.
            if (string.Compare(this.ProgId, other.ProgId, true) != 0)
                return false;

            if (string.Compare(this.PaperCategory, other.PaperCategory, true) != 0)
                return false;

            return true;
        }
        /// <summary>
        /// Yields ProgId, an exclamation mark, then PaperCategory; for ProgId "App.Ink" and
        /// category "Forms" the text is "App.Ink!Forms". GetHashCode depends on this format.
        /// </summary>
        public override string ToString()
        { return string.Format("{0}!{1}", ProgId, PaperCategory); }
        #endregion

        #region ISubscriber Members

        public string ProgId
        { get { return m_lplsObject.ProgId; } }

        public string PaperCategory
        { get { return m_lplsObject.PaperCategory; } }

        /// <summary>
        /// Returns the engine's array as it is; PageAddressesForNotification is the member that
        /// builds a new array.
        /// </summary>
        public string[] PageAddresses
        { get { return m_lplsObject.PageAddresses; } }

        public bool DefaultApplication
        { get { return m_lplsObject.DefaultApplication; } }

        /// <summary>
        /// ApplicationType is not available through this adapter; any read throws
        /// NotSupportedException.
        /// </summary>
        public Calbelia.Pen.Lpls.DockingEngine.ApplicationTypes ApplicationType
        { get { throw new System.NotSupportedException(); } }

        /// <summary>
        /// Gives the same addresses as PageAddresses, but in a newly allocated object array instead
        /// of a string array.
        /// </summary>
        public object PageAddressesForNotification
        {
            get
            {
                string[] pageAddresses = m_lplsObject.PageAddresses;
                object[] addresses = new object[pageAddresses.Length];
                // Copies element by element into an array of the same length, so two addresses
                // become an object[2] holding the same two strings in the same order; an empty
                // array gives an empty object array.
                pageAddresses.CopyTo(addresses, 0);

                return addresses;
            }
        }

        public void Notify()
        { m_lplsObject.Notify(); }

        #endregion
    }

    /// <summary>
    /// Enumerator that yields Subscriber wrappers; like Subscriber and Subscribers it derives from
    /// RemoteObject.
    /// </summary>
    public class SubscriberEnumerator : Calbelia.Runtime.Remoting.RemoteObject, System.Collections.IEnumerator
    {
        System.Collections.IEnumerator m_lplsObject;

        public SubscriberEnumerator(System.Collections.IEnumerator lplsObject)
        {
            m_lplsObject = lplsObject;
        }
        #region IEnumerator Members

        public object Current
        {
            get
            {
                // A new Subscriber is built for every read; callers comparing results should use
                // Equals, which matches on ProgId and PaperCategory, not on reference.
                return new Subscriber(m_lplsObject.Current as Evmetix.Lpls30.DockingEngine.ISubscriber);
            }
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
    }

    /// <summary>
    /// Zero-based collection of subscribers over the engine's subscriber list.
    /// </summary>
    public class Subscribers : Calbelia.Runtime.Remoting.RemoteObject, Calbelia.Pen.Lpls.DockingEngine.ISubscribers
    {
        Evmetix.Lpls30.DockingEngine.ISubscribers m_lplsObject;

        public Subscribers(Evmetix.Lpls30.DockingEngine.ISubscribers lplsObject)
        { m_lplsObject = lplsObject; }

        #region ISubscribers Members

        public Calbelia.Pen.Lpls.DockingEngine.ISubscriber this[int index]
        {
            // Engine Item takes one-based positions, so index 0 reads Item(1).
            get { return new Subscriber(m_lplsObject.Item(index + 1)); }
        }

        public int Count
        { get { return m_lplsObject.Count; } }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Each call returns a new SubscriberEnumerator over a new engine enumerator.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        { return new SubscriberEnumerator(m_lplsObject.GetEnumerator()); }

        #endregion
    }

    /// <summary>
    /// Read-write postal address that writes straight through to the engine address object.
    /// </summary>
    public class PostalAddress : Calbelia.Runtime.Remoting.RemoteObject, Calbelia.Pen.Lpls.DockingEngine.IPostalAddress
    {
        /// <summary>
        /// Held as the engine's concrete PostalAddress class, so Handle can return it in that type;
        /// every property reaches the data through the IPostalAddress interface cast.
        /// </summary>
        Evmetix.Lpls30.DockingEngine.PostalAddress m_lplsObject;

        public PostalAddress(Evmetix.Lpls30.DockingEngine.PostalAddress lplsObject)
        { m_lplsObject = lplsObject; }

        #region IPostalAddress Members

        /// <summary>
        /// Each getter and setter casts the stored object to the engine IPostalAddress and reads or
        /// writes one field; nothing is cached, so a set is visible to every holder of the same
        /// engine object.
        /// </summary>
        public string PostalCode
        {
            get 
            { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).PostalCode; } 
            set
            { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).PostalCode = value; }
        }

        public string StateProvince
        {
            get
            { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).StateProvince; }
            set
            { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).StateProvince = value; }
        }
        
        public string City
        { 
            get
            { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).City; }
            set
            { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).City = value; }
        }
        
        public string Street
        { 
            get
            { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).Street; }
            set
            { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).Street = value; }
        }
        
        public string Country
        {
            get
            { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).Country; } 
            set
            { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).Country = value; }
        }

        public string Street2
        {
            get
            { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).Street2; }
            set
            { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IPostalAddress).Street2 = value; }
        }

        /// <summary>
        /// Exposes the wrapped engine object so code that calls the engine directly can be given
        /// the same instance.
        /// </summary>
        public Evmetix.Lpls30.DockingEngine.PostalAddress Handle
        { get { return m_lplsObject; } }

        #endregion
    }

    /// <summary>
    /// Read-write user profile fields forwarded to the engine user data object, plus read-only lock
    /// flags and wrapped addresses.
    /// </summary>
    public class UserData : Calbelia.Runtime.Remoting.RemoteObject, Calbelia.Pen.Lpls.DockingEngine.IUserData
    {
        Evmetix.Lpls30.DockingEngine.UserData m_lplsObject;

        public UserData(Evmetix.Lpls30.DockingEngine.UserData lplsObject)
        { m_lplsObject = lplsObject; }

        #region IUserData Members

        /// <summary>
        /// Like PostalAddress, the stored object is cast to the engine IUserData for every read and
        /// write of a field.
        /// </summary>
        public string BusinessPhone
        {
            get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).BusinessPhone; }
            set { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).BusinessPhone = value; }
        }

        public string Email
        {
            get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).Email; }
            set { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).Email = value; }
        }
        
        /// <summary>
        /// Timezone is a short on both sides and is passed through without conversion.
        /// </summary>
        public short Timezone
        {
            get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).Timezone; }
            set { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).Timezone = value; }
        }
        
        public string BusinessFax
        {
            get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).BusinessFax; }
            set { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).BusinessFax = value; }
        }
        
        public string FeedbackLanguage
        {
            get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).FeedbackLanguage; }
            set { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).FeedbackLanguage = value; }
        }
        
        public string CellPhone
        {
            get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).CellPhone; }
            set { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).CellPhone = value; }
        }
        
        public string Pager
        {
            get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).Pager; }
            set { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).Pager = value; }
        }
        
        public string HomeFax
        {
            get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).HomeFax; }
            set { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).HomeFax = value; }
        }
        
        public string Name
        {
            get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).Name; }
            set { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).Name = value; }
        }
        
        public string HomePhone
        {
            get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).HomePhone; }
            set { (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).HomePhone = value; }
        }
        
        /// <summary>
        /// A new PostalAddress wrapper is built on each read, so changes made through it reach the
        /// same engine address.
        /// </summary>
        public Calbelia.Pen.Lpls.DockingEngine.IPostalAddress InvoiceAddress
        { get { return new PostalAddress((m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).InvoiceAddress as Evmetix.Lpls30.DockingEngine.PostalAddress); } }

        /// <summary>
        /// Built the same way as InvoiceAddress, over the engine's delivery address.
        /// </summary>
        public Calbelia.Pen.Lpls.DockingEngine.IPostalAddress DeliveryAddress
        { get { return new PostalAddress((m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).DeliveryAddress as Evmetix.Lpls30.DockingEngine.PostalAddress); } }

        /// <summary>
        /// The Locked flags are read-only here and come straight from the engine; setters on this
        /// class do not check them.
        /// </summary>
        public bool HomePhoneLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).HomePhoneLocked; } }

        public bool BusinessPhoneLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).BusinessPhoneLocked; } }

        public bool HomeFaxLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).HomeFaxLocked; } }

        public bool BusinessFaxLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).BusinessFaxLocked; } }

        public bool TimezoneLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).TimezoneLocked; } }

        public bool FeedbackLanguageLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).FeedbackLanguageLocked; } }

        public bool CellPhoneLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).CellPhoneLocked; } }

        public bool DeliveryAddressLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).DeliveryAddressLocked; } }

        public bool PagerLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).PagerLocked; } }

        public bool InvoiceAddressLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).InvoiceAddressLocked; } }

        public bool EmailLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).EmailLocked; } }

        public bool NameLocked
        { get { return (m_lplsObject as Evmetix.Lpls30.DockingEngine.IUserData).NameLocked; } }

        /// <summary>
        /// Returns the wrapped engine user data object itself, in its concrete class type.
        /// </summary>
        public Evmetix.Lpls30.DockingEngine.UserData Handle
        { get { return m_lplsObject; } }

        #endregion
    }

    /// <summary>
    /// Read-write address shortcut; each property gets and sets the matching field on the engine
    /// object.
    /// </summary>
    public class AddressShortcut : Calbelia.Pen.Lpls.DockingEngine.IAddressShortcut
    {
        Evmetix.Lpls30.DockingEngine.IAddressShortcut m_lplsObject;

        public AddressShortcut(Evmetix.Lpls30.DockingEngine.IAddressShortcut lplsObject)
        { m_lplsObject = lplsObject; }

        #region IAddressShortcut Members

        public string Name
        {
            get { return m_lplsObject.Name; }
            set { m_lplsObject.Name = value; }
        }
        
        public string Email
        {
            get { return m_lplsObject.Email; }
            set { m_lplsObject.Email = value; }
        }
        
        public string CellPhone
        {
            get { return m_lplsObject.CellPhone; }
            set { m_lplsObject.CellPhone = value; }
        }
        
        public string Fax
        {
            get { return m_lplsObject.Fax; }
            set { m_lplsObject.Fax = value; }
        }

        #endregion
    }

    /// <summary>
    /// Zero-based collection of address shortcuts whose enumeration goes through this wrapper
    /// rather than an engine enumerator.
    /// </summary>
    public class AddressShortcuts : Calbelia.Pen.Lpls.DockingEngine.IAddressShortcuts
    {
        Evmetix.Lpls30.DockingEngine.AddressShortcuts m_lplsObject;

        public AddressShortcuts(Evmetix.Lpls30.DockingEngine.AddressShortcuts lplsObject)
        { m_lplsObject = lplsObject; }

        #region IAddressShortcuts Members

        public Calbelia.Pen.Lpls.DockingEngine.IAddressShortcut this[int index]
        { get { return new AddressShortcut(m_lplsObject.Item(index + 1) as Evmetix.Lpls30.DockingEngine.IAddressShortcut); } }

        public int Count
        { get { return m_lplsObject.Count; } }

        #endregion

        #region ICollection Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            // The enumerator receives this collection, not an engine enumerator.
            return new Calbelia.Pen.Lpls.DockingEngine.AddressShortcutEnumerator(this);
        }

        #endregion

        /// <summary>
        /// Exposes the engine's own AddressShortcuts object for callers that need it unwrapped.
        /// </summary>
        public Evmetix.Lpls30.DockingEngine.AddressShortcuts Handle
        { get { return m_lplsObject; } }
    }

    /// <summary>
    /// Paired device view exposing name, capabilities and ISP settings; the pairing and use time
    /// members are not supported.
    /// </summary>
    public class PairedDevice : Calbelia.Pen.Lpls.DockingEngine.IPairedDevice
    {
        Evmetix.Lpls30.DockingEngine.IPairedDevice m_lplsObject;

        public PairedDevice(Evmetix.Lpls30.DockingEngine.IPairedDevice lplsObject)
        { m_lplsObject = lplsObject; }

        #region IPairedDevice Members

        public string Name
        { get { return m_lplsObject.Name; } }

        public int Capabilities
        { get { return m_lplsObject.Capabilities; } }

        /// <summary>
        /// All four time members throw NotSupportedException on read.
        /// </summary>
        public int PairTimeSeconds
        { get { throw new System.NotSupportedException(); } }

        public int PairTimeMilliSeconds
        { get { throw new System.NotSupportedException(); } }

        public int UseTimeSeconds
        { get { throw new System.NotSupportedException(); } }

        public int UseTimeMilliSeconds
        { get { throw new System.NotSupportedException(); } }

        public Calbelia.Pen.Lpls.DockingEngine.IIspSettings GetIspSettings()
        { return new IspSettings(m_lplsObject.GetIspSettings()); }

        public void SetIspSettings(Calbelia.Pen.Lpls.DockingEngine.IIspSettings pVal)
        { m_lplsObject.SetIspSettings((pVal as IspSettings).Handle); }

        #endregion
    }

    /// <summary>
    /// Zero-based collection of paired devices over the engine's device list.
    /// </summary>
    public class PairedDevices : Calbelia.Pen.Lpls.DockingEngine.IPairedDevices
    {
        Evmetix.Lpls30.DockingEngine.IPairedDevices m_lplsObject;

        public PairedDevices(Evmetix.Lpls30.DockingEngine.IPairedDevices lplsObject)
        { m_lplsObject = lplsObject; }

        #region IPairedDevices Members

        public int Count
        { get { return m_lplsObject.Count; } }

        public Calbelia.Pen.Lpls.DockingEngine.IPairedDevice this[int index]
        { get { return new PairedDevice(m_lplsObject.Item(index + 1) as Evmetix.Lpls30.DockingEngine.IPairedDevice); } }

        #endregion

        #region ICollection Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            // As with AddressShortcuts, the enumerator is handed this collection.
            return new Calbelia.Pen.Lpls.DockingEngine.PairedDeviceEnumerator(this);
        }

        #endregion
    }
}
