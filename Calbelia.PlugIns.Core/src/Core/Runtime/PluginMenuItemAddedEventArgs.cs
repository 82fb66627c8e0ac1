/*
 * Holds a menu path, a main menu and a menu item as read-only event data, set once through the
 * constructor and exposed only through getters.
 */
using System;
using System.Windows.Forms;

namespace Calbelia.PlugIns.Core.Runtime {
    public class PluginMenuItemAddedEventArgs : System.EventArgs {
        private string m_path;
        private MainMenu m_mainMenu;
        private MenuItem m_menuItem;

        /// <summary>
        /// Arguments are stored as given, with no null checks, so any property can return null.
        /// </summary>
        public PluginMenuItemAddedEventArgs(string path, MainMenu mainMenu, MenuItem menuItem) {
            this.m_path = path;
            this.m_mainMenu = mainMenu;
            this.m_menuItem = menuItem;
        }

        public string Path {
            get { return this.m_path; }
        }

        public MainMenu MainMenu {
            get { return this.m_mainMenu; }
        }

        public MenuItem MenuItem {
            get { return this.m_menuItem; }
        }
    }
}
