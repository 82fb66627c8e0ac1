/*
 * Builds one resource stack from this assembly, with the brand from the pen configuration pushed
 * on top. It exposes the stack as Manager and its base table as Base.
 */
using System.Reflection;
using Calbelia.Resources;
using Calbelia.Pen;

namespace Calbelia.Pen.Ink.Download.Server {
    public class Resources {
        /// <summary>
        /// Disposes the shared stack but leaves the field set, so Manager and Base still return it
        /// afterwards.
        /// </summary>
        public static void Close() {
            m_stack.Dispose();
        }

        public static IResourceTable Manager {
            get {
                return m_stack;
            }
        }

        public static IResourceTable Base {
            get {
                return m_stack.BaseTable;
            }
        }

        static private ResourceStack m_stack;

        static Resources() {
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), true);
            // global:: starts lookup at the root namespace, so this names the Calbelia.Pen
            // configuration, not this namespace's own Configuration class.
            m_stack.Push(global::Calbelia.Pen.Configuration.Brand);
        }
    } // class Resources
} // namespace Calbelia.Pen.Ink.Download.Server
