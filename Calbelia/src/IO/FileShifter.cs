/*
 * Shortens a file in place by dropping its first bytes: the remaining bytes are copied down to
 * offset 0 through separate read and write streams, and the file is then truncated. A machine-wide
 * named mutex per path lets only one shift run per file at a time. The append mutex is shared with
 * whatever writes to the FileStream that was passed in; the length is read and the final block is
 * copied under it, so appends made during the shift are carried along. BeginShift runs the same
 * work on a background thread and reports the result through a ShiftDoneHandler.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Threading;

namespace Calbelia.IO
{
	/// <summary>
	/// Shifts (discards beginning) a file
	/// </summary>
	public sealed class FileShifter
	{
		[Serializable()]
		public class AlreadyShiftingException : ApplicationException
		{
			public AlreadyShiftingException() { }
			public AlreadyShiftingException(string message) : base(message) { }
			public AlreadyShiftingException(string message, Exception innerException) : base (message, innerException) { }
			public AlreadyShiftingException(SerializationInfo info, StreamingContext context) : base (info, context) { }
		}
		
		public delegate void ShiftDoneHandler( long shiftLength, long streamLength );

		private class ShiftThread
		{
			FileShifter m_shifter;
			long m_shiftLength;
			long m_blockSize;
			bool m_alignOnNewLine;
			ShiftDoneHandler m_doneHandler;
			
			Thread m_thread;
						
			public ShiftThread( 
				ThreadPriority priority,
				FileShifter shifter,
				long shiftLength,
				long blockSize,
				bool alignOnNewLine,
				ShiftDoneHandler doneHandler )
			{
				m_shifter = shifter;
				m_shiftLength = shiftLength;
				m_blockSize = blockSize;
				m_alignOnNewLine = alignOnNewLine;
				m_doneHandler = doneHandler;

				m_thread = new Thread(new ThreadStart(Run));
				m_thread.Name = "File Shifter";
				m_thread.Priority = priority;
			}
			
            public void Start()
            {
                m_thread.Start();
            }

			/// <summary>
			/// Passes the updated shift length and the new file length to the handler, or -1 for
			/// both when another shift of the same file already holds the mutex; other exceptions
			/// are not caught here.
			/// </summary>
			private void Run()
			{
				try
				{
					long streamLength = m_shifter.Shift( ref m_shiftLength, m_blockSize, m_alignOnNewLine );
					if( m_doneHandler != null ) {
						m_doneHandler( m_shiftLength, streamLength );
					}
				}
				catch (AlreadyShiftingException)
				{
					if( m_doneHandler != null ) {
						m_doneHandler( -1, -1 );
					}
				}
				// Keeps this ShiftThread reachable until Run has finished.
				GC.KeepAlive(this);
			}
		}

		private FileStream m_stream;
		/// <summary>
		/// Must be the same mutex the appending code takes around its writes to m_stream.
		/// </summary>
		private Mutex m_appendMutex;
		private Stream m_srcStream;
		private Stream m_dstStream;

		public FileShifter( FileStream stream, Mutex appendMutex )
		{
			m_stream = stream;
			m_appendMutex = appendMutex;
		}

		public void BeginShift( ThreadPriority priority, long shiftLength, long blockSize, 
                                bool alignOnNewLine, ShiftDoneHandler doneHandler )
		{
			ShiftThread s = new ShiftThread( 
				priority, 
				this, 
				shiftLength, 
				blockSize, 
				alignOnNewLine, 
				doneHandler );
				
			s.Start();
		}

		public long Shift( ref long shiftLength, long blockSize, bool alignOnNewLine )
		{
			Mutex shiftMutex = null;
			bool ownsMutex = false;
			try
			{
				// Requests initial ownership; ownsMutex comes back false when another thread or
				// process already holds a mutex with this name, and the streams are then never
				// opened.
				shiftMutex = new Mutex( 
					true, GetShiftMutexName( m_stream.Name ), out ownsMutex );
					
				if (!ownsMutex)
					throw new AlreadyShiftingException();

				// load on demand
				string path = m_stream.Name; // reread it
				m_srcStream = new FileStream( 
					path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite );

				m_dstStream = new FileStream( 
					path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite );

				m_srcStream.Seek(shiftLength, SeekOrigin.Begin);
				// Moves the cut to just after the next byte 10. Example: shiftLength 5 with a
				// newline at offset 7 gives 6, then 7 after byte 5, then 8 after byte 6, and the
				// newline stops the loop, so bytes 0 to 7 are dropped.
				if (alignOnNewLine)
				{
					shiftLength+=1;
					int readByte;
					while ((readByte = m_srcStream.ReadByte()) != 10 && readByte != -1) // New Line == 10
						shiftLength++;
				}
				
				byte [] buffer = new byte [blockSize];

				long streamLength = StreamLength;
				// Example: length 100, shift 30, block 32. Bytes 30-61 and 62-93 are copied
				// without the lock, the last 6 bytes are copied under it to offsets 64-69, and the
				// file is cut to 70.
				while (ShiftBlock( buffer, ref streamLength ))
                {
                    ;// Nothing
                }
				
				return streamLength;
			}
			finally
			{
				if( ownsMutex && m_dstStream != null ) 
				{
					m_dstStream.Close();
					m_dstStream = null;
				}

				if( ownsMutex && m_srcStream != null ) 
				{
					m_srcStream.Close();
					m_srcStream = null;
				}

				if( shiftMutex != null )
				{
					if( ownsMutex )
						shiftMutex.ReleaseMutex();
					shiftMutex.Close();
				}
			}
		}

		private bool ShiftBlock( byte[] buffer, ref long streamLength )
		{
			long srcPosition = m_srcStream.Position;
			int buffLength = buffer.Length;			
			// Blocks that end before the last known length cannot overlap new appends, so they are
			// copied without locking.
			if ((srcPosition + buffLength) < streamLength)
			{
				int bytesRead = m_srcStream.Read(buffer, 0, buffLength );
				m_dstStream.Write( buffer, 0, bytesRead );
				return true;
			}
			else
			{
				try
				{
					// Near the end the appender is held off, and the length is refreshed from its
					// write position, so bytes appended since the start are also moved.
					m_appendMutex.WaitOne();
					streamLength = m_stream.Position;
					int bytesRead = m_srcStream.Read(buffer, 0, buffLength );
					m_dstStream.Write( buffer, 0, bytesRead );
					// A full buffer means more data may follow, so the lock is released and the
					// loop continues with another block.
					if (bytesRead == buffLength)
						return true;

					m_dstStream.Flush();
					streamLength = m_dstStream.Position;
					// The write position is the new logical end; truncating through the appender's
					// stream makes the file this length, and the length is returned.
					m_stream.SetLength( streamLength );
				}
				finally
				{
					m_appendMutex.ReleaseMutex();
				}
				return false;
			}
		}

		private long StreamLength
		{
			get
			{
				try
				{
					m_appendMutex.WaitOne();
					return m_stream.Length;
				}
				finally
				{
					m_appendMutex.ReleaseMutex();
				}
			}
		}

		private static string GetShiftMutexName( string path )
		{
			return @"Global\Calbelia.IO.FileShifter." + GetMutexNameSuffix( path );
		}

		private static string GetMutexNameSuffix(string path)
		{
			// Backslashes are replaced because only the "Global\" prefix may contain one; for
			// example, "C:\Logs\App.log" becomes "c.logs.app.log".
			path = path.Replace(@":\", ".");
			path = path.Replace('\\', '.' );
			return path.ToLower( CultureInfo.InvariantCulture );
		}
	}
}
