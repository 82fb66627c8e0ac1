/*
 * Declares an exception type that holds no state of its own, so callers can catch this case apart
 * from other exceptions.
 */
namespace Calbelia.Pen.Device
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class EplsInfoNotFoundException : Exception
    {
        public EplsInfoNotFoundException()
        {
        }

        public EplsInfoNotFoundException(string message) : base(message)
        {
        }

        public EplsInfoNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Keeps the underlying exception as InnerException so its cause stays visible to callers.
        /// </summary>
        public EplsInfoNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
