using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Services;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Follows the objects this process hands out through remoting. When one of them is
	/// disconnected (its lease expired, or DisconnectAll ran), the disconnect events registered by
	/// that object run; a short living object registers its Dispose there, so it goes away with
	/// its last client.
	/// </summary>
	public sealed class RemoteObjectsTracker : ITrackingHandler
	{
		private static RemoteObjectsTracker m_instance;
		private static readonly object m_syncInstance = new object();

		private readonly Hashtable m_objects = new Hashtable(new IdentityComparer());
		private readonly Hashtable m_disconnectEvents = new Hashtable(new IdentityComparer());

		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		private RemoteObjectsTracker()
		{
		}

		public static RemoteObjectsTracker Instance
		{
			get
			{
				lock (m_syncInstance)
				{
					if (m_instance == null)
					{
						m_instance = new RemoteObjectsTracker();
						TrackingServices.RegisterTrackingHandler(m_instance);
					}
					return m_instance;
				}
			}
		}

		/// <summary>
		/// The handler runs once, when the object it belongs to (its target) is disconnected.
		/// </summary>
		public void AddDisconnectEvent(Delegates.Void handler)
		{
			if (handler == null || handler.Target == null)
				return;

			lock (m_disconnectEvents.SyncRoot)
			{
				m_disconnectEvents[handler.Target] = (Delegates.Void)Delegate.Combine((Delegates.Void)m_disconnectEvents[handler.Target], handler);
			}
		}

		/// <summary>
		/// Disconnects every object this process has marshaled and that is still connected, but the
		/// published ones: a published object disposing calls this, and tells its clients it goes
		/// before it disconnects itself (PublishedObject.PostDispose).
		/// </summary>
		public void DisconnectAll()
		{
			object[] objects;
			lock (m_objects.SyncRoot)
			{
				objects = new object[m_objects.Count];
				m_objects.Keys.CopyTo(objects, 0);
			}

			foreach (object obj in objects)
			{
				if (LocalServer.IsPublished(obj))
					continue;
				try
				{
					RemotingServices.Disconnect((MarshalByRefObject)obj);
				}
				catch (Exception e)
				{
					Log.Warning(e);
				}
			}
		}

		#region ITrackingHandler

		public void MarshaledObject(object obj, ObjRef or)
		{
			if (obj == null || RemotingServices.IsTransparentProxy(obj))
				return;

			lock (m_objects.SyncRoot)
			{
				m_objects[obj] = null;
			}
		}

		public void UnmarshaledObject(object obj, ObjRef or)
		{
		}

		public void DisconnectedObject(object obj)
		{
			Delegates.Void handlers;

			lock (m_objects.SyncRoot)
			{
				m_objects.Remove(obj);
			}
			lock (m_disconnectEvents.SyncRoot)
			{
				handlers = (Delegates.Void)m_disconnectEvents[obj];
				m_disconnectEvents.Remove(obj);
			}

			if (handlers == null)
				return;

			foreach (Delegates.Void handler in handlers.GetInvocationList())
			{
				try
				{
					handler();
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}

		#endregion

		/// <summary>
		/// Objects are told apart by reference, whatever their Equals.
		/// </summary>
		private class IdentityComparer : IEqualityComparer
		{
			bool IEqualityComparer.Equals(object x, object y)
			{
				return object.ReferenceEquals(x, y);
			}

			int IEqualityComparer.GetHashCode(object obj)
			{
				return RuntimeHelpers.GetHashCode(obj);
			}
		}
	}
}
