using System;
using System.Runtime.Serialization;

namespace Calbelia.PlugIns
{
    /// <summary>
    /// Exception thrown if a driver tries to interact with a parent element but no parent is available (e.g. called at top level)
    /// </summary>
    [Serializable]
    public class NoParentException : PlugInException
    {
        /// <summary>
        /// Initializes a new instance of the NoParentException class.
        /// </summary>
        public NoParentException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the NoParentException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public NoParentException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NoParentException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException"> The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public NoParentException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NoParentException class with serialized data.
        /// </summary>
        /// <param name="info">The object that characterizes the thrown exception.</param>
        /// <param name="context">The context that contains contextual information about the source or destination of the exception.</param>
        public NoParentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
