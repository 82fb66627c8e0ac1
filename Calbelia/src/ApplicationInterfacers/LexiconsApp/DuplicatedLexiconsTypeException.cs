/*
 * Marks a duplicated lexicons type as a separately catchable exception; it carries only what
 * Exception carries, and its constructors forward unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	[Serializable]
	public class DuplicatedLexiconsTypeException : Exception
	{
		public DuplicatedLexiconsTypeException() : base()
		{

		}

		public DuplicatedLexiconsTypeException(string message) : base(message)
		{

		}

		public DuplicatedLexiconsTypeException(string message, Exception innerException) : base(message, innerException)
		{

		}

		public DuplicatedLexiconsTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
		{

		}
	}
}
