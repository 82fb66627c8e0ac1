/*
 * Exception for an already-published condition, with the usual four constructors, including the
 * one that rebuilds it from serialized data.
 */
namespace Calbelia.Runtime.Remoting
{
    using System;
    using System.Runtime.Serialization;
    
    [Serializable]
    public class AlreadyPublishedException: ApplicationException
    {
        public AlreadyPublishedException()
        {
        }

        public AlreadyPublishedException(string message): base(message)
        {
        }

        public AlreadyPublishedException(string message, Exception innerException): base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor, which lets the exception be rebuilt after crossing a
        /// serialization or remoting boundary.
        /// </summary>
        public AlreadyPublishedException(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }
    }
}
