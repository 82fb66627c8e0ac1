/*
 * Only the type differs from Exception; the serialization constructor, together with
 * [Serializable], lets it be rebuilt from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	[Serializable]
	public class NoLexiconsFilesException : Exception
	{
		public NoLexiconsFilesException() : base()
		{

		}

		public NoLexiconsFilesException(string message) : base(message)
		{

		}

		public NoLexiconsFilesException(string message, Exception innerException) : base(message, innerException)
		{

		}

		public NoLexiconsFilesException(SerializationInfo info, StreamingContext context) : base(info, context)
		{

		}
	}
}
