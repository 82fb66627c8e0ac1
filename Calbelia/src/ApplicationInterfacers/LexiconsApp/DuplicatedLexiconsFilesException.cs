/*
 * A plain Exception subclass whose only use is its type, so this duplicated-files case can be
 * caught on its own; constructors just forward.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	[Serializable]
	public class DuplicatedLexiconsFilesException : Exception
	{
		public DuplicatedLexiconsFilesException() : base()
		{

		}

		public DuplicatedLexiconsFilesException(string message) : base(message)
		{

		}

		public DuplicatedLexiconsFilesException(string message, Exception innerException) : base(message, innerException)
		{

		}

		public DuplicatedLexiconsFilesException(SerializationInfo info, StreamingContext context) : base(info, context)
		{

		}
	}
}
