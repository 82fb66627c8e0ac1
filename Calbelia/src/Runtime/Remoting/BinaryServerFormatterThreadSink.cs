using System.Collections;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Threading;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// First sink of the server channel, in front of the binary formatter sink. Remote calls run on
	/// channel threads; each call runs as a background thread so a pending call never keeps the
	/// process alive once its message loop has ended.
	/// </summary>
	internal class BinaryServerFormatterThreadSink : IServerChannelSink
	{
		private IServerChannelSink m_next;

		public BinaryServerFormatterThreadSink(IServerChannelSink next)
		{
			m_next = next;
		}

		public IServerChannelSink NextChannelSink
		{
			get { return m_next; }
		}

		public IDictionary Properties
		{
			get { return m_next.Properties; }
		}

		public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			Thread.CurrentThread.IsBackground = true;
			return m_next.ProcessMessage(sinkStack, requestMsg, requestHeaders, requestStream, out responseMsg, out responseHeaders, out responseStream);
		}

		public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers, Stream stream)
		{
			// Never pushed on the sink stack, so the response goes straight to the sink before it.
			sinkStack.AsyncProcessResponse(msg, headers, stream);
		}

		public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers)
		{
			return null;
		}
	}
}
