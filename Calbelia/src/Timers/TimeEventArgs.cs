using System;

namespace Calbelia.Timers
{
	/// <summary>
	/// Carries the time (in the ticks of <see cref="Time"/>) at which a timer ticked.
	/// </summary>
	public class TimeEventArgs : EventArgs
	{
		public TimeEventArgs(int currentTime)
		{
			m_currentTime = currentTime;
		}

		public int CurrentTime
		{
			get { return m_currentTime; }
		}

		private readonly int m_currentTime;
	}
}
