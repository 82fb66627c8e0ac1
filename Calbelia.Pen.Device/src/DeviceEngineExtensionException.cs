/*
 * Declares an exception type that adds no fields or behaviour of its own; every constructor passes
 * its arguments straight to the base Exception.
 */
namespace Calbelia.Pen.Device
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class DeviceEngineExtensionException : Exception
    {
        /// <summary>
        /// Binary serialization needs this constructor to rebuild the exception from serialized
        /// data.
        /// </summary>
        public DeviceEngineExtensionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public DeviceEngineExtensionException()
        {
        }

        public DeviceEngineExtensionException(string message) : base(message)
        {
        }

        public DeviceEngineExtensionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
