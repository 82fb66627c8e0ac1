namespace Calbelia.Pen
{
	/// <summary>
	///  Ecplicitly controls the paper lookup service to  use.
	/// </summary>
	public enum PaperLookupServiceProfile
	{
		/// <summary>
		///  The local copy of the Paper lookup service will be selected.
		/// </summary>
		LocalService = 0,

		/// <summary>
		///  The hosted version of the Paper lookup service will be selected
		/// </summary>
		NetworkService = 1,
		
		/// <summary>
		/// Will automatically fall back to local service in case of failure.
		/// </summary>
		Both = 2,
	}
}
