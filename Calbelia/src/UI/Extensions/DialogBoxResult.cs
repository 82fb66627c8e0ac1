namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Names the button a <see cref="DialogBox"/> was closed with. None means no answer yet.
	/// </summary>
	public enum DialogBoxResult
	{
		None,
		Ok,
		Cancel,
		Yes,
		No,
		YesToAll
	}
}
