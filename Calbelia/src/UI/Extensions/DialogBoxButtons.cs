namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Chooses the buttons a <see cref="DialogBox"/> shows, from left to right.
	/// </summary>
	public enum DialogBoxButtons
	{
		Ok,
		OkCancel,
		YesNo,
		YesNoCancel,
		/// <summary>
		/// For questions asked once per item: Yes to all answers the remaining items too.
		/// </summary>
		YesYesToAllNoCancel
	}
}
