/*
 * Defines a serializable exception for an aborted import, whose constructors pass their arguments
 * unchanged to the base exception.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	[Serializable]
	public class ImportAbortedException : Exception
	{
		public ImportAbortedException() : base()
		{

		}

		public ImportAbortedException(string message) : base(message)
		{

		}

		public ImportAbortedException(string message, Exception innerException) : base(message, innerException)
		{

		}

		/// <summary>
		/// Rebuilds the exception from serialized data during deserialization.
		/// </summary>
		public ImportAbortedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{

		}
	}
}
