namespace Calbelia.Pen
{
	public class CancelableObject:ICancelable
	{
		/// <summary>
		/// Allow an operation to be cancelled; later calls to CheckCancel will throw.
		/// </summary>
		public virtual void Cancel()
		{
			// The flag is never cleared, so every later CheckCancel on this object throws.
			m_canceled = true;
		}

		/// <summary>
		/// Check for cancellation, throwing CancelException when the operation has been canceled.
		/// </summary>
		public void CheckCancel()
		{
			if (m_canceled == true) throw new CancelException();
		}

		/// <summary>
		/// Indicates whether an operation has been canceled.
		/// </summary>
		bool m_canceled = false;


	}
}
