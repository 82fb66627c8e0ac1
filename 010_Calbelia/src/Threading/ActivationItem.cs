#region Imports

using System;
using System.Threading;

#endregion // Imports

namespace Calbelia.Threading
{
	/// <summary>
	/// This is the base for queued work. Run does nothing by default. Derived Run methods call
	/// queue.StartNext(this) so the queue keeps moving.
	/// </summary>
	[Serializable]
	public class ActivationItem : Threading.IActivationItem
	{
		#region Public Methods

		public virtual void Run(ActivationQueue queue)
		{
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
