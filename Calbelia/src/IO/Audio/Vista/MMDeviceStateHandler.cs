/*
 * Delegate signature that pairs an MMDevice with a DeviceState value.
 */
namespace Calbelia.IO.Audio.Vista
{
	public delegate void MMDeviceStateHandler(MMDevice device, DeviceState state);
}
