namespace Calbelia.Pen.Organizer
{
	using Calbelia.Pen.Ink.HandwrittenData;
	using Calbelia.Pen.Ink.Download;

	/// <summary>
	/// Receives the progress of a pen download so the organizer can refresh its lists.
	/// </summary>
	public interface IDownload
	{
		/// <summary>
		/// Reports the outcome of the previous download, with the same three lists as
		/// DownloadFinished.
		/// </summary>
		void LastDownload( string[] newDocumentPaths, string[] updatedDocumentPaths, string[] failedDocumentPaths );

		void DownloadStarted( string[] newDocumentPaths, string[] updatedDocumentPaths );
		/// <summary>
		/// Called once per document as it ends, with its own result.
		/// </summary>
		void DownloadCompleted( string documentPath, bool success );
		void DownloadFinished( string[] newDocumentPaths, string[] updatedDocumentPaths, string[] failedDocumentPaths );

		/// <summary>
		/// Provides download component with UI so that it can let User know about disk quota issues
		/// </summary>
		IOrganizerView View
		{
			get;
		}
	}
}
