/*
 * Two address byte orders; BigEndian is 0 and so the default.
 */
namespace Calbelia.IO.Bluetooth
{
	public enum AddressFormat
	{
		BigEndian       = 0,
		LittleEndian16  = 1
	}
}
