using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Threading
{
	#region Rendezvous
	/// <summary>
	/// Allows several threads/processes a given moment to synchronize.
	/// A <b>Rendezvous</b> synchronizes a given number of threads/processes at a given point of time. It is different from a barrier in that after a meeting at the barrier there are no seats available. Any new thread/process trying to arrive at the barrier (however slower) blocks until another thread/process comes at the barrier and leaves the previously occupied seat.<br/>
	/// As in a free barrier when all the seats are occupied, each thread/process continues execution after leaving the <b>Rendezvous</b>.<br/>
	/// An unlimited number of meetings are allowed. When a <b>Rendezvous</b> is cancelled all the waiting threads/processes resume execution and a call to any of the <b>Meet</b> methods throws an exception of type <see cref="System.OperationCanceledException"/>.<br/>
	/// Any number of threads/processes are allowed to cancel a <b>Rendezvous</b>.
	/// </summary>
	/// <remarks>
	/// A <b>Rendezvous</b> is not strictly the same thing as a <i>cyclic barrier</i> because there are no seats available after a meeting&#8212;the threads/processes move away after leaving the meeting. A <b>Barrier</b> instead provides a different seat for each arriving thread/process. Although a <b>Barrier</b> could for sure be emulated with a series of <b>Rendezvous</b>, the converse it not true.
	/// </remarks>
	public sealed class Rendezvous : IDisposable
	{
		[NonSerialized]
		private static Log Log = new Log();
		/// <summary>
		/// Holds one slot per seat; a null slot means the seat is free, so null cannot be passed as
		/// a member without the seat looking empty.
		/// </summary>
		private object[] m_seats;
		/// <summary>
		/// This is a snapshot of the seats taken by the first thread to leave a meeting, and every
		/// leaving thread returns this same array.
		/// </summary>
		private object[] m_members;
		/// <summary>
		/// Counts the occupied seats; a meeting is complete when this count equals the number of
		/// seats.
		/// </summary>
		private int m_presentCount;
		/// <summary>
		/// Counts the threads still to leave the current meeting; zero means nobody has started
		/// leaving yet.
		/// </summary>
		private int m_leavingCount;
		/// <summary>
		/// Counts the threads whose seat another thread took over in the current meeting; they
		/// still wait for the meeting and leave it with the others.
		/// </summary>
		private int m_displacedCount;
		#region Rendezvous Cancellation
		/// <summary>
		/// Canceled is sticky and makes every later Meet throw, while CancelCurrent only ends the
		/// meeting in progress and is reset when its last member leaves.
		/// </summary>
		private enum CancelStatus
		{
			NotCanceled = 0, 
			Canceled = 1, 
			CancelCurrent = 2
		}
		private CancelStatus m_cancelStatus;
		#endregion

		/// <summary>
		/// The object on which the current <b>Rendezvous</b> synchronizes the access to its state variables.
		/// </summary>
		public object SyncRoot 
		{
			get 
			{
				// The instance itself is the lock, so outside code that locks this object contends
				// with Meet and Cancel.
				return this;
			}
		}
		#region Constructors and destructors
		/// <summary>
		/// Creates a <b>Rendezvous</b> with a given number of seats.
		/// </summary>
		/// <param name="size">The number of available seats.</param>
		public Rendezvous(int size)
		{
			Log.MethodEntry();
			// A size of zero gives no valid seat numbers, so every Meet call would throw
			// ArgumentOutOfRangeException.
			m_seats = new object[size];
			m_cancelStatus = CancelStatus.NotCanceled;
			Log.MethodExit();
		}
		/// <summary>
		/// Finalizes the <b>Rendezvous</b>.<br/>This method never fails.
		/// </summary>
		~Rendezvous()
		{
			// Cancelling here wakes any thread still blocked in Wait; after full cancellation,
			// later Meet calls throw instead of blocking.
			Cancel();
		}
		/// <summary>
		/// Frees the resources allocated by the current <b>Rendezvous</b>.
		/// </summary>
		public void Dispose()
		{
			Cancel();
			GC.SuppressFinalize(this);
		}
		#endregion
		#region Properties
		/// <summary>
		/// The number of seats available.
		/// </summary>
		public int Seats
		{
			get
			{
				return m_seats.Length;
			}
		}
		#endregion
		#region Rendezvous operations
		/// <summary>
		/// Blocks a calling thread until all other threads have been blocked on the same rendezvous object, then resumes execution.
		/// Note that the <i>length</i> of a Rendezvous object is always constant. The number of available seats is the number of the meeting partners.
		/// </summary>
		/// <param name="member">The object the thread wants to share with all other threads taking part in the Rendezvous meeting.</param>
		/// <param name="seatNo">The number of seat the thread calls to.</param>
		/// <returns>
		/// An <tt>Object[]</tt> containing all the objects the threads involved in the meeting wanted to share with all the others. The order of the returned objects is the order in which the calling threads met at the rendezvous, i.e. the first object in the <tt>Object[]</tt> passed as parameter belongs to the first arriving thread, the second passed object belongs to the second arriving thread and so forth.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <b>seatNo</b> is bigger than the number of available seats</exception>
		/// <exception cref="System.OperationCanceledException">if the rendezvous is cancelled by another running thread</exception>
		public Object[] Meet(Object member, int seatNo)
		{
			// A timeout of -1 equals Timeout.Infinite, so this overload waits without limit both
			// for the seat and for the meeting.
			return Meet(member, seatNo, false, -1, -1);
		}
		/// <summary>
		/// Blocks a calling thread until all other threads have been blocked on the same rendezvous object, then resumes execution. If the seat passed as argument is already occupied the current behavior may be changed in order to take a seat anyway by taking the place of another thread arrived previously.
		/// Note that the <i>length</i> of a Rendezvous object is always constant. The number of available seats is the number of the meeting partners.
		/// </summary>
		/// <param name="member">The object the thread wants to share with all other threads taking part in the Rendezvous meeting.</param>
		/// <param name="seatNo">The number of seat the thread calls to.</param>
		/// <param name="overrideSeat"><c>True</c> if a calling thread should override a seat occupied by another thread in case of conflict, <c>false</c> otherwise.</param>
		/// <returns>
		/// An <tt>Object[]</tt> containing all the objects the threads involved in the meeting wanted to share with all the others. The order of the returned objects is the order in which the calling threads met at the rendezvous, i.e. the first object in the <tt>Object[]</tt> passed as parameter belongs to the first arriving thread, the second passed object belongs to the second arriving thread and so forth.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <b>seatNo</b> is bigger than the number of available seats</exception>
		/// <exception cref="System.OperationCanceledException">if the rendezvous is cancelled by another running thread</exception>
		public Object[] Meet(Object member, int seatNo, bool overrideSeat)
		{
			return Meet(member, seatNo, overrideSeat, -1, -1);
		}
		/// <summary>
		///Blocks a calling thread until all other threads have been blocked on the same rendezvous object, then resumes execution.
		/// Note that the <i>length</i> of a Rendezvous object is always constant. The number of available seats is the number of the meeting partners.<br/>
		/// If a thread invokes another <b>Meet</b> method on the <b>Rendezvous</b> before all the other partners have left the meeting at the time when a thread arrives, that thread blocks waiting until everybody has left the meeting and the rendezvous is ready for a next meeting or until the <i>seatBusyTimeout</i> expires.
		/// </summary>
		/// <param name="member">he object the thread wants to share with all other threads taking part in the Rendezvous meeting.</param>
		/// <param name="seatNo">The number of seat the thread calls to.</param>
		/// <param name="seatBusyTimeout">Wait timeout in milliseconds for the selected seat to get free. The timeout is <i>not</i> in effect if an infinite timeout is given, i.e. <tt><i>seatBusyTimeout</i> == System.Timeout.Infinite</tt> is <tt>TRUE</tt>.</param>
		/// <returns>
		/// An <tt>Object[]</tt> containing all the objects the threads involved in the meeting wanted to share with all the others. The order of the returned objects is the order in which the calling threads met at the rendezvous, i.e. the first object in the <tt>Object[]</tt> passed as parameter belongs to the first arriving thread, the second passed object belongs to the second arriving thread and so forth.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <b>seatNo</b> is bigger than the number of available seats</exception>
		/// <exception cref="System.OperationCanceledException">if the rendezvous is cancelled by another running thread</exception>
		/// <exception cref="System.TimeoutException">if the time necessary for the desired seat to free or the time necessary for the others to reach the meeting point exceedes the given timeout.</exception>
		public Object[] Meet(Object member, int seatNo, int seatBusyTimeout)
		{
			return Meet(member, seatNo, false, seatBusyTimeout, -1);
		}
		/// <summary>
		/// Blocks a calling thread until all other threads have been blocked on the same rendezvous object, then resumes execution. If the seat passed as argument is already occupied the current behavior may be changed in order to take a seat anyway by taking the place of another thread arrived previously.
		/// Note that the <i>length</i> of a Rendezvous object is always constant. The number of available seats is the number of the meeting partners.
		/// </summary>
		/// <param name="member">The object the thread wants to share with all other threads taking part in the Rendezvous meeting.</param>
		/// <param name="seatNo">The number of seat the thread calls to.</param>
		/// <param name="overrideSeat"><c>True</c> if a calling thread should override a seat occupied by another thread in case of conflict, <c>false</c> otherwise.</param>
		/// <param name="waitTimeout">Wait time-out in milliseconds for a meeting. The timeout is <i>not</i> in effect if an infinite timeout is given, i.e. <tt><i>waitTimeout</i> == System.Timeout.Infinite</tt> is <tt>TRUE</tt>.</param>
		/// <returns>
		/// An <tt>Object[]</tt> containing all the objects the threads involved in the meeting wanted to share with all the others. The order of the returned objects is the order in which the calling threads met at the rendezvous, i.e. the first object in the <tt>Object[]</tt> passed as parameter belongs to the first arriving thread, the second passed object belongs to the second arriving thread and so forth.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <b>seatNo</b> is bigger than the number of available seats</exception>
		/// <exception cref="System.OperationCanceledException">if the rendezvous is cancelled by another running thread</exception>
		/// <exception cref="System.TimeoutException">if the time necessary for the desired seat to free or the time necessary for the others to reach the meeting point exceedes the given timeout.</exception>
		public Object[] Meet(Object member, int seatNo, bool overrideSeat, int waitTimeout)
		{
			// Only the meeting wait is bounded here; waiting for a busy seat stays infinite.
			return Meet(member, seatNo, overrideSeat, -1, waitTimeout);
		}
		/// <summary>
		/// Blocks a calling thread until all other threads have been blocked on the same rendezvous object, then resumes execution
		/// Note that the <i>length</i> of a Rendezvous object is always constant. The number of available seats is the number of the meeting partners.<br/>
		/// If a thread invokes another <b>Meet</b> method on the <b>Rendezvous</b> before all the other partners have left the meeting at the time when a thread arrives, that thread blocks waiting until everybody has left the meeting and the rendezvous is ready for a next meeting or until the <i>seatBusyTimeout</i> expires if this is less than infinitely long.
		/// </summary>
		/// <param name="member">The object the thread wants to share with all other threads taking part in the Rendezvous meeting.</param>
		/// <param name="seatNo">The number of seat the thread calls to.</param>
		/// <param name="seatBusyTimeout">Timeout in milliseconds for the selected seat to get free. The timeout is <i>not</i> in effect if an infinite timeout is given, i.e. <tt><i>seatBusyTimeout</i> == System.Timeout.Infinite</tt> is <tt>TRUE</tt>.</param>
		/// <param name="waitTimeout">Timeout in milliseconds for a meeting. The timeout is <i>not</i> in effect if an infinite timeout is given, i.e. <tt><i>waitTimeout</i> == System.Timeout.Infinite</tt> is <tt>TRUE</tt>.</param>
		/// <returns>
		/// An <tt>Object[]</tt> containing all the objects the threads involved in the meeting wanted to share with all the others. The order of the returned objects is the order in which the calling threads met at the rendezvous, i.e. the first object in the <tt>Object[]</tt> passed as parameter belongs to the first arriving thread, the second passed object belongs to the second arriving thread and so forth.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if <b>seatNo</b> is bigger than the number of available seats</exception>
		/// <exception cref="System.OperationCanceledException">if the rendezvous is cancelled by another running thread</exception>
		/// <exception cref="System.TimeoutException">if the time necessary for the desired seat to free or the time necessary for the others to reach the meeting point exceedes the given timeout.</exception>
		public Object[] Meet(Object member, int seatNo, int seatBusyTimeout, int waitTimeout)
		{
			return Meet(member, seatNo, false, seatBusyTimeout, waitTimeout);
		}
		/// <summary>
		/// Cancels a Rendezvous deleting all allocated and occupied seats. Any thread/process waiting in the meeting point is woken up and attempts to leave the meeting throw an exception.
		/// Note that if the current <b>Rendezvous</b> has been disposed no exceptions will be thrown by this method.
		/// </summary>
		public void Cancel()
		{
			Monitor.Enter(SyncRoot);
			try
			{
				// Seats are emptied before the status changes, so a woken waiter finds free seats
				// and the Canceled state together.
				FreeAllSeats();
				m_leavingCount = 0;
				m_members = null;
				// This state is never cleared by the shown code, so after Cancel or Dispose every
				// Meet throws OperationCanceledException.
				m_cancelStatus = CancelStatus.Canceled;
				Monitor.PulseAll(SyncRoot);
			}
			finally
			{ 
				Monitor.Exit(SyncRoot);
			}
		}
		/// <summary>
		/// Cancels the current meeting throwing an exception in all the threads waiting in the meeting point. If any thread tries to wait on the <b>Rendezvous</b> but arrives too late for the current meeting, (s)he is not affected by the erroneous situation and the <b>Rendezvous</b> is ready for a new meeting at the end of the concurrent one.
		/// Note that if the current <b>Rendezvous</b> has been disposed no exceptions will be thrown by this method.
		/// </summary>
		public void CancelCurrent()
		{
			Monitor.Enter(SyncRoot);
			try
			{
				m_cancelStatus = CancelStatus.CancelCurrent;
				Monitor.PulseAll(SyncRoot);
			}
			finally
			{ 
				Monitor.Exit(SyncRoot);
			}
		}
		/// <summary>
		/// Cancels the current meeting throwing an exception in all the threads waiting in the meeting point only if the current thread (i.e. the one from which this method has been called) is waiting on the given seat.
		/// In more details cancels the current meeting <i>only</i> if the current thread has taken the given seat.
		/// </summary>
		/// <param name="seatNo">The seat that the current thread has to be waiting on in order to cancel the meeting.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">if <b>seatNo</b> is bigger than the number of available seats</exception>
		public void CancelCurrent(int seatNo)
		{
			int size = m_seats.Length;
			if (seatNo < 0 || seatNo >= size)
			{
				throw new ArgumentOutOfRangeException("seatNo", seatNo, "seatNo bigger than number of seats");
			}
			Monitor.Enter(SyncRoot);
			try
			{
				// The meeting is cancelled only if the seat is occupied by anyone; the check does
				// not test whether the occupant is the calling thread.
				if (m_seats[seatNo] != null)
				{
					m_cancelStatus = CancelStatus.CancelCurrent;
					Monitor.PulseAll(SyncRoot);
				}
			}
			finally
			{ 
				Monitor.Exit(SyncRoot);
			}
		}
		private bool Canceled
		{
			get
			{
				// A full cancel throws here, CancelCurrent reports true so waiters stop waiting,
				// and an unknown value also counts as cancelled.
				switch (m_cancelStatus)
				{
					case CancelStatus.NotCanceled:
						return false;
					case CancelStatus.CancelCurrent:
						return true;
					case CancelStatus.Canceled:
                        throw new OperationCanceledException();
				}
				return true;
			}
		}
		private object[] Meet(Object member, int seatNo, bool overrideSeat, int seatBusyTimeout, int waitTimeout)
		{
			int size = m_seats.Length;
			if (seatNo < 0 || seatNo >= size)
			{
				throw new ArgumentOutOfRangeException("seatNo", seatNo, "seatNo bigger than number of seats");
			}
			object[] others;
			Monitor.Enter(SyncRoot);
			try
			{
				Log.MethodEntry(member, seatNo);
				// With overrideSeat set, the caller waits only while a meeting is being left, then
				// replaces whoever holds the seat; TakeASeat keeps the present count unchanged in
				// that case.
				WaitForSeatFree(seatNo, overrideSeat, seatBusyTimeout);
				TakeASeat(seatNo, member);
				// After CancelCurrent the caller still goes through Leave, so the meeting is torn
				// down, and then throws.
				WaitForEverybody(seatNo, member, waitTimeout);
				bool canceledCurrent = m_cancelStatus == CancelStatus.CancelCurrent;
				others = Leave();
				if (canceledCurrent)
					throw new OperationCanceledException();
			}
			finally
			{ 
				Monitor.Exit(SyncRoot);
			}
			return others;
		}
		private void WaitForSeatFree(int seatNo, bool overrideSeat, int busyTimeout)
		{
			Log.MethodEntry(seatNo);
			ThrowIfCanceled();
			while (m_seats[seatNo] != null && (!overrideSeat || m_leavingCount > 0))
			{
				// Each pulse wakes all waiters, so the timeout starts again after every wake-up;
				// the total wait can exceed busyTimeout.
				if (!Monitor.Wait(SyncRoot, busyTimeout))
					throw new TimeoutException();
				ThrowIfCanceled();
			}
			Log.MethodExitId(seatNo);
		}
		private void TakeASeat(int seatNo, Object member)
		{
			Log.MethodEntry(seatNo);
			// When an occupied seat is overwritten, the count is first decremented so it still
			// equals the number of non-null seats; the displaced thread is counted apart.
			if (m_seats[seatNo] != null)
			{
				m_presentCount--;
				m_displacedCount++;
			}
			m_seats[seatNo] = member;
			m_presentCount++;
			// Wakes the threads waiting for everybody, so the one that completes the meeting
			// releases the rest.
			Monitor.PulseAll(SyncRoot);
		}
		private bool WaitForEverybody(int seatNo, Object member, int waitTimeout)
		{
			Log.MethodEntry();
			int size = m_seats.Length;
			while (m_presentCount < size)
			{
				// As in WaitForSeatFree, the timeout applies to each wait separately rather than
				// to the whole meeting.
				if (!Monitor.Wait(SyncRoot, waitTimeout) && m_presentCount < size)
				{
					// The caller gives up the meeting: it frees its seat, or, when another thread
					// took the seat over, it is no longer counted as displaced.
					if (m_seats[seatNo] == member)
					{
						m_seats[seatNo] = null;
						m_presentCount--;
						Monitor.PulseAll(SyncRoot);
					}
					else
						m_displacedCount--;
					throw new TimeoutException();
				}
				if (Canceled)
				{
					Log.MethodExit(false);
					return false;
				}
			}
			Log.MethodExit(true);
			return true;
		}

		private Object[] Leave()
		{
			Log.MethodEntry();
			if (Canceled)
			{
				// The first thread to leave fixes how many threads are still to leave; for
				// example, with 3 present (displaced ones included) the counter is set to 3 and
				// the third leaver brings it to 0.
				if (m_leavingCount == 0)
				{
					m_leavingCount = m_presentCount + m_displacedCount;
				}
				if (--m_leavingCount == 0)
				{
					// The last leaver of a cancelled meeting frees the seats and re-arms the
					// rendezvous for the next meeting; its members array is not cleared here.
					FreeAllSeats();
					m_cancelStatus = CancelStatus.NotCanceled;
				}
			}
			else
			{
				if (m_leavingCount == 0)
				{
					m_leavingCount = m_presentCount + m_displacedCount;
					// The snapshot is taken before the seats are freed, so the members stay
					// readable after the seats are released for the next meeting.
					m_members = m_seats.Clone() as object[];
				}
				if (--m_leavingCount == 0)
				{
					FreeAllSeats();
					// The last leaver returns the snapshot and detaches it, so the next meeting
					// builds a fresh array instead of reusing this one.
					return DetachMembers();
				}
			}
			Log.MethodExit(m_members);
			return m_members;
		}

		private void FreeAllSeats()
		{
			Log.MethodEntry();
			// With no occupant there is nothing to clear and no waiter to wake.
			if (m_presentCount == 0)
				return;
			m_presentCount = 0;
			m_displacedCount = 0;
			for (int i = 0; i < m_seats.Length; ++i)
				m_seats[i] = null;
			// Threads blocked on a busy seat are woken now that every seat is free.
			Monitor.PulseAll(SyncRoot);
			Log.MethodExit();
		}

		private object[] DetachMembers()
		{
			Log.MethodEntry();
			Object [] tmp = m_members;
			m_members = null;
			Log.MethodExit (tmp);
			return tmp;
		}

		private void ThrowIfCanceled()
		{
			if (m_cancelStatus == CancelStatus.Canceled)
			{
                throw new OperationCanceledException();
            }
		}
		#endregion
	}
	#endregion
}
