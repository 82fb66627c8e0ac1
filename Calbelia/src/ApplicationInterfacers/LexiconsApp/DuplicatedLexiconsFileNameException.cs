/*
 * Gives a duplicated lexicons file name its own exception type that callers can catch by type; it
 * adds no members and every constructor passes straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	[Serializable]
	public class DuplicatedLexiconsFileNameException : Exception
	{
		public DuplicatedLexiconsFileNameException() : base()
		{

		}

		public DuplicatedLexiconsFileNameException(string message) : base(message)
		{

		}

		public DuplicatedLexiconsFileNameException(string message, Exception innerException) : base(message, innerException)
		{

		}

		public DuplicatedLexiconsFileNameException(SerializationInfo info, StreamingContext context) : base(info, context)
		{

		}
	}
}
