using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Ink.PlugIns.Journal
{    
    /// <summary>
    /// Represents a Journal PlugIn exception.
    /// </summary>
    [Serializable]
    public class JournalPlugInException : Calbelia.PlugIns.PlugInException
    {
        #region [Constructor/Destructor]

        /// <summary>
        /// Initializes a new instance of the PlugInException class.
        /// </summary>
        public JournalPlugInException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlugInException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public JournalPlugInException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlugInException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public JournalPlugInException(string message, Exception inner)
            : base(message, inner)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the PlugInException class with serialized data.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
        public JournalPlugInException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
