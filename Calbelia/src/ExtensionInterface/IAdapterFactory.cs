/*
 * Factory listing its supported adapter types and adapting a given object to one.
 */
using System;

namespace Calbelia.ExtensionInterface
{
	public interface IAdapterFactory
	{
		Type[] Adapters
		{
			get;
		}

		Object GetAdapter(Object obj, Type adapter);
	}
}
