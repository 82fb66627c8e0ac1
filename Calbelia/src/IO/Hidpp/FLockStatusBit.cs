/*
 * The only member, FLockOn, is 0 and so also the default.
 */
namespace Calbelia.IO.Hidpp
{
	public enum FLockStatusBit : int
	{
		FLockOn 	= 0x00
	}
}
