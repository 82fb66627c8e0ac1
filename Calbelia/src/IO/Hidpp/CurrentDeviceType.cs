/*
 * Device kinds as ints; Unknown is 0, so an unset value reads as Unknown.
 */
namespace Calbelia.IO.Hidpp
{
	public enum CurrentDeviceType : int
	{
		Unknown   = 0,
		Keyboard  = 1,
		Mouse     = 2,
		Numpad    = 3
	}
}
