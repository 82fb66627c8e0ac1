using System;

using Calbelia.Threading;

namespace Calbelia.Pen.Lpls.DockingEngine {
	/// <summary>
	/// Monitors the memory status for a pen.
	/// </summary>
	public class MemoryMonitor : PenStatusMonitor {

		/// <summary>To-pen model memory status event.</summary>
		public event MemoryStatusHandler Change;

		//
		// Members
		//

		/// <summary>The last valid reading, if any.</summary>
		private IMemoryStatus m_status;

		//
		// Constructors/Disposer
		//

		public MemoryMonitor() {}

		public MemoryMonitor(IPen pen) : base(pen) {}

		public MemoryMonitor(ActivationQueue queue) : base(queue) {}

		public MemoryMonitor(ActivationQueue queue, IPen pen)
			: base(queue, pen) {}

		//
		// PenStatusMonitor members
		//

		protected override string GetKey(string id) {
			// The suffix differs from the battery monitor's, so both can be queued for the same
			// pen.
			return id + ".Memory";
		}

		/*=================================================
		  protected void override DoRun(IPen)

		  Summary:  Reads the memory status of the pen and,
			if it differs from the cached one, stores it
			and notifies listeners.

		  Args:	  pen -- Input.  The pen

		  Remarks:  Overrides PenStatusMonitor.DoRun

		=================================================*/
		protected override void DoRun(IPen pen) {
			IMemoryStatus iMemoryStatusNew = pen.GetMemoryStatus();
			IMemoryStatus iMemoryStatusOld = m_status;
			// Any of the four counts differing counts as a change. A null cache means nothing is
			// stored yet, so the first reading always notifies.
			if (iMemoryStatusOld == null ||
				iMemoryStatusOld.StrokesUsed != iMemoryStatusNew.StrokesUsed ||
				iMemoryStatusOld.ParametersUsed != iMemoryStatusNew.ParametersUsed ||
				iMemoryStatusOld.StrokesTotal != iMemoryStatusNew.StrokesTotal ||
				iMemoryStatusOld.ParametersTotal != iMemoryStatusNew.ParametersTotal) {
				lock (SyncRoot) {
					// Status and readiness are set together under SyncRoot, so ReadStatus never
					// sees Ready with the old status.
					m_status = iMemoryStatusNew;
					Ready = true;
				}
				if (Change != null) {
					// The handler runs on the queue thread. An exception from it is stored by Run
					// and rethrown to the next reader.
					Change(iMemoryStatusNew);
				}
			}
		}

		/// <inheritdoc/>
		///	<remarks>
		/// In addition to its normal resetting, the cached
		/// memory status will be nulled so the next reading will
		/// be guaranteed to notify.
		/// </remarks>
		public override void Reset() {
			base.Reset();
			lock (SyncRoot) {
				m_status = null;
			}
		}

		//
		// Public methods
		//

		/// <summary>
		/// Gets the cached memory status.
		/// </summary>
		/// <returns>
		/// The last known memroy status
		/// </returns>
		/// <remarks>
		/// There is NO guarantee that this status has been updated since the
		/// monitor was created, so this value may NOT represent the current
		/// state of the memory status.
		/// </remarks>
		public IMemoryStatus PeekStatus() {
			// Null before the first reading and after Reset or a pen change.
			return m_status;
		}

		/// <summary>
		/// Reads the current memory status synchronously.
		/// </summary>
		/// <remarks>
		/// This method will wait until the status has been
		/// updated at least once before returning.
		/// </remarks>
		/// <returns>
		/// The current memory status
		/// </returns>
		public IMemoryStatus ReadStatus() {
			IMemoryStatus status;
			// Also returns when the poll was canceled. The stored abort error is then thrown
			// instead of a status being returned.
			// Waited outside SyncRoot, which the poll takes to store its reading.
			WaitReady();
			lock (SyncRoot) {
				status = m_status;
			}
			return status;
		}
	}
}
