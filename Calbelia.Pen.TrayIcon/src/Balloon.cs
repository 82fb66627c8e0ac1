using System;
using System.Text.RegularExpressions;
using System.Threading;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Void = Calbelia.Delegates.Void;
using Calbelia.Threading;
using Calbelia.UI;
using Calbelia;

using Environment = System.Environment;
using Timer = System.Threading.Timer;

namespace Calbelia.Pen.TrayIcon
{
	public abstract class Balloon : ActivationItem, IDisposable
	{
		private const int DisplayGap = 250;
		private Balloons m_balloons;
		private bool m_significantInfoDisplayed;
		private ProgressMonitor m_progressMonitor;
		private State m_state = State.Idle;

		public abstract string Id { get;}
		protected abstract void Refresh();
		public delegate Balloon CreateHandler(Balloons balloons, object who);
		[NonSerialized] protected static Log Log = new Log();

		private object SyncState
		{
			get { return this; }
		}

		//------------------------------------------------------------------------

		public Balloon(Balloons balloons)
		{
			m_balloons = balloons;
		}

		~Balloon()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// The monitor is released only on explicit disposal, so the finalizer path touches no
			// other object.
			if (disposing)
			{
				StopProgressMonitor();
			}
		}

		#region IActivationItem Members

		/// <summary>
		/// Runs the item.
		/// </summary>
		public override void Run(ActivationQueue queue)
		{
			Log.MethodEntryId(Id);

			lock (SyncState)
			{
				m_state = State.Display1;
			}

			BeginRefresh();
		}

		/// <summary>
		/// Called when the item is completed.
		/// </summary>
		public override void Completed(object context)
		{
			Log.MethodEntryId(Id);

			lock (SyncState)
			{
				StopTimer();

				Log.InfoId(Id, "Hiding balloon");
				m_balloons.NotifyIcon.HideBalloon();
			}

			// Add a delay between balloons so that they don't run together.

			Thread.Sleep(DisplayGap);
		}

		/// <summary>
		/// Called when an item is canceled.
		/// </summary>
		/// <param name="isCurrent">
		/// True if the item is currently in progress; false if it has not
		/// been started yet.
		/// </param>
		public override void Canceled(object context, bool isCurrent)
		{
			Log.MethodEntryId(Id, isCurrent);

			if (isCurrent)
			{
				lock (SyncState)
				{
					// Idle makes any queued RefreshInternal and any pending OnTimer return without
					// acting. Items that never started have no state to clear.
					m_state = State.Idle;

					StopTimer();

					Log.InfoId(Id, "Hiding balloon");
					m_balloons.NotifyIcon.HideBalloon();
				}
			}
		}

		/// <summary>
		/// Called after the item is removed from the queue.
		/// </summary>
		public override void Removed(ActivationQueue queue)
		{
			// Stops the animation timer, which would otherwise keep calling ShowBalloon.
			Dispose();
		}

		/// <summary>
		/// An id for the item that is unique within the context of the queue
		/// the item is a member of.  If Key returns null then the item
		/// does not participate in keyed queue features.
		/// </summary>
		public override object Key
		{
			get
			{
				return Id;
			}
		}

		#endregion

		//------------------------------------------------------------------------
		// Public members

		/// <summary>
		/// The balloon service this balloon belongs to.
		/// </summary>
		public Balloons Balloons
		{
			get
			{
				return m_balloons;
			}
		}

		/// <summary>
		/// Called when the user clicks on the balloon.
		/// </summary>
		public virtual void UserClick()
		{
		}

		/// <summary>
		/// Cancels the balloon display and displays the next balloon in the queue if any
		/// </summary>
		public void HurryUp()
		{
			Log.MethodEntryId(Id);

			// We must start the next balloon outside the context of this balloon's timer thread
			// to avoid creating a potential deadlock.
			//
			// Additional complication: These balloons are executed by an ActivationQueue with
			// an OnActivation delegate that uses a Control.BeginInvoke to jump from the thread pool
			// to a UI thread.  The BeginInvoke can't complete until the message loop is free.
			// Unfortunately, the message loop may be waiting for the ActivationQueue to finish performing
			// its Reactivation logic (which sends wizard navigation events) which can only complete
			// when the Balloon completes which can only complete when the BeginInvoke completes.
			//
			// Got it?  Good.

			bool startNext = false;

			lock (SyncState)
			{
				// Only Display2 hurries. Setting Idle under the lock means OnTimer will not also
				// reach StartNext for this balloon, so the next balloon starts once.
				if (m_state == State.Display2)
				{
					m_state = State.Idle;
					startNext = true;
				}
			}

			if (startNext)
			{
				m_balloons.StartNext(this);
			}
		}

		//------------------------------------------------------------------------
		// Internal members

		/// <summary>
		/// The state of the balloon timer.
		/// 
		/// Two displayed states are used because some notify icons don't do a great
		/// job of resetting the tooltip when a new balloon's shown and we need to
		/// give some balloons a chance to set their tooltip right before firing up.
		/// </summary>
		private enum State
		{
			Idle = 0,

			/// <summary>
			/// Each displayed state's value is also its timeout in milliseconds, because StartTimer
			/// casts m_state to int: Display1 waits 2000 ms, Display2 waits 8000 ms. Idle must stay
			/// 0 and is never timed.
			/// </summary>
			Display1 = 2 * 1000,
			Display2 = 8 * 1000
		}

		/// <summary>
		/// Begins a background task to refresh the balloon content on an appropriate thread.
		/// Does nothing if the content has already been refreshed.
		/// </summary>
		public void BeginRefresh()
		{
			BeginRefresh(false);
		}

		/// <summary>
		/// Begins a background task to refresh the balloon content on an appropriate thread.
		/// </summary>
		public void BeginRefresh(bool forceRefresh)
		{
			// If we've already refreshed the balloon, don't bother doing it again.
			if (forceRefresh)
			{
				// Clearing the flag lets a later non-forced refresh run again.
				m_significantInfoDisplayed = false;
			}
			else if (m_significantInfoDisplayed)
			{
				return;
			}

			Log.MethodEntryId(Id);

			// Must refresh on the UI thread because the notify icon objects must
			// be created on the UI thread.
			m_balloons.Control.BeginInvoke(new Void(RefreshInternal));
		}

		// Don't rename it's used by all derived types
		protected void Refresh(string title, string info, bool significant)
		{
			Log.MethodEntryId(Id, title, info, significant);

			if (significant)
			{
				// If the refresh was significant, stop the progress monitor
				// and immediately display the new information.
				StopProgressMonitor();
				ShowBalloon(title, info);
			}
			else
			{
				StartProgressMonitor(title, info);
			}

			lock (SyncState)
			{
				// Each refresh in Display1 restarts the 2000 ms countdown. In Display2 the timer
				// is left alone so the 8000 ms runs out.
				if (m_state == State.Display1)
				{
					// (Re)start the timer if displaying.
					// If we don't, this balloon can hang around forever.
					StartTimer();
				}

				if (significant)
				{
					// Remember that significant information was displayed, since
					// we may only have displayed a progress indicator instead.
					m_significantInfoDisplayed = true;
				}
			}
		}

		static private int ShowTime
		{
			get
			{
				// 250 ms * 40 = 10000 ms.
				return DisplayGap * 40; // quarter-second display gap * 40 = 10 second balloon
			}
		}
		private void ShowBalloon(string title, string info)
		{
			if (Log.IsInfoEnabled)
			{
				// Splits on the newline sequence or a tab and joins with ';' so the logged text
				// stays on one line. This is built only when info logging is on.
				string infoString = String.Join(";", Regex.Split(info, Environment.NewLine + "|\t", RegexOptions.Multiline));
				Log.MethodEntryId(Id, title, infoString);
			}

			// The progress monitor's thread-pool ticks also land here, so this check stops the
			// dots from reappearing after the item is canceled or completed.
			ActivationItemStatus itemStatus = ((IActivationItem)this).Status;
			if (itemStatus == ActivationItemStatus.Canceled || itemStatus == ActivationItemStatus.Completed)
			{
				// Don't display canceled logs
				// TFS Bug 460 - don't display if done
				return;
			}

			// Hiding first makes the new title and text replace the current balloon rather than
			// waiting behind it.
			m_balloons.NotifyIcon.HideBalloon();
			m_balloons.NotifyIcon.ShowBalloon(NotifyIconInfoTip.Info, title, info, ShowTime);
		}

		/// <summary>
		/// Refreshes the balloon's content,
		/// </summary>
		private void RefreshInternal()
		{
			// Avoid refreshing after the balloon has been removed from the queue.

			lock (SyncState)
			{
				if (m_state == State.Idle)
				{ // canceled
					return;
				}

				Log.MethodEntryId(Id);
				Refresh();
				Log.MethodExitId(Id);
			}
		}

		/// <summary>
		/// Starts the balloon's timeout timer.
		/// </summary>
		private void StartTimer()
		{
			m_balloons.StartTimer(Id, (int)m_state);
		}

		/// <summary>
		/// Stops the balloon's timeout timer.
		/// </summary>
		private void StopTimer()
		{
			m_balloons.StopTimer(Id);
		}

		/// <summary>
		/// Called after a balloon has expired.
		/// </summary>
		public void OnTimer()
		{
			Log.MethodEntryId(Id);
			bool startNext = false;

			// Set before taking the lock and cleared once it is held, so the flag is true only
			// while this call is waiting on the lock.
			Balloons.OnTimerBusy = true;
			lock (SyncState)
			{
				Balloons.OnTimerBusy = false;

				if (m_balloons.CurrentTimerEventCanceled)
				{
					return;
				}

				if (m_state == State.Idle)
				{ // canceled
					return;
				}

				// State progression:
				//   Idle -> Display1 -> | Display2 -> Idle
				//                       |
				//                       +-> [significant info displayed]
				//                             -> [other balloons waiting] -> Idle
				//                             -> [no other balloons waiting] -> Display2 -> Idle
				switch (m_state)
				{
					case State.Display1:
						// With no significant info yet, Display1 keeps restarting itself, so the
						// dots can run indefinitely. Once the info is shown and others wait, the
						// balloon ends at once. Otherwise it lingers 8000 ms more.
						if (m_significantInfoDisplayed)
						{
							// If other balloons are waiting, don't fade out quite as quickly.
							if (m_balloons.WaitingItems > 0)
							{
								m_state = State.Idle;
								startNext = true;
							}
							else
							{
								m_state = State.Display2;
								StartTimer();
							}
						}
						else
						{
							// Stay in this state until significant info is presented.
							StartTimer();
						}
						break;

					case State.Display2:
						m_state = State.Idle;
						startNext = true;
						break;
				}
			}

			// Must start the next balloon outside the context of this balloon's timer thread
			// to avoid creating a potential deadlock.
			if (startNext)
			{
				m_balloons.StartNext(this);
			}
		}

		//------------------------------------------------------------------------
		// Animation monitor

		/// <summary>
		/// Starts the progress animation, or restarts it with new content.
		/// </summary>
		private void StartProgressMonitor(string title, string info)
		{
			Log.MethodEntry();

			if (m_progressMonitor == null)
			{
				m_progressMonitor = new ProgressMonitor(this, title, info);
				return;
			}

			m_progressMonitor.Reset(title, info);
		}

		/// <summary>
		/// Stops the progress animation if it is running.
		/// </summary>
		private void StopProgressMonitor()
		{
			if (m_progressMonitor != null)
			{
				Log.MethodEntry();
				m_progressMonitor.Stop();
				m_progressMonitor = null;
			}
		}

		private class ProgressMonitor
		{
			private const int RefreshTime = 500;
			private const int BarLength = 10;
			[NonSerialized]
			protected static Log Log = new Log();

			private Balloon m_balloon;
			private string m_title;
			private string m_info;
			private int m_progress;
			private bool m_descending;
			private Timer m_timer;

			private object SyncRoot
			{
				get { return this; }
			}

			public ProgressMonitor(Balloon balloon, string title, string info)
			{
				Log.MethodEntry();
				m_balloon = balloon;
				m_title = title;
				m_info = info;

				// Created disabled, then started with a due time of 0, so the first frame shows at
				// once and then every 500 ms.
				m_timer = new Timer(OnTimer, null, Timeout.Infinite,
					Timeout.Infinite);
				m_timer.Change(0, RefreshTime);
			}

			public void Reset(string title, string info)
			{
				Log.MethodEntry();

				// Do nothing if nothing has changed.

				if (title == m_title && info == m_info)
					return;

				m_title = title;
				m_info = info;
				m_progress = 0;
				m_descending = false;

				lock (SyncRoot)
				{
					m_timer.Change(0, RefreshTime);
				}
			}

			public void Stop()
			{
				Log.MethodEntry();

				lock (SyncRoot)
				{
					m_timer.Dispose();
					m_timer = null;
				}
			}

			private void OnTimer(object state)
			{
				lock (SyncRoot)
				{
					// If the timer has been nulled that means Stop was called
					// after the thread pool already dispatched our callback.
					// Since we've already been disposed, just leave.

					if (m_timer == null)
						return;
				}

				// Bounce back and forth.

				if (m_descending)
				{
					if (--m_progress <= 0)
						m_descending = false;
				}
				else
				{
					if (++m_progress >= BarLength)
						m_descending = true;
				}

				// Appends m_progress dots, 0 to 10, to the info text.
				m_balloon.ShowBalloon(m_title, m_info + new string('.', m_progress));
			}
		}
	}
}
