using Calbelia.Configuration.ApplicationSettings;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Event ids of the framework's own services, by service.
	/// </summary>
	public enum Event
	{
		Settings = (int)SettingsEngineEvent.SettingChanged,
	}

	/// <summary>
	/// The disposed event of the framework's own services, by service.
	/// </summary>
	public enum EventDisposed
	{
		Settings = (int)EventSenderEvent.Disposed,
	}
}
