using System.Reflection;
using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.TextConverter
{
    /// <summary>
    /// Static access to this assembly's resources; the stack is built on first use of any member.
    /// </summary>
    public class Resources
    {
        #region Variables

        /// <summary>
        /// The resource stack.
        /// </summary>
        private static ResourceStack m_stack;
        
        #endregion
        #region Constructor
        
        /// <summary>
        /// Static constructor.
        /// </summary>
        static Resources()
        {
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
        }
        
        #endregion
        
        #region Methods
        
        /// <summary>
        /// Disposes the shared stack. The static constructor never runs again, so Manager and Base
        /// keep returning the disposed stack after this.
        /// </summary>
        public static void Close()
        {
            m_stack.Dispose();
        }
        
        #endregion
        #region Public Static Properties

        /// <summary>
        /// Resource manager, to browse resources through all assemblies.
        /// Typical usage : Resources.Manager.GetString()
        /// </summary>
        public static IResourceTable Manager
        {
            get
            {
                return m_stack;
            }
        }

        /// <summary>
        /// Only resources in the base assembly
        /// Typical usage: Resources.Base.GetString()
        /// </summary>
        public static IResourceTable Base
        {
            get
            {
                // Lookups here see only the base assembly, not the rest of the stack.
                return m_stack.BaseTable;
            }
        }
        #endregion
    }
}
