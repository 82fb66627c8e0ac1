using System;
using System.Runtime.Serialization;

namespace Calbelia.ExtensionInterface
{
	/// <summary>
	/// <para>This exception is launch when the AdapterManager found the requested
	/// interface of the following type, but this interface is marked obsolete. 
	/// </para>
	/// <para>Obsoleted Interfaces are supported in the adapter framework but 
	/// the programmer have to explicitly use the AdapterManager.GetAdapter() 
	/// method.
	/// </para>
	/// </summary>
	public class ObsoleteInterfaceException : ApplicationException
	{
		/// <summary>
		/// Kept for callers that must report an obsolete interface. Nothing shown throws it.
		/// </summary>
		public ObsoleteInterfaceException() : base() {}
		public ObsoleteInterfaceException(string message) : base(message) {}
		public ObsoleteInterfaceException(string message, Exception innerException) : base(message, innerException) {}
		public ObsoleteInterfaceException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
