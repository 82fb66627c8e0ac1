using System.Collections;
using System.Reflection;

using Calbelia.Resources.Core;

namespace Calbelia.Resources
{
	/// <summary>
	/// The resource stacks of several assemblies looked up as one table: the stack of the
	/// assembly added last is tried first and the first one, given at construction, last (it
	/// stays at index Count - 1). A brand pushed here is pushed on every stack, those added later
	/// included.
	/// </summary>
	public class ResourceStacks : ChainedResources
	{
		private readonly ArrayList m_brands = new ArrayList();

		public ResourceStacks(Assembly assembly, bool manageTypedResources)
			: base(manageTypedResources, false)
		{
			Add(assembly, manageTypedResources);
		}

		public override string Name
		{
			get { return this[Count - 1].Name; }
		}

		public int Count
		{
			get { return Tables.Count; }
		}

		public ResourceStack this[int index]
		{
			get { return (ResourceStack)Tables[index]; }
		}

		public ResourceStack Add(Assembly assembly)
		{
			return Add(assembly, ManageTypedResources);
		}

		public ResourceStack Add(Assembly assembly, bool manageTypedResources)
		{
			ResourceStack stack = new ResourceStack(assembly, manageTypedResources);
			foreach (string brand in m_brands)
			{
				stack.Push(brand);
			}
			Tables.Insert(0, stack);
			return stack;
		}

		public void Push(string brand)
		{
			m_brands.Add(brand);
			foreach (ResourceStack stack in Tables)
			{
				stack.Push(brand);
			}
		}
	}
}
