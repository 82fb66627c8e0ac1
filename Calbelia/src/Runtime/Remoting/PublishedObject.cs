/*
 * Base for a server object published under a service type. Create hands LocalServer a factory for
 * the concrete type and returns what Publish gives back. Dispose disconnects every tracked remote
 * object and unpublishes the service. PostDispose then disconnects this object from the server.
 */
using System;
using Calbelia.Diagnostics.Log;
using System.Runtime.Remoting.Lifetime;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Runtime.Remoting
{
	[Serializable]
	public abstract class PublishedObject : EventSender
	{
		public static PublishedObject Create(IServiceType serviceType, Type type)
		{
			return (PublishedObject)LocalServer.Publish(serviceType, new PublishedObjectFactory(type), false);
		}
    
		public static PublishedObject Create(IServiceType serviceType, Type type, bool dontThrow)
		{
			return (PublishedObject)LocalServer.Publish(serviceType, new PublishedObjectFactory(type), dontThrow);
		}

		protected PublishedObject(IServiceType serviceType)
		{
			m_serviceType = serviceType;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			// Remote objects are disconnected before the service is unpublished, so clients are
			// cut off first.
			RemoteObjectsTracker.Instance.DisconnectAll();
			LocalServer.Unpublish(m_serviceType);
		}
		protected override void PostDispose(bool disposing)
		{
			base.PostDispose(disposing);

			LocalServer.Disconnect(this);
		}
		private class PublishedObjectFactory : IPublishedObjectFactory
		{
			private Type m_type;

			public PublishedObjectFactory(Type type)
			{
				m_type = type;
			}
			public MarshalByRefObject Create(IServiceType serviceType)
			{
				// Activator looks for a constructor on the concrete type that takes one
				// IServiceType argument. It fails if no such constructor is found.
				return (MarshalByRefObject)Activator.CreateInstance(m_type, new object[] {serviceType});
			}
		}
		private IServiceType m_serviceType;
	}
}
