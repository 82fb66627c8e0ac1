/*
 * Keeps a lock-guarded list of pen transactions and raises remote events when items are added. Add
 * registers a disposal hook, then raises Added with SafeAdd as the pre-invoke step, and SafeAdd is
 * what inserts the item. A new subscriber to Added is sent one event per item already held. The
 * filtered views (Disabled, Processed and the rest) each pass a predicate to GetItems, which
 * returns a snapshot array taken under SyncRoot. A disposed item removes itself through
 * OnItemDisposed.
 */
namespace Calbelia.Pen.Device
{
using System;
using System.Collections;
using Calbelia;
using Calbelia.Runtime.Remoting;

/// <summary>
/// Derived classes share m_items and must lock SyncRoot around any access to it.
/// </summary>
abstract class Transactions 
   : EventSenderBase
   , ITransactions
{
   #region Constructors & Destructor
   /// <summary>
   /// Constructor.
   /// </summary>
   public Transactions()
   { 
      // The one store for items; the order is insertion order until a derived class sorts it.
      m_items = new ArrayList();
   }
   #endregion

   /// <summary>
   /// Returns a per-item amount; GetCount adds these amounts up over all items.
   /// </summary>
   protected delegate int CountHandler(
      ITransaction item);
   protected delegate bool ItemHandler(
      ITransaction item);
   protected ArrayList m_items;

   /// <summary>
   /// This is the ArrayList's own SyncRoot, so every lock in this hierarchy on SyncRoot is the same
   /// monitor.
   /// </summary>
   internal object SyncRoot
   { 
      get { return m_items.SyncRoot; }
   } 

#region IEventSender members

   /// <see cref="EventSenderBase">DoFormatEvent</see>
   override protected string DoFormatEvent(int eventId)
   {
      return ((TransactionsEvent)eventId).ToString();
   }

   /// <see cref="EventSenderBase">SubscribeEvent</see>
   public override void SubscribeEvent(
      int id,
      Delegates.RemoteEvent handler)
   {
      base.SubscribeEvent(id, handler);
      // Only Added gets special handling; for other ids the base subscription is all that happens.
      switch ((TransactionsEvent)id)
      { 
      case TransactionsEvent.Added: 
         // Replays each existing item to the new handler on the subscription queue, so a late
         // subscriber sees the full list; holding the lock keeps SafeAdd from inserting while the
         // replay runs.
         lock (SyncRoot)
         {
            foreach (ITransaction transaction in m_items)
            { 
               this.Invoke(
                  this.SubscriptionQueue,
                  handler,
                  id,
                  this,
                  new TransactionArgs(transaction));
            }
         }
         break;
      } // switch
   }

   /// <see cref="Transactions.Dispose">Dispose</see>
   override protected void Dispose(bool disposing)
   {
      if (disposing) 
      {
         // Only empties the list; the items themselves are not disposed here.
         m_items.Clear();
      }
      base.Dispose(disposing);
   }
#endregion

   /// <see cref="ITransactions.GetEnumerator">GetEnumerator</see>
   public IEnumerator GetEnumerator()
   { 
      return (m_items.GetEnumerator());
   }

   /// <see cref="ITransactions">Engine</see>
   public IEngine Engine
   { 
      get { return Server.Engine.Instance; }
   }

   /// <see cref="ITransactions">Items</see>
   public ITransaction[] Items
   { 
      get 
      { 
         // Returns a typed copy, so callers can iterate without holding the lock.
         lock (SyncRoot) return (ITransaction[])m_items.ToArray(typeof(ITransaction));
      }
   }

   /// <see cref="ITransactions">Disabled</see>
   public ITransaction[] Disabled
   { 
      get { return GetItems(new ItemHandler(_Disabled)); }
   }

   /// <see cref="ITransactions">PadMissing</see>
   public ITransaction[] PadMissing
   { 
      get { return GetItems(new ItemHandler(_PadMissing)); }
   }

   /// <see cref="ITransactions">ToBeProcessed</see>
   public ITransaction[] ToBeProcessed
   { 
      get { return GetItems(new ItemHandler(_ToBeProcessed)); }
   }

   /// <see cref="ITransactions">Processed</see>
   public ITransaction[] Processed
   { 
      get { return GetItems(new ItemHandler(_Processed)); }
   }

   /// <see cref="ITransactions">ToBeVisited</see>
   public ITransaction[] ToBeVisited
   { 
      get { return GetItems(new ItemHandler(_ToBeVisited)); }
   }

   /// <see cref="ITransactions">NotCompleted</see>
   public ITransaction[] NotCompleted
   { 
      get { return GetItems(new ItemHandler(_NotCompleted)); }
   }

   /// <see cref="ITransactions">NotDeleted</see>
   public ITransaction[] NotDeleted
   { 
      get { return GetItems(new ItemHandler(_NotDeleted)); }
   }

   /// <see cref="ITransactions">Append</see>
   public virtual void Add(
      ITransaction item)
   { 
      // The disposal hook is registered before the event is raised; the item travels as event data
      // and is inserted by SafeAdd.
      RegisterItemDisposal(item);
      base.RaiseEvent(
         (int)TransactionsEvent.Added,
         this,
         new RemotePreInvokeCallback(SafeAdd),
         item);
   }

   /// <see cref="ITransactions">Appends</see>
   public void Add(
      ITransaction[] items)
   { 
      // Each item goes through the single-item Add, so each raises its own Added event.
      foreach (ITransaction item in items) Add(item);
   }

   /// <see cref="ITransactions">Remove</see>
   public void Remove(
      ITransaction item)
   { 
      lock (SyncRoot)
      {
         // ArrayList.Remove drops the first Equals match and does nothing if the item is absent;
         // disposal hooks stay registered.
         m_items.Remove(item);
      }
   }    

   /// <see cref="ITransactions">Removes</see>
   public void Remove(
      ITransaction[] items)
   { 
      foreach (ITransaction item in items) 
         Remove(item);
   }

   /// <see cref="ITransactions">Get</see>
   public ITransaction Get(
      ITransactionId id)
   { 
      // Linear scan by Id.Equals; the first match wins, and null is returned when none matches.
      lock (SyncRoot)
      {
         foreach (ITransaction item in m_items) 
            if (item.Id.Equals(id)) return (item);
      }
      return null;
   } 

   /// <see cref="ITransactions.Clear">Clear</see>
   public virtual void Clear()
   { 
      lock (SyncRoot)
      {
         // Unhooks every item's Disposed handler before the list is emptied, so a later disposal
         // does not call back into this collection.
         foreach (ITransaction item in m_items) UnregisterItemDisposal(item);
         m_items.Clear();
      }  
   }    
#region helpers 

   /// <see cref="Transactions">Add</see>
   private bool SafeAdd(IRemoteInvokeContext context)
   { 
      // context.Data carries the item passed to RaiseEvent in Add.
      ITransaction item = (ITransaction)context.Data;
      // Event args are built only when there are targets to receive them.
      if (context.Targets > 0)
      { 
         context.Args = new TransactionArgs(item);
      }
      // The item is inserted whether or not anyone is subscribed, and the method returns true
      // every time.
      lock (SyncRoot)
      { 
         m_items.Add(item);
      }
      return true;
   }

   /// <see cref="Transactions">Disabled</see>
   private bool _Disabled(ITransaction item)
   { 
      return (item.Disabled);
   }

   /// <see cref="Transaction">_PadMissing</see>
   private bool _PadMissing(ITransaction item)
   { 
      return (item.PadMissing);
   }

   /// <see cref="Transactions">_ToToProcessed</see>
   private bool _ToBeProcessed(ITransaction item)
   { 
      return (item.ToBeProcessed);
   }

   /// <see cref="Transactions">_Processed</see>
   private bool _Processed(ITransaction item)
   { 
      return (item.Processed);
   }

   /// <see cref="Transactions">_ToBeVisited</see>
   private bool _ToBeVisited(ITransaction item)
   { 
      return (item.ToBeVisited);
   }

   /// <see cref="Transactions">_NotCompleted</see>
   private bool _NotCompleted(ITransaction item)
   { 
      return (!item.Completed);
   }

   /// <see cref="Transactions">_NotDeleted</see>
   private bool _NotDeleted(ITransaction item)
   { 
      return (!item.Deleted);
   }

   /// <see cref="Transactions">RegisterItemDisposal</see>
   virtual protected void RegisterItemDisposal(
      ITransaction item)
   { 
      // The item must also implement IEventSender, or the cast throws InvalidCastException.
      EventReceiver receiver = EventReceiver.Get((IEventSender)item);
      receiver.AddEvent((int)TransactionEvent.Disposed, 
         new EventHandler(this.OnItemDisposed));  
   }

   /// <see cref="Transactions">UnregisterItemDisposal</see>
   virtual protected void UnregisterItemDisposal(
      ITransaction item)
   { 
      EventReceiver receiver = EventReceiver.Get((IEventSender)item);
      receiver.RemoveEvent((int)TransactionEvent.Disposed, 
         new EventHandler(this.OnItemDisposed));  
   }

   /// <see cref="Transactions">OnItemDisposed</see>
   void OnItemDisposed(
      object sender,
      EventArgs args)
   { 
      // The sender is the disposed transaction itself; it is unhooked first and then dropped from
      // the list.
      ITransaction item = (ITransaction)sender;
      UnregisterItemDisposal(item);
      lock (SyncRoot)
      { 
         m_items.Remove(item);
      }  
   }

   /// <see cref="Transactions">GetItems</see>
   virtual protected ITransaction[] GetItems(
      ItemHandler acceptItem)
   { 
      // Builds a new list of the items the predicate accepts, keeping list order, and returns it
      // as an array.
      ArrayList items = new ArrayList();
      lock (SyncRoot)
      {
         foreach (ITransaction item in m_items)
         { 
            if (acceptItem(item)) items.Add(item);
         }
      }
      return ((ITransaction[])items.ToArray(typeof(ITransaction)));
   }

   /// <see cref="Transactions">GetCount</see>
   virtual protected int GetCount(
      CountHandler handler)
   { 
      int count = 0;
      lock (SyncRoot)
      {
         // For example, a handler returning 1 for processed items and 0 otherwise, over items
         // A(processed), B(not) and C(processed), gives 1 + 0 + 1 = 2.
         foreach (ITransaction item in m_items) count += handler(item);
      }
      return (count);
   }

   ///<summary>
   ///sort class
   ///</summary>
   protected class DateTimeComparer : IComparer
   {
      ///<summary>
      ///Compare 2 dataTime values
      ///</summary>
      public int Compare(object item1, object item2)
      {
         // Sorts by TimeStamp ascending: an item stamped 09:00 is placed before one stamped 10:00.
         return System.DateTime.Compare(((ITransaction)item1).TimeStamp, 
            ((ITransaction)item2).TimeStamp);
      }//Compare
   }//DateTimeComparer

#endregion //helpers
}
}
