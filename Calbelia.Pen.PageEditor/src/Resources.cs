/*
 * Gives the page editor one shared resource stack, built from its own assembly in the static
 * constructor; Manager exposes it for string lookups such as command tooltips, and Base exposes
 * its base table.
 */
using System.Reflection;
using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Provides strongly-typed access to all localized resources of the page editor.
	/// </summary>
	public class Resources
	{
		//**************************************************

		#region Member

		static ResourceStack m_stack;

		#endregion

		//**************************************************

		#region Constructor

		static Resources()
		{
			m_stack = new ResourceStack( System.Reflection.Assembly.GetExecutingAssembly(), false );
		}

		#endregion

		//**************************************************

		#region Methods

		public static void Close()
		{
			// A static constructor runs only once, so the stack is not rebuilt after Close
			// disposes it.
			m_stack.Dispose();
		}

		#endregion

		//**************************************************

		#region Properties

		public static IResourceTable Manager
		{
			get{ return m_stack; }
		}

		public static IResourceTable Base
		{
			get{ return m_stack.BaseTable; }
		}

		#endregion
	}
}
