using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Publishes this process's services. Every process (server or client) has one TCP channel
	/// on the loopback address, on a port the system picks: it carries the calls a process makes
	/// and the calls it receives (published services, and the events and lease renewals that come
	/// back to a client). A published service records the channel's address in its service type,
	/// where clients find it. The address holds a name of this process's own: the remoting runtime
	/// keeps one proxy per object Uri, so a client must not take a restarted server's service for
	/// the ended one it still holds.
	/// </summary>
	public sealed class LocalServer
	{
		private const string LoopbackAddress = "127.0.0.1";

		private static readonly object m_syncChannel = new object();
		private static TcpChannel m_channel;
		private static string m_channelUrl;
		private static readonly string m_instance = Guid.NewGuid().ToString("N");
		private static readonly Hashtable m_published = new Hashtable();

		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		private LocalServer()
		{
		}

		/// <summary>
		/// Registers the channel of this process once, and returns its address.
		/// </summary>
		internal static string RegisterChannel()
		{
			lock (m_syncChannel)
			{
				if (m_channel == null)
				{
					BinaryServerFormatterThreadSinkProvider serverProvider = new BinaryServerFormatterThreadSinkProvider();
					// Events carry delegates and client objects, which the default (Low) filter
					// level refuses.
					serverProvider.TypeFilterLevel = TypeFilterLevel.Full;

					IDictionary properties = new Hashtable();
					properties["name"] = "Calbelia";
					properties["port"] = 0;
					properties["bindTo"] = LoopbackAddress;
					properties["machineName"] = LoopbackAddress;

					TcpChannel channel = new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider);
					ChannelServices.RegisterChannel(channel, false);

					m_channelUrl = ((ChannelDataStore)channel.ChannelData).ChannelUris[0] + "/" + m_instance;
					m_channel = channel;

					// Follows from now on what this process marshals.
					RemoteObjectsTracker tracker = RemoteObjectsTracker.Instance;
					Log.Info("remoting channel {0}", m_channelUrl);
				}
				return m_channelUrl;
			}
		}

		/// <summary>
		/// Creates the service object and publishes it. A service that is already published, by
		/// this process or by a running server, is not published twice: AlreadyPublishedException,
		/// or null when dontThrow is set.
		/// </summary>
		public static MarshalByRefObject Publish(IServiceType serviceType, IPublishedObjectFactory factory, bool dontThrow)
		{
			string channelUrl = RegisterChannel();

			lock (m_published.SyncRoot)
			{
				if (m_published.ContainsKey(serviceType.Uri) || Client.Connect(serviceType) != null)
				{
					if (dontThrow)
						return null;
					throw new AlreadyPublishedException(string.Format("Service {0} is already published", serviceType.ServerId));
				}

				MarshalByRefObject publishedObject = factory.Create(serviceType);
				RemotingServices.Marshal(publishedObject, m_instance + "/" + serviceType.Uri);
				m_published[serviceType.Uri] = publishedObject;
				serviceType.Publish(channelUrl);

				Log.Info("{0} published at {1}", serviceType.ServerId, serviceType.Url);
				return publishedObject;
			}
		}

		/// <summary>
		/// Withdraws the service: clients no longer find it.
		/// </summary>
		public static void Unpublish(IServiceType serviceType)
		{
			lock (m_published.SyncRoot)
			{
				if (!m_published.ContainsKey(serviceType.Uri))
					return;
				m_published.Remove(serviceType.Uri);

				// Another copy may have published since; its address stays.
				if (serviceType.Url == m_channelUrl + "/" + serviceType.Uri)
					serviceType.Unpublish();
			}
		}

		internal static bool IsPublished(object obj)
		{
			lock (m_published.SyncRoot)
			{
				return m_published.ContainsValue(obj);
			}
		}

		/// <summary>
		/// Cuts the object from its remote clients.
		/// </summary>
		public static void Disconnect(MarshalByRefObject publishedObject)
		{
			RemotingServices.Disconnect(publishedObject);
		}
	}
}
