/*
 * Wraps a System.Threading.Timer that is created on the first Start and guarded by m_syncRoot.
 * Start reschedules an existing timer, Stop parks it with an infinite due time, and Dispose
 * releases it so a later Start creates a new one. OnTimer copies Tick before invoking it and
 * stamps each event with Time.CurrentTime.
 */
using System;
using System.Threading;

namespace Calbelia.Timers
{
	/// <summary>
	/// Raises Tick every Interval milliseconds, on a thread-pool thread, from Start until Stop.
	/// </summary>
	public class Timer : ITimer
	{
		public event TimeEventHandler Tick;

		public int Interval
		{
			get { return m_interval; }
		}

		public void Start(int intervalInMilliseconds)
		{
			lock (m_syncRoot)
			{
				m_interval = intervalInMilliseconds;
				if (m_timer == null)
				{
					m_timer = new System.Threading.Timer(new TimerCallback(OnTimer), null,
						intervalInMilliseconds, intervalInMilliseconds);
				}
				else
				{
					m_timer.Change(intervalInMilliseconds, intervalInMilliseconds);
				}
			}
		}

		public void Stop()
		{
			lock (m_syncRoot)
			{
				if (m_timer != null)
				{
					m_timer.Change(Timeout.Infinite, Timeout.Infinite);
				}
			}
		}

		public void Dispose()
		{
			lock (m_syncRoot)
			{
				if (m_timer != null)
				{
					m_timer.Dispose();
					m_timer = null;
				}
			}
		}

		private void OnTimer(object state)
		{
			TimeEventHandler tick = Tick;
			if (tick != null)
			{
				// Ticks are not synchronized with Start or Stop. A tick already queued can still
				// fire just after Stop returns, and handlers can overlap if one runs longer than
				// the interval.
				tick(this, new TimeEventArgs(m_time.CurrentTime));
			}
		}

		private readonly object m_syncRoot = new object();
		private readonly Time m_time = new Time();
		private System.Threading.Timer m_timer;
		private int m_interval;
	}
}
