/*
 * Names an initial type and an adaptation type, and Adapt maps an object between them.
 */
using System;

namespace Calbelia.ExtensionInterface
{
	public interface ISimpleAdaptation
	{
		Type InitialImplementationType
		{
			get;
		}

		Type AdaptationType
		{
			get;
		}

		Object Adapt(Object obj);
	}
}
