/*
 * Resolves adapters for itself through the shared adapter manager on Platform.
 */
using System;

namespace Calbelia.ExtensionInterface
{
	[Serializable]
	public class AdaptableObject: IAdaptable
	{
		public object GetAdapter(Type adapter)
		{
			return Platform.AdapterManager.GetAdapter(this, adapter);
		}
	}
}
