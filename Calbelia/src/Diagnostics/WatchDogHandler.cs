namespace Calbelia.Diagnostics
{
	/// <summary>
	/// Handles an expired  <see cref="WatchDog"/> timer.
	/// </summary>
	public delegate void WatchDogHandler(WatchDog watchDog);
}
