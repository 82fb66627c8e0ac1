using System;
using System.Collections;
using System.Threading;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Threading
{
	/// <summary>
	/// A queue of objects handed one at a time to a handler by the thread that dequeues them.
	/// DataAvailableEvent is signalled while objects wait; DoneEvent while none waits or runs.
	/// </summary>
	public class DispatchQueue
	{
		public DispatchQueue(Delegates.ObjectHandler handler)
		{
			m_handler = handler;
		}

		public WaitHandle DataAvailableEvent
		{
			get { return m_dataAvailable; }
		}

		public WaitHandle DoneEvent
		{
			get { return m_done; }
		}

		public void Enqueue(object item)
		{
			lock (m_queue)
			{
				m_queue.Enqueue(item);
				m_done.Reset();
				m_dataAvailable.Set();
			}
		}

		/// <summary>
		/// Hands the first waiting object to the handler; does nothing when none waits. Errors of
		/// the handler are logged.
		/// </summary>
		public void Dequeue()
		{
			object item;
			lock (m_queue)
			{
				if (m_queue.Count == 0)
				{
					return;
				}
				item = m_queue.Dequeue();
				m_running++;
				if (m_queue.Count == 0)
				{
					m_dataAvailable.Reset();
				}
			}

			try
			{
				m_handler(item);
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
			finally
			{
				lock (m_queue)
				{
					m_running--;
					if (m_queue.Count == 0 && m_running == 0)
					{
						m_done.Set();
					}
				}
			}
		}

		/// <summary>
		/// Runs every waiting object on this thread.
		/// </summary>
		public void Flush()
		{
			while (true)
			{
				lock (m_queue)
				{
					if (m_queue.Count == 0)
					{
						return;
					}
				}
				Dequeue();
			}
		}

		/// <summary>
		/// Drops the waiting objects and releases whoever waits for DoneEvent.
		/// </summary>
		public void Cancel()
		{
			lock (m_queue)
			{
				m_queue.Clear();
				m_dataAvailable.Reset();
				m_done.Set();
			}
		}

		[NonSerialized]
		private static Log Log = new Log();

		private readonly Delegates.ObjectHandler m_handler;
		private readonly Queue m_queue = new Queue();
		private readonly ManualResetEvent m_dataAvailable = new ManualResetEvent(false);
		private readonly ManualResetEvent m_done = new ManualResetEvent(true);
		private int m_running;
	}
}
