using System;

namespace Calbelia.ExtensionInterface
{
	public interface IAdapterManager
	{
		/// <summary>
		/// Registers the given adapter factory as a source of adapters for the given class called <c>adapter</c>.
		/// </summary>
		void RegisterAdapters(IAdapterFactory factory, Type adapter);

		/// <summary>
		/// Registers a simple adaptation that can be executed without a common interface
		/// </summary>
		void RegisterAdapter(ISimpleAdaptation simpleAdapter);
		
		/// <summary>
		/// Looks up an adapter for obj among the registered factories and simple adaptations.
		/// </summary>
		Object GetAdapter(Object obj, Type adapterType);
	}
}
