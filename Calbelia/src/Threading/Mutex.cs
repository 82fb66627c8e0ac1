using System;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Calbelia.Threading
{
	/// <summary>
	/// A system mutex, named or not. With allowEveryone, a named mutex can be opened by every
	/// user and session (needed for names in the Global\ namespace shared by services and user
	/// programs); where the system has no access control the mutex is created without it.
	/// </summary>
	public sealed class Mutex : IDisposable
	{
		public Mutex(string name, bool initiallyOwned, bool allowEveryone)
		{
			bool createdNew;
			if (allowEveryone && name != null && System.Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				MutexSecurity security = new MutexSecurity();
				security.AddAccessRule(new MutexAccessRule(
					new SecurityIdentifier(WellKnownSidType.WorldSid, null),
					MutexRights.FullControl, AccessControlType.Allow));
				m_mutex = new System.Threading.Mutex(initiallyOwned, name, out createdNew, security);
			}
			else
			{
				m_mutex = new System.Threading.Mutex(initiallyOwned, name, out createdNew);
			}
		}

		/// <summary>
		/// Also returns when the previous owner ended without releasing the mutex.
		/// </summary>
		public bool WaitOne()
		{
			return WaitOne(System.Threading.Timeout.Infinite);
		}

		public bool WaitOne(int millisecondsTimeout)
		{
			try
			{
				return m_mutex.WaitOne(millisecondsTimeout, false);
			}
			catch (System.Threading.AbandonedMutexException)
			{
				return true;
			}
		}

		public void ReleaseMutex()
		{
			m_mutex.ReleaseMutex();
		}

		public void Close()
		{
			m_mutex.Close();
		}

		void IDisposable.Dispose()
		{
			Close();
		}

		private System.Threading.Mutex m_mutex;
	}
}
