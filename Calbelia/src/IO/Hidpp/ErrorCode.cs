/*
 * Int error codes numbered consecutively from Success (0x00) to WrongPinCode (0x0c); Success is
 * also the default value, so an unset ErrorCode reads as success.
 */
namespace Calbelia.IO.Hidpp
{
	public enum ErrorCode : int
	{
		Success               = 0x00,
		InvalidSubid          = 0x01,
		InvalidAddress        = 0x02,
		InvalidValue          = 0x03,
		ConnectFail           = 0x04,
		TooManyDevices        = 0x05,
		AlreadyExists         = 0x06,
		Busy                  = 0x07,
		UnknownDevice         = 0x08,
		ResourceError         = 0x09,
		InvalidState          = 0x0a,
		InvalidParam          = 0x0b,
		WrongPinCode          = 0x0c
	}
}
