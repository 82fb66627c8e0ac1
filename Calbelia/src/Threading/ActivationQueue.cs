#region Imports

using System;
using System.Collections;
using System.Threading;

using Calbelia.Diagnostics.Log;

#endregion // Imports

namespace Calbelia.Threading
{
	/// <summary>
	/// Runs activation items one at a time, in the order they were started. An item is current
	/// from its Run until it calls StartNext (completed) or is canceled; then the next waiting item
	/// runs. Start and Unlock run the next item on the calling thread, BeginStart, BeginUnlock and
	/// StartNext on a thread-pool thread. While the queue is locked no item is started.
	/// </summary>
	/// <remarks>
	/// Items are found by their Key (see <see cref="IActivationItem.Key"/>): GetItem and Cancel
	/// take a key, or the item itself.
	/// </remarks>
	public class ActivationQueue : IEnumerable
	{
		#region Constructors

		public ActivationQueue()
		{
		}

		#endregion // Constructors

		#region Public Properties

		/// <summary>
		/// Held while the queue changes; callers lock it to look items up and start one as a
		/// single step.
		/// </summary>
		public object SyncRoot
		{
			get { return m_syncRoot; }
		}

		/// <summary>
		/// The running item, or null.
		/// </summary>
		public IActivationItem Current
		{
			get
			{
				lock (m_syncRoot)
				{
					return m_current;
				}
			}
		}

		/// <summary>
		/// The number of items not started yet.
		/// </summary>
		public int WaitingItems
		{
			get
			{
				lock (m_syncRoot)
				{
					return m_waiting.Count;
				}
			}
		}

		#endregion // Public Properties

		#region Public Methods

		/// <summary>
		/// Queues the item and, when the queue is free, runs it on this thread; then lets the item
		/// wait (a synchronous item returns once it has run).
		/// </summary>
		public void Start(IActivationItem item)
		{
			Enqueue(item);
			RunNext(true);

			ActivationItem activationItem = item as ActivationItem;
			if (activationItem != null)
			{
				activationItem.Wait(this);
			}
		}

		/// <summary>
		/// Queues the item; it runs on a thread-pool thread when its turn comes.
		/// </summary>
		public void BeginStart(IActivationItem item)
		{
			Enqueue(item);
			RunNext(false);
		}

		/// <summary>
		/// Called by the current item when it is done: the item is completed with the context and
		/// the next waiting item starts. Ignored for an item that is not current (already
		/// completed or canceled).
		/// </summary>
		public void StartNext(IActivationItem item)
		{
			StartNext(item, null);
		}

		public void StartNext(IActivationItem item, object context)
		{
			lock (m_syncRoot)
			{
				if (!object.ReferenceEquals(m_current, item) || item.Status != ActivationItemStatus.Running)
				{
					return;
				}
				item.Status = ActivationItemStatus.Completing;
			}

			try
			{
				item.Completed(context);
			}
			catch (Exception e)
			{
				Log.Error(e);
			}

			lock (m_syncRoot)
			{
				item.Status = ActivationItemStatus.Completed;
				m_current = null;
			}
			Remove(item);
			RunNext(false);
		}

		/// <summary>
		/// Cancels every item with this key (or this item), waiting or current.
		/// </summary>
		public void Cancel(object key)
		{
			Cancel(key, null);
		}

		public void Cancel(object key, object context)
		{
			ArrayList waiting = new ArrayList();
			IActivationItem current = null;
			lock (m_syncRoot)
			{
				foreach (IActivationItem item in m_waiting)
				{
					if (Matches(item, key))
					{
						waiting.Add(item);
					}
				}
				foreach (IActivationItem item in waiting)
				{
					m_waiting.Remove(item);
				}
				if (m_current != null && Matches(m_current, key))
				{
					current = m_current;
				}
			}

			CancelWaiting(waiting, context);
			if (current != null)
			{
				CancelCurrent(current, context);
			}
		}

		public void CancelAll()
		{
			CancelAll(null);
		}

		public void CancelAll(object context)
		{
			ArrayList waiting;
			IActivationItem current;
			lock (m_syncRoot)
			{
				waiting = new ArrayList(m_waiting);
				m_waiting.Clear();
				current = m_current;
			}

			CancelWaiting(waiting, context);
			if (current != null)
			{
				CancelCurrent(current, context);
			}
		}

		public void CancelCurrent()
		{
			CancelCurrent(null);
		}

		public void CancelCurrent(object context)
		{
			IActivationItem current = this.Current;
			if (current != null)
			{
				CancelCurrent(current, context);
			}
		}

		/// <summary>
		/// Keeps the queue from starting items until the matching Unlock; locks nest.
		/// </summary>
		public void Lock()
		{
			lock (m_syncRoot)
			{
				m_lockCount++;
			}
		}

		/// <summary>
		/// Releases a Lock; a waiting item then runs on this thread.
		/// </summary>
		public void Unlock()
		{
			Release();
			RunNext(true);
		}

		/// <summary>
		/// Releases a Lock; a waiting item then runs on a thread-pool thread.
		/// </summary>
		public void BeginUnlock()
		{
			Release();
			RunNext(false);
		}

		/// <summary>
		/// The waiting or current item with this key (or this item itself), or null.
		/// </summary>
		public IActivationItem GetItem(object key)
		{
			lock (m_syncRoot)
			{
				if (m_current != null && Matches(m_current, key))
				{
					return m_current;
				}
				foreach (IActivationItem item in m_waiting)
				{
					if (Matches(item, key))
					{
						return item;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Enumerates a copy: the current item first, then the waiting ones in order.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			lock (m_syncRoot)
			{
				ArrayList items = new ArrayList(m_waiting.Count + 1);
				if (m_current != null)
				{
					items.Add(m_current);
				}
				items.AddRange(m_waiting);
				return items.GetEnumerator();
			}
		}

		#endregion // Public Methods

		#region Private Methods

		private static bool Matches(IActivationItem item, object key)
		{
			if (key == null)
			{
				return false;
			}
			return object.ReferenceEquals(item, key) || key.Equals(item.Key);
		}

		private void Enqueue(IActivationItem item)
		{
			lock (m_syncRoot)
			{
				item.Status = ActivationItemStatus.Waiting;
				m_waiting.Add(item);
			}
		}

		private void Release()
		{
			lock (m_syncRoot)
			{
				if (m_lockCount > 0)
				{
					m_lockCount--;
				}
			}
		}

		/// <summary>
		/// Makes the first waiting item current, unless an item runs or the queue is locked, and
		/// runs it here or on a thread-pool thread.
		/// </summary>
		private void RunNext(bool synchronous)
		{
			IActivationItem next;
			lock (m_syncRoot)
			{
				if (m_current != null || m_lockCount > 0 || m_waiting.Count == 0)
				{
					return;
				}
				next = (IActivationItem)m_waiting[0];
				m_waiting.RemoveAt(0);
				next.Status = ActivationItemStatus.Running;
				m_current = next;
			}

			if (synchronous)
			{
				Run(next, true);
			}
			else
			{
				ThreadPool.QueueUserWorkItem(new WaitCallback(RunAsynchronous), next);
			}
		}

		private void RunAsynchronous(object item)
		{
			Run((IActivationItem)item, false);
		}

		/// <summary>
		/// An item whose Run throws is completed, so the queue goes on; the exception reaches a
		/// caller that ran it on its own thread.
		/// </summary>
		private void Run(IActivationItem item, bool synchronous)
		{
			try
			{
				item.Run(this);
			}
			catch (Exception e)
			{
				Log.Error(e);
				StartNext(item, null);
				if (synchronous)
				{
					throw;
				}
			}
		}

		private void CancelWaiting(ArrayList items, object context)
		{
			foreach (IActivationItem item in items)
			{
				item.Status = ActivationItemStatus.Canceling;
				try
				{
					item.Canceled(context, false);
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
				item.Status = ActivationItemStatus.Canceled;
				Remove(item);
			}
		}

		private void CancelCurrent(IActivationItem item, object context)
		{
			lock (m_syncRoot)
			{
				if (!object.ReferenceEquals(m_current, item) || item.Status != ActivationItemStatus.Running)
				{
					return;
				}
				item.Status = ActivationItemStatus.Canceling;
			}

			try
			{
				item.Canceled(context, true);
			}
			catch (Exception e)
			{
				Log.Error(e);
			}

			lock (m_syncRoot)
			{
				item.Status = ActivationItemStatus.Canceled;
				m_current = null;
			}
			Remove(item);
			RunNext(false);
		}

		/// <summary>
		/// Tells the item it has left the queue and releases a waiter.
		/// </summary>
		private void Remove(IActivationItem item)
		{
			try
			{
				item.Removed(this);
			}
			catch (Exception e)
			{
				Log.Error(e);
			}

			ActivationItem activationItem = item as ActivationItem;
			if (activationItem != null)
			{
				activationItem.Signal(this);
			}
		}

		#endregion // Private Methods

		#region Private Members

		[NonSerialized]
		private static Log Log = new Log();

		private readonly object m_syncRoot = new object();
		private readonly ArrayList m_waiting = new ArrayList();
		private IActivationItem m_current;
		private int m_lockCount;

		#endregion // Private Members
	}
}
