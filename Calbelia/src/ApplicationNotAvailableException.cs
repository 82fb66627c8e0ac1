/*
 * Holds no fields beyond ApplicationException; every constructor passes its arguments straight to
 * the base, so message and inner exception behave as in the base type.
 */
using System;

namespace Calbelia
{
	[Serializable]
	public class ApplicationNotAvailableException : ApplicationException
	{
		public ApplicationNotAvailableException() : base()
		{
		}

		public ApplicationNotAvailableException(string message) : 
			base(message)
		{
		}


		public ApplicationNotAvailableException(string message, Exception innerException) : 
			base(message, innerException)
		{
		}

		/// <summary>
		/// Restores the instance from serialized data.
		/// </summary>
		protected ApplicationNotAvailableException(
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
		{
		}
	}
}
