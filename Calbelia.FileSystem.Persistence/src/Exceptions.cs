using System;
using System.Runtime.Serialization;

namespace Calbelia.FileSystem.Persistence
{
	/// <summary>
	/// The drive of the path is not present.
	/// </summary>
	[Serializable]
	public class InexistentDriveException : ApplicationException
	{
		public InexistentDriveException(string path) : base(string.Format("Drive of {0} does not exist", path))
		{
		}

		protected InexistentDriveException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// The path lies on a medium that cannot be written.
	/// </summary>
	[Serializable]
	public class NonWritableMediumException : ApplicationException
	{
		public NonWritableMediumException(string path) : base(string.Format("{0} is not writable", path))
		{
		}

		protected NonWritableMediumException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
