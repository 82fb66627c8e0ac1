/*
 * Device kinds with fixed int codes; None (0) is the default.
 */
namespace Calbelia.IO.Bluetooth
{
	public enum DeviceClass : int
	{
		None     = 0x0000,
		Remote   = 0x250C,
		Keyboard = 0x2540,
		Mouse    = 0x2580
	}
}
