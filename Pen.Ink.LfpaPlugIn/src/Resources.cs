using System.Reflection;
using Calbelia.Resources;

namespace Calbelia.Pen.Ink.PlugIns.Lfpa {
    internal class Resources {

        private static ResourceStack m_stack;

        /// <summary>
        /// Runs once, on first use of any member, so every property shares one stack.
        /// </summary>
        static Resources()
        {
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(),false);
        }

        /// <summary>
        /// Disposes the shared stack; the static constructor never runs again, so no stack is
        /// rebuilt for later lookups.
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

        /// <summary>
        ///   Looks up a localized string similar to Please make your Selection only a Form.
        /// </summary>
        public static string NotAFormDialogText {
            get {
                return Manager.GetString("NotAFormDialogText");
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Not a Form.
        /// </summary>
        public static string NotAFormDialogCaption {
            get {
                return Manager.GetString("NotAFormDialogCaption");
            }
        }
    }
}
