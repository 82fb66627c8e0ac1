#region Imports

using System;
using System.Threading;

#endregion // Imports

namespace Calbelia.Threading
{
	/// <summary>
	/// This is the base for queued work. Run completes the item at once by calling
	/// queue.StartNext(this); derived Run methods do their work first, then call base.Run or
	/// StartNext themselves, so the queue keeps moving.
	/// </summary>
	[Serializable]
	public class ActivationItem : Threading.IActivationItem
	{
		#region Public Methods

		public virtual void Run(ActivationQueue queue)
		{
			queue.StartNext(this);
		}

		public virtual void Completed(object context)
		{
		}

		public virtual void Canceled(object context, bool isCurrent)
		{
		}

		public virtual void Removed(ActivationQueue queue)
		{
		}

		/// <summary>
		/// Called by queue.Start after queuing the item. The base returns at once; a synchronous
		/// item blocks here until Signal. Returns whether the item has completed.
		/// </summary>
		public virtual bool Wait(ActivationQueue queue)
		{
			return ((IActivationItem)this).Status == ActivationItemStatus.Completed;
		}

		/// <summary>
		/// Called by the queue once the item has completed or been canceled.
		/// </summary>
		public virtual void Signal(ActivationQueue queue)
		{
		}

		#endregion // Public Methods

		#region Public Properties

		/// <summary>
		/// By default each item is its own key. Override this to make separate items share one key.
		/// </summary>
		public virtual object Key
		{
			get
			{
				return this;
			}
		}

		#endregion // Public Properties

		#region Private Methods

		ActivationItemStatus IActivationItem.Status
		{
			get
			{
				return (ActivationItemStatus)m_activationStatus;
			}
			set
			{
				// The status is written with Interlocked.Exchange because the queue may update it
				// from a different thread than the one reading it.
				Interlocked.Exchange(ref m_activationStatus, (int)value);
			}
		}

		#endregion // Private Methods

		#region Private Members

		private int m_activationStatus = 0;

		#endregion // Private Members
	}
}
