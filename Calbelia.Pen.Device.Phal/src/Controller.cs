using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Threading;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.Device.Phal
{
	/// <summary>
	/// Controls the communications with PHAL
	/// </summary>
	public sealed class Controller : IDisposable
	{
		private const int BufferSize = 256;
		/// <summary>
		/// IPEndPoint reads this long with its low-order byte first, so the bytes are 7F 00 00 01,
		/// the loopback address 127.0.0.1.
		/// </summary>
		private const long LocalHostIpAddress = 0x0100007FL;
		private const int RendezvousPort = 3715;

		TcpClient m_rvClient;
		NetworkStream m_rvStream;
		
		Byte[] m_buffer = new Byte[BufferSize];
		StringBuilder m_message = new StringBuilder();

		Control m_control;

		#region Delegates

		/// <summary>
		/// Handler for controller publications
		/// </summary>
		public delegate void Handler(Controller controller);

		#endregion

		#region Exceptions

		/// <summary>
		/// Thrown when an event handler of the controller fails
		/// </summary>
		[Serializable]
		public class ClientException : ApplicationException
		{
			public ClientException()
			{
			}

			public ClientException(string message) : base(message)
			{
			}

			public ClientException(string message, Exception innerException) : base(message, innerException)
			{
			}

			public ClientException(SerializationInfo info, StreamingContext context) : base(info, context)
			{
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when a connection is attempted
		/// </summary>
		public event Handler Connecting;

		/// <summary>
		/// Occurs when a connection cannot be established
		/// </summary>
		public event Handler ConnectionFailed;

		/// <summary>
		/// Occurs when a connection with the client is established
		/// </summary>
		public event Handler Connected;

		/// <summary>
		/// Occurs when a connection to the service ends
		/// </summary>
		public event Handler Disconnected;

		/// <summary>
		/// Occurs when a pen is docked
		/// </summary>
		public event PenHeader.Handler PenDocked;

		/// <summary>
		/// Occurs when a pen is undocked
		/// </summary>
		/// <remarks>By the time this event is invoked, the pen is no longer available</remarks>
		public event PenHeader.Handler PenUndocked;

		#endregion

		#region Logging

		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
		
		#endregion

		#region Constructors and finalizer

		/// <summary>
		/// Initializes a new instance of the Controller class
		/// </summary>
		public Controller() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the Controller class
		/// </summary>
		/// <param name="control">Allow all method calls to marshal back to this control permitting cross thread scenarios</param>
		public Controller(Control control)
		{
			m_control = control;
		}

		/// <summary>
		/// Finalizes the Controller instance
		/// </summary>
		~Controller()
		{
			Dispose(false);
		}

		#endregion

		#region IDisposable members

		/// <summary>
		/// Disposes the client controller
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// Only Dispose closes the socket. The finalizer path leaves the managed objects alone.
			if (disposing)
			{
				Close();
			}
		}

		#endregion

		#region Close method

		/// <summary>
		/// Closes the clients connection to PHAL
		/// </summary>
		private void Close()
		{
			lock (this)
			{
				if (m_rvStream != null)
				{
					m_rvStream.Close();
					m_rvStream = null;
				}
				if (m_rvClient != null)
				{
					m_rvClient.Close();
					m_rvClient = null;
				}
			}
		}

		#endregion

		#region Connect methods

		/// <summary>
		/// Begins an asynchronous connection to PHAL
		/// </summary>
		/// <remarks>The connection is handled on a different thread</remarks>
		public void BeginConnect()
		{
			Log.MethodEntry();
			Thread connectThread = new Thread(new ThreadStart(Connect));
			connectThread.Name = "Rendezvous connection";
			connectThread.Start();
		}

		/// <summary>
		/// Connects to PHAL
		/// </summary>
		/// <remarks>
		/// This continually retries to connect to PHAL until successful.  So, this method will
		/// remain blocked until a connection to PHAL is established.
		/// </remarks>
		public void Connect()
		{
			Log.MethodEntry();
			lock (this)
			{
				if (m_rvClient != null)
				{
					// Close takes the same lock again, which is allowed because Monitor locks are
					// reentrant.
					Close();
				}
				m_rvClient = new TcpClient();
				// A partial reply left by the previous connection must not prefix the new one.
				m_message.Length = 0;
			}
			Raise(Connecting);
			if (!RvConnect())
			{
				Raise(ConnectionFailed);
				// ConnectionFailed is raised once, and the retries then repeat about every
				// millisecond until a connection is made or the client is closed.
				do
				{
					Thread.Sleep(1);
					if (m_rvClient == null)
					{
						return;
					}
				}
				while (!RvConnect());
			}
			Raise(Connected);
			Log.MethodExit();
		}

		/// <summary>
		/// Subscribe for pen docking events
		/// </summary>
		/// <remarks>Active when when <see cref="Connect"/> is complete</remarks>
		public void Subscribe()
		{
			Log.MethodEntry();
			if (m_rvStream == null)
			{
				throw new InvalidOperationException("Call BeginConnect/Connect first");
			}
			SendCommand("RVA1\r\nsubscribe=RVP");
			// LIST comes after the subscription, so pens that are already docked arrive as LISTED
			// and are raised as PenDocked.
			SendCommand("LIST");
			BeginReceive();
		}

		private NetworkStream RvStream
		{
			get
			{
				// The field is copied first, so a Close on another thread cannot null it between
				// the check and the return.
				NetworkStream stream = m_rvStream;
				if (stream == null)
				{
					throw new ObjectDisposedException(ToString()); 
				}
				return stream;
			}
		}

		/// <summary>
		/// Connects to the Rendezvous Client
		/// </summary>
		/// <returns>True if a connection was established, false otherwise</returns>
		private bool RvConnect()
		{
			Log.MethodEntry();
			try
			{
				lock (this)
				{
					if (m_rvClient == null)
					{
						// The client was closed, which counts as a failed attempt.
						return false;
					}
					m_rvClient.Connect(new IPEndPoint(LocalHostIpAddress, RendezvousPort));
					m_rvStream = m_rvClient.GetStream();
				}
				return true;
			}
			catch (SocketException exception)
			{
				if (Log.IsVerboseEnabled) Log.Warning(exception);
				return false;
			}
		}

		#endregion

		#region Command methods

		/// <summary>
		/// Sends the specified command to PHAL
		/// </summary>
		private void SendCommand(string message)
		{
			if (Log.IsVerboseEnabled) Log.MethodEntry(message);
			// One byte larger than the text, and the extra last byte stays zero, so every command
			// ends with the \0 terminator that the replies also use. Characters outside ASCII are
			// sent as '?'.
			Byte[] messageBytes = new Byte[message.Length + 1];
			Encoding.ASCII.GetBytes(message, 0, message.Length, messageBytes, 0);
			RvStream.Write(messageBytes, 0, messageBytes.Length);
		}

		/// <summary>
		/// Initiates receipt of data from PHAL
		/// </summary>
		private void BeginReceive()
		{
			if (Log.IsVerboseEnabled) Log.MethodEntry();
			RvStream.BeginRead(m_buffer, 0, BufferSize, new AsyncCallback(OnReceived), null);
		}

		/// <summary>
		/// Receives and waits for data from PHAL
		/// </summary>
		/// <returns>The amount of data received</returns>
		private int Receive()
		{
			if (Log.IsVerboseEnabled) Log.MethodEntry();
			return RvStream.Read(m_buffer, 0, BufferSize);
		}

		/// <summary>
		/// Called when data is available to be read
		/// </summary>
		/// <param name="result">Status of the asynchronous operation</param>
		private void OnReceived(IAsyncResult result)
		{
			if (Log.IsVerboseEnabled) Log.MethodEntry();
			try
			{
				// Since BeginRead is asynchronous, it will throw NullReferenceException when the socket has been closed
				try
				{
					int length = RvStream.EndRead(result);
					// Zero bytes means the service closed the connection, and no further read is
					// started.
					if (length == 0)
					{
						Raise(Disconnected);
					}
					else
					{
						// Only 256 bytes fit per read, so data that is already waiting is drained
						// before parsing. A reply whose rest arrives later stays buffered until
						// its terminator is received.
						SaveReceivedData(length);
						while (RvStream.DataAvailable)
						{
							SaveReceivedData(Receive());
						}
						string received = m_message.ToString();
						int end = received.LastIndexOf('\0') + 1;
						m_message.Remove(0, end);
						Parse(received.Substring(0, end));
						// The next read starts only after parsing, so m_buffer and m_message are
						// never used by two reads at once.
						BeginReceive();
					}
				}
				catch (ObjectDisposedException)
				{
					// Client has already been deactivated at this point
				}
				catch (IOException error)
				{
					if (Log.IsVerboseEnabled) Log.Warning(error);
					Raise(Disconnected);
				}
				catch (Exception error)
				{
					Log.Error(error);
					BeginReceive();
					Thread.Sleep(1);
				}
			}
			catch (ObjectDisposedException)
			{
				// Client has already been deactivated at this point so there's nothing to do here
			}
			catch (IOException exception)
			{
				if (exception.InnerException is ObjectDisposedException)
				{
					// Application has been terminated at this point so there's nothing to do here
					return;
				}
				throw;
			}
			finally
			{
				if (Log.IsVerboseEnabled)
				{
					Log.MethodExit();
				}
			}
		}

		/// <summary>
		/// Save the received bytes as a string
		/// </summary>
		/// <param name="length">Number of characters to consume</param>
		private void SaveReceivedData(int length)
		{
			m_message.Append(Encoding.ASCII.GetString(m_buffer, 0, length));
		}
		
		/// <summary>
		/// Parses the response and throws the appropriate event
		/// </summary>
		private void Parse(string response)
		{
			if (Log.IsVerboseEnabled) Log.MethodEntry(response);
			if (response.Length == 0)
			{
				return;
			}
			// PHAL sends \0 as message terminator, \0 can split its header and payload, throw away ending \0.
			string[] messages = Regex.Split(response, @"\0", RegexOptions.Singleline);
			foreach (string message in messages)
			{
				// This is break, not continue: the empty piece after the final \0 ends the loop,
				// and so does anything after two \0 in a row.
				if (message.Length == 0)
				{
					break;
				}
				string[] segments = Regex.Split(message, @"\r\n", RegexOptions.Singleline);
				// IsInterned returns null for text that is not in the intern pool. Null matches no
				// case, so unknown headers are skipped.
				switch (string.IsInterned(segments[0]))
				{
					case "LISTED":
					case "CONNECT":
						Raise(PenDocked, ParsePen(segments, 2));
						break;
					case "DISCONNECT":
						Raise(PenUndocked, ParsePen(segments, 2));
						break;
				}
			}
		}

		/// <summary>
		/// Parses a pen out of the collection based around the first index
		/// </summary>
		private PenHeader ParsePen(string[] lines, int startIndex)
		{
			ulong serialNumber = 0;
			int port = 0;
			string brand = string.Empty;
			string platform = string.Empty;
			ArrayList supportedProtocols = new ArrayList();

			// Fields start at the third line. A repeated key keeps its last value, except
			// acc-prot, which collects every value. A missing key keeps its default of 0 or an
			// empty string.
			for (int index = startIndex; index < lines.Length; index++)
			{
				if (lines[index].Length <= 0)
				{
					continue;
				}
				string[] tokens = Regex.Split(lines[index], "=");
				switch (string.IsInterned(tokens[0]))
				{
					case "service-port":
						port = int.Parse(tokens[1]);
						break;
					case "acc-prot":
						supportedProtocols.Add(tokens[1]);
						break;
					case "pen-brand":
						brand = tokens[1];
						break;
					case "pen-platform":
						platform = tokens[1];
						break;
					case "pen-id":
						// The first two characters are dropped and the rest is read as hex, so
						// "0x1A" gives 26. Text that is not hex throws, and OnReceived then logs
						// it and drops the rest of that batch.
						serialNumber = ulong.Parse(tokens[1].Substring(2), System.Globalization.NumberStyles.HexNumber);
						break;
				}
			}
			return new PenHeader(serialNumber, port, brand, platform, (string[]) supportedProtocols.ToArray(typeof(string)));
		}

		#endregion

		#region Raise methods

		/// <summary>
		/// Raises the event with the specified handler if they exist
		/// </summary>
		private void Raise(Handler handler)
		{
			if (handler != null)
			{
				try
				{
					if (m_control == null)
					{
						handler(this);
					}
					else
					{
						// Invoke waits until the control's thread has run the handler.
						m_control.Invoke(handler, new Object[] {this});
					}
				}
				catch (Exception exception)
				{
					// Handler failures are wrapped. During receiving they reach the catch in
					// OnReceived, which logs them and restarts the read.
					throw new ClientException(exception.Message, exception);
				}
			}
		}

		/// <summary>
		/// Raises the event with the specified handler if they exist
		/// </summary>
		private void Raise(PenHeader.Handler handler, PenHeader pen)
		{
			if (handler != null)
			{
				try
				{
					if (m_control == null)
					{
						handler(pen);
					}
					else
					{
						m_control.Invoke(handler, new Object[] {pen});
					}
				}
				catch (Exception exception)
				{
					throw new ClientException(exception.Message, exception);
				}
			}
		}

		#endregion
	}
}
