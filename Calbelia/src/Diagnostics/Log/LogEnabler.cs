namespace Calbelia.Diagnostics.Log
{
	/// <summary>
	/// Master Log Enabler
	/// </summary>
	public class LogEnabler
	{
		///<summary>
		/// enable logging
		///</summary>
		public static bool Enabled = true;
	}
}
