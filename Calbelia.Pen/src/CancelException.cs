namespace Calbelia.Pen
{
	using System;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

	/// <summary>
	/// Thrown when a canceled operation is checked for cancellation.
	/// </summary>
	[Serializable()]
	public class CancelException:System.ApplicationException
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CancelException()
			:base()
		{
		}

		/// <summary>
		/// Construct passing a message.
		/// </summary>
		public CancelException(string message)
			:base(message)
		{
		}

		/// <summary>
		/// Construct passing message and inner exception.
		/// </summary>
		public CancelException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Deserialisation constructor.
		/// </summary>
		public CancelException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
