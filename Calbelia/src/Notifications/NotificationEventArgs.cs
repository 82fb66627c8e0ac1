/*
 * Event arguments carrying one arbitrary payload object, fixed at construction and read-only
 * afterwards.
 */
using System;

namespace Calbelia.Notifications 
{
	[Serializable]
	public class NotificationEventArgs : EventArgs 
	{
		private readonly object				m_data;
		public object Data
		{
			get { return m_data; }
		}
		
		public NotificationEventArgs(object data)
		{
			m_data			= data;
		}
		
		public override string ToString() 
		{
			return base.ToString() + ":" + m_data.ToString();
		}
	}
}
