using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.TrayIcon
{
	/// <summary>
	/// The pen events the tray subscribes to, under the names its windows use.
	/// </summary>
	public enum PenEventId
	{
		PenDockChanged = (int)PenEvent.Docked,
		PenUnlockChanged = (int)PenEvent.Unlocked,
		PenUndocked = (int)PenEvent.Undocked,
		FriendlyNameChanged = (int)PenEvent.FriendlyNameChange,
		BatteryLevelChanged = (int)PenEvent.BatteryChange,
		PenDataReady = (int)PenEvent.DataReady,
		AuthenticationDone = (int)PenEvent.AuthenticationDone,
	}

	/// <summary>
	/// The events every remote model object (event sender) raises.
	/// </summary>
	public enum ModelEventId
	{
		Disposed = (int)EventSenderEvent.Disposed,
		Disposing = (int)EventSenderEvent.Disposing,
	}
}
