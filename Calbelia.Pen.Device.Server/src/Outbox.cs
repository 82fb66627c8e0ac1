/*
 * Adapts the pen's LPLS outbox to the PenData model. Each hook tells PenData where the raw LPLS
 * items come from, how to build a transaction id and the network flag from one, and how to create
 * an OutboxItem for a new id. When pen strokes are being deleted, the LPLS outbox is also emptied.
 */
namespace Calbelia.Pen.Device.Server
{
using System.Runtime.InteropServices;
using Calbelia;
using Calbelia.Pen.Device;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;
using ILplsTransactions = Calbelia.Pen.Lpls.DockingEngine.ITransactions;
using IOutbox = Calbelia.Pen.Device.IOutbox;
using ILplsOutbox = Calbelia.Pen.Lpls.DockingEngine.IOutbox;
using ILplsOutboxItem = Calbelia.Pen.Lpls.DockingEngine.IOutboxItem;


class Outbox: 
   PenData
   , IOutbox
{
   #region Constructor
   /// <summary>
   /// Constructor.
   /// </summary>
   public Outbox(Pen pen) : base(pen) 
   { 
   }

   /// <see cref="Pen.Calbelia.Pen.Device.Server.PenData">LplsTransactions</see>
   override protected ILplsTransactions LplsTransactions 
   { 
      // The raw item source is read from the pen each time rather than cached here.
      get { return ((Pen)Pen).LplsOutbox; }
   }

   /// <see cref="Pen.Calbelia.Pen.Device.Server.PenData">GetId</see>
   override protected ITransactionId GetId(object lplsItem)
   { 
      // The raw item must be an LPLS outbox item; the cast throws otherwise.
      return ((ITransactionId)OutboxItem.BuildId((ILplsOutboxItem)lplsItem));
   }

   /// <see cref="Pen.Calbelia.Pen.Device.Server.PenData">GetIsNetworkBased</see>
   override protected bool GetIsNetworkBased(object lplsItem)
   { 
      return (OutboxItem.GetIsNetworkBased((ILplsOutboxItem)lplsItem));
   }

   /// <see cref="Pen.Calbelia.Pen.Device.Server.PenData">CreateItem</see>
   override protected ITransaction CreateItem(ITransactionId id)
   { 
      return (new OutboxItem(this, id));
   }
   #endregion

   #region Extended PenData methods
   /// <see cref="PenData">OnPenStrokesDeleting</see>
   internal override void OnPenStrokesDeleting()
   { 
      // The base step runs first, so DeletingStrokes is raised and every item is prepared before
      // the LPLS outbox is emptied.
      base.OnPenStrokesDeleting();
      try
      {
         ILplsOutbox lplsOutbox = ((Pen)(this.Pen)).LplsOutbox;
         // A null outbox is skipped, and a COMException from the removal is swallowed, so stroke
         // deletion carries on either way.
         if (lplsOutbox != null) lplsOutbox.RemoveAllItems();
      }
      catch (COMException)
      { 
      }
   }
   #endregion

} // class Outbox
}
