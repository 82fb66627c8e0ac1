using System;
using System.Threading;
using Calbelia.Collections;
using Calbelia.Diagnostics.Log;
using Calbelia.Threading;
namespace Calbelia.IO {

	/// <summary>
	/// A stream that can be acted upon remotely at any time by the opposite end.
	/// </summary>
	/// <remarks>
	/// This class can be used to model a vast variety of one way real time streaming applications.
	/// It is designed to mitigate weak real time streaming responsiveness in virtual
	/// execution environments by use of buffering on both ends.  There are some ramifications:
	/// 
	/// 1) The local logical stream is not start synchronized with the remote logical stream
	/// 2) The local logical stream never reads lingering hotdata at end synchronize with the remote logical stream
	/// 
	/// You must terminate HotStream with an explicit Close operation and it is not terminating otherwise.
	/// </remarks>
	public class HotStream : System.IO.Stream,IHotAdvise {

		#region Constants

		/// <summary>
		/// Default length of the downstream (write) buffer.
		/// </summary>
		public const int DefaultDownstreamBufferLength = 1024;

		#endregion
		
		#region Construction

		/// <summary>
		/// Initializes an instance with its hot sink and a 256 byte
		/// pipe size allocated for reads.
		/// </summary>
		/// <param name="hotSink"></param>
		public HotStream(IHotSink hotSink) : this(hotSink,256) {}

		/// <summary>
		/// Initializes an instance with its hot sink and specified buffer size.
		/// </summary>
		/// <param name="hotSink"></param>
		/// <param name="upstreamBufferLength">Read buffer length</param>
		public HotStream(IHotSink hotSink,int upstreamBufferLength) {
			Log.MethodEntry();
			m_hotSink = hotSink;
			// Bytes pushed by the remote end through HotAdvise queue up in this pipe until a
			// reader takes them.
			m_upstreamPipe = new BinaryInterthreadPipe(upstreamBufferLength);
			m_downstreamBuffer = new byte[DefaultDownstreamBufferLength];
		}

		#endregion

		#region Imports

		/// <summary>
		/// Provides advanced tracing.
		/// Kept as an instance member so that it is still available while the stream is disposed.
		/// </summary>
		[NonSerialized] readonly Log Log = new Log();

		#endregion

		/// <summary>
		/// Flushes pending downstream bytes and releases the upstream pipe. 
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				Log.LogMethodEntry();

				// The timer is stopped before the final flush, so that no timer callback can race
				// with the flush while the pipe and sink are being torn down.
				StopAutoFlushTimer();
				SafeFlush();
				BinaryInterthreadPipe pipe = m_upstreamPipe;
				if (pipe != null) {
					pipe.Dispose();
					m_upstreamPipe = null;
				}
				// Once the sink is cleared, the HotSink property throws
				// DeviceNotAvailableException, which SafeFlush swallows.
				m_hotSink = null;

				Log.LogMethodExit();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Called from the server to continously send upstream bytes. 
		/// </summary>
		/// <param name="data">Bytes to hoist.</param>
		/// <param name="msTimeout">Timeout.</param>
		public void HotAdvise( byte[] data , int offset , int count , int msTimeout) {
			// This blocks for up to msTimeout while the pipe has no room for all count bytes.
			m_upstreamPipe.WriteExact(data,offset,count,msTimeout);
		}

		#region Stream Implementation

		#region Stream Implementation - Properties

		/// <summary>
		/// Indicates that data may read from this instance.
		/// </summary>
		public override bool CanRead {
			get { return true; }
		}

		/// <summary>
		/// Indicates that the Position property for this instance is not maintained.
		/// </summary>
		public override bool CanSeek {
			get { return false; }
		}

		/// <summary>
		/// Indicates that data may be written to this instance.
		/// </summary>
		public override bool CanWrite {
			get { return true; }
		}

		/// <summary>
		/// Always the constant <em>0</em>.
		/// </summary>
		public override long Length {
			get { return 0; }
		}

		/// <summary>
		/// Not supported; always throws a NotSupportedException.
		/// </summary>
		public override long Position {
			get { throw new NotSupportedException("Unseekable stream"); }
			set { throw new NotSupportedException("Unseekable stream"); }
		}

		#endregion

		#region Stream Implementation - Methods

		/// <summary>
		/// Flush any downstream buffered data synchronously.
		/// </summary>
		public override void Flush()
		{
			lock (SyncWrite)
				FlushWrite(false);
		}

		/// <summary>
		/// Throw a NotSupportedException because this operation is not supported by
		/// the hot streaming layer.
		/// </summary>
		public override long Seek(long offset, System.IO.SeekOrigin origin)
		{
			throw new NotSupportedException("Unseekable stream");
		}

		/// <summary>
		/// Throw a NotSupportedException because this operation is not supported by
		/// the hot streaming layer.
		/// </summary>
		/// <param name="value">Desired length.</param>
		public override void SetLength(long value)
		{
			throw new NotSupportedException("Unseekable stream");
		}

		/// <summary>
		/// Read a single byte from the upstream pipe, blocking if needed,
		///  and return the int value of this byte.
		/// </summary>
		public override int ReadByte()
		{
			int data = m_upstreamPipe.ReadByte();
			Log.MethodExit(data);
			return data;
		}


		/// <summary>
		///  Like Java's DataInputStream.readFully which guarantees the array operator to
		/// be filled by reading bytes from the pipe, blocking if needed.
		/// </summary>
		/// <param name="array"> The input buffer to store the incoming bytes in. 
		/// </param>
		/// <param name="offset">
		/// The buffer indext to start using. 
		/// </param>
		/// <param name="count">
		/// The number of bytes to read. 
		/// </param>
		/// <returns> 
		/// The number of bytes read from the pipe, which is always <paramref name="count"/>.
		/// </returns>
		public override int Read(byte[] array, int offset, int count)
		{
			m_upstreamPipe.ReadExact(array,offset,count);

			if (Log.IsInfoEnabled)
				Log.MethodExit(Calbelia.Collections.ArrayServices.ToString(array,offset,count));

			// ReadExact fills the whole range or blocks, so the full count is returned. A short
			// read never happens.
			return count;
		}

		/// <summary>
		///  Buffer a single byte value for the server. The buffer is
		///  written when it is full or when the auto-flush timer
		///  elapses. This is an effort to cluster bytes
		///  before forcing a type wrapping operation. 
		/// </summary>
		/// <param name="value"> The 8 bits to send to the hot stream server. 
		/// </param>
		public override void WriteByte(byte value)
		{
			bool needsTimerStart = false;
			lock (SyncWrite) {
				Log.MethodEntry(value);

				// The timer is only armed by the first byte written into an empty buffer. Later
				// bytes do not push the deadline back.
				needsTimerStart = BufferEmpty;
				
				m_downstreamBuffer[m_writePos++] = value;

				if (BufferFull) {
					FlushWrite(false);
					needsTimerStart = false;
				}
			}
			if (needsTimerStart) {
				// The timer is started outside the lock because CreateOrChangeAutoFlushTimer takes
				// the SyncRoot lock. With a delay of 0, it flushes immediately.
				StartAutoFlushTimer();
			}

			Log.MethodExit();
		}

		/// <summary>
		/// Writes the specified number of bytes, but does not wait for acknowledgement.
		/// </summary>
		/// <remarks>
		/// Writes the specified number of bytes using the asynchronous protocol of the hot sink.
		/// The operation completes synchronously.
		/// </remarks>
		/// <param name="array">Raw array of bytes to write.</param>
		/// <param name="offset">Offset of first byte to write.</param>
		/// <param name="count">Number of bytes to write.</param>
		public override IAsyncResult BeginWrite(byte[] array, int offset, int count, AsyncCallback callback, object state)
		{
			// The data is buffered or sent before returning, and the callback is invoked on a
			// thread-pool thread. EndWrite therefore has nothing to wait for.
			WriteCore(array,offset,count,true);

			IAsyncResult result = new SynchronousAsyncResult(state);
			if (callback != null)
				callback.BeginInvoke(result,null,null);

			return result;
		}
		public override void EndWrite(IAsyncResult asyncResult)
		{
		}

		/// <summary>
		/// Writes the specified number of bytes to the 'hot stream'.
		/// </summary>
		/// <param name="array">Raw array of bytes to write.</param>
		/// <param name="offset">Offset of first byte to write.</param>
		/// <param name="count">Number of bytes to write.</param>
		public override void Write(byte[] array, int offset, int count)
		{
			WriteCore(array,offset,count,false);
		}

		#endregion

		#endregion

		#region HotStream - Extension - Properties

		public long AutoFlushDelay {
			get { return m_autoFlushDelay; }
			set {
				if (m_autoFlushDelay == value)
					return;
				m_autoFlushDelay = value;
				// Only a buffer that already holds bytes is rescheduled, using the new delay. A
				// delay of -1 stops the timer.
				if (m_writePos > 0)
					StartAutoFlushTimer();
			}
		}

		public int DownstreamBufferLength {
			get { return m_downstreamBuffer.Length; }
			set { 
				if (value == m_downstreamBuffer.Length)
					return;
				if (value <= 0) {
					throw new ArgumentOutOfRangeException("downstreamBufferLength",
						value, "downstream buffer length should be bigger than 0");
				}
				// Pending bytes are flushed into the old array before it is replaced. SyncWrite
				// stays the same object, so later writers still lock the same object.
				lock (SyncWrite) {
					FlushWrite(false);
					m_downstreamBuffer = new byte[value];
				}
			}
		}

		#endregion

		const long AutoFlushDelayNever = -1;
		const long AutoFlushDelayImmediately = 0;

		private bool BufferEmpty { get { return m_writePos == 0; } }
		private bool BufferFull  { get { return m_writePos >= m_downstreamBuffer.Length; } }
		/// <summary>
		/// A null sink means the stream has been disposed or was never connected, and this throws
		/// rather than returning null.
		/// </summary>
		private IHotSink HotSink {
			get {
				IHotSink r = m_hotSink;
				if (r == null)
					throw new DeviceNotAvailableException();
				return r;
			}
		}

		private object SyncRoot {
			get { return this; }
		}

		private object SyncWrite {
			// Writes lock a dedicated object, so that the auto-flush timer can run under
			// SyncRoot without contending with writers.
			get { return m_syncWrite; }
		}

		/// <summary>
		/// Write a buffer to the hot sink.
		/// </summary>
		/// <param name="data">The byte array containing data to be written to the hot sink.</param>
		/// <param name="offset">The buffer index to start using.</param>
		/// <param name="count">The data byte count to write.</param>
		/// <param name="asynchronous">Use asynchronous protocol.</param>
		private void HotWrite(byte[] data,int offset,int count,bool asynchronous)
		{
			if (asynchronous)
				HotSink.BeginHotWrite(data,offset,count);
			else
				HotSink.HotWrite(data,offset,count);
		}

		private void WriteCore(byte[] array,int offset,int count,bool asynchronous)
		{
			bool needsTimerStart = false;
			lock (SyncWrite) {
				if (Log.IsInfoEnabled)
					Log.MethodEntry(ArrayServices.ToString(array,offset,count),asynchronous);

				int bufferSize = m_downstreamBuffer.Length; // Size of the buffer
				int remains = bufferSize - m_writePos;		// Available in the buffer

				// For example, with a buffer of 1024 holding 1000 bytes, a 30 byte write flushes
				// the 1000 bytes and then buffers the 30. A 2000 byte write flushes the buffer and
				// is then sent directly, unbuffered.
				if (count > remains) {
					FlushWrite(asynchronous);

					// Recompute remaining after flush operation.
					remains = bufferSize;
					if (count > remains) {
						HotWrite(array,offset,count,asynchronous);
						return;
					}
				}
				System.Array.Copy(array,offset,m_downstreamBuffer,m_writePos,count);
				// The buffer is checked for emptiness before m_writePos advances, which tells
				// whether this write is the first one in the buffer.
				needsTimerStart = BufferEmpty;
				m_writePos += count;
				if (BufferFull) {
					FlushWrite(asynchronous);
					needsTimerStart = false;
				}
			}

			if (needsTimerStart) {
				StartAutoFlushTimer();
			}

			Log.MethodExit();
		}

		#region Buffer Management

		/// <summary>
		/// The timer and Dispose both call this. Because an unhandled exception on a timer thread
		/// would end the process, every failure is caught here.
		/// </summary>
		private void SafeFlush()
		{
			try {
				Flush();
			}
			catch (DeviceNotAvailableException) {
				// The other end is closed or the server doesn't respond.  There is nothing to do about this.
			}
			catch (Exception e) {
				Log.Error(e);
			}
		}

		/// <summary>
		/// Given the state of the downstream buffer write the bytes needed if any
		/// to the server. 
		/// </summary>
		/// <param name="asynchronous">Use asynchronous protocol.</param>
		private void FlushWrite(bool asynchronous)
		{
			try {
				if (m_writePos == 0)
					return;
				try {
					StopAutoFlushTimer();
				}
				catch (Exception e) {
					Log.Error(e);
				}
				HotWrite(m_downstreamBuffer,0,m_writePos,asynchronous);
			}
			finally {
				// The position is reset in finally, so a sink failure drops the buffered bytes
				// instead of resending them with the next flush.
				m_writePos = 0;
			}
		}

		#endregion

		#region Auto-Flush

		private void StartAutoFlushTimer()
		{
			SetAutoFlushTimer(m_autoFlushDelay);
		}
		private void StopAutoFlushTimer()
		{
			SetAutoFlushTimer(AutoFlushDelayNever);
		}
		/// <summary>
		/// Delay -1 means never and disposes the timer. Delay 0 means flush now. Any other value
		/// arms a one-shot timer for that many milliseconds.
		/// </summary>
		private void SetAutoFlushTimer(long delay)
		{
			if (delay == AutoFlushDelayNever) {
				DisposeAutoFlushTimer();
			}
			else if (delay == AutoFlushDelayImmediately) {
				DisposeAutoFlushTimer();
				SafeFlush();
			}
			else {
				CreateOrChangeAutoFlushTimer(delay);
			}
		}
		private void CreateOrChangeAutoFlushTimer(long delay)
		{
			// The unlocked check is repeated inside the lock, so that two racing writers cannot
			// create two timers.
			if (m_autoFlushTimer == null) {
				lock (SyncRoot) {
					if (m_autoFlushTimer == null) {
						m_autoFlushTimer = new Timer(OnAutoFlush,null,delay,Timeout.Infinite);
					}
				}
			}
			else {
				lock (SyncRoot) {
					if (m_autoFlushTimer != null) {
						// The period is Infinite, so each arm fires once. The next write into an
						// empty buffer arms it again.
						m_autoFlushTimer.Change(delay,Timeout.Infinite);
					}
				}
			}
		}
		private void DisposeAutoFlushTimer()
		{
			if (m_autoFlushTimer != null) {
				lock (SyncRoot) {
					if (m_autoFlushTimer != null) {
						m_autoFlushTimer.Dispose();
						m_autoFlushTimer = null;
					}
				}
			}
		}
		private void OnAutoFlush(object state)
		{
			Log.MethodEntry();
			SafeFlush();
			Log.MethodExit();
		}
		#endregion

		private sealed class SynchronousAsyncResult : IAsyncResult {

			private object m_state;

			public SynchronousAsyncResult(object state)
			{
				m_state = state;
			}

			object IAsyncResult.AsyncState
			{
				get { return m_state; }
			}

			WaitHandle IAsyncResult.AsyncWaitHandle
			{
				get { return null; }
			}

			bool IAsyncResult.CompletedSynchronously
			{
				get { return true; }
			}

			bool IAsyncResult.IsCompleted
			{
				get { return true; }
			}

		}

		#region Fields

		private IHotSink m_hotSink;
		private BinaryInterthreadPipe m_upstreamPipe;
		private byte[] m_downstreamBuffer;
		private readonly object m_syncWrite = new object();
		private int m_writePos;
		private long m_autoFlushDelay = AutoFlushDelayNever;
		private Timer m_autoFlushTimer;

		#endregion
	}
}
