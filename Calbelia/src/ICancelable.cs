namespace Calbelia
{
	/// <summary>
	/// Identifies an operation that can be cancelled.
	/// </summary>
	public interface ICancelable
	{
		/// <summary>
		/// Signals the operation that it must be cancelled.
		/// </summary>
		/// <remarks>
		/// You cannot reset this flag. Dispose the operation to clear it.
		/// </remarks>
		bool CancelRequested { set; }
	}
}
