/*
 * Keeps one static ResourceStack, built from the executing assembly on first use; Manager returns
 * it, Base returns its base table, and Close disposes it.
 */
using System.Reflection;

using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.CommandManagement
{
	public class Resources
	{
		public static void Close()
		{
			// The field is not cleared, so Manager still returns this disposed stack afterwards.
			m_stack.Dispose();
		}

		static Resources()
		{
			m_stack = new ResourceStack(System.Reflection.Assembly.GetExecutingAssembly(), false);
		}

		public static IResourceTable Manager
		{
			get
			{
				return m_stack;
			}
		}
		
		public static IResourceTable Base
		{
			get
			{
				return m_stack.BaseTable;
			}
		}

		private static ResourceStack m_stack;
	}
}
