using System;
using System.Threading;
using Calbelia.Threading;
using Calbelia.UI;

namespace Calbelia.Pen.TrayIcon
{
	/// <summary>
	/// The balloon service of the tray: one queue of balloons shown one after the other in the
	/// notify icon, at most one per id, and the timer that runs the balloon on display.
	/// </summary>
	public class Balloons : IDisposable
	{
		public Balloons( System.Windows.Forms.Control control, NotifyIcon notifyIcon )
		{
			m_control = control;
			m_notifyIcon = notifyIcon;

			// Created disabled. StartTimer arms it for a single tick.
			m_timer = new System.Threading.Timer( new TimerCallback(OnTimer), null, Timeout.Infinite, Timeout.Infinite );
		}


		public void Dispose()
		{
			m_queue.CancelAll();
			m_timer.Dispose();
		}


		public NotifyIcon NotifyIcon
		{
			get{ return m_notifyIcon; }
		}


		public System.Windows.Forms.Control Control
		{
			get{ return m_control; }
		}


		public int WaitingItems
		{
			get{ return m_queue.WaitingItems; }
		}


		/// <summary>
		/// The balloon on display, or null.
		/// </summary>
		public Balloon Current
		{
			get{ return (Balloon)m_queue.Current; }
		}


		/// <summary>
		/// Set by a balloon's timer tick while it waits for the balloon's lock; a StopTimer or
		/// StartTimer made meanwhile cancels that tick (CurrentTimerEventCanceled).
		/// </summary>
		public static bool OnTimerBusy
		{
			get{ return m_onTimerBusy; }
			set{ m_onTimerBusy = value; }
		}


		/// <summary>
		/// True when the tick being delivered was stopped or replaced after it fired.
		/// </summary>
		public bool CurrentTimerEventCanceled
		{
			get{ return m_currentTimerEventCanceled; }
		}


		/// <summary>
		/// Shows a balloon for id, created by create(this, who) when none is queued for it. If
		/// one is on display for it, it is refreshed; a balloon of another id on display is hurried.
		/// </summary>
		public void Start( string id, Balloon.CreateHandler create, object who )
		{
			lock( m_queue.SyncRoot )
			{
				Balloon currentBalloon = Current;

				if( null != m_queue.GetItem(id) )
				{
					if( (null != currentBalloon) && (currentBalloon.Id == id) )
					{
						currentBalloon.BeginRefresh(true);
					}

					return;
				}

				if( null != currentBalloon )
				{
					currentBalloon.HurryUp();
				}

				m_queue.Lock();
				m_queue.Start( create(this, who) );
			}

			m_queue.Unlock();
		}


		/// <summary>
		/// Refreshes the balloon of id if it is on display; a queued one shows fresh data anyway.
		/// </summary>
		public void Refresh( string id )
		{
			lock( m_queue.SyncRoot )
			{
				Balloon balloon = Current;

				if( (null != balloon) && (balloon.Id == id) )
				{
					balloon.BeginRefresh(true);
				}
			}
		}


		public void StartNext( IActivationItem item )
		{
			m_queue.StartNext(item);
		}


		public void Cancel( string id )
		{
			m_queue.Cancel( id, null );
		}


		public void CancelAll()
		{
			m_queue.CancelAll();
		}


		public void StartTimer( string id, int duration )
		{
			lock( m_timerLock )
			{
				if( m_onTimerBusy )
				{
					m_currentTimerEventCanceled = true;
				}
				m_timerId = id;
				m_timer.Change( duration, Timeout.Infinite );
			}
		}


		public void StopTimer( string id )
		{
			lock( m_timerLock )
			{
				if( m_timerId != id )
				{
					return;
				}
				if( m_onTimerBusy )
				{
					m_currentTimerEventCanceled = true;
				}
				m_timerId = null;
				m_timer.Change( Timeout.Infinite, Timeout.Infinite );
			}
		}


		#region Internals
		private void OnTimer( object state )
		{
			Balloon balloon;

			lock( m_timerLock )
			{
				m_currentTimerEventCanceled = false;
			}

			lock( m_queue.SyncRoot )
			{
				balloon = Current;
			}

			if( (null != balloon) && (balloon.Id == m_timerId) )
			{
				balloon.OnTimer();
			}
		}
		#endregion

		#region Datas

		private System.Threading.Timer m_timer;
		private object m_timerLock = new object();
		private string m_timerId;
		private bool m_currentTimerEventCanceled;
		private static bool m_onTimerBusy;
		private NotifyIcon m_notifyIcon;
		private System.Windows.Forms.Control m_control;
		private ActivationQueue m_queue = new ActivationQueue();

		#endregion // datas
	}
}
