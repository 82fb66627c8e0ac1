using System;
using Calbelia.Threading;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// The concrete event sender: one subscription lock and two activation queues per sender, one
	/// for replaying state to new subscribers, one for events raised with BeginRaiseEvent.
	/// </summary>
	[Serializable]
	public class EventSender : EventSenderBase, IDisposable
	{
		public EventSender()
		{
		}

		public override object SyncSubscribe
		{
			get { return m_syncSubscribe; }
		}

		public override ActivationQueue SubscriptionQueue
		{
			get { return m_subscriptionQueue; }
		}

		public override ActivationQueue EventsQueue
		{
			get { return m_eventsQueue; }
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		protected override void PostDispose(bool disposing)
		{
			base.PostDispose(disposing);
		}

		[NonSerialized] private object m_syncSubscribe = new object();
		[NonSerialized] private ActivationQueue m_subscriptionQueue = new ActivationQueue();
		[NonSerialized] private ActivationQueue m_eventsQueue = new ActivationQueue();
	}
}
