namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// AutoPowerOff represents the types of autopoweroff intervals.
	/// </summary>
	public enum AutoPowerOffEnum
	{
		/// <summary>AutoPowerOff turned off</summary>
		Disabled = 0,
		/// <summary>AutoPowerOff after thirty minutes (in seconds)</summary>
		Thirty = 30*60,
        /// <summary>AutoPowerOff after sixty minutes (in seconds)</summary>
        Sixty = 60*60
	}
}
