using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Ink.PlugIns.OneNote
{
    /// <summary>
    /// Class used as exception class for OneNotePlugIn.
    /// </summary>
    [System.Serializable]
    public class OneNotePlugInException : Calbelia.PlugIns.PlugInException
    {
        #region Constructors

        /// <summary>
        /// Creates a new OneNotePlugInException
        /// </summary>
        public OneNotePlugInException()
            : base()
        {
        }

        /// <summary>
        /// Creates a new OneNotePlugInException with a specified error message
        /// </summary>
        /// <param name="message">Error message about the exception</param>>
        public OneNotePlugInException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new OneNotePlugInException with a specified error message and reference to the inner exception
        /// that is the cause of this exception
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="inner">Exception that is the cause of this exception.</param>
        public OneNotePlugInException(string message, System.Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OneNotePlugInException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about  the exception being thrown.</param>
        /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        public OneNotePlugInException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

    }
}
