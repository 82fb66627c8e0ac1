using System;
using System.Reflection;
using System.Resources;
using System.Collections;

namespace Calbelia.ExtensionInterface
{
	/// <remarks>
	/// This will find implemented interface or try through an IAdapterFactory (if registred).
	/// </remarks>
	internal class AdapterManager: IAdapterManager
	{
		/// <summary>
		/// Hashtable of IAdapterFactory. Because the IAdapterFactory is a per type factory, 
		/// the key is a class type.
		/// </summary>
		private System.Collections.Hashtable	m_adapterFactories = new Hashtable();
		/// <summary>
		/// Hashtable of an Hashtable of ISimpleAdaptation. The first key is the
		/// initial implementation type of the adapter, the second one is the
		/// adaptation type.
		/// </summary>
		private System.Collections.Hashtable	m_simpleAdapters = new Hashtable();

		#region IAdapterManager members

		/// <summary>
		/// Register an IAdapterFactory for the passed type. Because, this is an
		/// IAdapterFactory, the adapters will work only for the passed type (and 
		/// not for inheritance).
		/// </summary>
		public void RegisterAdapters(IAdapterFactory factory, Type type)
		{
			// The first registration for a type wins, and later ones are ignored silently.
			if (!m_adapterFactories.Contains(type))
				m_adapterFactories.Add(type, factory);
		}

		/// <summary>
		/// Register an ISimpleAdaptation. The ISimpleAdaptation should declare
		/// an initial implementation type and an adaptation type.
		/// </summary>
		public void RegisterAdapter(ISimpleAdaptation simpleAdapter)
		{
			Hashtable adaptationTypes = null;
			if (!m_simpleAdapters.Contains(simpleAdapter.InitialImplementationType))
			{
				adaptationTypes = new Hashtable();
				m_simpleAdapters[simpleAdapter.InitialImplementationType] = adaptationTypes;
			}
			else
				adaptationTypes = (Hashtable)m_simpleAdapters[simpleAdapter.InitialImplementationType];

			// As with factories, the first adapter registered for an initial/adaptation pair is
			// kept.
			if (!adaptationTypes.Contains(simpleAdapter.AdaptationType))
				adaptationTypes[simpleAdapter.AdaptationType] = simpleAdapter;
		}

		/// <summary>
		/// Lookup uses the exact runtime type, never base types. The order is: implemented
		/// interface, then factory, then simple adapter.
		/// </summary>
		public object GetAdapter(object obj, Type adapterType)
		{
			// First chance: if the class implements the interface...
			if (Array.IndexOf(obj.GetType().GetInterfaces(), adapterType) >= 0)
				return obj;

			// Second chance: the type is registred to a non default
			// object adapter
			if (!m_adapterFactories.Contains(obj.GetType()) && !m_simpleAdapters.Contains(obj.GetType()))
				throw new UnregistredTypeException(string.Format("There is no registred adapter factory for type '{0}'.", obj.GetType()));

			IAdapterFactory factory = (IAdapterFactory)m_adapterFactories[obj.GetType()];
			if (factory != null)
			{
				// A factory may return null to let the simple-adapter lookup try next.
				object adapter = factory.GetAdapter(obj, adapterType);
				if (adapter != null)
					return adapter;
			}

			// Last chance: the type is registred to return a
			// simple adapter for the following object.
			if (m_simpleAdapters.Contains(obj.GetType()))
			{
				Hashtable adaptation = (Hashtable)m_simpleAdapters[obj.GetType()];
				if (adaptation.Contains(adapterType))
					return ((ISimpleAdaptation)adaptation[adapterType]).Adapt(obj);
			}

			// Fail over!
			throw new NotImplementedInterfaceException(string.Format("Type '{0}' has no adapter of type '{1}'.", obj.GetType(), adapterType));
		}

		#endregion
	}
}
