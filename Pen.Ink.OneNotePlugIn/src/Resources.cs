/*
 * Supplies the plug-in's localized strings from a resource stack that the static constructor
 * builds once from the executing assembly. Manager and Base expose the stack and its base table,
 * and each string property looks up a fixed key.
 */
using System.Reflection;

using Calbelia.Resources;

namespace Calbelia.Pen.Ink.PlugIns.OneNote
{
    using ResourcesBase = Calbelia.Resources.Core.AbstractResources;

	/// <summary>
	/// Summary description for Resources.
	/// </summary>
	internal class Resources
	{
        #region Public methods
        /// <summary>
        /// Nothing recreates the stack, so any lookup after Close uses the disposed stack.
        /// </summary>
        public static void Close()
        {
            m_stack.Dispose();
        }

        #endregion

        #region Static properties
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
        #endregion

        #region Public static properties
        static public string TextTitle
        {
            get
            {
                return Manager.GetString("TextTitle");
            }
        }
        /// <summary>
        /// OneNoteSection uses this string as its name, in front of ".one".
        /// </summary>
        static public string MyIoNotesFolderName
        {
            get
            {
                return Manager.GetString("MyIoNotesFolderName");
            }
        }
        #endregion


        #region Private static methods and fields
        static private ResourceStack m_stack;

		static Resources()
		{
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}
        #endregion
	}
}
