/*
 * Two size tables in which each Notification value exceeds the matching Register value by one.
 */
namespace Calbelia.IO.Hidpp
{
	public class DataPayload
	{
		public enum Notification
		{
			Short = 4,
			Long = 17,
			VeryLong = 43,
			ExtraLong = 108
		}

		public enum Register
		{
			Short = 3,
			Long = 16,
			VeryLong = 42,
			ExtraLong = 107
		}
	}
}
