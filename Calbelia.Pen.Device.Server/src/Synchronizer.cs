/*
 * Queues and runs synchronizations for pens and PGC files, and sends remote events about them.
 * Each Start call wraps its item in a StartActivationItem and posts it to EventsQueue. When that
 * item runs, DoStart checks for duplicates and readiness, creates the item's Synchronization and
 * starts it in the ActivationQueue. It then raises NewSynchronization. A late subscriber to
 * NewSynchronization is sent one event for each synchronization already in the queue. Every LPLS
 * controller created after construction is hooked so that its local copy progress reaches the
 * synchronization with the matching pen id. Dispose aborts everything in the queue.
 */
using System;
using System.Collections;
using System.Threading;
using Calbelia;
using Calbelia.Diagnostics;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;
using Calbelia.Threading;

using ActivationItem	= Calbelia.Threading.ActivationItem;
using Delegates			= Calbelia.Delegates;
using EventArgs			= System.EventArgs;
using NonSerialized		= System.NonSerializedAttribute;
using LocalCopyProgressHandler = Calbelia.Pen.Lpls.DockingEngine.LocalCopyProgressHandler;
using ControllerArgs = Calbelia.Pen.Lpls.ControllerArgs;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// This class is responsible for synchronizing pens with files on the disk or local services
	/// </summary>
	/// <remarks>
	/// This class waits for new pens to download (or any other device that supports synchronization)
	/// and queues their synchronization
	/// </remarks>
	internal class Synchronizer: Runtime.Remoting.EventSender, ISynchronizer
	{
		#region INTERNAL METHODS

		/// <summary>
		/// Carries one start request through EventsQueue. Run calls the handler and then calls
		/// StartNext on the queue with itself.
		/// </summary>
		[Serializable]
		private class StartActivationItem: ActivationItem
		{
			public StartActivationItem(StartHandler handler, ISynchronizable item)
			{
				m_handler	= handler;
				m_item		= item;
			}

			public override void Run(ActivationQueue queue)
			{
				m_handler(m_item);
				queue.StartNext(this);
			}

			private StartHandler				m_handler;
			private ISynchronizable				m_item;
		}

		internal Synchronizer()
		{
			Log.MethodEntry();
			// Only controllers created after this subscription get the progress hook.
			Platform.Instance.NewController += new EventHandler(LplsOnNewController);
		}

		protected override string DoFormatEvent(int eventId)
		{
			return ((SynchronizerEvent)eventId).ToString();
		}
		
		/// <summary>
		/// The base subscription is made first, then queued synchronizations are replayed to this
		/// one handler. This lets a late subscriber see work that started earlier.
		/// </summary>
		public override void SubscribeEvent(int id, Delegates.RemoteEvent handler)
		{
			base.SubscribeEvent(id, handler);

			switch ((SynchronizerEvent)id)
			{
			case SynchronizerEvent.NewSynchronization:
				// Holds SyncRoot so the queue cannot change while it is enumerated.
				lock (m_queue.SyncRoot)
					foreach (Synchronization synch in m_queue)
						base.Invoke(this.SubscriptionQueue, handler, id, this, new NewSynchronizationArgs(synch));
				break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Cancel all synchronization and leave
				//
				m_queue.CancelAll((object)SynchCompletionStatus.Abort);
			}
			catch (Exception e)
			{
				Log.Error(e);
			}

			base.Dispose(disposing);
		}


		public IEnumerator GetEnumerator()
		{
			return m_queue.GetEnumerator();
		}

		#endregion
		#region ISynchronizer members
		
		public IEngine Engine
		{
			get {return Server.Engine.Instance;}
		}
		
		public ISynchronization Current
		{
			// The as-cast gives null when the current item is not an ISynchronization.
			get {return m_queue.Current as ISynchronization;}
		}

		public void Start(ISynchronizable item)
		{
			// The request is posted, not run inline. DoStart runs later, from EventsQueue.
			EventsQueue.BeginStart(new StartActivationItem(new StartHandler(DoStart), item));
		}

		public void Start(string pgcPath, SynchronizeWhen synchronizeWhen, TransferMode transferMode)
		{
			// A new PgcFile is created on each call. A repeated path is dropped in DoStart,
			// because Id is the lowercased path.
			ISynchronizable item = new PgcFile(pgcPath, synchronizeWhen, transferMode);
			EventsQueue.BeginStart(new StartActivationItem(new StartHandler(DoStart), item));
		}

		public void Start(string[] pgcPaths, SynchronizeWhen synchronizeWhen, TransferMode transferMode)
		{
			// Each path is queued as a separate request. An empty array queues nothing.
			foreach (string path in pgcPaths)
				Start(path, synchronizeWhen, transferMode);
		}

		public void Cancel()
		{
			// Runs DoCancel asynchronously, so the caller does not wait for the cancellation.
			Delegates.AsyncInvoke(new Delegates.Void(DoCancel));
		}
		
		public bool HasItem(ISynchronizable item)
		{
			// Looks up by Id. As DoStart shows, GetItem can also return items that are Canceled or
			// Completed.
			return (m_queue.GetItem(item.Id) != null);
		}

		public bool HasItem(string itemId)
		{
			return (m_queue.GetItem(itemId) != null);
		}

		public Synchronization GetSynchronization(ISynchronizable item)
		{
			// Returns null when no item with that Id is in the queue.
			return (Synchronization)m_queue.GetItem(item.Id);
		}
		
		public Synchronization GetSynchronization(string itemId)
		{
			return (Synchronization)m_queue.GetItem(itemId);
		}

		#endregion

		#region UNREMOTED METHODS
		
		internal bool PadMissingWarningHidden
		{
			get {return Calbelia.Pen.Settings.Download.IsWarningHidden(Download.WarningType.PadMissing);}
		}
		
		internal void StartNext(IActivationItem item, SynchCompletionStatus status)
		{
			Log.MethodEntry(status);
			// Passes the finishing item's status to the queue, which then moves on to its next
			// item.
			m_queue.StartNext(item, status);
		}

		internal void Cancel(ISynchronizable item, object context)
		{
			Log.MethodEntry(item.Id, context);
			m_queue.Cancel(item.Id, context);
		}
		
		#endregion
		#region PRIVATE METHODS

		private void LplsOnLocalCopyProgress(Lpls.DockingEngine.IPenManager penManager, Lpls.DockingEngine.IPen pen,int receivedCount, int totalCount)
		{
			// Any exception, including a failed lookup by pen id, is logged and not rethrown, so
			// it does not reach LPLS's event.
			try
			{
				string penId = pen.Id;
				Log.MethodEntry(penId, receivedCount, totalCount);
				this.GetSynchronization(penId).LplsOnLocalCopyProgress(receivedCount);
			}
			catch(Exception e)
			{
				Log.Error(e);
			}		
		}
		
		private void LplsOnNewController(object sender, EventArgs args)
		{
			IController controller = (args as ControllerArgs).Controller;
			controller.PenManager.LocalCopyProgress += new LocalCopyProgressHandler(LplsOnLocalCopyProgress);
			controller.Disposing += new EventHandler(LplsOnControllerDisposing);
		}
		
		private void LplsOnControllerDisposing(object sender, EventArgs args)
		{
			IController controller = sender as IController;
			// A new delegate instance can remove the handler because .NET delegate equality
			// compares target and method.
			controller.PenManager.LocalCopyProgress -= new LocalCopyProgressHandler(LplsOnLocalCopyProgress);
		}
				
		private void DoStart(ISynchronizable item)
		{
			Synchronization synch;
			IActivationItem existingItem;
			
			// Checking for an existing item and starting the new one happen under one lock. Two
			// posts with the same Id therefore cannot both start.
			lock (m_queue.SyncRoot)
			{
				// For example, a second Start for an item still waiting finds it here. Its status
				// is neither Canceled nor Completed, so the call returns without creating a new
				// synchronization.
				existingItem = m_queue.GetItem(item.Id);
			
				// If item is already waiting for synchronization, skip this notification
				// NOTE: It needs to be Cancelled or Completed before it can be restarted
				//
				if (existingItem != null)
					if (existingItem.Status != ActivationItemStatus.Canceled)
						if (existingItem.Status != ActivationItemStatus.Completed)
							return;
			
				// If not ready, skip this notifcation
				//
				if (!item.IsReadyToSynchronize)
					return;
			
				// The item must derive from Synchronizable, or this cast throws.
				synch = ((Synchronizable)item).CreateSynchronization();
				// The queue stays locked from Start until NewSynchronization has been raised,
				// outside the SyncRoot lock, and is unlocked only after that.
				m_queue.Lock();
				m_queue.Start(synch);
			}

			Log.MethodEntry(item.Id);
			RaiseEvent((int)SynchronizerEvent.NewSynchronization, this, new NewSynchronizationArgs(synch));
			m_queue.Unlock();
		}
		
		private void DoCancel()
		{
			// Cancel all waiting synchronization
			//
			m_queue.CancelAll(SynchCompletionStatus.Cancel);
		}
		#endregion

		#region	PRIVATE MEMBERS

		[@NonSerialized] private static Calbelia.Diagnostics.Log.Log	Log = new Calbelia.Diagnostics.Log.Log();
				/// <summary>
				/// Holds the Synchronization objects keyed by item Id. Every lookup, start and
				/// cancel goes through it.
				/// </summary>
				private ActivationQueue			m_queue = new ActivationQueue();

		private delegate void StartHandler(ISynchronizable item);

		#endregion
	}
}
