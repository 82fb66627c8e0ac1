namespace Calbelia.Pen.Lorretro.DockingEngine
{
  using System;
  using System.Collections;
  using Calbelia.Pen.Lpls.DockingEngine;

  /// <summary>
  /// PenPage
  /// </summary>
  public class PenPage : IPenPage
  {
    /// <summary>
    /// Only this engine object is held; every property except the times reads through to it, so
    /// values track the engine object and are not a snapshot.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.IPenPage m_lplsObject;
    /// <summary>
    /// The wrap time, in UTC. It stands in for both stroke timestamps.
    /// </summary>
    private DateTime m_time;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public PenPage(Evmetix.Lorretro.DockingEngine.IPenPage lplsObject)
    {
      this.m_lplsObject = lplsObject;
      // Taken when the wrapper is built, not from the page data. Two wrappers of the same page
      // therefore report different times, and MinTime always equals MaxTime.
      this.m_time = DateTime.Now.ToUniversalTime();
    }

    /// <summary>
    /// The address of this page.
    /// </summary>
    public string PageAddress
    {
      get
      {
        return this.m_lplsObject.PageAddress;
      }
    }

    /// <summary>
    /// The copy counter.
    /// </summary>
    public int CopyNumber
    {
      get
      {
        // The engine object exposes no copy counter here, so the result is always 0.
        return 0;
      }
    }

    /// <summary>
    /// Timestamp of the first stroke in the page.
    /// </summary>
    public DateTime MinTime
    {
      get
      {
        // Always the wrapper's construction time, not the first stroke's time.
        return this.m_time;
      }
    }

    /// <summary>
    /// Timestamp of the last stroke in the page.
    /// </summary>
    public DateTime MaxTime
    {
      get
      {
        // Same value as MinTime, so the span between the two is always zero.
        return this.m_time;
      }
    }

    /// <summary>
    /// Number of strokes in the page.
    /// </summary>
    public int StrokeCount
    {
      get
      {
        // This count is PageSize, not a stroke tally from the engine. StrokeCount,
        // DirtyStrokeCount and PageSize therefore always agree.
        return this.PageSize;
      }
    }

    /// <summary>
    /// Number of dirty strokes in the page.
    /// </summary>
    public int DirtyStrokeCount
    {
      get
      {
        // Reports every stroke as dirty by reusing PageSize, so it always equals StrokeCount.
        return this.PageSize;
      }
    }

    /// <summary>
    /// Size of the page.
    /// </summary>
    public int PageSize
    {
      get
      {
        return this.m_lplsObject.PageSize;
      }
    }

    /// <summary>
    /// Returns true if the page has pad information.
    /// </summary>
    public bool HasPad
    {
      get
      {
        return this.m_lplsObject.HasPad;
      }
    }
  }

  /// <summary>
  /// Page Enumerator
  /// </summary>
  public class PenPageEnumerator : IEnumerator
  {
    /// <summary>
    /// The engine's raw enumerator. Each element is wrapped only when Current is read.
    /// </summary>
    private IEnumerator m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public PenPageEnumerator(IEnumerator lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// Gets the current page
    /// </summary>
    public object Current
    {
      get
      {
        // Each read of Current builds a new PenPage, and with it a new timestamp, so two reads of
        // the same element are different objects. If the element is not an engine IPenPage, the
        // `as` cast passes null and the failure shows only when a page property is first read.
        return new PenPage(this.m_lplsObject.Current as Evmetix.Lorretro.DockingEngine.IPenPage);
      }
    }

    /// <summary>
    /// Moves the pointer to the next paper page
    /// </summary>
    /// <returns>True if there are more pages</returns>
    public bool MoveNext()
    {
      return this.m_lplsObject.MoveNext();
    }

    /// <summary>
    /// Resets the pointer to the first paper page
    /// </summary>
    public void Reset()
    {
      this.m_lplsObject.Reset();
    }
  }

  /// <summary>
  /// PageList
  /// </summary>
  public class PageList : IPageList, ITransactions, IEnumerable
  {
    /// <summary>
    /// Wraps the engine page list. Callers index it from zero; the engine counts from one.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.IPageList m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public PageList(Evmetix.Lorretro.DockingEngine.IPageList lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// Gets the number of pages
    /// </summary>
    public int Count
    {
      get
      {
        return this.m_lplsObject.Count;
      }
    }

    /// <summary>
    /// Gets a page by index
    /// </summary>
    public IPenPage this[int index]
    {
      get
      {
        // Callers pass a zero-based index and the engine's Item is one-based, so index 0 fetches
        // Item(1) and index Count - 1 fetches Item(Count). Every call builds a new PenPage.
        return new PenPage(this.m_lplsObject.Item(index + 1) as Evmetix.Lorretro.DockingEngine.IPenPage);
      }
    }

    /// <summary>
    /// Gets an enumerator of the IPenPages in this collection
    /// </summary>
    /// <returns>An enumerator</returns>
    public IEnumerator GetEnumerator()
    {
      // Enumeration uses the engine's own enumerator, so the order is the engine's. Each element
      // is wrapped on access.
      return new PenPageEnumerator(this.m_lplsObject.GetEnumerator());
    }
  }

  /// <summary>
  /// PgcHandler
  /// </summary>
  public class PgcHandler : IPgcHandler
  {
    /// <summary>
    /// Each PgcHandler owns its own engine handler instance.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.IPgcHandler m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    public PgcHandler()
    {
      // Creates the engine's COM handler object. This needs the engine's COM server to be
      // registered on the machine, or construction fails.
      this.m_lplsObject = new Evmetix.Lorretro.DockingEngine.PgcHandlerClass();      
    }

    /// <summary>
    /// handlePgc
    /// </summary>
    /// <param name="inData">Input data</param>
    /// <returns>Data handler</returns>
    public IDataHandler HandlePgc(object inData)
    {
      // The engine's result is wrapped without any check. A null result gives a DataHandler that
      // fails on first use.
      return new DataHandler(this.m_lplsObject.HandlePgc(inData));
    }
  }

  /// <summary>
  /// Data Handler
  /// </summary>
  public class DataHandler : IDataHandler
  {
    /// <summary>
    /// Every member forwards to this engine object, except those that return a constant or throw.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.IDataHandler m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public DataHandler(Evmetix.Lorretro.DockingEngine.IDataHandler lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// SyncNumber
    /// </summary>
    public int SyncNumber
    {
      get
      {
        // The engine object exposes no sync number here, so the result is always 0.
        return 0;
      }
    }

    /// <summary>
    /// PenId
    /// </summary>
    public string PenId
    {
      get
      {
        // The engine member is lower-case; the wrapper presents it in the program's naming.
        return this.m_lplsObject.penid;
      }
    }

    /// <summary>
    /// Subscribers
    /// </summary>
    public ISubscribers Subscribers
    {
      get
      {
        // A new Subscribers wrapper is built on every read. Callers that compare instances should
        // rely on the Subscriber equality below, not on references.
        return new Subscribers(this.m_lplsObject.Subscribers);
      }
    }

    /// <summary>
    /// Handle Pgc
    /// </summary>
    /// <param name="inData">Input data</param>
    public void HandlePgc(object inData)
    {
      this.m_lplsObject.HandlePgc(inData);
    }

    /// <summary>
    /// Handle Request
    /// </summary>
    /// <param name="inData">Input data</param>
    /// <returns>Output data</returns>
    public object HandleRequest(object inData)
    {
      // The request data is passed through untouched in both directions; its format belongs to the
      // engine.
      return this.m_lplsObject.handleRequest(inData);
    }

    /// <summary>
    /// Commit Request
    /// </summary>
    /// <param name="penId">Pen id</param>
    public void CommitRequest(string penId)
    {
      // Paired with AbortRequest; both take the pen id, not the request data.
      this.m_lplsObject.commitRequest(penId);
    }

    /// <summary>
    /// Abort Request
    /// </summary>
    /// <param name="penId">Pen id</param>
    public void AbortRequest(string penId)
    {
      this.m_lplsObject.abortRequest(penId);
    }

    /// <summary>
    /// Begin Upload
    /// </summary>
    /// <param name="inData">Input data</param>
    /// <returns>Output data</returns>
    public object BeginUpload(object inData)
    {
      return this.m_lplsObject.BeginUpload(inData);
    }

    /// <summary>
    /// Complete Upload
    /// </summary>
    public void CompleteUpload()
    {
      this.m_lplsObject.CompleteUpload();
    }

    /// <summary>
    /// Abort Upload
    /// </summary>
    public void AbortUpload()
    {
      // Callers must expect this exception; the upload cannot be aborted through this wrapper.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Notify
    /// </summary>
    public void Notify()
    {
      this.m_lplsObject.Notify();
    }

    /// <summary>
    /// Download Pads
    /// </summary>
    public void DownloadPads()
    {
      // Always throws; there is no pad download through this wrapper.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Missing Pads
    /// </summary>
    /// <returns>True if pads are missing</returns>
    public bool MissingPads()
    {
      return this.m_lplsObject.MissingPads();
    }
  }

  /// <summary>
  /// Subscriber
  /// </summary>
  public class Subscriber : Calbelia.Runtime.Remoting.RemoteObject, Calbelia.Pen.Lpls.DockingEngine.ISubscriber
  {
    /// <summary>
    /// Derives from RemoteObject so it can be handed across the remoting boundary to subscribing
    /// applications.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.ISubscriber m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public Subscriber(Evmetix.Lorretro.DockingEngine.ISubscriber lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// GetHashCode
    /// </summary>
    /// <returns>Hash Code</returns>
    public override int GetHashCode()
    {
      // Hashes the "ProgId!PaperCategory" text built by ToString, ignoring case as Equals does.
      return StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.ToString());
    }

    /// <summary>
    /// Equals
    /// </summary>
    /// <param name="obj">Object to compare</param>
    /// <returns>True if equal</returns>
    public override bool Equals(object obj)
    {
      // Only another Subscriber can compare equal. A null argument or any other type gives false.
      Subscriber subscriber = obj as Subscriber;
      if (subscriber == null)
      {
        return false;
      }

      // ProgId is compared without regard to case, so "App.X" and "app.x" match.
      if (string.Compare(this.ProgId, subscriber.ProgId, true) != 0)
      {
        return false;
      }

      // Two subscribers are equal when both ProgId and PaperCategory match, ignoring case. The
      // engine object itself is never compared, so separate wrappers of the same subscriber
      // compare equal.
      return String.Compare(this.PaperCategory, subscriber.PaperCategory, true) == 0;
    }

    /// <summary>
    /// ToString
    /// </summary>
    /// <returns>String</returns>
    public override string ToString()
    {
      // Joins the two identity fields with "!", e.g. ProgId "App.Reader" and category "Forms" give
      // "App.Reader!Forms". A null field formats as empty text.
      return string.Format("{0}!{1}", this.ProgId, this.PaperCategory);
    }

    /// <summary>
    /// ProgId
    /// </summary>
    public string ProgId
    {
      get
      {
        return this.m_lplsObject.ProgId;
      }
    }

    /// <summary>
    /// PaperCategory
    /// </summary>
    public string PaperCategory
    {
      get
      {
        return this.m_lplsObject.PaperCategory;
      }
    }

    /// <summary>
    /// PageAddresses
    /// </summary>
    public string[] PageAddresses
    {
      get
      {
        // Returns whatever array the engine hands back.
        return this.m_lplsObject.PageAddresses;
      }
    }

    /// <summary>
    /// DefaultApplication
    /// </summary>
    public bool DefaultApplication
    {
      get
      {
        return this.m_lplsObject.DefaultApplication;
      }
    }

    /// <summary>
    /// ApplicationType
    /// </summary>
    public ApplicationTypes ApplicationType
    {
      get
      {
        // The engine's enum value is returned as is; the signature exposes ApplicationTypes
        // directly.
        return this.m_lplsObject.ApplicationType;
      }
    }

    /// <summary>
    /// PageAddressesForNotification
    /// </summary>
    public object PageAddressesForNotification
    {
      get
      {
        // Reads the same engine PageAddresses as PageAddresses, but typed as object for the
        // notification interface.
        return this.m_lplsObject.PageAddresses;
      }
    }

    /// <summary>
    /// Notify
    /// </summary>
    public void Notify()
    {
      this.m_lplsObject.Notify();
    }
  }

  /// <summary>
  /// Subscriber Enumerator
  /// </summary>
  public class SubscriberEnumerator : IEnumerator
  {
    /// <summary>
    /// The engine's raw enumerator. Each element is wrapped only when Current is read.
    /// </summary>
    private IEnumerator m_lplsObject;
    
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public SubscriberEnumerator(IEnumerator lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// Gets the current event handler
    /// </summary>
    public object Current
    {
      get
      {
        // Each read of Current builds a new Subscriber. A non-subscriber element becomes a wrapper
        // around null, which fails on first property access.
        return new Subscriber(this.m_lplsObject.Current as Evmetix.Lorretro.DockingEngine.ISubscriber);
      }
    }

    /// <summary>
    /// Moves the pointer to the next event handler
    /// </summary>
    /// <returns>True if there are more event handlers</returns>
    public bool MoveNext()
    {
      return this.m_lplsObject.MoveNext();
    }

    /// <summary>
    /// Resets the pointer to the first event handler
    /// </summary>
    public void Reset()
    {
      this.m_lplsObject.Reset();
    }
  }

  /// <summary>
  /// Subscribers
  /// </summary>
  public class Subscribers : Calbelia.Runtime.Remoting.RemoteObject, Calbelia.Pen.Lpls.DockingEngine.ISubscribers, IEnumerable
  {
    /// <summary>
    /// Wraps the engine subscriber list. Callers index it from zero; the engine counts from one.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.ISubscribers m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public Subscribers(Evmetix.Lorretro.DockingEngine.ISubscribers lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// Gets the number of subscribers
    /// </summary>
    public int Count
    {
      get
      {
        return this.m_lplsObject.Count;
      }
    }

    /// <summary>
    /// Gets a subscriber by index
    /// </summary>
    public ISubscriber this[int index]
    {
      get
      {
        // Shifts the zero-based index to the engine's one-based Item, so index 0 fetches Item(1).
        // No cast is needed because Item is already typed as a subscriber.
        return new Subscriber(this.m_lplsObject.Item(index + 1));
      }
    }

    /// <summary>
    /// Gets an enumerator of the ISubscribers in this collection
    /// </summary>
    /// <returns>An enumerator</returns>
    public IEnumerator GetEnumerator()
    {
      // Enumeration uses the engine's own enumerator, so the order is the engine's.
      return new SubscriberEnumerator(this.m_lplsObject.GetEnumerator());
    }
  }

  /// <summary>
  /// PostalAddress
  /// </summary>
  public class PostalAddress : Calbelia.Runtime.Remoting.RemoteObject, IPostalAddress
  {
    /// <summary>
    /// Holds the engine's concrete PostalAddress class, not its interface, so that Handle can
    /// return it as that class.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.PostalAddress m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public PostalAddress(Evmetix.Lorretro.DockingEngine.PostalAddress lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// Gets or sets the PostalCode.
    /// </summary>
    public string PostalCode
    {
      get
      {
        // The cast to the engine interface reaches the members through the interface. All the
        // accessors below do the same.
        return ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).PostalCode;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).PostalCode = value;
      }
    }

    /// <summary>
    /// Gets or sets the StateProvince name.
    /// </summary>
    public string StateProvince
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).StateProvince;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).StateProvince = value;
      }
    }

    /// <summary>
    /// Gets or sets the City.
    /// </summary>
    public string City
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).City;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).City = value;
      }
    }

    /// <summary>
    /// Gets or sets the Street.
    /// </summary>
    public string Street
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).Street;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).Street = value;
      }
    }

    /// <summary>
    /// Gets or sets the Country.
    /// </summary>
    public string Country
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).Country;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).Country = value;
      }
    }

    /// <summary>
    /// Gets or sets Street 2.
    /// </summary>
    public string Street2
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).Street2;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IPostalAddress)this.m_lplsObject).Street2 = value;
      }
    }

    /// <summary>
    /// Handle
    /// </summary>
    public Evmetix.Lorretro.DockingEngine.PostalAddress Handle
    {
      get
      {
        // Gives the raw engine object to code that must pass it back into the engine.
        return this.m_lplsObject;
      }
    }
  }

  /// <summary>
  /// UserData
  /// </summary>
  public class UserData : Calbelia.Runtime.Remoting.RemoteObject, Calbelia.Pen.Lpls.DockingEngine.IUserData
  {
    /// <summary>
    /// Holds the engine's concrete UserData class, exposed through Handle. Its fields are reached
    /// through the engine's IUserData interface.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.UserData m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public UserData(Evmetix.Lorretro.DockingEngine.UserData lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// BusinessPhone
    /// </summary>
    public string BusinessPhone
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).BusinessPhone;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).BusinessPhone = value;
      }
    }

    /// <summary>
    /// Email
    /// </summary>
    public string Email
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).Email;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).Email = value;
      }
    }

    /// <summary>
    /// Timezone
    /// </summary>
    public short Timezone
    {
      get
      {
        // A short, passed through unchanged; its units are whatever the engine uses.
        return ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).Timezone;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).Timezone = value;
      }
    }

    /// <summary>
    /// BusinessFax
    /// </summary>
    public string BusinessFax
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).BusinessFax;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).BusinessFax = value;
      }
    }

    /// <summary>
    /// FeedbackLanguage
    /// </summary>
    public string FeedbackLanguage
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).FeedbackLanguage;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).FeedbackLanguage = value;
      }
    }

    /// <summary>
    /// CellPhone
    /// </summary>
    public string CellPhone
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).CellPhone;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).CellPhone = value;
      }
    }

    /// <summary>
    /// Pager
    /// </summary>
    public string Pager
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).Pager;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).Pager = value;
      }
    }

    /// <summary>
    /// HomeFax
    /// </summary>
    public string HomeFax
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).HomeFax;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).HomeFax = value;
      }
    }

    /// <summary>
    /// Name
    /// </summary>
    public string Name
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).Name;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).Name = value;
      }
    }

    /// <summary>
    /// HomePhone
    /// </summary>
    public string HomePhone
    {
      get
      {
        return ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).HomePhone;
      }

      set
      {
        ((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).HomePhone = value;
      }
    }

    /// <summary>
    /// InvoiceAddress
    /// </summary>
    public IPostalAddress InvoiceAddress
    {
      get
      {
        // A new PostalAddress wrapper is built on each read. Its setters change the engine's own
        // invoice address object.
        return new PostalAddress(((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).InvoiceAddress);
      }
    }

    /// <summary>
    /// DeliveryAddress
    /// </summary>
    public IPostalAddress DeliveryAddress
    {
      get
      {
        // Same as InvoiceAddress. Changes made through the returned wrapper go to the engine
        // object.
        return new PostalAddress(((Evmetix.Lorretro.DockingEngine.IUserData)this.m_lplsObject).DeliveryAddress);
      }
    }

    /// <summary>
    /// HomePhoneLocked
    /// </summary>
    public bool HomePhoneLocked
    {
      get
      {
        // None of the Locked flags come from the engine; they are always false, so every field
        // reads as editable.
        return false;
      }
    }

    /// <summary>
    /// BusinessPhoneLocked
    /// </summary>
    public bool BusinessPhoneLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// HomeFaxLocked
    /// </summary>
    public bool HomeFaxLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// BusinessFaxLocked
    /// </summary>
    public bool BusinessFaxLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// TimezoneLocked
    /// </summary>
    public bool TimezoneLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// FeedbackLanguageLocked
    /// </summary>
    public bool FeedbackLanguageLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// CellPhoneLocked
    /// </summary>
    public bool CellPhoneLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// DeliveryAddressLocked
    /// </summary>
    public bool DeliveryAddressLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// PagerLocked
    /// </summary>
    public bool PagerLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// InvoiceAddressLocked
    /// </summary>
    public bool InvoiceAddressLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// EmailLocked
    /// </summary>
    public bool EmailLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// NameLocked
    /// </summary>
    public bool NameLocked
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Handle
    /// </summary>
    public Evmetix.Lorretro.DockingEngine.UserData Handle
    {
      get
      {
        // Gives the raw engine object to code that must pass it back into the engine.
        return this.m_lplsObject;
      }
    }
  }

  /// <summary>
  /// PairedDevice
  /// </summary>
  public class PairedDevice : Calbelia.Runtime.Remoting.RemoteObject, IPairedDevice
  {
    /// <summary>
    /// Read-only view of one paired device. The time values come in separate seconds and
    /// milliseconds parts.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.IPairedDevice m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public PairedDevice(Evmetix.Lorretro.DockingEngine.IPairedDevice lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    
    /// <summary>
    /// Name
    /// </summary>
    public string Name
    {
      get
      {
        return this.m_lplsObject.Name;
      }
    }

    /// <summary>
    /// Capabilities
    /// </summary>
    public int Capabilities
    {
      get
      {
        return this.m_lplsObject.Capabilities;
      }
    }

    /// <summary>
    /// PairTimeSeconds
    /// </summary>
    public int PairTimeSeconds
    {
      get
      {
        // The whole-second part; combine it with PairTimeMilliSeconds for the full time.
        return this.m_lplsObject.PairTimeSeconds;
      }
    }

    /// <summary>
    /// PairTimeMilliSeconds
    /// </summary>
    public int PairTimeMilliSeconds
    {
      get
      {
        return this.m_lplsObject.PairTimeMilliSeconds;
      }
    }

    /// <summary>
    /// UseTimeSeconds
    /// </summary>
    public int UseTimeSeconds
    {
      get
      {
        // The whole-second part; combine it with UseTimeMilliSeconds for the full time.
        return this.m_lplsObject.UseTimeSeconds;
      }
    }

    /// <summary>
    /// UseTimeMilliSeconds
    /// </summary>
    public int UseTimeMilliSeconds
    {
      get
      {
        return this.m_lplsObject.UseTimeMilliSeconds;
      }
    }

    /// <summary>
    /// Get Isp Settings
    /// </summary>
    /// <returns>Isp Settings</returns>
    public IIspSettings GetIspSettings()
    {
      // Always throws; ISP settings cannot be read through this wrapper.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Set Isp Settings
    /// </summary>
    /// <param name="pVal">Isp Settings</param>
    public void SetIspSettings(IIspSettings pVal)
    {
      // Always throws; ISP settings cannot be written through this wrapper.
      throw new NotSupportedException();
    }
  }

  /// <summary>
  /// PairedDevices
  /// </summary>
  public class PairedDevices : Calbelia.Runtime.Remoting.RemoteObject, IPairedDevices, IEnumerable
  {
    private Evmetix.Lorretro.DockingEngine.IPairedDevices m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public PairedDevices(Evmetix.Lorretro.DockingEngine.IPairedDevices lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// Count
    /// </summary>
    public int Count
    {
      get
      {
        return this.m_lplsObject.Count;
      }
    }

    /// <summary>
    /// This
    /// </summary>
    public Calbelia.Pen.Lpls.DockingEngine.IPairedDevice this[int index]
    {
      get
      {
        // Zero-based index to the engine's one-based Item: index 2 fetches Item(3). A non-device
        // element gives a wrapper around null.
        return new PairedDevice(this.m_lplsObject.Item(index + 1) as Evmetix.Lorretro.DockingEngine.IPairedDevice);
      }
    }

    /// <summary>
    /// Get Enumerator
    /// </summary>
    /// <returns>Enumerator</returns>
    public IEnumerator GetEnumerator()
    {
      // Unlike the other lists, this enumerator walks the wrapper itself rather than the engine
      // enumerator, so elements arrive already wrapped through the indexer above.
      return new Calbelia.Pen.Lpls.DockingEngine.PairedDeviceEnumerator(this);
    }
  }

  /// <summary>
  /// Revisions
  /// </summary>
  public class Revisions : IRevisions
  {
    /// <summary>
    /// Read-only revision strings, each passed through from the engine.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.IRevisions m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public Revisions(Evmetix.Lorretro.DockingEngine.IRevisions lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// Hardware
    /// </summary>
    public string Hardware
    {
      get
      {
        return this.m_lplsObject.Hardware;
      }
    }

    /// <summary>
    /// ApplicationSoftware
    /// </summary>
    public string ApplicationSoftware
    {
      get
      {
        return this.m_lplsObject.ApplicationSoftware;
      }
    }

    /// <summary>
    /// BootSoftware
    /// </summary>
    public string BootSoftware
    {
      get
      {
        return this.m_lplsObject.BootSoftware;
      }
    }

    /// <summary>
    /// ParameterSoftware
    /// </summary>
    public string ParameterSoftware
    {
      get
      {
        return this.m_lplsObject.ParameterSoftware;
      }
    }

    /// <summary>
    /// ProductionTestSoftware
    /// </summary>
    public string ProductionTestSoftware
    {
      get
      {
        return this.m_lplsObject.ProductionTestSoftware;
      }
    }

    /// <summary>
    /// CustomizationSoftware
    /// </summary>
    public string CustomizationSoftware
    {
      get
      {
        return this.m_lplsObject.CustomizationSoftware;
      }
    }

    /// <summary>
    /// Firmware Build Number
    /// </summary>
    public string FirmwareBuildNumber
    {
      get
      {
        return this.m_lplsObject.FirmwareBuildNumber;
      }
    }

    /// <summary>
    /// Pen Software
    /// </summary>
    public string PenSoftware
    {
      get
      {
        return this.m_lplsObject.PenSoftware;
      }
    }

    /// <summary>
    /// Psp
    /// </summary>
    public string Psp
    {
      get
      {
        return this.m_lplsObject.Psp;
      }
    }

    /// <summary>
    /// Template Update Counter
    /// </summary>
    public string TemplateUpdateCounter
    {
      get
      {
        return this.m_lplsObject.TemplateUpdateCounter;
      }
    }

    /// <summary>
    /// Template Family
    /// </summary>
    public string TemplateFamily
    {
      get
      {
        return this.m_lplsObject.TemplateFamily;
      }
    }
  }

  /// <summary>
  /// Memory Status
  /// </summary>
  public class MemoryStatus : IMemoryStatus
  {
    /// <summary>
    /// Parameter memory and stroke memory come from two separate engine objects; the caller
    /// supplies both.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.IMemoryStatus m_lplsParameters;
    private Evmetix.Lorretro.DockingEngine.IMemoryStatus m_lplsStrokes;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsParameters">Lpls Parameters</param>
    /// <param name="lplsStrokes">Lpls Strokes</param>
    public MemoryStatus(Evmetix.Lorretro.DockingEngine.IMemoryStatus lplsParameters, Evmetix.Lorretro.DockingEngine.IMemoryStatus lplsStrokes)
    {
      // The order of the constructor arguments matters: parameters first, then strokes. Both have
      // the same type, so a swap is not caught at compile time.
      this.m_lplsParameters = lplsParameters;
      this.m_lplsStrokes = lplsStrokes;
    }

    /// <summary>
    /// ParametersUsed
    /// </summary>
    public int ParametersUsed
    {
      get
      {
        // Used and Total come from the same object, so their ratio gives the fill level; e.g. 300
        // of 1200 is a quarter.
        return m_lplsParameters.Used;
      }
    }

    /// <summary>
    /// ParametersTotal
    /// </summary>
    public int ParametersTotal
    {
      get
      {
        return m_lplsParameters.Total;
      }
    }

    /// <summary>
    /// StrokesUsed
    /// </summary>
    public int StrokesUsed
    {
      get
      {
        return m_lplsStrokes.Used;
      }
    }

    /// <summary>
    /// StrokesTotal
    /// </summary>
    public int StrokesTotal
    {
      get
      {
        return m_lplsStrokes.Total;
      }
    }
  }

  /// <summary>
  /// Battery Status
  /// </summary>
  public class BatteryStatus : IBatteryStatus
  {
    /// <summary>
    /// Battery values pass through unchanged. Time left is split into hour and minute parts.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.IBatteryStatus m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public BatteryStatus(Evmetix.Lorretro.DockingEngine.IBatteryStatus lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// Remaining Capacity
    /// </summary>
    public int RemainingCapacity
    {
      get
      {
        return this.m_lplsObject.RemainingCapacity;
      }
    }

    /// <summary>
    /// Remaining Writing Hours
    /// </summary>
    public int RemainingWritingHours
    {
      get
      {
        // The whole-hour part; add RemainingWritingMinutes for the full time, e.g. 3 and 20 mean 3
        // h 20 min.
        return this.m_lplsObject.RemainingWritingHours;
      }
    }

    /// <summary>
    /// Remaining Writing Minutes
    /// </summary>
    public int RemainingWritingMinutes
    {
      get
      {
        return this.m_lplsObject.RemainingWritingMinutes;
      }
    }

    /// <summary>
    /// Remaining Idle Hours
    /// </summary>
    public int RemainingIdleHours
    {
      get
      {
        return this.m_lplsObject.RemainingIdleHours;
      }
    }

    /// <summary>
    /// Remaining Idle Minutes
    /// </summary>
    public int RemainingIdleMinutes
    {
      get
      {
        return this.m_lplsObject.RemainingIdleMinutes;
      }
    }

    /// <summary>
    /// Battery Minimum
    /// </summary>
    public int BatteryMin
    {
      get
      {
        return this.m_lplsObject.BatteryMin;
      }
    }

    /// <summary>
    /// Battery Maximum
    /// </summary>
    public int BatteryMax
    {
      get
      {
        return this.m_lplsObject.BatteryMax;
      }
    }
  }


  /// <summary>
  /// Test Commands
  /// </summary>
  public class TestCommands : ITestCommands
  {
    /// <summary>
    /// Test and maintenance commands. Some forward to the engine; the rest always throw
    /// NotSupportedException.
    /// </summary>
    private Evmetix.Lorretro.DockingEngine.ITestCommands m_lplsObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="lplsObject">Evmetix Lpls object</param>
    public TestCommands(Evmetix.Lorretro.DockingEngine.ITestCommands lplsObject)
    {
      this.m_lplsObject = lplsObject;
    }

    /// <summary>
    /// PspPortsConnected
    /// </summary>
    public bool PspPortsConnected
    {
      get
      {
        return this.m_lplsObject.PspPortsConnected;
      }

      set
      {
        // The write goes straight through to the engine and so reaches the pen.
        this.m_lplsObject.PspPortsConnected = value;
      }
    }

    /// <summary>
    /// Slumber
    /// </summary>
    public bool Slumber
    {
      get
      {
        return this.m_lplsObject.Slumber;
      }

      set
      {
        this.m_lplsObject.Slumber = value;
      }
    }

    /// <summary>
    /// WritePidget
    /// </summary>
    /// <param name="PageAddress">Page Address</param>
    /// <param name="PidgetId">Pidget Id</param>
    /// <param name="StrokeCount">Stroke Count</param>
    public void WritePidget(string PageAddress, short PidgetId, int StrokeCount)
    {
      this.m_lplsObject.WritePidget(PageAddress, PidgetId, StrokeCount);
    }

    /// <summary>
    /// Remove Time Stamp
    /// </summary>
    public void RemoveTimeStamp()
    {
      // Always throws; there is no time-stamp removal through this wrapper.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Master Reset
    /// </summary>
    public void MasterReset()
    {
      // Forwarded straight to the engine. The wrapper adds no confirmation or guard.
      this.m_lplsObject.MasterReset();
    }

    /// <summary>
    /// Adds an item of data to the outbox for sending to the server
    /// </summary>
    /// <param name="Count">Controls how many messages that should be added</param>
    /// <param name="PageAddress">Associates a pageaddress with the outbox item</param>
    /// <param name="Magic">Magic value</param>
    /// <param name="Status">Status value</param>
    /// <param name="Address">One or more email addresses separated by semicolons</param>
    /// <param name="Message">Optional</param>
    /// <param name="Url">Optional</param>
    /// <param name="ServiceName">Optional</param>
    public void AddOutboxItem(int Count, string PageAddress, short Magic, int Status, string Address, string Message, string Url, string ServiceName)
    {
      // Always throws, whatever the arguments; no outbox item is added.
      throw new NotSupportedException();
    }

    /// <summary>
    /// DFU detach
    /// </summary>
    public void DfuDetach()
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Get Segment Attributes
    /// </summary>
    /// <param name="segment">Segment id</param>
    /// <returns>Segment attributes</returns>
    public int GetSegmentAttributes(int segment)
    {
      return this.m_lplsObject.GetSegmentAttributes(segment);
    }

    /// <summary>
    /// KHeap Get Sizes
    /// </summary>
    public void KHeapGetSizes()
    {
      // This overload has no outputs and always throws. Use the overload with out parameters,
      // which forwards to the engine.
      throw new NotSupportedException();
    }

    /// <summary>
    /// KHeap Get Sizes
    /// </summary>
    /// <param name="pSize">Heap size</param>
    /// <param name="pUsed">Heap used</param>
    /// <param name="pAvail">Heap avaialble</param>
    public void KHeapGetSizes(out int pSize, out int pUsed, out int pAvail)
    {
      // All three outputs are filled by the engine call.
      this.m_lplsObject.KHeapGetSizes(out pSize, out pUsed, out pAvail); 
    }

    /// <summary>
    /// Page Fill Test
    /// </summary>
    /// <param name="startPageAddress">Page address to start</param>
    /// <param name="toPercent">To percent</param>
    public void PageFillTest(string startPageAddress, int toPercent)
    {
      this.m_lplsObject.PageFillTest(startPageAddress, toPercent);
    }

    /// <summary>
    /// Proc Dump
    /// </summary>
    public void ProcDump()
    {
      this.m_lplsObject.ProcDump();
    }

    /// <summary>
    /// Soft Disconnect
    /// </summary>
    public void SoftDisconnect()
    {
      this.m_lplsObject.SoftDisconnect();
    }

    /// <summary>
    /// WriteStroke
    /// </summary>
    /// <param name="PageAddress">Page Address</param>
    /// <param name="strokeData">Stroke data</param>
    public void WriteStroke(string PageAddress, string strokeData)
    {
      this.m_lplsObject.WriteStroke(PageAddress, strokeData);
    }

    /// <summary>
    /// File System Read
    /// </summary>
    /// <param name="penPath">Pen path to read</param>
    /// <param name="pcPath">pc path to write</param>
    public void FsRead(string penPath, string pcPath)
    {
      // Always throws; no file is read from the pen.
      throw new NotSupportedException();
    }

    /// <summary>
    /// File System Write
    /// </summary>
    /// <param name="penPath">Pen path to write</param>
    /// <param name="pcPath">pc path to read</param>
    public void FsWrite(string penPath, string pcPath)
    {
      // Always throws; no file is written to the pen.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Get Time Verbose
    /// </summary>
    /// <param name="pSystemTimeSecond">System time second</param>
    /// <param name="pLastStrokeTimeSecond">Last stroke time second</param>
    /// <param name="pLastKnownTimeSecond">Last known time second</param>
    /// <param name="pNbosDiffSecond">NBOS difference second</param>
    /// <param name="pDasDiffSecond">DAS difference second</param>
    public void GetTimeVerbose(out int pSystemTimeSecond,
                                   out int pLastStrokeTimeSecond,
                                   out int pLastKnownTimeSecond,
                                   out int pNbosDiffSecond,
                                   out int pDasDiffSecond)
    {
      // All five outputs come from the engine in a single call, in seconds.
      this.m_lplsObject.GetTimeVerbose(out pSystemTimeSecond, 
                                       out pLastStrokeTimeSecond,
                                       out pLastKnownTimeSecond, 
                                       out pNbosDiffSecond, 
                                       out pDasDiffSecond);
    }


    /// <summary>
    /// Soft Disconnect
    /// </summary>
    /// <param name="millis">Time milliseconds</param>
    public void SoftDisconnect2(int millis)
    {
      // Same as SoftDisconnect, but passes a time in milliseconds.
      this.m_lplsObject.SoftDisconnect2(millis);
    }

    /// <summary>
    /// Fill Pages Advanced
    /// </summary>
    /// <param name="startPageAddress">Start page address</param>
    /// <param name="level">Level fill</param>
    /// <param name="increnemtPage">Increment page</param>
    /// <param name="logicalPage">Use logical page</param>
    /// <param name="eraseStrokes">Erase strokes</param>
    /// <param name="percent">Percent</param>
    /// <param name="eraseStrokeLevel">Erase stroke level</param>
    /// <param name="inputString">Input string</param>
    public void FillPagesAdvanced(string startPageAddress,
                                         int level, 
                                         bool increnemtPage,
                                         bool logicalPage,
                                         bool eraseStrokes, 
                                         bool percent, 
                                         int eraseStrokeLevel, 
                                         string inputString)
    {
      // Always throws, whatever the arguments.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Sends a fake pidget event from the pen. 
    /// </summary>
    /// <param name="PageAddress">Page address of the pidget to use</param>
    /// <param name="PidgetId">Id of the pidget</param>
    /// <returns>0 if everything is ok.</returns>
    public int SendPidgetEvent(string PageAddress, short PidgetId)
    {
      // The engine's result code is returned unchanged; per the doc comment, 0 means success.
      return this.m_lplsObject.SendPidgetEvent(PageAddress, PidgetId);
    }
  }
}
