/*
 * An exception type caught by type alone; it adds nothing to Exception, and it forwards to the
 * base constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	[Serializable]
	public class NoLexiconsTypeException : Exception
	{
		public NoLexiconsTypeException() : base()
		{

		}

		public NoLexiconsTypeException(string message) : base(message)
		{

		}

		public NoLexiconsTypeException(string message, Exception innerException) : base(message, innerException)
		{

		}

		public NoLexiconsTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
		{

		}
	}
}
