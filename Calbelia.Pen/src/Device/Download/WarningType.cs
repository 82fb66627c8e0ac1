namespace Calbelia.Pen.Device.Download
{
	/// <summary>
	/// WarningType represents distinct warning types.
	/// </summary>
	/// <remarks>
	/// A warning does not interrupt the download process.
	/// </remarks>
	public enum WarningType
	{
		/// <summary>
		/// Indicates that some features are lost or limited because of missing information in the application index for some paper type.
		/// </summary>
		LimitedFeatures, 

		/// <summary>
		/// Indicates that the paper type could not be identified for some paper pages.
		/// </summary>
		UnknownPaper, 

		/// <summary>
		/// Some of the pages was marked as failed in the pad.
		/// </summary>
		DisabledPages, 

		/// <summary>
		/// Pages that has been downloaded from the pen are missing in the pad.
		/// </summary>
		PadMissing
	}
}
