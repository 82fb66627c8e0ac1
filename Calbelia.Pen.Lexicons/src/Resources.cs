/*
 * Shares one static ResourceStack over this assembly, created on the class's first use and exposed
 * as tables until Close disposes it.
 */
using System.Reflection;

using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.Lexicons
{
	public class Resources
	{
		#region construction - destruction

		static Resources()
		{
			m_stack = new ResourceStack( Assembly.GetExecutingAssembly(), false );
		}

		#endregion


		#region operations

		/// <summary>
		/// A static constructor runs only once, so the stack is not recreated after this call.
		/// </summary>
		public static void Close()
		{
			m_stack.Dispose();
		}

		#endregion


		#region properties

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

		#endregion


		static ResourceStack		m_stack;
	}
}
