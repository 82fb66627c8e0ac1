/*
 * Static access to this assembly's resource stack: the static constructor builds it once from the
 * executing assembly, the properties read from it, and Close disposes it.
 */
using Calbelia;

namespace Calbelia.Pen.Ink.PlugIns.MyScriptNotes
{
    internal class Resources
    {
        private static Calbelia.Resources.ResourceStack m_stack;

        static Resources()
        {
            m_stack = new Calbelia.Resources.ResourceStack(System.Reflection.Assembly.GetExecutingAssembly(), false);
        }

        public static void Close()
        {
            m_stack.Dispose();
        }

        public static Calbelia.Resources.IResourceTable Manager
        {
            get
            {
                return m_stack;
            }
        }

        public static Calbelia.Resources.IResourceTable Base
        {
            get
            {
                return m_stack.BaseTable;
            }
        }

        /// <summary>
        /// Looks up the FileName key through the whole stack, not only the base table.
        /// </summary>
        public static string FileName
        {
            get
            {
                return Manager.GetString("FileName");
            }
        }
    }
}
