using System;
using System.Runtime.Serialization;

namespace Calbelia.ExtensionInterface
{
	/// <summary>
	/// This exception is launch when the AdapterManager cannot find the factory
	/// for the requested type. To solve this exception, you have to register
	/// an IAdapterFactory for a specific type.
	/// </summary>
	public class UnregistredTypeException : ApplicationException
	{
		/// <summary>
		/// Thrown when the runtime type has neither a factory nor a simple adapter and does not
		/// implement the requested interface.
		/// </summary>
		public UnregistredTypeException() : base() {}
		public UnregistredTypeException(string message) : base(message) {}
		public UnregistredTypeException(string message, Exception innerException) : base(message, innerException) {}
		public UnregistredTypeException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
