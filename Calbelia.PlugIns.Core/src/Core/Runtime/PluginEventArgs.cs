/*
 * Event argument types that let handlers veto plug-in UI changes: each carries a Cancel flag that
 * starts false, so an unhandled event lets the change proceed.
 */
using System;
using System.Windows.Forms;

namespace Calbelia.PlugIns.Core.Runtime
{
    public class PluginMenuItemAddingEventArgs : EventArgs
    {
        private string m_path;
        private MainMenu m_mainMenu;
        private bool m_cancel = false;

        public PluginMenuItemAddingEventArgs(string path, MainMenu mainMenu)
        {
            m_path = path;
            m_mainMenu = mainMenu;
        }

        public string Path
        {
            get { return m_path; }
        }

        public MainMenu MainMenu
        {
            get { return m_mainMenu; }
        }

        /// <summary>
        /// UIBuilder reads this after raising MenuItemAdding and, when true, adds no menu item and
        /// returns null.
        /// </summary>
        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }
    }

    public class PluginHookingEventArgs : EventArgs
    {
        private bool m_cancel = false;

        public PluginHookingEventArgs() { }

        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }
    }
}
