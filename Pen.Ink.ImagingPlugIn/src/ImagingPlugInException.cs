using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Ink.PlugIns.Imaging
{
    /// <summary>
    /// The library exception.
    /// </summary>
    [Serializable]
    public class ImagingPlugInException : Calbelia.PlugIns.PlugInException
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ImagingPlugInException" /> class.
        /// </summary>
        public ImagingPlugInException()
        {
        }

        /// <summary>
        /// Generic constructor to throw custom application exceptions with a message.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public ImagingPlugInException(string message) : base(message)
        {
        }

        /// <summary>
        /// Generic constructor to throw custom application exceptions with a message.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <param name="inner">
        /// The inner.
        /// </param>
        public ImagingPlugInException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImagingPlugInException" /> class.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        public ImagingPlugInException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion
    }
}
