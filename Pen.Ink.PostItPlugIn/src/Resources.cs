/*
 * Holds one resource stack built from the executing assembly in the static constructor; Manager
 * and Base expose it and its base table, FileName reads a string from it, and Close disposes it.
 */
namespace Calbelia.Pen.Ink.PlugIns.PostIt {
    using System.Drawing;
    using System.Reflection;
    using Calbelia.Resources;
    using Calbelia.Resources.Core;

    /// <summary>Contains the application's resource stack.</summary>
    class Resources
    {
        private static ResourceStack m_stack;

        static Resources() {
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
        }
        public static void Close() {
            m_stack.Dispose();
        }
        public static IResourceTable Manager {
            get { return m_stack; }
        }
        public static IResourceTable Base {
            get { return m_stack.BaseTable; }
        }
        public static string FileName {
            // Looks the key up through Manager, the whole stack, rather than through Base.
            get { return Manager.GetString("FileName"); }
        }
    }
}
