/*
 * Application exception for failed image saves, with the standard constructors, including the one
 * that rebuilds it when deserialised.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Persistence
{
	[Serializable]
	public class SaveImageException : ApplicationException
	{
		public SaveImageException() {}
		public SaveImageException(string message) : base(message) {}
		public SaveImageException(string message, Exception innerException)
			: base(message,innerException) {}
		public SaveImageException(SerializationInfo info, StreamingContext context)
			: base(info, context) {}
	}
}
