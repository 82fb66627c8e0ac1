/*
 * Holds one shared resource stack for the search library, built once over the executing assembly;
 * Manager, Base and GetIcon all read from it.
 */
using System.Drawing;
using System.Reflection;
using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Provides resources access for libs.
	/// </summary>
	public class Resources
	{
		private static ResourceStack m_stack;

		static Resources()
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}

		/// <summary>
		/// Call only after the last lookup, since every accessor reads the stack this disposes.
		/// </summary>
		public static void Close()
		{
			m_stack.Dispose();
		}

		public static IResourceTable Manager
		{
			get { return m_stack; }
		}

		public static IResourceTable Base
		{
			get { return m_stack.BaseTable; }
		}

		public static System.Drawing.Icon GetIcon()
		{
			return Manager.GetIcon("Search.ico");
		}
	}
}
