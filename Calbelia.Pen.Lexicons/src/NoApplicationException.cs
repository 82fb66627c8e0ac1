/*
 * Declares a serializable ApplicationException subclass with no added state, whose constructors
 * all delegate to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Lexicons
{
    [Serializable]
    public class NoApplicationException : ApplicationException
    {
        public NoApplicationException() { }
        public NoApplicationException(string message) : base(message) { }
        public NoApplicationException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Lets formatters rebuild the exception from serialized data; without it, deserializing
        /// this type fails.
        /// </summary>
        public NoApplicationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
