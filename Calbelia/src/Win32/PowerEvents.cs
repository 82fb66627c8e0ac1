using System;

namespace Calbelia.Win32
{
	/// <summary>
	/// Power events as plain EventHandler events. QuerySuspend is raised when the system asks to
	/// suspend; a handler refuses by calling Deny on the QuerySuspendArgs it gets. They come from
	/// SystemEvents, which hears them on Windows only; elsewhere they are never raised.
	/// </summary>
	public class PowerEvents
	{
		[Serializable]
		public class QuerySuspendArgs : EventArgs
		{
			private bool m_denied;

			public void Deny()
			{
				m_denied = true;
			}

			public bool Denied
			{
				get { return m_denied; }
			}
		}

		private static EventHandler m_querySuspend;
		private static bool m_registered;

		public static event EventHandler QuerySuspend
		{
			add
			{
				lock (typeof(PowerEvents))
				{
					if (!m_registered && System.Environment.OSVersion.Platform == PlatformID.Win32NT)
					{
						SystemEvents.QuerySuspend += new SystemEvents.QuerySuspendEventHandler(OnQuerySuspend);
						m_registered = true;
					}
					m_querySuspend += value;
				}
			}
			remove
			{
				lock (typeof(PowerEvents))
				{
					m_querySuspend -= value;
				}
			}
		}

		private static void OnQuerySuspend(object sender, SystemEvents.QuerySuspendEventArgs e)
		{
			EventHandler handler = m_querySuspend;
			if (handler == null)
			{
				return;
			}
			QuerySuspendArgs args = new QuerySuspendArgs();
			handler(null, args);
			if (args.Denied)
			{
				e.Deny();
			}
		}
	}
}
