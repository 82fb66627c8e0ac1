/*
 * Holds USB vendor and product ID constants, with product IDs in nested classes.
 */
namespace Calbelia.IO.Usb
{
	public class VendorId
	{
		public const int Calbelia = 0x046D;
	}

	public class ProductId
	{
		public class Calbelia
		{
            public const int ZootBulge = 0xC711;
            public const int ZootBox = 0x0A08;
            public const int AtlantaMediaRemote = 0xB401;
		}
	}
}
