/*
 * Base class for pages and outbox items: it holds the owning PenData, whose lock and event queues
 * every transaction reuses, and the native item while the pen is attached. PenAttach and PenDetach
 * raise events whose pre-invoke callbacks swap the native item in or out; on attach the subclass's
 * Refresh reloads cached state, and if the item has newly gained work to process, PostPenAttach
 * tells the owner. Status drives a family of derived flags such as ToBeProcessed, Committed and
 * Failed, which in this class all read false while the item is Disabled.
 */
using System;
using Calbelia.Pen.Lpls.DockingEngine;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime.Remoting;
using Calbelia.Threading;

namespace Calbelia.Pen.Device.Server
{
	internal abstract class Transaction: EventSenderBase, ITransaction
	{
		public abstract ITransactionId Id { get; }
		public abstract string Name { get;}
		public abstract DateTime TimeStamp { get;}
		public abstract String PageAddress { get;}
		public abstract bool IsNetworkBased { get;}
		public abstract bool IsRoot { get;}
		public abstract bool IsChild { get;}
		public abstract bool IsPartOfMultiPageForm { get;}
		public abstract bool IsLastPage { get;}
		internal abstract TransactionStatus Status { get; set; }
		protected abstract void Refresh();
		
		/// <summary>
		/// All transactions of one owner lock on the owner's SyncRoot; the nested locks in
		/// subclasses rely on Monitor locks being re-entrant.
		/// </summary>
		protected virtual Object SyncRoot
		{
			get { return m_owner.SyncRoot; }
		}

		public Transaction(PenData owner)
		{
			m_owner = owner;
		}

		public override Object SyncSubscribe
		{
			get { return m_owner.SyncSubscribe; }
		}
		
		public override ActivationQueue SubscriptionQueue
		{
			get { return m_owner.SubscriptionQueue; }
		}
		
		public override ActivationQueue EventsQueue
		{
			get { return m_owner.EventsQueue; }
		}

		protected override string DoFormatEvent(int eventId)
		{
			return ((TransactionEvent)eventId).ToString();
		}

		// Override to synchronize with the pen:
		
		public override void SubscribeEvent(int id, Calbelia.Delegates.RemoteEvent handler)
		{
			base.SubscribeEvent(id, handler);
			switch ((TransactionEvent)id)
			{
				// If the pen is already attached and the newly subscribed to
				// event is PenAttach then notify the subscriber of the
				// pen attach event:
				case TransactionEvent.PenAttach:
					lock (SyncRoot)
					{
						// Checking and replaying under the lock keeps a concurrent detach from
						// landing between the check and the notification.
						if (PenAvailable)
							Invoke(SubscriptionQueue, handler, id, this);
					}
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			lock (SyncRoot)
			{
				SetRecentData(false);
			}
			base.Dispose(disposing);
		}
		
		protected override void PostDispose(bool disposing)
		{
			lock (SyncRoot)
			{
				// With the native item dropped, PenAvailable reads false and LplsItem throws from
				// here on.
				m_owner = null;
				m_lplsItem = null;
			}

			base.PostDispose(disposing);
		}

		public bool PenAvailable
		{
			get
			{
				lock (SyncRoot)
				{
					return m_lplsItem != null;
				}
			}
		}

		public IEngine Engine
		{
			get { return ((ISynchronizable)m_owner.Pen).Engine; }
		}
		
		public IPenData Owner
		{
			get { return m_owner; }
		}

		public virtual bool HasRecentData
		{
			get { lock (SyncRoot) { return m_recentData; } }
		}
		
		public virtual bool RecentlyCompleted
		{
			get { lock (SyncRoot) { return m_recentlyCompleted; } }
		}

		public virtual bool ToBeProcessed
		{
			get
			{
				if (Disabled)
					return false;
				// Queued, Processing and Failed items still need processing; Committed and the
				// other states do not. Page replaces this rule.
				switch (Status)
				{
					case TransactionStatus.Queued:
					case TransactionStatus.Processing:
					case TransactionStatus.Failed:
						return true;
				}
				return false;
			}
		}
		
		public virtual bool Disabled
		{
			get { return false; }
		}

		public virtual bool PadMissing
		{
			get { return false; }
		}

		public virtual bool ToBeVisited
		{
			get { return !Disabled && Committed && !Completed; }
		}

		public virtual bool Processing
		{
			get { return !Disabled && Status == TransactionStatus.Processing; }
		}

		public virtual bool Processed
		{
			// For enabled items this is just the negation of ToBeProcessed.
			get { return !Disabled && !ToBeProcessed; }
		}

		public virtual bool Queued
		{
			get { return !Disabled && Status == TransactionStatus.Queued; }
		}

		public virtual bool Committed
		{
			get { return !Disabled && Status == TransactionStatus.Committed; }
		}

		public virtual bool Failed
		{
			get { return !Disabled && Status == TransactionStatus.Failed; }
		}

		public virtual bool HasProblem
		{
			get { return !Disabled && Status == TransactionStatus.Failed; }
		}		

		public virtual bool Deleted
		{
			get { return !Disabled && Status == TransactionStatus.Deleted; }
		}
		
		public virtual bool Completed
		{
			get	{ return !Disabled && Status == TransactionStatus.Committed; }
			set
			{
				// True commits the item and flags it recently completed; false marks it Failed and
				// clears that flag.
				lock (SyncRoot)
				{
					if (value)
					{
						Status = TransactionStatus.Committed;
						m_recentlyCompleted = true;
					}
					else
					{
						Status = TransactionStatus.Failed;
						m_recentlyCompleted = false;
					}
				}
			}
		}

		protected Object LplsItem
		{
			get
			{
				Object lplsItem;
				lock (SyncRoot)
				{
					// Throws instead of returning null, so every native access in subclasses fails
					// with the pen-not-available exception once detached.
					if (m_lplsItem == null)
						throw LplsServices.LplsPenNotAvailableException();
					lplsItem = m_lplsItem;
				}
				return lplsItem;
			}
		}
		
		internal virtual void PenDocked()
		{
			lock (SyncRoot)
			{
				// Both recent flags are reset here.
				SetRecentData(false);
				m_recentlyCompleted = false;
			}
		}
		
		internal virtual void PreDeleteStrokes()
		{
			RaiseEvent((Int32)TransactionEvent.PreDeleteStrokes, this);
		}
		
		internal virtual void PostDeleteStrokes()
		{
			RaiseEvent((Int32)TransactionEvent.PostDeleteStrokes, this);
		}

		internal void PenAttach(Object lplsItem)
		{
			// The native item travels to PrePenAttach as the context data.
			RaiseEvent
			(
				(Int32)TransactionEvent.PenAttach, this,
				new RemotePreInvokeCallback(PrePenAttach),
				new RemotePostInvokeCallback(PostPenAttach),
				lplsItem
			);
		}

		internal void PenDetach()
		{
			RaiseEvent
			(
				(Int32)TransactionEvent.PenDetach, this,
				new RemotePreInvokeCallback(PrePenDetach)
			);
		}

		#region Private members
		
		// PrePenAttach: this method is called synchronously before the
		// PenAttach event is raised. It attaches the pen item, refreshes
		// the cached values and stores in the context whether there is
		// recent (new) data to be processed.
		//
		// Returns: True if the item was attached and false if the pen
		// is not available.

		private bool PrePenAttach(IRemoteInvokeContext context)
		{
			Object lplsItem = context.Data;
			
			lock (SyncRoot)
			{
				try
				{
					m_lplsItem = lplsItem;
					Refresh();
					// SetRecentData returns true only when the flag flips to true, so the owner is
					// notified once per change.
					context.Data = SetRecentData(ToBeProcessed);
					return true;
				}
				catch (PenNotAvailableException)
				{
					// If Refresh finds the pen gone, the item reverts to detached and the context
					// carries false, so PostPenAttach notifies no one.
					m_lplsItem = null;
					context.Data = false;
				}
			}
			return false;
		}
		
		private void PostPenAttach(IRemoteInvokeContext context)
		{
			bool recentData = (bool)context.Data;
			if (recentData)
				m_owner.OnItemRecentData(this);
		}

		private bool PrePenDetach(IRemoteInvokeContext context)
		{
			lock (SyncRoot)
			{
				// An already detached item returns false without changing state.
				if (m_lplsItem == null)
					return false;

				m_lplsItem = null;
			}
			
			return true;
		}

		private bool SetRecentData(bool recentData)
		{
			lock (SyncRoot)
			{
				// With the flag false and recentData true, it is set, logged and true returned; a
				// second call with true returns false, and setting false always returns false.
				if (m_recentData != recentData)
				{
					Log.MethodEntryId(Id, recentData);
					m_recentData = recentData;
				}
				else
					return false;
			}
			return recentData;
		}
		
		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
		
		private 		PenData  	m_owner;
		private 		Object       m_lplsItem;
		private 		bool		 m_recentData;
		/// <summary>
		/// Protected so OutboxItem can set it without the base Completed setter, which would also
		/// change Status.
		/// </summary>
		protected		bool		 m_recentlyCompleted;
	    #endregion
    }
}
