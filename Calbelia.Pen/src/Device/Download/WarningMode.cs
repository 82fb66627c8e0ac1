namespace Calbelia.Pen.Device.Download
{
	/// <summary>
	/// Warning mode used during the download process
	/// </summary>
	public enum WarningMode
	{
		/// <summary>
		/// This mode will omit all warnings.
		/// </summary>
		NoWarnings = 2, 

		/// <summary>
		/// Only warnings that are represented by the boolean passed to the constructor 
		/// as showWarnings
		/// </summary>
		SomeWarnings = 1, 

		/// <summary>
		/// All the warnings in the WarningType enumeration will be shown.
		/// </summary>
		AllWarnings = 0
	}
}
