/*
 * Declares an ApplicationException subtype with no state of its own; each constructor only passes
 * its arguments to the matching base constructor.
 */
namespace Calbelia.Pen.HandwritingRecognition
{
    using System;
    using System.Runtime.Serialization;

    public class NoVoResourcesException : ApplicationException
    {
        public NoVoResourcesException()
        {
        }

        public NoVoResourcesException(string message)
            : base(message)
        {
        }

        public NoVoResourcesException(string message, Exception innerException)
            :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Restores an instance from serialized data, letting the base read back its stored message
        /// and inner exception.
        /// </summary>
        public NoVoResourcesException(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
        }
    }
}
