using System.Threading;

using Calbelia.Threading;

namespace Calbelia.Pen.Lpls.DockingEngine {
	/// <summary>
	/// Monitors the battery status for a pen.
	/// </summary>
	public class BatteryMonitor : PenStatusMonitor {

		//
		// Events
		//

		/// <summary>To-pen model battery status event.</summary>
		public event BatteryStatusHandler Change;

		//
		// Members
		//

		/// <summary>The polling time delay for the timer.</summary>
		private const int PollTimeMs = 30000;

		/// <summary>The last valid reading, if any.</summary>
		private IBatteryStatus m_status;

		/// <summary>The polling timer, if any.</summary>
		private Timer m_timer;

		//
		// Constructors/Disposer
		//

		public BatteryMonitor() {}

		public BatteryMonitor(IPen pen) : base(pen) {}

		public BatteryMonitor(ActivationQueue queue) : base(queue) {}

		public BatteryMonitor(ActivationQueue queue, IPen pen)
			: base(queue, pen) {}

		//
		// PenStatusMonitor members
		//

		protected override string GetKey(string id) {
			// The suffix keeps battery and memory requests for one pen under distinct queue keys.
			// For example, pen id "A" gives "A.Battery".
			return id + ".Battery";
		}

		/// <inheritdoc/>
		///	<remarks>
		/// In addition to its normal cancellation, the timer will be
		/// stopped so the polling won't automatically restart.
		/// </remarks>
		public override void Stop() {
			// The timer is stopped first so a tick cannot queue another poll after the cancel.
			StopTimer();
			base.Stop();
		}

		/// <inheritdoc/>
		///	<remarks>
		/// In addition to its normal resetting, the cached
		/// battery status will be nulled so the next reading will
		/// be guaranteed to notify and update the timer.
		/// </remarks>
		public override void Reset() {
			base.Reset();
			lock (SyncRoot) {
				m_status = null;
			}
		}

		/*=================================================
		  protected void override DoRun(IPen)

		  Summary:  Reads the battery status of the pen and,
			if it differs from the cached one, stores it,
			notifies listeners and updates the polling
			timer.

		  Args:	  pen -- Input.  The pen to read

		  Remarks:  Overrides PenStatusMonitor.DoRun

		=================================================*/
		protected override void DoRun(IPen pen) {
			IBatteryStatus iBatteryStatusNew = pen.GetBatteryStatus();
			int percent = iBatteryStatusNew.RemainingCapacity;
			IBatteryStatus iBatteryStatusOld = m_status;
			// Only a difference in one of the five readings stores, signals and notifies. A null
			// cache means nothing is stored yet, so the first reading always counts.
			if (iBatteryStatusOld == null ||
				iBatteryStatusOld.RemainingCapacity != percent ||
				iBatteryStatusOld.RemainingIdleHours != iBatteryStatusNew.RemainingIdleHours ||
				iBatteryStatusOld.RemainingIdleMinutes != iBatteryStatusNew.RemainingIdleMinutes ||
				iBatteryStatusOld.RemainingWritingHours != iBatteryStatusNew.RemainingWritingHours ||
				iBatteryStatusOld.RemainingWritingMinutes != iBatteryStatusNew.RemainingWritingMinutes) {
				lock (SyncRoot) {
					m_status = iBatteryStatusNew;
					Ready = true;
				}
				// The timer changes only when a handler is attached. At 100 percent polling stops;
				// below that, a tick every 30 seconds calls Start again.
				if (Change != null) {
					Change(iBatteryStatusNew);
					if (percent == 100) {
						StopTimer();
					} else {
						StartTimer();
					}
				}
			}
		}

		//
		// Public methods
		//

		public IBatteryStatus PeekStatus() {
			// Null before the first reading and after Reset.
			return m_status;
		}

		public IBatteryStatus ReadStatus() {
			IBatteryStatus status;
			// Returns after a reading, a completion or a cancel. A pending exception is thrown
			// instead of returning a status.
			// Waited outside SyncRoot, which the poll takes to store its reading.
			WaitReady();
			lock (SyncRoot) {
				status = m_status;
			}
			return status;
		}

		//
		// Private methods
		//

		private void StartTimer() {
			// At most one timer exists, so repeat calls keep the existing schedule.
			if (m_timer != null) {
				return;
			}
			m_timer = new Timer(new TimerCallback(OnTimer),
				null, PollTimeMs, PollTimeMs);
		}

		private void StopTimer() {
			if (m_timer == null) {
				return;
			}
			m_timer.Dispose();
			m_timer = null;
		}

		private void OnTimer(object state) {
			Start();
		}
	}
}
