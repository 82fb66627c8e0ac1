/*
 * Arms a one-shot timer and, if Check or Dispose is not reached before it fires, stores an
 * exception that the next Check throws on the caller's thread. Start, Check and OnTimeout share
 * m_checked and m_exception: Start clears both, Check stops the timer and sets m_checked, and
 * OnTimeout acts only while m_checked is unset.
 */
namespace Calbelia.Diagnostics
{
	using System;
	using System.Threading;


	public class WatchDog : IDisposable
	{
		private static LocalDataStoreSlot m_tlsSlot;

		public static WatchDog StartThreadLocal(long dueTime)
		{
			return StartThreadLocal(null, dueTime);
		}

		public static WatchDog StartThreadLocal(WatchDogHandler callback, long dueTime)
		{
			EnsureTls();
			// One instance per thread, reused on later calls unless disposed, so a thread's earlier
			// watchdog is checked and restarted rather than replaced.
			WatchDog t_watchDog = Thread.GetData(m_tlsSlot) as WatchDog;

			// A disposed instance is replaced because OnTimeout ignores it once m_disposed is set.
			if (t_watchDog == null || t_watchDog.m_disposed != 0)
			{
				t_watchDog = new WatchDog(callback, dueTime);
				Thread.SetData(m_tlsSlot, t_watchDog);
			}
			else
			{
				// Start runs Check first, so a timeout left over from this thread's previous run
				// is thrown here.
				t_watchDog.Start(callback, dueTime);
			}

			return t_watchDog;
		}

		private static void EnsureTls()
		{
			if (m_tlsSlot == null)
			{
				lock (typeof(WatchDog))
				{
					if (m_tlsSlot == null)
					{
						m_tlsSlot = Thread.AllocateDataSlot();
					}
				}
			}
		}

		public WatchDog()
		{
		}

		public WatchDog(long dueTime)
		{
			this.Start(dueTime);
		}

		public WatchDog(WatchDogHandler callback)
		{
			this.m_callback = callback;
		}

		public WatchDog(WatchDogHandler callback, long dueTime)
		{
			this.Start(callback, dueTime);
		}

		public Exception Exception
		{
			get
			{
				return this.m_exception;
			}

			set
			{
				this.m_exception = value;
			}
		}

		public void Start(long dueTime)
		{
			this.Start(this.m_callback, dueTime);
		}

		public void Start(WatchDogHandler callback, long dueTime)
		{
			this.Check();

			this.m_exception = null;
			this.m_callback = callback;
			// Re-opens the instance by setting m_checked back to 0, but only if a Check had set it
			// to 1.
			System.Threading.Interlocked.CompareExchange(ref this.m_checked, 0, 1);

			// A dueTime of -1 leaves the timer unarmed, so only Check or Dispose ends the run.
			if (dueTime == -1)
			{
				return;
			}

			if (this.m_timer == null)
			{
				this.m_timer = new Timer(new TimerCallback(OnTimeout), null, dueTime, -1);
			}
			else
			{
				this.m_timer.Change(dueTime, -1);
			}
		}

		public void Check()
		{
			// Only the first Check after a Start does the work; later calls return at once until
			// Start resets the flag.
			if (System.Threading.Interlocked.CompareExchange(ref this.m_checked, 1, 0) == 1)
			{
				return;
			}

			if (this.m_timer != null)
			{
				this.m_timer.Change(-1, -1);
			}

			Exception t_exception = this.m_exception;
			if (t_exception != null)
			{
				this.m_exception = null;
				throw t_exception;
			}
		}

		public void Dispose()
		{
			if (System.Threading.Interlocked.CompareExchange(ref this.m_disposed, 1, 0) == 1)
			{
				return;
			}

			if (this.m_timer != null)
			{
				this.m_timer.Dispose();
				this.m_timer = null;
			}

			GC.SuppressFinalize(this);

			// The timer is already gone, so Check only flags the run and throws any pending
			// timeout out of Dispose.
			this.Check();
		}

		void OnTimeout(object state)
		{
			if (this.m_disposed != 0)
			{
				return;
			}

			if (this.m_checked != 0)
			{
				return;
			}

			if (this.m_callback != null)
			{
				this.m_callback(this);
			}

			// A callback may set Exception to report its own failure; otherwise a TimeoutException
			// is stored.
			if (this.m_exception == null)
			{
				this.m_exception = new TimeoutException("watch dog times out");
			}
		}

		WatchDogHandler m_callback = null;
		Exception m_exception = null;
		Timer m_timer = null;

		int m_disposed = 0;
		int m_checked = 0;
	}
}
