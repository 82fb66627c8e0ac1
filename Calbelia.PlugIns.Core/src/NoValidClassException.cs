using System;
using System.Runtime.Serialization;

namespace Calbelia.PlugIns
{
    /// <summary>
    /// Exception thrown if no valid class is declared in the driver
    /// </summary>
    [Serializable]
    public class NoValidClassException : PlugInException
    {
        /// <summary>
        /// Initializes a new instance of the NoValidClassException class.
        /// </summary>

        public NoValidClassException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the NoValidClassException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public NoValidClassException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NoValidClassException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException"> The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public NoValidClassException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NoValidClassException class with serialized data.
        /// </summary>
        /// <param name="info">The object that characterizes the thrown exception.</param>
        /// <param name="context">The context that contains contextual information about the source or destination of the exception.</param>
        public NoValidClassException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
