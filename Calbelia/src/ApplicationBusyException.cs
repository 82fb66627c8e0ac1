/*
 * Exception derived from ApplicationException that adds no state; each constructor forwards its
 * arguments unchanged to the matching base constructor.
 */
using System;

namespace Calbelia
{
	[Serializable]
	public class ApplicationBusyException : ApplicationException
	{
		public ApplicationBusyException() : base()
		{
		}

		public ApplicationBusyException(string message) : 
			base(message)
		{
		}


		public ApplicationBusyException(string message, Exception innerException) : 
			base(message, innerException)
		{
		}

		/// <summary>
		/// Deserialization constructor that lets a [Serializable] exception be rebuilt from a
		/// stream.
		/// </summary>
		protected ApplicationBusyException(
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
		{
		}
	}
}
