using System;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Base of every object handed out through remoting. Proxies compare by the identity of the
	/// object they reach (GetRemoteThis, GetRemoteHashCode). The object lives until it is
	/// disconnected (RemoteObjectsTracker.DisconnectAll); derived classes that want a lease ask
	/// for the framework one through MarshalByRefObjectInitializeLifetimeService.
	/// </summary>
	[Serializable]
	public class RemoteObject : MarshalByRefObject, IRemoteObject
	{
		public object GetRemoteThis()
		{
			return this;
		}

		public int GetRemoteHashCode()
		{
			return GetHashCode();
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// The lease MarshalByRefObject gives by default, for derived classes that set their own
		/// lease times.
		/// </summary>
		protected object MarshalByRefObjectInitializeLifetimeService()
		{
			return base.InitializeLifetimeService();
		}
	}
}
