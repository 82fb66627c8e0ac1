namespace Calbelia.IO
{
    /// <summary>
    /// Represents the method that will handle an event.
    /// </summary>
    public delegate void SagaNotificationHandler(object sender, SagaPacket packet);

    /// <summary>
    /// Exposes direct HID++ write capability.
    /// </summary>
    public interface ISagaClient
    {
        #region Events

        /// <summary>
        /// Occurs when a communication unit is received from the device.
        /// </summary>
        /// <remarks>
        /// Packets containing requests may be raised as <see cref="RequestNotification"/>.
        /// Packets containing responses may be raised as <see cref="ResponseNotification"/>.
        /// </remarks>
        event SagaNotificationHandler Notification;

        /// <summary>
        /// Occurs when a communication unit containing a request is received from the device.
        /// </summary>
        /// <remarks>
        /// Packets containing requests are also raised as <see cref="Notification"/>.
        /// </remarks>
        event SagaNotificationHandler RequestNotification;

        /// <summary>
        /// Occurs when a communication unit containing a response is received from the device.
        /// </summary>
        /// <remarks>
        /// Packets containing responses are also raised as <see cref="Notification"/>.
        /// </remarks>
        event SagaNotificationHandler ResponseNotification;

        #endregion

        #region Methods

        /// <summary>
        /// Send and BeginSend each take either an ISagaRequest, whose response is then read through
        /// GetResponse, or a bare packet, which has no response slot. The overloads with a mode
        /// choose how the packet is written.
        /// </summary>
        void BeginSend(ISagaRequest request);
        void BeginSend(SagaPacket packet);
        void BeginSend(ISagaRequest request, SagaWriteMode mode);
        void BeginSend(SagaPacket packet, SagaWriteMode mode);
        void Send(ISagaRequest request);
        void Send(SagaPacket packet);
        void Send(ISagaRequest request, SagaWriteMode mode);
        void Send(SagaPacket packet, SagaWriteMode mode);

        void Flush();

        #endregion
    }
}
