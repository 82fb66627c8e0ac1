/*
 * An object returns an adapter of the requested type through GetAdapter.
 */
using System;

namespace Calbelia.ExtensionInterface
{
	public interface IAdaptable
	{
		Object GetAdapter(Type adapter);
	}
}
