namespace Calbelia.PlugIns
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Thrown when a generic exception related to the operation of a plug-in occurs.
    /// </summary>
    [Serializable]
    public abstract class PlugInException: ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the PlugInException class.
        /// </summary>
        protected PlugInException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlugInException class.
        /// </summary>
        /// <param name="message">Description of error.</param>
        protected PlugInException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlugInException class.
        /// </summary>
        /// <param name="message">Description of error.</param>
        /// <param name="inner">Inner exception.</param>
        protected PlugInException(
            string message,
            Exception inner
            )
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlugInException class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected PlugInException(
            SerializationInfo info,
            StreamingContext context
        )
            : base(info, context)
        {
        }
    }
}
