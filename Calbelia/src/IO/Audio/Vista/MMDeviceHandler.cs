/*
 * Delegate signature for callbacks that take a single MMDevice argument.
 */
namespace Calbelia.IO.Audio.Vista
{
	public delegate void MMDeviceHandler(MMDevice device);
}
