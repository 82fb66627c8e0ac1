namespace Calbelia.Pen.Device.Download
{
	/// <summary>
	/// Possible warnings while downloading
	/// </summary>
	public enum WarningType
	{
		/// <summary>
		/// There will be possibly limited features, edge issues, etc.
		/// </summary>
		LimitedFeatures,
		/// <summary>
		/// We don't know anything about the paper -- user will have to assign an application to this paper.
		/// </summary>
		UnknownPaper,
		/// <summary>
		/// There is no application to handle this paper. Pen may be unusable on this paper.
		/// </summary>
		NoApplication,
	}

	/// <summary>
	/// Possible Error types while downloading
	/// </summary>
	public enum LplsErrorType
	{
		/// <summary>
		/// Pad failed to download frim remote location
		/// </summary>
		PadDownloadFailed,
		/// <summary>
		/// Pen failed to download from local/remote location
		/// </summary>
		PenDownloadFailed,
		/// <summary>
		/// We could not create a copy of a temporary archive into application permanent location
		/// </summary>
		LocalCopyError,
		/// <summary>
		/// Developer address was for an invalid URL form
		/// </summary>
		NotificationError,
	}

}
