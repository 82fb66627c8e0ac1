/*
 * Static access to this assembly's resource stack, opened when the class is first used and
 * released by Close. ExtendedMapiClassCompressedBinary returns the "Mapi.bin" entry as a Stream,
 * or null if that entry is not a stream.
 */
using System.IO;
using System.Reflection;
using System.Resources;

using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.Ink.PlugIns.Mapi
{
	internal class Resources
    {
		private static ResourceStack m_stack;

		static Resources()
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}

		public static void Close()
		{
			m_stack.Dispose();
		}

		#region ResourceTables
		public static IResourceTable Manager
		{
			get	{ return m_stack; }
		}

		public static IResourceTable Base
		{
			get	{ return m_stack.BaseTable; }
		}
		#endregion

		public static Stream ExtendedMapiClassCompressedBinary
		{
			get { return Manager.GetObject("Mapi.bin") as Stream; }
		}
	}
}
