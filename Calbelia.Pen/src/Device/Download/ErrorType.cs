namespace Calbelia.Pen.Device.Download
{
	/// <summary>
	/// ErrorType represents distinct error types.
	/// </summary>
	public enum ErrorType
	{
		/// <summary>
		/// The Pad did not download correctly.
		/// </summary>
		PadDownloadFailed, 

		/// <summary>
		/// The Pen did not download correctly.
		/// </summary>
		PenDownloadFailed,

		/// <summary>
		/// An error occurred when saving pages to the local DB.
		/// </summary>
		LocalCopyError,

		/// <summary>
		/// An error occurred when speaking to the notification service.
		/// </summary>
		NotificationError
	}
}
