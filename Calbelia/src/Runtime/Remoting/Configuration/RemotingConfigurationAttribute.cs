using System;

namespace Calbelia.Runtime.Remoting.Configuration
{
	/// <summary>
	/// How a remote interface is reached: a Singleton is published under its own Uri and clients
	/// connect to it; None is never published and is only handed out by another object.
	/// </summary>
	public enum ActivationType
	{
		None,
		Singleton,
	}

	/// <summary>
	/// Names the service of a remote interface. Name becomes the service's ServerId (and so its
	/// Uri); without it the interface's full name is used.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, Inherited = false)]
	public class RemotingConfigurationAttribute : Attribute
	{
		private string m_name;
		private ActivationType m_activation = ActivationType.Singleton;

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public ActivationType Activation
		{
			get { return m_activation; }
			set { m_activation = value; }
		}

		internal static RemotingConfigurationAttribute Get(Type type)
		{
			if (type == null)
				return null;
			return (RemotingConfigurationAttribute)Attribute.GetCustomAttribute(type, typeof(RemotingConfigurationAttribute), false);
		}
	}
}
