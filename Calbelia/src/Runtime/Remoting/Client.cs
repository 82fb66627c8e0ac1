using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Reaches the services of this machine. CreateObject connects to the service and, when its
	/// server is not running, starts the server from the code base its installer registered and
	/// waits for it; GetObject only connects. Each object returned is sponsored (ClientSponsor)
	/// until ReleaseObject, so the server keeps it while this client holds it.
	/// </summary>
	public sealed class Client
	{
		/// <summary>
		/// Milliseconds CreateObject waits for a server it started.
		/// </summary>
		public const int DefaultTimeout = 60000;

		private const int StartPollInterval = 250;
		private const int ConnectionRetryInterval = 1000;

		private static readonly object m_syncStart = new object();

		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		private Client()
		{
		}

		public static object CreateObject(IServiceType serviceType)
		{
			return CreateObject(serviceType, DefaultTimeout);
		}

		/// <param name="timeout">Milliseconds to wait for a server started here.</param>
		public static object CreateObject(IServiceType serviceType, int timeout)
		{
			object remoteObject = Connect(serviceType);
			if (remoteObject == null)
			{
				lock (m_syncStart)
				{
					remoteObject = Connect(serviceType);
					if (remoteObject == null)
						remoteObject = StartServer(serviceType, timeout);
				}
			}
			ClientSponsor.AddRef(remoteObject);
			return remoteObject;
		}

		/// <summary>
		/// Null when the service is not running.
		/// </summary>
		public static object GetObject(IServiceType serviceType)
		{
			object remoteObject = Connect(serviceType);
			if (remoteObject != null)
				ClientSponsor.AddRef(remoteObject);
			return remoteObject;
		}

		public static Connection CreateObject(IServiceType serviceType, EventHandler onObject)
		{
			return new Connection(serviceType, onObject, null, true);
		}

		public static Connection CreateObject(IServiceType serviceType, EventHandler onObject, Control control)
		{
			return new Connection(serviceType, onObject, control, true);
		}

		public static Connection GetObject(IServiceType serviceType, EventHandler onObject)
		{
			return new Connection(serviceType, onObject, null, false);
		}

		public static Connection GetObject(IServiceType serviceType, EventHandler onObject, Control control)
		{
			return new Connection(serviceType, onObject, control, false);
		}

		/// <summary>
		/// Gives back one reference taken by CreateObject or GetObject.
		/// </summary>
		public static void ReleaseObject(object remoteObject)
		{
			IRemoteObject obj = remoteObject as IRemoteObject;
			if (obj != null)
				ClientSponsor.Release(obj);
		}

		/// <summary>
		/// The published object of the service, or null when no running server answers at the
		/// address the service recorded.
		/// </summary>
		internal static object Connect(IServiceType serviceType)
		{
			LocalServer.RegisterChannel();

			string url = serviceType.Url;
			if (url == null)
				return null;

			try
			{
				object wellKnown = RemotingServices.Connect(serviceType.Type != null ? serviceType.Type : typeof(IRemoteObject), url);
				// A first call tells a live server from an address left behind. It returns the
				// object as the server hands it out elsewhere (event senders, parameters), so this
				// process holds one proxy for it, whichever way it came.
				return ((IRemoteObject)wellKnown).GetRemoteThis();
			}
			catch (SocketException e)
			{
				Log.Verbose("{0}: {1}", url, e.Message);
			}
			catch (RemotingException e)
			{
				Log.Verbose("{0}: {1}", url, e.Message);
			}
			catch (IOException e)
			{
				Log.Verbose("{0}: {1}", url, e.Message);
			}
			return null;
		}

		private static object StartServer(IServiceType serviceType, int timeout)
		{
			string codeBase = serviceType.CodeBase;
			if (codeBase == null)
				throw new RemotingException(string.Format("Service {0} is not registered: no server to start", serviceType.ServerId));

			Log.Info("starting {0} for {1}", codeBase, serviceType.ServerId);
			Process server;
			try
			{
				server = Process.Start(GetStartInfo(codeBase));
			}
			catch (Exception e)
			{
				throw new RemotingException(string.Format("Server {0} of service {1} could not be started", codeBase, serviceType.ServerId), e);
			}

			DateTime deadline = DateTime.Now.AddMilliseconds(timeout);
			do
			{
				Thread.Sleep(StartPollInterval);
				bool exited = server.HasExited;
				object remoteObject = Connect(serviceType);
				if (remoteObject != null)
					return remoteObject;
				// A server that ended without publishing will not publish any more.
				if (exited)
					break;
			}
			while (DateTime.Now < deadline);

			string state = server.HasExited ? "exited with code " + server.ExitCode : "still running";
			throw new RemotingException(string.Format("Service {0} was not published within {1} ms (server {2} {3})", serviceType.ServerId, timeout, codeBase, state));
		}

		/// <summary>
		/// Outside Windows a managed program runs through the runtime running this one.
		/// </summary>
		private static ProcessStartInfo GetStartInfo(string codeBase)
		{
			ProcessStartInfo startInfo;
			if (Type.GetType("Mono.Runtime") != null && System.Environment.OSVersion.Platform == PlatformID.Unix
				&& codeBase.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
			{
				string runtime = Process.GetCurrentProcess().MainModule.FileName;
				if (Path.GetFileName(runtime).IndexOf("mono", StringComparison.OrdinalIgnoreCase) < 0)
					runtime = "mono";
				startInfo = new ProcessStartInfo(runtime, "\"" + codeBase + "\"");
			}
			else
			{
				startInfo = new ProcessStartInfo(codeBase);
			}
			startInfo.UseShellExecute = false;
			startInfo.WorkingDirectory = Path.GetDirectoryName(codeBase);
			return startInfo;
		}

		/// <summary>
		/// A connection made in the background: the handler gets the remote object as sender as
		/// soon as it is available (on the control's thread when a control is given). A created
		/// connection tries once; a got one waits until a server publishes the service. Dispose
		/// stops the waiting.
		/// </summary>
		public class Connection : IDisposable
		{
			private IServiceType m_serviceType;
			private EventHandler m_onObject;
			private Control m_control;
			private bool m_create;
			private ManualResetEvent m_stop = new ManualResetEvent(false);

			internal Connection(IServiceType serviceType, EventHandler onObject, Control control, bool create)
			{
				m_serviceType = serviceType;
				m_onObject = onObject;
				m_control = control;
				m_create = create;

				Thread thread = new Thread(new ThreadStart(Run));
				thread.IsBackground = true;
				thread.Name = "Connection " + serviceType.ServerId;
				thread.Start();
			}

			public void Dispose()
			{
				m_stop.Set();
			}

			private void Run()
			{
				do
				{
					object remoteObject = null;
					try
					{
						remoteObject = m_create ? CreateObject(m_serviceType) : GetObject(m_serviceType);
					}
					catch (Exception e)
					{
						Log.Warning(e);
						if (m_create)
							return;
					}

					if (remoteObject != null)
					{
						Deliver(remoteObject);
						return;
					}
				}
				while (!m_stop.WaitOne(ConnectionRetryInterval, false));
			}

			private void Deliver(object remoteObject)
			{
				try
				{
					if (m_control != null && m_control.IsHandleCreated)
						m_control.Invoke(m_onObject, new object[] { remoteObject, EventArgs.Empty });
					else
						m_onObject(remoteObject, EventArgs.Empty);
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}
	}
}
