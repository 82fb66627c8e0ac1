/*
 * Two connection-state entries, identified by the int values 0 and 1.
 */
namespace Calbelia.IO.Hidpp
{
	public enum ConnectionStateBit : int
	{
		FakeConnectButton = 0x00,
		FakeDeviceArrival = 0x01
	}
}
