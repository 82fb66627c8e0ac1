namespace Calbelia.Threading
{
	using System;
	using System.Threading;
	using Calbelia.Collections;
	using Calbelia.Diagnostics.Log;

	/// <summary>
	/// Represents an inter-thread FIFO binary transfer manager
	/// </summary>
	public sealed class BinaryInterthreadPipe : IDisposable
	{
		#region IMPLEMENTATION

		[NonSerialized]
		private static Log Log = new Log();

		private byte[] m_buffer;
		private int m_writeIndex;
		private int m_readIndex;
		/// <summary>
		/// Needed because equal read and write indexes mean either empty or full; this flag tells
		/// the two apart.
		/// </summary>
		private bool m_dataAvailable;
		private bool m_canceled;

		public object SyncRoot
		{
			get { return this; }
		}

		public object SyncData
		{
			get { return m_buffer; }
		}

		private bool IsFull
		{
			// Full when the write index has caught up with the read index while data remains
			// unread.
			get { return m_writeIndex == m_readIndex && m_dataAvailable; }
		}

		private bool IsEmpty
		{
			get { return !m_dataAvailable; }
		}

		private bool Canceled
		{
			get { return m_canceled; }
		}

		private int MaxWritableCount
		{
			get
			{
				if (IsEmpty)
				{
					return m_buffer.Length;
				}
				else if (m_readIndex < m_writeIndex)
				{
					// Free space wraps around the end; with length 8, read 2 and write 5, this
					// gives 8 - 5 + 2 = 5 free bytes.
					return m_buffer.Length - m_writeIndex + m_readIndex;
				}
				else
				{
					return m_readIndex - m_writeIndex;
				}
			}
		}

		private int MaxReadableCount
		{
			get
			{
				if (IsEmpty)
				{
					return 0;
				}
				else if (m_writeIndex <= m_readIndex)
				{
					// Covers both wrapped data and a full buffer; with length 8, write 1 and read
					// 6, this gives 8 + 1 - 6 = 3 readable bytes.
					return m_buffer.Length + m_writeIndex - m_readIndex;
				}
				else
				{
					return m_writeIndex - m_readIndex;
				}
			}
		}

		/// <summary>
		/// Pipe constructor
		/// </summary>
		/// <param name="size">The pipe size in bytes</param>
		public BinaryInterthreadPipe(int size)
		{
			Log.MethodEntry(size);

			if (size <= 0)
			{
				throw new ArgumentNullException("size");
			}

			this.m_buffer = new byte[size];
		}

		private void CheckValidity(byte[] array, int offset, int count)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array");
			}
			else if (offset < 0)
			{
				throw new ArgumentOutOfRangeException("offset");
			}
			else if (count < 0)
			{
				throw new ArgumentOutOfRangeException("count");
			}
			else if (array.Length - offset < count)
			{
				throw new ArgumentException("offset");
			}
		}

		private void CheckCanceled()
		{
			if (Canceled)
			{
				throw new OperationCanceledException();
			}
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~BinaryInterthreadPipe()
		{
			Cancel();
		}

		/// <summary>
		/// releases all ressources.
		/// </summary>
		public void Dispose()
		{
			Cancel();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Synchronous read
		/// </summary>
		/// <returns>Read byte</returns>
		public byte ReadByte()
		{
			return ReadByte(-1);
		}

		/// <summary>
		/// Synchronous read
		/// </summary>
		/// <param name="msTimeout">Timeout in ms</param>
		/// <returns>Read byte</returns>
		public byte ReadByte(int msTimeout)
		{
			// Waiting and reading happen under one lock so no other thread can take the byte
			// between the two steps.
			lock (SyncData)
			{
				WaitDataAvailable(msTimeout);

				byte value = m_buffer[m_readIndex];
				IncrementReadIndex();

				return value;
			}
		}

		/// <summary>
		/// Synchronous write
		/// </summary>
		/// <param name="value">The byte to write</param>
		public void WriteByte(byte value)
		{
			WriteByte(value, -1);
		}

		/// <summary>
		/// Synchronous write
		/// </summary>
		/// <param name="value">The byte to write</param>
		/// <param name="msTimeout">Timeout in ms</param>
		public void WriteByte(byte value, int msTimeout)
		{
			lock (SyncData)
			{
				WaitSpaceAvailable(msTimeout);

				m_buffer[m_writeIndex] = value;
				IncrementWriteIndex();
			}
		}

		private int ReadHelper(byte[] array, int offset, int count, int maxCount)
		{
			if (count > maxCount)
			{
				count = maxCount;
			}

			// A read that crosses the end of the buffer is split into two copies, the tail first
			// and then the start.
			int maxCopyCount = m_buffer.Length - m_readIndex;

			if (count > maxCopyCount)
			{
				System.Array.Copy(m_buffer, m_readIndex, array, offset, maxCopyCount);
				System.Array.Copy(m_buffer, 0, array, offset + maxCopyCount, count - maxCopyCount);
			}
			else
			{
				System.Array.Copy(m_buffer, m_readIndex, array, offset, count);
			}

			IncrementReadIndex(count);

			if (Log.IsInfoEnabled)
			{
				Log.MethodExit(ArrayServices.ToString(array, offset, count));
			}

			return count;
		}

		/// <summary>
		/// Synchronous read
		/// </summary>
		/// <param name="array">An array of bytes to read</param>
		/// <param name="offset">The zero-based byte offset in array at which to begin storing the data</param>
		/// <param name="count">The maximum number of bytes to read</param>
		/// <returns>The number of bytes read</returns>
		public int Read(byte[] array, int offset, int count)
		{
			return Read(array, offset, count, -1);
		}

		/// <summary>
		/// Synchronous read
		/// </summary>
		/// <param name="array">An array of bytes to read</param>
		/// <param name="offset">The zero-based byte offset in array at which to begin storing the data</param>
		/// <param name="count">The maximum number of bytes to read</param>
		/// <param name="msTimeout">Timeout in ms</param>
		/// <returns>The number of bytes read</returns>
		public int Read(byte[] array, int offset, int count, int msTimeout)
		{
			// Returns as soon as any data is present, so it may return fewer bytes than requested.
			int read;

			lock (SyncData)
			{
				WaitDataAvailable(msTimeout);
				read = ReadHelper(array, offset, count, MaxReadableCount);
			}

			return read;
		}

		/// <summary>
		/// Synchronous write
		/// </summary>
		/// <param name="array">An array of bytes to write</param>
		/// <param name="offset">The zero-based byte offset in array at which to begin storing the data</param>
		/// <param name="count">The number of bytes to write</param>
		/// <returns>The number of bytes written</returns>
		public int Write(byte[] array, int offset, int count)
		{
			return Write(array, offset, count, -1);
		}

		private int WriteHelper(byte[] array, int offset, int count, int maxCount)
		{
			if (count > maxCount)
			{
				count = maxCount;
			}

			if (Log.IsInfoEnabled)
			{
				Log.MethodEntry(ArrayServices.ToString(array, offset, count));
			}

			int maxCopyCount = m_buffer.Length - m_writeIndex;

			// A write that crosses the end wraps into the start; count is already limited so it
			// never reaches the read index.
			if (count > maxCopyCount)
			{
				System.Array.Copy(array, offset, m_buffer, m_writeIndex, maxCopyCount);
				System.Array.Copy(array, offset + maxCopyCount, m_buffer, 0, count - maxCopyCount);
			}
			else
			{
				System.Array.Copy(array, offset, m_buffer, m_writeIndex, count);
			}

			IncrementWriteIndex(count);

			return count;
		}

		/// <summary>
		/// Synchronous write
		/// </summary>
		/// <param name="array">An array of bytes to write</param>
		/// <param name="offset">The zero-based byte offset in array at which to begin storing the data</param>
		/// <param name="count">The number of bytes to write</param>
		/// <param name="msTimeout">Timeout in ms</param>
		/// <returns>The number of bytes written</returns>
		public int Write(byte[] array, int offset, int count, int msTimeout)
		{
			int write;

			lock (SyncData)
			{
				WaitSpaceAvailable(msTimeout);
				write = WriteHelper(array, offset, count, MaxWritableCount);
			}

			return write;
		}

		/// <summary>
		/// Synchronous read
		/// </summary>
		/// <param name="array">An array of bytes to read</param>
		/// <param name="offset">The zero-based byte offset in array at which to begin storing the data</param>
		/// <param name="count">The number of bytes to read</param>
		public void ReadExact(byte[] array, int offset, int count)
		{
			ReadExact(array, offset, count, -1);
		}

		/// <summary>
		/// Synchronous read
		/// </summary>
		/// <param name="array">An array of bytes to read</param>
		/// <param name="offset">The zero-based byte offset in array at which to begin storing the data</param>
		/// <param name="count">The number of bytes to read</param>
		/// <param name="msTimeout">-1 for infinite timeout</param>
		public void ReadExact(byte[] array, int offset, int count, int msTimeout)
		{
			CheckValidity(array, offset, count);

			// Repeats partial reads until count bytes arrive; each pass uses the full timeout, so
			// the total wait can exceed msTimeout.
			for (int read = 0; read < count; read += Read(array, offset + read, count - read, msTimeout))
			{
			}

			if (Log.IsInfoEnabled)
			{
				Log.MethodExit(ArrayServices.ToString(array, offset, count));
			}
		}

		/// <summary>
		/// Synchronous write
		/// </summary>
		/// <param name="array">An array of bytes to write</param>
		/// <param name="offset">The zero-based byte offset in array at which to begin storing the data</param>
		/// <param name="count">The number of bytes to write</param>
		public void WriteExact(byte[] array, int offset, int count)
		{
			WriteExact(array, offset, count, -1);
		}

		/// <summary>
		/// Synchronous write
		/// </summary>
		/// <param name="array">An array of bytes to write</param>
		/// <param name="offset">The zero-based byte offset in array at which to begin storing the data</param>
		/// <param name="count">The number of bytes to write</param>
		/// <param name="msTimeout">-1 for infinite timeout</param>
		public void WriteExact(byte[] array, int offset, int count, int msTimeout)
		{
			CheckValidity(array, offset, count);

			if (Log.IsInfoEnabled)
			{
				Log.MethodEntry(ArrayServices.ToString(array, offset, count), msTimeout);
			}

			// Repeats partial writes until every byte is stored, applying the timeout to each
			// wait.
			for (int write = 0; write < count; write += Write(array, offset + write, count - write, msTimeout))
			{
			}
		}

		private void WaitDataAvailable(int msTimeout)
		{
			CheckCanceled();

			// Waits again after each wakeup until data is present, and the method re-checks for
			// cancellation after waking.
			while (IsEmpty)
			{
				if (!Monitor.Wait(SyncData, msTimeout))
				{
					throw new TimeoutException();
				}

				CheckCanceled();
			}
		}

		private void WaitSpaceAvailable(int msTimeout)
		{
			CheckCanceled();

			while (IsFull)
			{
				if (!Monitor.Wait(SyncData, msTimeout))
				{
					throw new TimeoutException();
				}

				CheckCanceled();
			}
		}

		private void IncrementReadIndex()
		{
			IncrementReadIndex(1);
		}

		private void IncrementReadIndex(int increment)
		{
			// Wraps modulo the length; reaching the write index means everything was consumed, so
			// the buffer is marked empty.
			m_readIndex = (m_readIndex + increment) % m_buffer.Length;

			if (m_readIndex == m_writeIndex)
			{
				m_dataAvailable = false;
			}

			Log.Info("Pulsing(readPos={0},writePos={1},dataAvailable={2})", m_readIndex, m_writeIndex, m_dataAvailable);
			// Wakes every waiter, so a blocked writer is not passed over for a reader that only
			// waits again.
			Monitor.PulseAll(SyncData);
		}

		private void IncrementWriteIndex()
		{
			IncrementWriteIndex(1);
		}

		private void IncrementWriteIndex(int increment)
		{
			m_writeIndex = (m_writeIndex + increment) % m_buffer.Length;
			// Any write leaves data available, including one that fills the buffer so the indexes
			// meet.
			m_dataAvailable = true;

			Log.Info("Pulsing(readPos={0},writePos={1},dataAvailable={2})", m_readIndex, m_writeIndex, m_dataAvailable);
			Monitor.PulseAll(SyncData);
		}

		/// <summary>
		/// Cancels an incomplete inter-thread read or write operation
		/// </summary>
		public void Cancel()
		{
			// PulseAll wakes every blocked reader and writer, so they see the flag and throw
			// OperationCanceledException.
			lock (this.SyncData)
			{
				Log.MethodEntry();
				this.m_canceled = true;
				Monitor.PulseAll(this.SyncData);
			}
		}

		#endregion
	}
}
