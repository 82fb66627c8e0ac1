using System;
using System.Threading;

namespace Calbelia.Timers
{
	/// <summary>
	/// The system tick count in milliseconds; setting CurrentTime moves this clock's origin.
	/// </summary>
	public class Time : ITime
	{
		public int CurrentTime
		{
			get { return unchecked(System.Environment.TickCount - m_origin); }
			set { m_origin = unchecked(System.Environment.TickCount - value); }
		}

		public int TicksPerSecond
		{
			get { return 1000; }
		}

		public double ConvertToSeconds(int ticks)
		{
			return (double)ticks / TicksPerSecond;
		}

		public void Sleep(int delayInMilliseconds)
		{
			Thread.Sleep(delayInMilliseconds);
		}

		private int m_origin;
	}
}
