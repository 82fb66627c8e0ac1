/*
 * Minimal ISite that lets a component created outside a designer carry a name and an arbitrary
 * Tag; each instance owns its own new Container and reports DesignMode as false.
 */
using System;
using System.ComponentModel;

using Calbelia.Diagnostics.Log;

namespace Calbelia.UI.Extensions
{
	public class ComponentInfo : ISite, IServiceProvider
	{
		private string     m_name;
		private IComponent m_component;
		private IContainer m_container;
		private object     m_tag = null;		
		[NonSerialized]
		private static Log Log = new Log();
		
		public ComponentInfo(string name, Component component)
		{
			m_name = name;
			m_component = component;
			m_container = new Container();
		}

		public string Name
		{
			get
			{ 
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}
		
		public IComponent Component
		{
			get
			{ 
				return m_component;
			}
		}

		public IContainer Container
		{
			get
			{ 
				return m_container;
			}
		}

		public bool DesignMode
		{
			get
			{ 
				return false;
			}
		}
	
		/// <summary>
		/// Provides no services: each request is logged with the site name and the requested type,
		/// and then null is returned.
		/// </summary>
		public object GetService(Type serviceType)
		{
			Log.MethodEntryId(m_name, serviceType);

			return null;
		}

		public object Tag
		{
			set
			{
				m_tag = value;
			}
			get
			{
				return m_tag;
			}
		}
	}
}
