using System.Reflection;
using Calbelia.Resources;

namespace Calbelia.Pen.Gds
{
	public class Resources
	{
		/// <summary>
		/// Current resource manager
		/// </summary>
		private static ResourceStack m_stack;

		/// <summary>
		/// Resources are discovered at class initialization.
		/// </summary>
		static Resources()
		{
			// Built once per process from this assembly; the brand's table is pushed on top so
			// branded strings override the base ones.
			m_stack = new ResourceStack( Assembly.GetExecutingAssembly(), true );
			m_stack.Push( Configuration.Brand );
		}

		/// <summary>
		/// Closes the current resource table.
		/// </summary>
		public static void Close()
		{
			// After Close, Manager and Base still return the disposed stack, because the static
			// constructor never runs again.
			m_stack.Dispose();
		}

		/// <summary>
		/// Accessor for the current resource manager.
		/// </summary>
		public static IResourceTable Manager
		{
			get{
				return m_stack;
			}
		}

		/// <summary>
		/// Accessor for the base resource manager
		/// </summary>
		public static IResourceTable Base
		{
			get{
				return m_stack.BaseTable;
			}
		}
	}
}
