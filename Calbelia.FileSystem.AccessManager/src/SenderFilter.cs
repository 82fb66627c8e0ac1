/*
 * ISenderFilter implementations where Accept returning true lets a sender through. ExcludeAll
 * rejects all senders. ExcludeMe rejects only ids equal in value to the stored id, because it uses
 * SenderId's overloaded !=. ExcludeSenderType rejects one type string by ordinal value.
 */
namespace Calbelia.FileSystem.AccessManager
{
	#region FileSystemNotificationFilter
	public class ExcludeAll : ISenderFilter
	{
		public ExcludeAll() {}
		public bool Accept(SenderId senderId) { return false; }
	}
	public class ExcludeMe : ISenderFilter
	{
		SenderId		m_excludedSenderId;

		public ExcludeMe(SenderId senderId) { m_excludedSenderId = senderId; }
		public bool Accept(SenderId senderId) { return m_excludedSenderId != senderId; }
	}

	public class ExcludeSenderType : ISenderFilter
	{
		string m_excludedSenderType;
		
		public ExcludeSenderType(string senderType) { m_excludedSenderType = senderType; }
		public bool Accept(SenderId senderId) { return m_excludedSenderType != senderId.SenderType; }
	}
	#endregion
}
