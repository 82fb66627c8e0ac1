using System;
using System.IO;
using System.Runtime.Serialization;

namespace Calbelia.IO
{
	/// <summary>
	/// The device (or the other end of a stream) is closed or does not answer.
	/// </summary>
	[Serializable]
	public class DeviceNotAvailableException : IOException
	{
		public DeviceNotAvailableException() : base("The device is not available.")
		{
		}

		public DeviceNotAvailableException(string message) : base(message)
		{
		}

		public DeviceNotAvailableException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected DeviceNotAvailableException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
