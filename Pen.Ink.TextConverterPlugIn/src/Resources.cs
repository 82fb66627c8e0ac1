/*
 * Gives static access to this assembly's resource strings through one ResourceStack created in the
 * static constructor. Manager returns the stack, Base its base table, and FileName reads the
 * "FileName" key through Manager. Close disposes the shared stack, after which these properties
 * return the disposed object.
 */
using Calbelia.Diagnostics;
using Calbelia.Resources;
using System.Reflection;
using System.Text;

namespace Calbelia.Pen.Ink.PlugIns.TextConverter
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
