using System.Reflection;

using Calbelia.Resources.Core;

namespace Calbelia.Resources
{
	/// <summary>
	/// Plain resource tables, without brands.
	/// </summary>
	public class ResourceTable
	{
		/// <summary>The resources embedded in the assembly (the caller disposes the table).</summary>
		public static IResourceTable Get(Assembly assembly)
		{
			return new RealEmbeddedResources(null, assembly, false, false);
		}
	}
}
