using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Calbelia.Win32
{
	/// <summary>
	/// Tells the thread that creates it when a window of that thread appears, such as a message
	/// box shown by MessageBox.Show. The thread's forms are looked at while its message loop
	/// runs (modal loops included); each new visible form whose class name is in IncludeFilters
	/// (any form when the list is empty) raises WindowActivated once.
	/// </summary>
	public class LocalCbtHook : IDisposable
	{
		public delegate void WindowEventHandler(NativeWindowHandle window);

		/// <summary>Class name of dialog boxes and message boxes.</summary>
		public const string DialogFilter = NativeWindowHandle.DialogClassName;

		private const int PollInterval = 50;

		private readonly StringCollection m_includeFilters = new StringCollection();
		private readonly Hashtable m_seen = new Hashtable();
		private Timer m_timer;

		public event WindowEventHandler WindowActivated;

		public LocalCbtHook()
		{
			// The forms already there are not new.
			foreach (NativeWindowHandle window in NativeWindowHandle.CurrentThreadTopLevelWindows)
			{
				m_seen[window.Handle] = null;
			}
			m_timer = new Timer();
			m_timer.Interval = PollInterval;
			m_timer.Tick += new EventHandler(OnTick);
			m_timer.Start();
		}

		public StringCollection IncludeFilters
		{
			get { return m_includeFilters; }
		}

		public void Dispose()
		{
			if (m_timer != null)
			{
				m_timer.Dispose();
				m_timer = null;
			}
		}

		private void OnTick(object sender, EventArgs e)
		{
			foreach (NativeWindowHandle window in NativeWindowHandle.CurrentThreadTopLevelWindows)
			{
				if (m_seen.ContainsKey(window.Handle) || !window.Visible)
				{
					continue;
				}
				m_seen[window.Handle] = null;
				if ((m_includeFilters.Count == 0 || m_includeFilters.Contains(window.ClassName)) && WindowActivated != null)
				{
					WindowActivated(window);
				}
			}
		}
	}
}
