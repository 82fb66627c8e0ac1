/*
 * Int enums for virtual cable plug state, protocol, security and source.
 */
namespace Calbelia.IO.Hidpp
{
	public enum VirtualCablePlugState : int
	{
		Unplug                = 0,
		Plug                  = 1,
		PlugAndUpdateBc2      = 3		
	}

	public enum VirtualCableProtocol : int
	{
		Report                = 0,
		Boot                  = 1		
	}

	public enum VirtualCableSecurity : int
	{
		/// <summary>
		/// These bits match ConnectDeviceSecurity, with NewLink added at 0x08; they can be OR-ed
		/// together.
		/// </summary>
		None                  = 0x00,
		Pairing               = 0x01,
		Authentification      = 0x02,
		Encryption            = 0x04,
		NewLink               = 0x08
	}

		public enum VirtualCableSource : int
	{
		Current           = 0,
		Rfid              = 2		
	}
}
