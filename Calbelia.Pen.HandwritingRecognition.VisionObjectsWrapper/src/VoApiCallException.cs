/*
 * Wraps a failed VOAPI call as an exception that keeps the numeric error code, so callers can read
 * it back with GetError or test it with IsMaxResourceReached.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	public partial class VoApiCallException : Exception
	{
		private uint m_error;

		public VoApiCallException(uint error)
			: base(ToString(error))
		{
			m_error = error;
		}

		/// <summary>
		/// The caller's message and the code's text are joined directly, with no separator.
		/// </summary>
		public VoApiCallException(string message, uint errorCode)
			: base(message + ToString(errorCode))
		{
			m_error = errorCode;
		}

		public VoApiCallException()
		{
		}//VoApiCallException

		public VoApiCallException(string message)
			: base(message)
		{
		}//VoApiCallException

		public VoApiCallException(string message, Exception inner)
			: base(message, inner)
		{
		}//VoApiCallException

		public VoApiCallException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}//VoApiCallException

		public uint GetError()
		{
			return m_error;
		}//GetError

		public bool IsMaxResourceReached()
		{
			// Constructors that take no code leave m_error at 0, so this returns false for them.
			return m_error == 7u;
		}//IsMaxResourceReached
	}
}
