using System.Reflection;
using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.Ink.PlugIns.Journal
{
    /// <summary>
    /// Resource table for the Journal PlugIn assembly.
    /// </summary>
    internal class Resources
    {
        #region [Members]

        static ResourceStack m_stack;

        #endregion

        #region [Constructor/Destructor]

        /// <summary>
        /// Runs once, before the first use of any member, so every lookup shares the one stack
        /// built from this assembly.
        /// </summary>
        static Resources()
        {
            m_stack = new ResourceStack(System.Reflection.Assembly.GetExecutingAssembly(), false);
        }

        #endregion

        #region [Methods]

        /// <summary>
        /// Effectively close all the resource tables that have been opened already.
        /// </summary>
        public static void Close()
        {
            // Call only after the last lookup: the static constructor does not run again, so the
            // stack is not rebuilt after disposal.
            m_stack.Dispose();
        }

        #endregion

        #region [Properties]

        /// <summary>
        /// Gets the manager of the resources stack (only returns the IResourceTable interface).
        /// </summary>
        public static IResourceTable Manager
        {
            // Lookups through Manager go through the whole stack; Base exposes only its base
            // table.
            get { return m_stack; }
        }

        /// <summary>
        /// Gets the base table of the stack (only returns the IResourceTable interface).
        /// </summary>
        public static IResourceTable Base
        {
            get { return m_stack.BaseTable; }
        }

        //Strings
        /// <summary>Journal-Strings FileName.</summary>
        public static string FileName { get { return Manager.GetString("FileName"); } }

        #endregion
    }
}
