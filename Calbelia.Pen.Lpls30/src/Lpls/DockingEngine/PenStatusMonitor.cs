using System;
using System.Threading;
using System.Runtime.InteropServices;

using Calbelia.Threading;

namespace Calbelia.Pen.Lpls.DockingEngine {

	/// <summary>
	/// Base class for Pen status monitors.
	/// </summary>
	public abstract class PenStatusMonitor : ActivationItem, IDisposable {

		//
		// Static members
		//

		/// <summary>Get the default activation queue.</summary>
		private static ActivationQueue DefaultQueue {
			get {
				// Double-checked creation. The unlocked read skips the lock once the shared queue
				// exists. The lock ensures only one default queue is ever built, so every monitor
				// made without a queue shares it.
				ActivationQueue queue = m_defaultQueue;
				if (queue == null) {
					lock (typeof(PenStatusMonitor)) {
						if (m_defaultQueue == null) {
							m_defaultQueue = new ActivationQueue();
						}
						queue = m_defaultQueue;
					}
				}
				return queue;
			}
		}

		//
		// Members
		//

		/// <summary>HRESULT for an aborted operation.</summary>
		private const int E_ABORT = unchecked((int)0x80004004);

		/// <summary>Default activation queue.</summary>
		private static ActivationQueue m_defaultQueue;

		/// <summary>Associated activation queue.</summary>
		private ActivationQueue m_queue;

		/// <summary>Pen to sample.</summary>
		private IPen m_pen;

		/// <summary>Queue key.</summary>
		private string m_key = string.Empty;

		/// <summary>Signaled when the default queue finishes an iteration.</summary>
		private ManualResetEvent m_ready = new ManualResetEvent(false);

		/// <summary>Current pending exception.</summary>
		private Exception m_exception;

		/// <param name="id">The pen id.</param>
		/// <returns>The activation queue key.</returns>
		protected abstract string GetKey(string id);

		/// <param name="pen">The pen to poll.</param>
		protected abstract void DoRun(IPen pen);

		/// <summary>Get the synchronization object.</summary>
		protected object SyncRoot {
			get {
				return this;
			}
		}

		//
		// Constructors/Disposer
		//

		public PenStatusMonitor() {
			m_queue = DefaultQueue;
		}

		public PenStatusMonitor(IPen pen) {
			m_queue = DefaultQueue;
			this.Pen = pen;
		}

		public PenStatusMonitor(ActivationQueue queue) {
			// A null queue falls back to the shared default queue.
			m_queue = (queue == null) ? DefaultQueue : queue;
		}

		public PenStatusMonitor(ActivationQueue queue, IPen pen) {
			m_queue = (queue == null) ? DefaultQueue : queue;
			this.Pen = pen;
		}

		~PenStatusMonitor() {
			Dispose(false);
		}

		//
		// IDisposable members
		//

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Stop and Reset touch the queue and other objects, so they run only on an explicit
		/// Dispose, never from the finalizer.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				Stop();
				Reset();
			}
		}

		//
		// IActivationItem members
		//

		public override object Key {
			get {
				return m_key;
			}
		}

		public override void Run(ActivationQueue queue) {
			try {
				IPen pen = m_pen; // snapshot so not dependent on Pen's synch.
				if (pen != null) {
					DoRun(pen);
				}
			} catch (Exception exception) {
				// A failure is stored rather than thrown on the queue thread. The next Ready,
				// WaitReady or ThrowPendingException call rethrows it to the caller.
				m_exception = exception;
			}
			// Reached whether or not DoRun threw, so the queue always moves on to the next item.
			queue.StartNext(this);
		}

		public override void Completed(object context) {
			// Releases WaitReady callers even when DoRun found no change and did not set Ready
			// itself.
			m_ready.Set();
			base.Completed(context);
		}

		public override void Canceled(object context, bool isCurrent) {
			// An earlier DoRun failure takes precedence over the abort error. Either way, waiters
			// are released and then receive the exception.
			if (m_exception == null) {
				m_exception = new COMException("Status aborted", E_ABORT);
			}
			m_ready.Set();
			base.Canceled(context, isCurrent);
		}

		//
		// Properties
		//

		/// <summary>Get/Set if the monitor's status is ready.</summary>
		public bool Ready {
			get {
				ThrowPendingException();
				// A zero timeout tests the event without blocking.
				return m_ready.WaitOne(0, false);
			}
			set {
				if (value) {
					m_ready.Set();
				} else {
					m_ready.Reset();
				}
			}
		}

		/// <summary>Gets or sets the pen to monitor.</summary>
		public IPen Pen {
			get {
				return m_pen;
			}
			set {
				// Setting null again, or a pen with the same Id, changes nothing, so the cached
				// status and readiness survive. A real change re-keys the monitor and clears both.
				if (value == null) {
					if (m_pen == null) {
						return;
					}
					m_key = string.Empty;
				} else {
					string id = value.Id;
					if (m_pen != null && m_pen.Id == id) {
						return;
					}
					m_key = GetKey(id);
				}
				m_pen = value;
				// Under SyncRoot so the reset does not interleave with ReadStatus or with a
				// subclass storing a new status.
				lock (SyncRoot) {
					m_ready.Reset();
					Reset();
				}
			}
		}

		//
		// Protected members
		//

		protected void WaitReady() {
			m_ready.WaitOne();
			ThrowPendingException();
		}

		protected void WaitReady(int timeout) {
			// The wait result is ignored. After a timeout this returns normally unless an
			// exception is pending.
			m_ready.WaitOne(timeout, false);
			ThrowPendingException();
		}

		//
		// Virtual members
		//

		/// <summary>Start polling the pen.</summary>
		/// <remarks>
		/// If the pen is currently queued for polling
		/// then this method has no effect. Otherwise, a new Poll
		/// request is sent to the device queue.
		/// </remarks>
		public virtual void Start() {
			// Lookup and enqueue happen under the queue's lock, so two Start calls cannot both
			// queue this key.
			lock (m_queue.SyncRoot) {
				if (m_queue.GetItem(Key) == null) {
					m_queue.BeginStart(this);
				}
			}
		}

		/// <summary>Stop polling the pen.</summary>
		public virtual void Stop() {
			m_queue.Cancel(this);
		}

		/// <summary>Reset its internal state.</summary>
		public virtual void Reset() {
			m_exception = null;
		}

		//
		// Protected helpers
		//

		protected void ThrowPendingException() {
			Exception exception = m_exception;
			if (exception != null) {
				// Cleared before throwing, so each stored exception is thrown only once.
				m_exception = null;
				throw exception;
			}
		}
	}
}
