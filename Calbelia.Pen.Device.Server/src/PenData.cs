/*
 * Holds one pen's transactions, built from the pen's LPLS transaction collection, and tracks two
 * flags: recent data and data ready. When the pen is unlocked, DataReady is raised; its pre-invoke
 * step Refresh merges the LPLS items into the list, drops items not attached to the pen and sorts
 * by time stamp. A RecentData report from an item is passed on only once until the flag is reset
 * by docking, clearing or stroke deletion. Events use the owning pen's queues, and the flags are
 * guarded by their own lock, separate from SyncRoot. Subclasses provide the LPLS source, id
 * building, the network flag and item creation.
 */
namespace Calbelia.Pen.Device.Server
{
using System;
using System.Runtime.InteropServices;
using Calbelia;
using Calbelia.Pen.Device;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;
using Calbelia.Runtime.Remoting;
using ILplsTransactions = Calbelia.Pen.Lpls.DockingEngine.ITransactions;
using IPen = Calbelia.Pen.Device.IPen;


/// <summary>
/// Items are disposed by this class itself instead of through the disposal hooks of the base class.
/// </summary>
abstract class PenData : 
   Transactions
   , IPenData
{
   #region Members
   Pen m_pen;
   /// <summary>
   /// Set by a successful PreDataReady and reset on dock; a late DataReady subscriber is replayed
   /// only while it is set.
   /// </summary>
   bool m_dataReady = false;
   /// <summary>
   /// Set by the first RecentData report and reset by Clear, PreDeleteStrokes and OnPenDocked.
   /// </summary>
   bool m_recentData = false;
   #endregion

   #region Constructor
   /// <summary>
   /// Constructor.
   /// </summary>
   public PenData(Pen pen)
   { 
      m_pen = pen;
   }
   #endregion

   /// <summary>
   /// May return null, in which case Refresh yields an empty array and leaves the list unchanged.
   /// </summary>
   protected abstract ILplsTransactions LplsTransactions { get; }

   protected abstract ITransactionId GetId(object lplsItem);

   protected abstract bool GetIsNetworkBased(object lplsItem);

   protected abstract ITransaction CreateItem(ITransactionId id);

   virtual internal void OnPenStrokesDeleting()
   { 
      PreDeleteStrokes();
   }

   virtual internal void OnPenStrokesDeleted()
   { 
      PostDeleteStrokes();
   }

   virtual internal void OnPenLocalStrokesDeleting()
   { 
   }

   virtual internal void OnPenLocalStrokesDeleted()
   { 
   }

#region IEventSender members
   /// <see cref="EventSenderBase">SyncSubscribe</see>
   override public object SyncSubscribe
   {
      // Subscription locking and both queues come from the owning pen, so every PenData of one pen
      // shares them.
      get { return m_pen.SyncSubscribe; }
   }

   /// <see cref="EventSenderBase">SubscriptionQueue</see>
   override public Threading.ActivationQueue SubscriptionQueue
   {
      get { return m_pen.SubscriptionQueue; }
   }

   /// <see cref="EventSenderBase">EventsQueue</see>
   override public Threading.ActivationQueue EventsQueue
   {
      get { return m_pen.EventsQueue; }
   }

   /// <see cref="Transactions">DoFormatEvent</see>
   override protected string DoFormatEvent(int eventId)
   {
      return ((PenDataEvent)eventId).ToString();
   }

   /// <see cref="EventSenderBase">SubscribeEvent</see>
   override public void SubscribeEvent(
      int id,
      Delegates.RemoteEvent handler)
   {
      base.SubscribeEvent(id, handler);
      switch ((PenDataEvent)id)
      {
      case PenDataEvent.RecentData:
         // A late RecentData subscriber is told at once if recent data is already flagged.
         if (m_recentData) this.Invoke(
                              this.SubscriptionQueue,
                              handler,
                              id, 
                              this);
         break;
      case PenDataEvent.DataReady:
         // A late DataReady subscriber gets the current flag and a snapshot of the items.
         if (m_dataReady) this.Invoke(
                             this.SubscriptionQueue,
                             handler,
                             id, 
                             this,
                             new DataReadyArgs(HasRecentData, Items));
         break;
      }
   }
#endregion

   /// <see cref="Transactions">RegisterItemDisposal</see>
   override protected void RegisterItemDisposal(
      ITransaction item)
   { 
   }

   /// <see cref="Transactions">UnregisterItemDisposal</see>
   override protected void UnregisterItemDisposal(
      ITransaction item)
   { 
   }

   /// <see cref="Transactions">GetItems</see>
   override protected ITransaction[] GetItems(
      ItemHandler handler)
   { 
      return base.GetItems(handler);
   }

   /// <see cref="Transactions">GetCount</see>
   override protected int GetCount(
      CountHandler handler)
   { 
      return base.GetCount(handler);
   }

   /// <see cref="Transactions">Dispose</see>
   override protected void Dispose(bool disposing)
   {
      if (disposing) 
      {
         lock (SyncRoot)
         { 
            // Every item must implement IDisposable, or the cast throws.
            foreach (IDisposable item in m_items) item.Dispose();
            m_items.Clear();
         }
      }
      base.Dispose(disposing);
   }

   /// <see cref="IPenData">Pen</see>
   public IPen Pen
   { 
      get { return m_pen; }
   }

   /// <see cref="IPenData">DataReady</see>
   public bool DataReady 
   { 
      get { return m_dataReady; }
   }

   /// <see cref="IPenData">HasRecentData</see>
   public bool HasRecentData 
   { 
      get { return m_recentData; }
   }

   /// <see cref="Transactions">Clear</see>
   override public void Clear()
   { 
      ITransaction[] disposables;
      // The flag lock is released before SyncRoot is taken.
      lock (SyncData)
      { 
         m_recentData = false;
      }
      lock (SyncRoot) 
      {
         // The snapshot is taken before base.Clear, so the items can be disposed after the lock is
         // released.
         disposables = Items;
         base.Clear();
      }
      foreach (ITransaction item in disposables)
         ((IDisposable)item).Dispose();
   }

   /// <see cref="IPenData">SomethingToProcess</see>
   internal bool SomethingToProcess
   { 
      get 
      {
         lock (SyncRoot)
         {
            foreach (ITransaction item in m_items)
               if (item.ToBeProcessed) return (true);
         }
         return (false);
      }
   } 


   /// <see cref="IPenData">SomeDisabled</see>
   internal bool SomeDisabled
   { 
      get 
      {
         lock (SyncRoot)
         {
            foreach (ITransaction item in m_items)
               if (item.Disabled) return (true);
         }
         return (false);
      }
   }

   /// <see cref="IPenData">DeleteStrokes</see>
   protected void PreDeleteStrokes()
   { 
      // The event is raised first, then the recent flag is reset, then each item gets its own
      // pre-delete step.
      RaiseEvent((int)PenDataEvent.DeletingStrokes, this);
      lock (SyncData) m_recentData = false;
      lock (SyncRoot)
      {
         // Every item must be a Transaction, or the cast in foreach throws.
         foreach (Transaction item in m_items) item.PreDeleteStrokes();
      }
   }

   /// <see cref="IPenData">DeleteStrokes</see>
   protected void PostDeleteStrokes()
   { 
      lock (SyncRoot)
      {
         foreach (Transaction item in m_items) item.PostDeleteStrokes();
      }
      // DeletedStrokes is raised only after every item has run its post-delete step.
      RaiseEvent((int)PenDataEvent.DeletedStrokes, this);
   }


   /// <see cref="Pen.Calbelia.Pen.Device.Server.Transaction">OnItemRecentData</see>
   internal void OnItemRecentData(Transaction item)
   { 
      // PreRecentData decides whether this report goes out, and PostRecentData passes it on to the
      // pen.
      RaiseEvent(
         (int)PenDataEvent.RecentData, 
         this,
         new RemotePreInvokeCallback(PreRecentData),
         new RemotePostInvokeCallback(PostRecentData));
   }

   /// <see cref="PenData">PenAttach</see>
   protected void PenAttach(
      ITransaction item,
      object lplsItem)
   { 
      ((Transaction)item).PenAttach(lplsItem);
   }

   /// <see cref="PenData">OnPenDocked</see>
   internal void OnPenDocked()
   { 
      // A new dock starts with both flags cleared before each item is told the pen is docked.
      lock (SyncData)
      {
         m_recentData = false;
         m_dataReady = false;
      } // lock
      lock (SyncRoot)
      { 
         foreach (Transaction transaction in m_items) transaction.PenDocked();
      }
   } 

   /// <see cref="PenData">_OnPenUnlocked</see>
   internal void OnPenUnlocked()
   { 
      // PreDataReady refreshes the items and builds the args; PostDataReady hands them to the pen.
      RaiseEvent(
         (int)PenDataEvent.DataReady,
         this,
         new RemotePreInvokeCallback(PreDataReady),
         new RemotePostInvokeCallback(PostDataReady));
   }

   /// <see cref="PenData">OnPenUndocked</see>
   internal void OnPenUndocked()
   { 
      lock (SyncRoot)
      { 
         foreach (Transaction transaction in m_items) transaction.PenDetach();
      }
   }

   private object SyncData
   { 
      // The object itself serves as the flag lock, which is distinct from the list's SyncRoot.
      get { return (this); }
   }
   //
   // ITransaction[] of items (Transaction) connected to the pen
   //
   private ITransaction[] PenAttached
   { 
      get { return(GetItemsNoCheck(new ItemHandler(_PenAttached))); }
   }
   //
   // ITransaction[] of items (Transaction) not connected to the pen
   //
   private ITransaction[] PenDetached
   { 
      get { return(GetItemsNoCheck(new ItemHandler(_PenDetached))); }
   }

   private bool _PenAttached(ITransaction item)
   { 
      return item.PenAvailable;
   }
   private bool _PenDetached(ITransaction item)
   { 
      return !item.PenAvailable;
   }

   private ITransaction[] GetItemsNoCheck(ItemHandler handler)
   { 
      return base.GetItems(handler);
   }

   /// <summary>
   /// The caller must be ready for PenNotAvailableException, which replaces any COMException raised
   /// here.
   /// </summary>
   private ITransaction[] Refresh() 
   {
      try
      {
         ILplsTransactions transactions = LplsTransactions;
         if (transactions == null) return (new ITransaction[0]);
         lock (SyncRoot) 
         {
            foreach (object item in transactions)
            {
               bool isNetworkBased = GetIsNetworkBased(item); 
               // An item is kept when (LocalServiceEnabled or network-based) and
               // (NetworkServiceEnabled or not network-based); with local on and network off, only
               // non-network items pass.
               if (Engine.LocalServiceEnabled || isNetworkBased)
               {
                  if (Engine.NetworkServiceEnabled || !isNetworkBased)
                  { 
                     ITransactionId id = GetId(item);
                     // An existing transaction with the same id is reused; a new one goes through
                     // Add, so it raises Added.
                     ITransaction transaction = Get(id);
                     if (transaction == null)
                     { 
                        transaction = CreateItem(id);
                        Add(transaction);
                     }
                     PenAttach(transaction, item);
                  }
               }
            } // foreach
            // Items whose PenAvailable is false after the pass are removed directly, with no event
            // and no disposal.
            ITransaction[] items = PenDetached;
            foreach (ITransaction item in items) m_items.Remove(item);
            // Items are sorted oldest first by TimeStamp, and a copy is returned.
            m_items.Sort(new DateTimeComparer());
            return ((ITransaction[])m_items.ToArray(typeof(ITransaction)));
         } // lock
      }
      catch (COMException error)
      { 
         throw (LplsServices.LplsPenNotAvailableException(error)); 
      }
   }

   /// <see cref="Pen">_PreRecentData</see>
   private bool PreRecentData(IRemoteInvokeContext context)
   { 
      lock (SyncData)
      { 
         // Only the first report passes: later ones set Data to false and return false until the
         // flag is reset.
         if (m_recentData) 
         {
            context.Data = false;
            return (false);
         }
         m_recentData = true;
         context.Data = m_recentData;
      }
      return (true);
   }

   /// <see cref="Pen">_PostRecentData</see>
   private void PostRecentData(
      IRemoteInvokeContext context)
   {
      bool recentData = (bool)context.Data;
      // Data is true only when PreRecentData passed, so the pen is told at most once per reset.
      if (recentData) m_pen.OnRecentData(this);
   }

   /// <see cref="Pen">_PreDataReady</see>
   private bool PreDataReady(
      IRemoteInvokeContext context)
   { 
      ITransaction[] items;
      try
      { 
         lock (SyncData)
         {
            // Refresh runs while the flag lock is held, so the flags and the returned items are
            // set together.
            items = Refresh();
            m_dataReady = true;
            context.Args = new DataReadyArgs(m_recentData, items);
         }
         return (true);
      }
      catch (PenNotAvailableException)
      { 
         // On failure the args carry false and null items, and m_dataReady keeps its earlier
         // value.
         context.Args = new DataReadyArgs(false, null); 
      }
      return (false);
   }

   /// <see cref="Pen">_PostDataReady</see>
   private void PostDataReady(
      IRemoteInvokeContext context)
   {
      // Args are set on both the success and the failure path of PreDataReady.
      DataReadyArgs e = (DataReadyArgs)context.Args;
      m_pen.OnDataReady(
         this, 
         e);
   }

} // class PenData
}
