using System.Reflection;
using Calbelia.Resources;

namespace Calbelia.Pen.Device.Download
{
	/// <summary>
	/// The module's strings, with the brand's resources layered over the assembly's own.
	/// </summary>
	public class Resources
	{
		private static ResourceStack m_stack;

		static Resources()
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), true);
			m_stack.Push(Calbelia.Pen.Configuration.Brand);
		}

		public static IResourceTable Manager { get { return m_stack; } }
	}
}
