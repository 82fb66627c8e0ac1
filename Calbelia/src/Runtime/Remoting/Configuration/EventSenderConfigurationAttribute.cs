using System;

namespace Calbelia.Runtime.Remoting.Configuration
{
	/// <summary>
	/// Unicast: the events of one object go to the client that holds it. Topic: the events go to
	/// every subscriber of the service.
	/// </summary>
	public enum EventDistributionType
	{
		Unicast,
		Topic,
	}

	/// <summary>
	/// Describes the events an event sender interface raises: the enumeration of its event ids
	/// and how they are distributed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, Inherited = false)]
	public class EventSenderConfigurationAttribute : Attribute
	{
		private Type m_eventType;
		private EventDistributionType m_eventDistributionType = EventDistributionType.Topic;

		public EventSenderConfigurationAttribute(Type eventType)
		{
			m_eventType = eventType;
		}

		public Type EventType
		{
			get { return m_eventType; }
		}

		public EventDistributionType EventDistributionType
		{
			get { return m_eventDistributionType; }
			set { m_eventDistributionType = value; }
		}
	}
}
