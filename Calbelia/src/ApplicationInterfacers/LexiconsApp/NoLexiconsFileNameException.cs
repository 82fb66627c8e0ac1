/*
 * A distinct exception type for the case its name states, with no members of its own; the four
 * constructors pass their arguments to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	[Serializable]
	public class NoLexiconsFileNameException : Exception
	{
		public NoLexiconsFileNameException() : base()
		{

		}

		public NoLexiconsFileNameException(string message) : base(message)
		{

		}

		public NoLexiconsFileNameException(string message, Exception innerException) : base(message, innerException)
		{

		}

		public NoLexiconsFileNameException(SerializationInfo info, StreamingContext context) : base(info, context)
		{

		}
	}
}
