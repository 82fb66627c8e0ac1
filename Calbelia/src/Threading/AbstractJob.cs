/*
 * Base class for a job whose lifecycle callers drive from outside. Add clears the cancel request
 * and raises Added, and Start marks the job running and raises Started. UserCancel, ErrorCancel or
 * Finish clear the running flag and raise Canceled or Finished. Subclasses supply Run and the
 * CancelRequested setter. Equality and hashing depend on Id alone.
 */
using System;
using System.Runtime.CompilerServices;

using Calbelia.Diagnostics.Extensions;

namespace Calbelia.Threading
{
	public abstract class AbstractJob
	{
		[NonSerialized]
		protected static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		private string m_id;
		/// <summary>
		/// Set true by Start and false by UserCancel, ErrorCancel and Finish, each write taken
		/// under the instance lock.
		/// </summary>
		private bool m_running;

		public abstract void Run();
		public abstract bool CancelRequested { set; }

		#region EventHandler framework

		private EventHandler m_added;
		private EventHandler m_started;
		private EventHandler m_finished;
		private OperationCanceledEventHandler m_canceled;

		public event EventHandler Added
		{
			// Synchronized on an instance accessor locks on this, the same monitor the status
			// methods take with lock(this).
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_added += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove  { m_added -= value; }
		}
		public event EventHandler Started
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_started += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove  { m_started -= value; }
		}
		public event EventHandler Finished
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
				  add { m_finished += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
				  remove  { m_finished -= value; }
		}
		public event OperationCanceledEventHandler Canceled
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
				  add { m_canceled += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
				  remove  { m_canceled -= value; }
		}

		private void RaiseAdded()
		{
            Log.MethodEntryId(Id, "Added{0}null".FormatI(m_added == null ? "==" : "!="));
			// With no subscribers the method returns before the exit log, so only the entry line
			// is written.
			if (m_added == null) { return; }
            m_added(this, EventArgs.Empty);
            Log.MethodExitId(Id, "Added{0}null".FormatI(m_added == null ? "==" : "!="));
		}
		private void RaiseStarted()
		{
            Log.MethodEntryId(Id, "Started{0}null".FormatI(m_started == null ? "==" : "!="));
			if (m_started == null) { return; }
			m_started(this, EventArgs.Empty);
            Log.MethodExitId(Id, "Started{0}null".FormatI(m_started == null ? "==" : "!="));
		}
		private void RaiseFinished()
		{
            Log.MethodEntryId(Id, "Finished{0}null".FormatI(m_finished == null ? "==" : "!="));
			if (m_finished == null) { return; }
			m_finished(this, EventArgs.Empty);
            Log.MethodExitId(Id, "Finished{0}null".FormatI(m_finished == null ? "==" : "!="));
		}
		private void RaiseCanceled(OperationCanceledEventArgs e)
		{
            Log.MethodEntryId(Id, "Canceled{0}null".FormatI(m_canceled == null ? "==" : "!="));
			if (m_canceled == null) { return; }
			m_canceled(this, e);
            Log.MethodExitId(Id, "Canceled{0}null".FormatI(m_canceled == null ? "==" : "!="));
		}

		#endregion EventHandler framework

		#region Constructors

		/// <summary>
		/// Private, so it runs only through the public constructor and every job is built with an
		/// id.
		/// </summary>
		private AbstractJob()
		{
			m_running = false;
		}

		public AbstractJob(string id) : this()
		{
			this.m_id = id;
		}

		#endregion Constructors

		#region Identity and Equality

		public override string ToString()
		{
			return "[{0}: Id={1}]".FormatI(GetType().Name, Id);
		}

		public override bool Equals(object obj)
		{
			// Any object that is not an IJob becomes null here and compares unequal.
			return this.Equals(obj as IJob);
		}

		public bool Equals(IJob job)
		{
			if (ReferenceEquals(job, null)) { return false; }

			// Equality is an ordinal comparison of Id strings, ignoring type and running state.
			return Id.Equals(job.Id);
		}

		public override int GetHashCode()
		{
			// A null Id hashes to 0, keeping the hash tied to the same Id that Equals compares.
			return Id == null ? 0 : Id.GetHashCode();
		}

		public string Id
		{
			get { return m_id; }
		}

		#endregion Identity and Equality

		#region Thread safe simple status management

		public void Add()
		{
            Log.MethodEntryId(Id, m_running);
			// Resets any earlier cancel request before the Added handlers run, so a job added
			// again does not carry the old request.
			CancelRequested = false;
			RaiseAdded();
            Log.MethodExitId(Id, m_running);
		}
		public void Start()
		{
            Log.MethodEntryId(Id, m_running);
			lock (this) {
				m_running = true;
			}
			// Raised after the lock is released, so handlers run without holding the instance
			// monitor.
			RaiseStarted();
            Log.MethodExitId(Id, m_running);
		}
		/// <summary>
		/// Defaults to true; subclasses may override it.
		/// </summary>
		public virtual bool Enabled { get { return true; } }
		public bool Running { get { return m_running; } }

		public void UserCancel()
		{
            Log.MethodEntryId(Id, m_running);
			lock (this)
			{
				m_running = false;
			}
            // Empty args mark a user cancel; ErrorCancel passes the exception instead so handlers
            // can tell the two apart.
            RaiseCanceled(new OperationCanceledEventArgs());
            Log.MethodExitId(Id, m_running);
		}

		public void ErrorCancel(Exception e)
		{
            Log.MethodEntryId(Id, m_running, e.GetType().Name, e.Message);
			lock (this)
			{
				m_running = false;
			}
            RaiseCanceled(new OperationCanceledEventArgs(e));
            Log.MethodExitId(Id, m_running);
		}
		public void Finish()
		{
            Log.MethodEntryId(Id, m_running);
			lock (this)
			{
				m_running = false;
			}
            RaiseFinished();
            Log.MethodExitId(Id, m_running);
		}

		#endregion Thread safe simple status management
	}
}
