/*
 * Carries the SenderId of the source of an event and an optional data object. The protected
 * constructor builds SenderId("", 0), and the single-argument form leaves Data null.
 */
using System;

namespace Calbelia.FileSystem.AccessManager
{
	[Serializable()]
	public class SenderEventArgs : EventArgs
	{
		readonly SenderId	m_senderId;
		readonly object		m_data;

		protected SenderEventArgs() : this(new SenderId("", 0)) {}
		public SenderEventArgs(SenderId senderId) : this(senderId, null) {}
		public SenderEventArgs(SenderId senderId, object data)
		{
			m_senderId = senderId;
			m_data = data;
		}

		public SenderId SenderId { get{return m_senderId;} }
		public object Data { get{return m_data;} }
	}
}
