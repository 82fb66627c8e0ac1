using System;
using Microsoft.Win32;

namespace Calbelia.Runtime.Remoting.Configuration
{
	/// <summary>
	/// A service of this machine, keyed on its interface. The installer records where the server
	/// lives (RegisterServer: CodeBase); the running server records the channel it listens on
	/// (Publish: Url). Both are kept in the user's registry, which every process of the user
	/// shares.
	/// </summary>
	public class LocalServiceType : IServiceType
	{
		private const string ServicesKey = @"Software\Calbelia\Remoting\Services";
		private const string UriExtension = ".rem";
		private const string CodeBaseValue = "CodeBase";
		private const string UrlValue = "Url";

		private Type m_type;
		private string m_serverId;

		public LocalServiceType(Type type)
		{
			m_type = type;
			RemotingConfigurationAttribute configuration = RemotingConfigurationAttribute.Get(type);
			if (configuration != null && configuration.Name != null && configuration.Name.Length > 0)
				m_serverId = configuration.Name;
			else
				m_serverId = type.FullName;
		}

		/// <summary>
		/// From the service's ServerId, Uri or full Url.
		/// </summary>
		public LocalServiceType(string uri)
		{
			string serverId = uri;
			int slash = serverId.LastIndexOf('/');
			if (slash >= 0)
				serverId = serverId.Substring(slash + 1);
			if (serverId.EndsWith(UriExtension, StringComparison.OrdinalIgnoreCase))
				serverId = serverId.Substring(0, serverId.Length - UriExtension.Length);
			m_serverId = serverId;
		}

		public Type Type
		{
			get { return m_type; }
		}

		public string TypeName
		{
			get
			{
				if (m_type == null)
					return ServerId;
				return m_type.FullName + ", " + m_type.Assembly.GetName().Name;
			}
		}

		public virtual int Revision
		{
			get { return 0; }
		}

		public string Uri
		{
			get { return ServerId + UriExtension; }
		}

		public string Url
		{
			get
			{
				string channelUrl = GetValue(UrlValue);
				if (channelUrl == null)
					return null;
				return channelUrl + "/" + Uri;
			}
		}

		public string ServerId
		{
			get
			{
				if (Revision == 0)
					return m_serverId;
				return m_serverId + "." + Revision;
			}
		}

		public string CodeBase
		{
			get { return GetValue(CodeBaseValue); }
		}

		public bool Registered
		{
			get { return CodeBase != null; }
		}

		public void RegisterServer(string codeBase)
		{
			SetValue(CodeBaseValue, codeBase);
		}

		public void UnregisterServer()
		{
			try
			{
				Registry.CurrentUser.DeleteSubKeyTree(KeyName);
			}
			catch (ArgumentException)
			{
				// not registered
			}
		}

		public void Unregister()
		{
			UnregisterServer();
		}

		public void Publish(string channelUrl)
		{
			SetValue(UrlValue, channelUrl);
		}

		public void Unpublish()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName, true))
			{
				if (key != null)
					key.DeleteValue(UrlValue, false);
			}
		}

		public override string ToString()
		{
			return ServerId;
		}

		private string KeyName
		{
			get { return ServicesKey + @"\" + ServerId; }
		}

		private string GetValue(string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
			{
				if (key == null)
					return null;
				return key.GetValue(name) as string;
			}
		}

		private void SetValue(string name, string value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
			{
				key.SetValue(name, value);
			}
		}
	}

	/// <summary>
	/// Revision 1 of a service: published and registered apart from revision 0.
	/// </summary>
	public class LocalServiceType1 : LocalServiceType
	{
		public LocalServiceType1(Type type) : base(type)
		{
		}

		public override int Revision
		{
			get { return 1; }
		}
	}
}
