/*
 * Declares a serializable ApplicationException subclass that adds no members and passes every
 * constructor argument to its base.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Lexicons
{
    [Serializable]
    public class DuplicatedApplicationException : ApplicationException
    {
        public DuplicatedApplicationException() { }
        public DuplicatedApplicationException(string message) : base(message) { }
        public DuplicatedApplicationException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Deserialization constructor: the base restores the message and inner exception from the
        /// serialized data.
        /// </summary>
        public DuplicatedApplicationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
