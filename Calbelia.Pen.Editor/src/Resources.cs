/*
 * Holds one resource stack for this assembly, created when the class is first used. Manager
 * returns the stack, Base returns its base table, and Close disposes the stack.
 */
using System.Reflection;
using Calbelia.Resources;
using Calbelia.Resources.Core;


namespace Calbelia.Pen.Editor
{
	public class Resources
	{
		static private ResourceStack m_stack;

		static Resources()
		{
			m_stack = new Calbelia.Resources.ResourceStack(Assembly.GetExecutingAssembly(), false);
		}
		
		static public void Close()
		{
			m_stack.Dispose();
		}


		static public IResourceTable Manager
		{
			get
			{
				return m_stack;
			}
		}


		static public IResourceTable Base
		{
			get
			{
				return m_stack.BaseTable;
			}
		}
	}
}
