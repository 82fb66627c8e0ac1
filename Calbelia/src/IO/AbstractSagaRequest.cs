using System;
using System.Threading;

namespace Calbelia.IO
{
	/// <summary>
	/// Represent an asynchronous request to the keyboard.
	/// </summary>
	[Serializable]
	public abstract class AbstractSagaRequest : MarshalByRefObject, ISagaRequest, IDisposable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractSagaRequest"/> class.
		/// </summary>
		/// <param name="command">Request command.</param>
		public AbstractSagaRequest(byte command) : this(new SagaPacket(command))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractSagaRequest"/> class.
		/// </summary>
		/// <param name="command">Request command.</param>
		/// <param name="byte1">byte1</param>
		public AbstractSagaRequest(byte command, byte byte1) : this(new SagaPacket(command, byte1))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractSagaRequest"/> class.
		/// </summary>
		/// <param name="command">Request command.</param>
		/// <param name="byte1">byte1</param>
		/// <param name="byte2">byte2</param>
		public AbstractSagaRequest(byte command, byte byte1, byte byte2) : this(new SagaPacket(command, byte1, byte2))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractSagaRequest"/> class.
		/// </summary>
		/// <param name="command">Request command.</param>
		/// <param name="byte1">byte1</param>
		/// <param name="byte2">byte2</param>
		/// <param name="byte3">byte3</param>
		public AbstractSagaRequest(byte command, byte byte1, byte byte2, byte byte3) : this(new SagaPacket(command, byte1, byte2, byte3))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractSagaRequest"/> class.
		/// </summary>
		/// <param name="command">Request command.</param>
		/// <param name="payload">Payload bytes.</param>
		public AbstractSagaRequest(byte command, byte[] payload) : this(new SagaPacket(command, payload))
		{
		}

        /// <summary>
        /// Not serialized, so a deserialized request has a null Log.
        /// </summary>
        [NonSerialized]
        private Diagnostics.Log.Log Log = new Diagnostics.Log.Log();

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractSagaRequest"/> class.
		/// </summary>
		/// <param name="packet">Request SagaPacket.</param>
		public AbstractSagaRequest(SagaPacket packet)
		{
			// 
			// Don't put anything here that may block, AbstractKeyboardRequest is called by the main thread
			//
			m_request = packet;
			// Starts unsignaled; either a response or an error sets it.
			m_ready = new ManualResetEvent(false);
			// ResponsePacket holds Nop until a response arrives.
			m_response = SagaPacket.Nop;
		}

		/// <summary>
		/// Gets the request SagaPacket.
		/// </summary>
		public SagaPacket RequestPacket
		{
			get { return m_request; }
		}

		/// <summary>
		/// Gets the response SagaPacket.
		/// </summary>
		public SagaPacket ResponsePacket
		{
			get { return m_response; }
		}

		/// <summary>
		/// Gets the response SagaPacket from the keyboard.
		/// </summary>
		/// <returns>Response SagaPacket.</returns>
		public SagaPacket GetResponse()
		{
			// -1 waits without a timeout.
			return GetResponse(-1);
		}

		/// <summary>
		/// Gets the response SagaPacket from the keyboard.
		/// </summary>
		/// <param name="msTimeout">Timeout, in milliseconds.</param>
		/// <returns>Response SagaPacket.</returns>
		/// <exception cref="TimeoutException">Timeout has occurred and response was not set.</exception>
		/// <exception cref="Exception">An error has occurred.</exception>
		public SagaPacket GetResponse(int msTimeout)
		{
		    Log.MethodEntry(msTimeout);

			// Checked before waiting so a request that already failed throws at once, and after
			// waiting because an error also wakes the waiter.
			CheckIoError();
			if (!m_ready.WaitOne(msTimeout, false))
			{
				// Waiting after Dispose throws because the event has been closed.
				throw new TimeoutException();
			}
			CheckIoError();
			return m_response;
		}

		/// <summary>
		/// Sets the response SagaPacket.
		/// </summary>
		/// <param name="value">response SagaPacket.</param>
		public void SetResponse(SagaPacket value)
		{
		    if (Log.IsInfoEnabled) Log.MethodEntry(Collections.ArrayServices.ToString((byte[]) value));

			// The response is stored before the event is set so a woken waiter always reads it.
			m_response = value;
			m_ready.Set();
		}

        /// <summary>
        /// Returns a value indicating whether the response is the reply to the request.
        /// </summary>
        /// <param name="packet">packet to test</param>
        /// <returns>true if the packet answers the request, false otherwise</returns>
        public abstract bool IsResponse(SagaPacket packet);

		/// <summary>
		/// Gets or sets the exception that has occurred.
		/// </summary>
		/// <value>exception</value>
		public virtual Exception IoException
		{
			get { return m_ioException; }
			set 
			{ 
				// Setting the error also wakes any waiter so it can throw it instead of timing
				// out.
				m_ioException = value;
				try
				{
					// The error may arrive after Dispose has closed the event; the stored
					// exception is kept either way.
					m_ready.Set();
				} 
				catch (ObjectDisposedException)
				{
					// not a problem
				}
			}
		}

		private void CheckIoError()
		{
			if (m_ioException != null)
			{
				// Rethrows the stored exception object, so its stack trace is replaced with this
				// point.
				throw m_ioException;
			}
		}

		/// <summary>
		/// Releases all resources.
		/// </summary>
		public void Dispose()
		{
			// Closing the event makes any later wait throw ObjectDisposedException; SetResponse
			// after this also throws.
			m_ready.Close();
			GC.SuppressFinalize(this);
		}

		#region Members

		private SagaPacket m_request;
		private SagaPacket m_response;
		private ManualResetEvent m_ready;
		private Exception m_ioException;

		#endregion
	}
}
