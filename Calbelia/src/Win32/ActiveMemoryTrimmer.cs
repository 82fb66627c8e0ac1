using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Calbelia.Win32
{
	/// <summary>
	/// Keeps the working set of a long-running process small: once started, the process's
	/// working set is trimmed every minute. Only Windows has a working set to trim; elsewhere
	/// Start does nothing.
	/// </summary>
	public class ActiveMemoryTrimmer
	{
		private const int Period = 60000;

		private static Timer m_timer;

		public static void Start()
		{
			if (System.Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				return;
			}
			lock (typeof(ActiveMemoryTrimmer))
			{
				if (m_timer == null)
				{
					m_timer = new Timer(new TimerCallback(Trim), null, Period, Period);
				}
			}
		}

		private static void Trim(object state)
		{
			// -1, -1 asks Windows to remove as many pages as it can from the working set.
			UnsafeNativeMethods.SetProcessWorkingSetSize(new HandleRef(null, UnsafeNativeMethods.GetCurrentProcess()), -1, -1);
		}
	}
}
