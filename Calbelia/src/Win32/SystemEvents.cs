using System;
using System.Threading;

using Calbelia.Win32.Constants;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Calbelia.Win32
{
	/// <summary>
	/// Provides a collection of non blocking events used to detect and signal power status and session status changes.
	/// </summary>
	public class SystemEvents
	{
		public delegate void QuerySuspendEventHandler (object sender, QuerySuspendEventArgs e);
		public delegate void SessionEventHandler (object sender, SessionEventArgs e);

		[Serializable]
		public class QuerySuspendEventArgs
		{
			/// <summary>
			/// The current suspend request will be denied.
			/// </summary>
			public void Deny()
			{
				m_denied = true;
			}

			/// <summary>
			/// Returns true when the suspend request has been denied.
			/// </summary>
			public bool Denied
			{
				get { return m_denied; }
			}

			private bool m_denied;			
		}

		public enum SessionEventType
		{
			ConsoleConnect = 1, 
			ConsoleDisconnect = 2, 
			RemoteConnect = 3, 
			RemoteDisconnect = 4, 
			SessionLogon = 5, 
			SessionLogoff = 6, 
			SessionLock = 7, 
			SessionUnlock = 8, 
			SessionRemoteControl = 9, 
		}

		[Serializable]
		public class SessionEventArgs : EventArgs
		{
			public SessionEventArgs(SessionEventType eventType, int sessionId)
			{
				m_sessionId = sessionId;
				m_eventType = eventType;
			}

			public override string ToString()
			{
				return String.Format("[{0}: SessionId={1}]", EventType, SessionId);
			}

			public SessionEventType EventType
			{
				get { return m_eventType; }
			}

			public int SessionId
			{
				get { return m_sessionId; }
			}

			private readonly int m_sessionId;
			private readonly SessionEventType m_eventType;
		}
		
		/// <summary>
		/// Occurs when the computer is about to enter suspend mode.
		/// </summary>
		public static event EventHandler Suspend
		{

			add
			{
				// The window message hook is installed on the first subscription to any power
				// event and stays installed.
				RegisterPowerBroadcast();
				// Removing before adding keeps one handler from being subscribed twice.
				m_suspend -= value;
				m_suspend += value;
			}
			remove
			{
				m_suspend -= value;
			}
		}

		/// <summary>
		/// Occurs when the system requests permission to enter suspend mode.
		/// </summary>
		public static event QuerySuspendEventHandler QuerySuspend
		{
			add
			{
				RegisterPowerBroadcast();
				m_querySuspend -= value;
				m_querySuspend += value;
			}
			remove
			{
				m_querySuspend -= value;
			}
		}

		/// <summary>
		/// Occurs when a request to enter suspend mode has become denied by one of the applications 
		/// or drivers on the system.
		/// </summary>
		public static event EventHandler QuerySuspendFailed
		{
			add
			{
				RegisterPowerBroadcast();
				m_querySuspendFailed -= value;
				m_querySuspendFailed += value;
			}
			remove
			{
				m_querySuspendFailed -= value;
			}
		}

		/// <summary>
		/// Occurs when a change in the system's Terminal Services (TS) session status has been detected.
		/// </summary>
		public static event SessionEventHandler SessionEvent
		{
			add
			{
				// The first subscriber registers for session notifications; later ones only add
				// handlers.
				RegisterWtsSessionChange();
				m_sessionEvent -= value;
				m_sessionEvent += value;
			}
			remove
			{
				m_sessionEvent -= value;
			}
		}

		private static void OnPowerBroadcast(ref Message m, ref bool callDefWndProc)
		{
			// Only the suspend, query-suspend and query-failed notifications raise events; every
			// other power notification is ignored.
			switch (m.WParam.ToInt32())
			{
				// power mode change event: suspending
				case (int) WindowMessageWParam.PowerBroadcastStatus.PBT_APMSUSPEND:
					if (m_suspend != null)
					{
						m_suspend(null, EventArgs.Empty);
					}
					break;

				// power mode change event: querying if suspending ok
				case (int) WindowMessageWParam.PowerBroadcastStatus.PBT_APMQUERYSUSPEND:
					if (m_querySuspend != null)
					{
						QuerySuspendEventArgs q = new QuerySuspendEventArgs();
						m_querySuspend(null, q);
						// Any one handler calling Deny refuses the whole request; the result is
						// left unchanged otherwise.
						if (q.Denied)
						{
							m.Result = new IntPtr(0x424D5144); // BROADCAST_QUERY_DENY
						}
					}
					break;

				// power mode change event: query was denied somewhere else
				case (int) WindowMessageWParam.PowerBroadcastStatus.PBT_APMQUERYSUSPENDFAILED:
					if (m_querySuspendFailed != null)
					{
						m_querySuspendFailed(null, EventArgs.Empty);
					}
					break;

				// otherwise, do nothing.
				default:
					break;
			}
		}
		
		private static void OnWtsRegisterSessionNotification(ref Message m, ref bool callDefWndProc)
		{
			// Registers the dispatcher's window for session change messages of the current session
			// only.
			UnsafeNativeMethods.WTSRegisterSessionNotification(new System.Runtime.InteropServices.HandleRef(null, m.HWnd), 0 /* NOTIFY_FOR_THIS_SESSION */);
		}

		private static void OnWtsUnregisterSessionNotification(ref Message m, ref bool callDefWndProc)
		{
			UnsafeNativeMethods.WTSUnRegisterSessionNotification(new System.Runtime.InteropServices.HandleRef(null, m.HWnd));
			// The destroy message is passed on to default handling after unregistering.
			callDefWndProc = true;
		}

		private static void OnWtsSessionChange(ref Message m, ref bool callDefWndProc)
		{
			if (m_sessionEvent == null) 
			{
				return;
			}

			// The message parameters carry the change kind and the session id; kinds outside the
			// enum are cast through unchanged.
			SessionEventType eventType = (SessionEventType) m.WParam.ToInt32();
			int sessionId = m.LParam.ToInt32();
			SessionEventArgs e = new SessionEventArgs(eventType, sessionId);
			
			m_sessionEvent(null, e);
			callDefWndProc = true;
		}
		
		private static void RegisterPowerBroadcast()
		{
			// Atomically sets the flag from 0 to 1 so only the first caller adds the handler, even
			// with concurrent subscriptions.
			if (Interlocked.CompareExchange(ref m_powerBroadcastRegistered, 1, 0) == 1)
			{
				return;
			}
			WindowMessageDispatcher.AddEvent(WindowMessage.POWERBROADCAST, new WindowMessageHandler(OnPowerBroadcast));
		}
		
		private static void RegisterWtsSessionChange()
		{
			if (Interlocked.CompareExchange(ref m_wtsSessionChangeRegistered, 1, 0) == 1)
			{
				return;
			}

			// register the OS callback
			WindowMessageDispatcher.Invoke(new WindowMessageHandler(OnWtsRegisterSessionNotification));
			
			// register events
			WindowMessageDispatcher.AddEvent(WindowMessage.DESTROY, new WindowMessageHandler(OnWtsUnregisterSessionNotification));
			WindowMessageDispatcher.AddEvent(WindowMessage.WT_SESSION_CHANGE, new WindowMessageHandler(OnWtsSessionChange));
		}

		private static int m_powerBroadcastRegistered;
		private static int m_wtsSessionChangeRegistered;

		private static EventHandler m_suspend;
		private static QuerySuspendEventHandler m_querySuspend;
		private static EventHandler m_querySuspendFailed;

		private static SessionEventHandler m_sessionEvent;
	}
}
