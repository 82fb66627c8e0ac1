using System;
using System.Runtime.Serialization;

namespace Calbelia.ExtensionInterface
{
	/// <summary>
	/// This exception is launch when the AdapterManager cannot find the requested
	/// interface of the following type. This is the opposite of the NotImplementedException,
	/// which is launch when a method is not implemented.
	/// </summary>
	public class NotImplementedInterfaceException : ApplicationException
	{
		/// <summary>
		/// Thrown when a registered type has no adapter for the requested interface type.
		/// </summary>
		public NotImplementedInterfaceException() : base() {}
		public NotImplementedInterfaceException(string message) : base(message) {}
		public NotImplementedInterfaceException(string message, Exception innerException) : base(message, innerException) {}
		public NotImplementedInterfaceException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
