/*
 * Wraps Client's remoting calls for the service type ServiceTypes.AccessManagerEngine. Instance
 * and Create() make the same CreateObject call on every read, with no caching. Get uses GetObject
 * instead. The overloads that take a handler return the Client.Connection uncast.
 */
using System;
using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	public class AccessManagerEngine
	{

		public static IEngine Instance
		{
			get
			{
				return (IEngine)Client.CreateObject(ServiceTypes.AccessManagerEngine);
			}
		}
		
		public static IEngine Create()
		{
			return (IEngine)Client.CreateObject(ServiceTypes.AccessManagerEngine);
		}

		public static IEngine Get()
		{
			return (IEngine)Client.GetObject(ServiceTypes.AccessManagerEngine);
		}
		
		public static Client.Connection Create(EventHandler onObject)
		{
			return Client.CreateObject(ServiceTypes.AccessManagerEngine, onObject);
		}

		public static Client.Connection Get(EventHandler onObject)
		{
			return Client.GetObject(ServiceTypes.AccessManagerEngine, onObject);
		}

	}
}
