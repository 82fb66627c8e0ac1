using System.Reflection;
using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>
	/// The strings of the properties dialog (Strings.resx): property names, descriptions and
	/// categories, read through the resource stack.
	/// </summary>
	public class Resources
	{
		private static ResourceStack m_stack;

		static Resources()
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}

		public static IResourceTable Manager
		{
			get { return m_stack; }
		}
	}
}
