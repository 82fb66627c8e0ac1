namespace Calbelia.UI
{
	/// <summary>
	/// Icon shown in a <see cref="NotifyIcon"/> balloon.
	/// </summary>
	public enum NotifyIconInfoTip
	{
		None,
		Info,
		Warning,
		Error
	}
}
