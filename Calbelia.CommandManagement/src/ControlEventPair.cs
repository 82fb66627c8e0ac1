namespace Calbelia.CommandManagement
{
	using System;

	using Calbelia.CommandManagement.Events;
	using Calbelia.Runtime.Remoting;

	/// <summary>
	///   Only ControlEventPairs where control is not remote holds references to the control.
	/// </summary>
	public class ControlEventPair
	{
		private System.Object m_control;
		private Calbelia.CommandManagement.Events.AbstractEvents m_eventType;


		/// <summary>
		/// Returns a remote event pair if control is a remote object.
		/// </summary>
		public static ControlEventPair Create(Object controlInstance, AbstractEvents eventType)
		{
			// Proxies get the remote variant, which hashes through IRemoteObject; a local control
			// gets a plain ControlEventPair.
			if (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(controlInstance))
				return new RemoteControlEventPair(controlInstance, eventType);
			else
				return new ControlEventPair(controlInstance, eventType);
		}

		/// <summary>
		///		Control accessor.
		/// </summary>
		public System.Object Control
		{
			get { return m_control; }
		}
		
		/// <summary>
		///		Event type accessor.
		/// </summary>
		public Calbelia.CommandManagement.Events.AbstractEvents EventType
		{
			get { return m_eventType; }
		}


		/// <summary>
		///		Constructor.
		/// </summary>
		/// <param name="c">Control.</param>
		/// <param name="e">Event type.</param>
		public ControlEventPair(Object c, AbstractEvents e)
		{
			m_control = c;
			m_eventType = e;
		}


		/// <summary>
		///		Compare a control/eventType pair with this one.
		///		Pair are equal iff control and event types are equal.
		/// </summary>
		public override bool Equals(object o)
		{
			// Only valid against another ControlEventPair: any other type throws
			// InvalidCastException, and null throws NullReferenceException.
			ControlEventPair pair = (ControlEventPair)o;

			return 
				pair.Control.Equals(Control) &&
				pair.EventType.Equals(EventType);
		}


		/// <summary>
		///		Compute the hashcode for this pair.
		/// </summary>
		/// <remarks>
		///		Computation uses both control and event type.
		/// </remarks>
		public override int GetHashCode()
		{
			// Both parts feed the hash, so pairs equal under Equals hash alike; the sum wraps on
			// overflow in the default unchecked context.
			return Control.GetHashCode() + EventType.GetHashCode();
		}


		/// <summary>
		///		Provides a string for those objects.
		/// </summary>
		/// <returns>A string..</returns>
		public override string ToString()
		{
			return Control.ToString()+"-"+EventType.ToString();
		}
	}

	/// <summary>
	/// Only remote content is the control reference.
	/// This enables a control's transparent proxy to be compared in a more
	/// advanced way.
	/// </summary>
	public class RemoteControlEventPair : ControlEventPair
	{
		/// <summary>
		///		Constructor.
		/// </summary>
		/// <param name="c">Control.</param>
		/// <param name="e">Event type.</param>
		public RemoteControlEventPair(Object c, AbstractEvents e) : base(c, e)
		{
		}

		/// <summary>
		///		Compare a control/eventType pair with this one.
		///		Pair are equal iff control and event types are equal.
		/// </summary>
		public override bool Equals(object o)
		{
			// The argument must be a RemoteControlEventPair; a plain ControlEventPair throws
			// InvalidCastException.
			RemoteControlEventPair pair = (RemoteControlEventPair)o;

			bool controlsAreEqual = Control.Equals(pair.Control);
			bool eventsAreEqual = EventType.Equals(pair.EventType);
			return ( controlsAreEqual ? eventsAreEqual : false );
		}


		/// <summary>
		///		Compute the hashcode for this pair.
		/// </summary>
		/// <remarks>
		///		Computation uses both control and event type.
		/// </remarks>
		public override int GetHashCode()
		{
			// The control must implement IRemoteObject, or the cast throws. Proxies to the same
			// remote object then hash alike.
			return ((IRemoteObject)Control).GetRemoteHashCode() + EventType.GetHashCode();
		}


		/// <summary>
		///		Provides a string for those objects.
		/// </summary>
		/// <returns>A string..</returns>
		public override string ToString()
		{
			return Control.ToString()+"-"+EventType.ToString();
		}
	}
}
