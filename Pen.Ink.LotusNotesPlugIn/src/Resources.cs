/*
 * Exposes a static resource stack built from this plug-in's assembly, both as a resource table and
 * as its base table, along with a FileName string looked up from it. The stack is created when the
 * class is first used and lives until Close disposes it; the members keep returning that same
 * stack after Close.
 */
using Calbelia.Resources;

namespace Calbelia.Pen.Ink.PlugIns.LotusNotes
{
    internal class Resources
    {
        private static ResourceStack m_stack = new ResourceStack(System.Reflection.Assembly.GetExecutingAssembly(), false);
        public static void Close()
        {
            m_stack.Dispose();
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

        public static string FileName
        {
            get
            {
                return Manager.GetString("FileName");
            }
        }
    }
}
