/*
 * Int enums for connect actions and security; ConnectDeviceAction repeats HidppQuad's Disconnect
 * (0x03) and DisconnectLink (0x05) values.
 */
namespace Calbelia.IO.Hidpp
{
	public enum HidppQuad : int
	{
		OpenLock         = 0x01,
		CloseLock        = 0x02,
		Disconnect       = 0x03,
		DisconnectLink   = 0x05
	}

	public enum ConnectDeviceAction : int
	{
		Connect		     = 0x01,
		CancelConnect    = 0x02,
		Disconnect       = 0x03,
		Pagescan         = 0x04,
		DisconnectLink   = 0x05
	}

	public enum ConnectDeviceSecurity : int
	{
		/// <summary>
		/// Single-bit values that can be OR-ed together; None is 0.
		/// </summary>
		None              = 0x00,
		Pairing           = 0x01,
		Authentification  = 0x02,
		Encryption        = 0x04
	}
}
