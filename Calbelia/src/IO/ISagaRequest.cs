using System;

namespace Calbelia.IO
{
    /// <summary>
    /// Exposes the result of an asynchronous HID++ read operation.
    /// </summary>
    public interface ISagaRequest : IDisposable
    {
        /// <summary>
        /// Gets the request <see cref="SagaPacket"/> instance.
        /// </summary>
        SagaPacket RequestPacket { get; }

        /// <summary>
        /// Gets the request's response <see cref="SagaPacket"/>.
        /// </summary>
        SagaPacket ResponsePacket { get; }

        /// <summary>
        /// Gets a value indicating whether the packet is the response to this request.
        /// </summary>
        /// <param name="packet">The packet to check.</param>
        /// <returns>true if <paramref name="packet"/> is the response; otherwise, false.</returns>
        bool IsResponse(SagaPacket packet);

        /// <summary>
        /// Gets the response to this request.
        /// </summary>
        /// <returns>The response to the request.</returns>
        SagaPacket GetResponse();

        /// <summary>
        /// Gets the response to this request, or times out.
        /// </summary>
        /// <param name="msTimeout">The maximum number of milliseconds to wait.</param>
        /// <returns>The response to the request.</returns>
        SagaPacket GetResponse(int msTimeout);

        /// <summary>
        /// Sets the response to this request.
        /// </summary>
        /// <param name="value">The response packet.</param>
        void SetResponse(SagaPacket value);

        /// <summary>
        /// Gets or sets the exception that occurred during I/O operations.
        /// </summary>
        Exception IoException { get; set; }
    }
}
