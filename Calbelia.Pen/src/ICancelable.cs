namespace Calbelia.Pen
{
	/// <summary>
	/// Implementations of this interface will be cancelable.
	/// </summary>
	/// <remarks>
	/// Implement this interface to give implementations a well defined
	/// cancel method that must be called from a seperate thread. This
	/// thread must then tell the implementation (with CheckCancel) when it
	/// should check for cancellation.
	/// </remarks>
	public interface ICancelable
	{
		/// <summary>
		/// Cancels the ongoing action, must be called from a seperate thread.
		/// </summary>
		/// <returns>void</returns>
		void Cancel();

		/// <summary>
		/// Forces the implementation to check for cancellation.
		/// </summary>
		/// <returns>void</returns>
		void CheckCancel();
	}
}
