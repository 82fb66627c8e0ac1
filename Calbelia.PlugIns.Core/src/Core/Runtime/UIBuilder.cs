using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.UI;
using Calbelia.UI.Extensions;
using Calbelia.PlugIns.Core.Runtime.Metadata;

namespace Calbelia.PlugIns.Core.Runtime
{
	/// <summary>
	/// Inserts plug-in widgets into the host UI by slash-separated path
	/// "Root/Container/Item[/Sub...]". Root is the main control's site name; Container is a main
	/// menu, context menu, toolbar or tab control.
	/// </summary>
	public class UIBuilder : IUIBuilder
	{
		private const int DefaultMinIndex = 0;
		const char SLASH = '/';

		/// <summary>
		/// Key is the container path, value is the boxed int minimum index. A missing key means
		/// DefaultMinIndex.
		/// </summary>
		private Hashtable m_toolBarMinIndexes = new Hashtable();
		/// <summary>
		/// Key is the container path, value is a Hashtable mapping action id to the action's
		/// requested index. It is used to turn requested indexes into positions.
		/// </summary>
		private Hashtable m_requestedButtonIndexes;

		private Hashtable m_menuMinIndexes = new Hashtable();
		private Hashtable m_requestedMenuItemIndexes;

		private Hashtable m_tabMinIndexes = new Hashtable();
		private Hashtable m_requestedTabPageIndexes;

		private IApplicationPlatform m_platform;

        public event PluginMenuItemAddingHandler MenuItemAdding;
        public event PluginMenuItemAddedHandler MenuItemAdded;

		protected UIBuilder()
		{
			m_requestedButtonIndexes = new Hashtable();
			m_requestedMenuItemIndexes = new Hashtable();
			m_requestedTabPageIndexes = new Hashtable();
		}

		public UIBuilder(IApplicationPlatform platform) : this()
		{
			m_platform = platform;
		}
		
		#region widgets handling
		public System.ComponentModel.Component InsertToolBarButton(Platform platform, Calbelia.PlugIns.Core.Runtime.Metadata.Action action)
		{			
			// Each insert replaces the stored platform with the one passed in; FindMainControl
			// reads it.
			m_platform = platform;

			// Get the tool bar insertion minimum index and the widget minimum index
			string toolBarPath = action.Path.Substring(0, action.Path.LastIndexOf(SLASH));

			int toolBarInsertionMinIndex = GetToolBarInsertionMinIndex(toolBarPath);

			// Deal with path level indexes
			AdaptActionIndex(action, m_requestedButtonIndexes, toolBarInsertionMinIndex);

			// Add the toolbar button to the toolbar
            Component widget = this.AddWidget(action.Path, action.Index);
			Require.IsNotNull(widget, "widget", string.Format("Plug-ins : '{0}' parent not found", action.Path), typeof(NoParentException));

			// A drop-down entry under a button comes back as a MenuItem; it is returned as is,
			// without being disabled or given an image.
			if (!(widget is ToolBarButton))
			{
				return widget;
			}

			ToolBarButton button = widget as ToolBarButton;

			// The tool bar buttons are disabled at first, they will be enabled when a plugin
			// action serves a configure command (i.e the button is considered to be ready to work)
			button.Enabled = false;
            Image image = action.Image;

			if (image != null) 
			{
				// Appends the image to the parent toolbar's shared list, so every call adds a new
				// entry even for a repeated image. The parent toolbar must have an ImageList.
				button.Parent.ImageList.Images.Add(image);
				button.ImageIndex = button.Parent.ImageList.Images.Count - 1;
			}

            return button;
		}

		/// <summary>
		/// Set the minimum index value (i.e. include) for the tool bar buttons insertion.
		/// 
		/// This method should be called before the insertion of the buttons with a value not smaller 
		/// than the number of buttons currently present in the tool bar.
		/// </summary>
		/// <param name="toolBarPath">the action path of the tool bar</param>
		/// <param name="minIndex">the minimum index value</param>
		public void SetToolBarInsertionMinIndex(string toolBarPath, int minIndex)
		{
			m_toolBarMinIndexes[toolBarPath] = minIndex;			
		}

		// Get the tool bar insertion minimum index. Returns 0 if no minimum index was defined.
		private int GetToolBarInsertionMinIndex(string toolBarPath)
		{
			if (!m_toolBarMinIndexes.Contains(toolBarPath))
			{
				return DefaultMinIndex;
			}

			return (int)m_toolBarMinIndexes[toolBarPath];
		}

		public MenuItem InsertMenuItem(Platform platform, Calbelia.PlugIns.Core.Runtime.Metadata.Action action)
		{
			m_platform = platform;

			// Get the menu insertion minimum index and the widget minimum index
			string menuPath = action.Path.Substring(0, action.Path.LastIndexOf(SLASH));
			int menuInsertionMinIndex = GetMenuInsertionMinIndex(menuPath);

			// Deal with path level indexes
			AdaptActionIndex(action, m_requestedMenuItemIndexes, menuInsertionMinIndex);

			object menuObject = this.AddWidget(action.Path, action.Index);
			if (menuObject == null)
			{
				return null;
			}

			// Menu items are disabled at first, they will be enabled when a plugin
			// action serves a configure command (i.e the menu is considered to be ready to work)
			MenuItem menuItem = menuObject as MenuItem;
    		// menuObject is not type-checked. A path that resolves to a toolbar or tab control
    		// makes menuItem null and this line throws.
    		menuItem.Enabled = false;            
            
			return menuItem;
		}

		/// <summary>
		/// Set the minimum index value (i.e. include) for the menu items insertion.
		/// 
		/// This method should be called before the insertion of the items with a value not smaller 
		/// than the number of items currently present in the menu.
		/// </summary>
		/// <param name="menuPath">the action path of the menu</param>
		/// <param name="minIndex">the minimum index value</param>
		public void SetMenuInsertionMinIndex(string menuPath, int minIndex)
		{
			m_menuMinIndexes[menuPath] = minIndex;			
		}

		// Get the menu insertion minimum index. Returns 0 if no minimum index was defined.
		private int GetMenuInsertionMinIndex(string menuPath)
		{
			if (!m_menuMinIndexes.Contains(menuPath))
			{
				return DefaultMinIndex;
			}

			return (int)m_menuMinIndexes[menuPath];
		}

		public TabPage InsertTabPage(Platform platform, Calbelia.PlugIns.Core.Runtime.Metadata.Action action)
		{
			m_platform = platform;
			
			// Get the tab insertion minimum index and the widget minimum index
			string tabPath = action.Path.Substring(0, action.Path.LastIndexOf(SLASH));
			int tabInsertionMinIndex = GetTabInsertionMinIndex(tabPath);

			// Deal with path level indexes
			AdaptActionIndex(action, m_requestedTabPageIndexes, tabInsertionMinIndex);
			
			object tab = this.AddWidget(action.Path, action.Index);
			Require.IsTrue(tab is TabPage, string.Format("Plug-ins : '{0}' parent not found", action.Path), typeof(NoParentException));

			TabPage tabPage = tab as TabPage;

			tabPage.Enabled = true;			
            
			return tabPage;
		}

		/// <summary>
		/// Set the minimum index value (i.e. include) for the tab pages insertion.
		/// 
		/// This method should be called before the insertion of the tabs with a value not smaller 
		/// than the number of tab pages currently present in the tab control.
		/// </summary>
		/// <param name="tabPath">the action path of the tab control</param>
		/// <param name="minIndex">the minimum index value</param>
		public void SetTabInsertionMinIndex(string tabPath, int minIndex)
		{
			m_tabMinIndexes[tabPath] = minIndex;			
		}

		// Get the tab insertion minimum index. Returns 0 if no minimum index was defined.
		private int GetTabInsertionMinIndex(string tabPath)
		{
			if (!m_tabMinIndexes.Contains(tabPath))
			{
				return DefaultMinIndex;
			}

			return (int)m_tabMinIndexes[tabPath];
		}

		/// <summary>
		/// Returns null when the main-menu adding event is cancelled or a deeper menu level is
		/// missing. A missing root control or container raises NoParentException.
		/// </summary>
		protected System.ComponentModel.Component AddWidget(string path, int index)
		{
			// At least, the root widget, the parent widget and the child widget should be defined to insert a transient widget
            string[] pathComponent = path.Split(SLASH);
            ArrayList pathComponentList = new ArrayList(pathComponent);
			// Needs at least three components, for example "Main/mainMenu/File"; "Main/File" is
			// rejected.
			Require.IsTrue(pathComponentList.Count > 2, string.Format("Plug-ins : '{0}' bad widget path", path), typeof(BadUsageException));

			Control mainControl = this.FindMainControl(pathComponent[0]);
			Require.IsNotNull(mainControl, "mainControl", string.Format("Plug-ins : '{0}' form not found", path), typeof(NoParentException));

			// Remove form name path's component
			pathComponentList.RemoveAt(0);

			// The main menu is searched only when the root is a Form. Otherwise lookup falls
			// through to context menus, then toolbars, then tab controls, in that order.
			if (mainControl is Form)
			{
				MainMenu mainMenu = this.FindMainMenu(mainControl as Form, pathComponent[1]);
				if (mainMenu != null)
				{
					pathComponentList.RemoveAt(0);

					bool cancelled;
					InvokePlugInMenuItemAddingEvent(path, mainMenu, out cancelled);

					if(cancelled)
						return null;

					MenuItem menuItem = this.AddMenuItem(mainMenu, pathComponentList, index);	

					InvokePlugInMenuItemAddedEvent(path, mainMenu, menuItem);

					// The Added event fires before this check, so handlers can receive a null menu
					// item.
					Require.IsNotNull(menuItem, "menuItem", string.Format("Plug-ins : '{0}' parent menu item not found", path), typeof(NoParentException));
					return menuItem;
				}
			}

			ContextMenu contextMenu = this.FindContextMenu(mainControl, pathComponent[1]);
			if (contextMenu != null)
			{
				pathComponentList.RemoveAt(0);
				
				MenuItem menuItem = this.AddMenuItem(contextMenu, pathComponentList, index);
				Require.IsNotNull(menuItem, "menuItem", string.Format("Plug-ins : '{0}' parent context menu item not found", path), typeof(NoParentException));

				return menuItem;
			}

			ToolBar toolBar = this.FindToolBar(mainControl, pathComponent[1]);
			if (toolBar != null)
			{
				pathComponentList.RemoveAt(0);

				return this.AddToolBarButton(toolBar, pathComponentList, index);
			}

			TabControl tabControl = this.FindTabControl(mainControl, pathComponent[1]);
			if (tabControl != null)
			{
				pathComponentList.RemoveAt(0);

				return this.AddTabPage(tabControl, pathComponentList, index);
			}

			Require.IsTrue(false, string.Format("Plug-ins : '{0}' parent not found", path), typeof(NoParentException));
			return null;
		}

		/// <summary>
		/// Matches by site name, so a main control created without a designer site is never found.
		/// </summary>
		private Control FindMainControl(string rootControlName)
		{
			// Application Main Control was set to null during application's dispose process.
			// This situation may happen when the Dispose Method of a plugin was executed.
			// In this case, UIBuilder's methods don't do anything.
			if(m_platform == null
				|| m_platform.ApplicationMainControl == null
				|| m_platform.ApplicationMainControl.Site == null
				|| m_platform.ApplicationMainControl.Site.Name != rootControlName)
			{
				return null;
			}
			else
			{
				return m_platform.ApplicationMainControl;
			}
		}

		private MainMenu FindMainMenu(Form form, string name)
		{
			if (form.Menu == null || form.Menu.Site == null)
			{
				return null;
			}

			if (form.Menu.Site.Name == name)
			{
				return form.Menu;
			}

			return null;
		}

		private ContextMenu FindContextMenu(Control control, string name)
		{
			if ((control.ContextMenu != null) && (control.ContextMenu.Site != null) && (control.ContextMenu.Site.Name == name))
			{
				return control.ContextMenu;
			}

            foreach (Control internalControl in control.Controls)
			{
				ContextMenu contextMenu = this.FindContextMenu(internalControl, name);
				if (contextMenu != null)
				{
					return contextMenu;
				}
			}

			return null;
		}
        		
		/// <summary>
		/// Reuses an existing item when the whole path matches. It creates one item only when the
		/// path stops one level below an existing parent. Deeper missing levels return null.
		/// </summary>
		private MenuItem AddMenuItem(Menu menu, ArrayList pathComponentList, int index)
		{
			Menu parentMenu = this.FindParentMenuItem(menu, pathComponentList);
			if (pathComponentList.Count > 1)
			{
				return null;
			}

			if (parentMenu != null && pathComponentList.Count == 0)
			{
				return parentMenu as MenuItem;
			}

			parentMenu = parentMenu == null ? menu : parentMenu;

            MenuItem newMenuItem = ComponentHelper.CreateMenuItem(pathComponentList[0] as string, string.Empty);
            // A negative index counts back from the end: with 5 items, -2 gives position 3. Both
            // directions are clamped to the valid range 0..Count.
            int menuItemIndex = (index >= 0) ? Math.Min(index, parentMenu.MenuItems.Count) : Math.Max(0, parentMenu.MenuItems.Count - Math.Abs(index));
            parentMenu.MenuItems.Add(menuItemIndex, newMenuItem);

			return newMenuItem;
		}

		/// <summary>
		/// Consumes matched components from the list, and callers rely on the count left
		/// afterwards. Only top-level items are compared with the first component.
		/// </summary>
		private MenuItem FindParentMenuItem(Menu menu, ArrayList pathComponentList)
		{
			foreach (MenuItem menuItem in menu.MenuItems)
			{
				if (menuItem.Site != null && menuItem.Site.Name == (string)pathComponentList[0])
				{
					pathComponentList.RemoveAt(0);

					if (pathComponentList.Count == 0)
					{
						return menuItem;
					}

					return this.FindSubMenuItem(menuItem, pathComponentList);
				}
			}

			return null;
		}

		private MenuItem FindSubMenuItem(MenuItem parentMenuItem, ArrayList pathComponentList)
		{
			if (pathComponentList.Count == 0)
			{
				return parentMenuItem;
			}

			foreach (MenuItem menuItem in parentMenuItem.MenuItems)
			{
				if (menuItem.Site != null && menuItem.Site.Name == (string)pathComponentList[0])
				{
					pathComponentList.RemoveAt(0);
					return this.FindSubMenuItem(menuItem, pathComponentList);
				}
			}

			// Returns the deepest match found. Any unmatched components stay in the list for the
			// caller to check.
			return parentMenuItem;
		}

		private ToolBar FindToolBar(Control control, string toolBarName)
		{
            foreach (Control internalControl in control.Controls)
			{
				if (internalControl is ToolBar && internalControl.Site != null && internalControl.Site.Name == toolBarName)
				{
					return internalControl as ToolBar;
				}

				ToolBar toolBar = this.FindToolBar(internalControl, toolBarName);
				if (toolBar != null)
				{
					return toolBar;
				}
			}

			return null;
		}

		private Component AddToolBarButton(ToolBar toolBar, ArrayList pathComponentList, int index)
		{
			// A match removes the first component, so the remaining count tells whether the path
			// continues into a drop-down menu.
			ToolBarButton button = this.FindToolBarButton(toolBar, pathComponentList);
			if (button == null && pathComponentList.Count > 1)
			{
				return null;
			}

			if (button != null && pathComponentList.Count == 0)
			{
				return button;
			}

			if (button == null)
			{
				button = ComponentHelper.CreateToolBarButton(pathComponentList[0] as string, string.Empty);
				int buttonIndex = (index >= 0) ? Math.Min(index, toolBar.Buttons.Count) : Math.Max(0, toolBar.Buttons.Count - Math.Abs(index));
				toolBar.Buttons.Insert(buttonIndex, button);
				pathComponentList.RemoveAt(0);
			}

			if (pathComponentList.Count == 0)
			{
				return button;
			}

			// Add a toolbar button drop down
			if (button.DropDownMenu == null)
			{
				button.Style = ToolBarButtonStyle.DropDownButton;
				button.DropDownMenu = new ContextMenu();
			}

			Menu parentMenu = this.FindParentMenuItem(button.DropDownMenu, pathComponentList);
			// As in AddMenuItem, null is returned whenever more than one component remains, even
			// if a parent item was found.
			if (pathComponentList.Count > 1)
			{
				return null;
			}

			if (parentMenu != null && pathComponentList.Count == 0)
			{
				return parentMenu;
			}

			parentMenu = parentMenu == null ? button.DropDownMenu : parentMenu;

            MenuItem newMenuItem = ComponentHelper.CreateMenuItem(pathComponentList[0] as string, string.Empty);
            int menuItemIndex = (index >= 0) ? Math.Min(index, parentMenu.MenuItems.Count) : Math.Max(0, parentMenu.MenuItems.Count - Math.Abs(index));
            parentMenu.MenuItems.Add(menuItemIndex, newMenuItem);
			
            return newMenuItem;
		}

		private ToolBarButton FindToolBarButton(ToolBar toolBar, ArrayList pathComponentList)
		{
			foreach (ToolBarButton button in toolBar.Buttons)
			{
				if (button.Site != null && button.Site.Name == (string)pathComponentList[0])
				{
					pathComponentList.RemoveAt(0);
					return button;
				}
			}

			return null;
		}

		private TabControl FindTabControl(Control control, string tabControlName)
		{
            foreach (Control internalControl in control.Controls)
			{
				if (internalControl is TabControl && internalControl.Site != null && internalControl.Site.Name == tabControlName)
				{
					return internalControl as TabControl;
				}

				TabControl tabControl = this.FindTabControl(internalControl, tabControlName);
				if (tabControl != null)
				{
					return tabControl;
				}
			}

			return null;
		}

		private Component AddTabPage(TabControl tabControl, ArrayList pathComponentList, int index)
		{
			// Only a single level below the tab control is supported. Any deeper path returns
			// null.
			TabPage tabPage = this.FindTabPage(tabControl, pathComponentList);
			if (pathComponentList.Count > 1)
			{
				return null;
			}

			if (tabPage != null && pathComponentList.Count == 0)
			{
				return tabPage;
			}

			if (tabPage == null)
			{
				tabPage = ComponentHelper.CreateTabPage(pathComponentList[0] as string, string.Empty);		
                int tabPageIndex = (index >= 0) ? Math.Min(index, tabControl.TabPages.Count) : Math.Max(0, tabControl.TabPages.Count - Math.Abs(index));                
                ComponentHelper.AddTabPage(tabControl, tabPage, tabPageIndex);
				pathComponentList.RemoveAt(0);
			}

			return tabPage;
		}

		private TabPage FindTabPage(TabControl tabControl, ArrayList pathComponentList)
		{
			foreach (TabPage tabPage in tabControl.TabPages)
			{
				if (tabPage.Site != null && tabPage.Site.Name == (string)pathComponentList[0])
				{
					pathComponentList.RemoveAt(0);
					return tabPage;
				}
			}

			return null;
		}

		/// <summary>
		/// Turns the action's requested index into a position that respects sibling actions already
		/// placed in the same container. Example: existing requested 1 and 5, new requested 3 gives
		/// 1 earlier sibling, so the position is minIndex + 1. Actions already recorded keep their
		/// index unchanged.
		/// </summary>
		private void AdaptActionIndex(Calbelia.PlugIns.Core.Runtime.Metadata.Action action, Hashtable indexMap, int minIndex)
		{
			string path = action.Path.Substring(0, action.Path.LastIndexOf(SLASH));

			// Add the menu item path identifier for subsequent insertions (if new).
			if (!indexMap.Contains(path))
			{
				indexMap.Add(path, new Hashtable());
			}

			if (!((Hashtable)indexMap[path]).Contains(action.Id))
			{
				int finalIndex = 0;
				foreach (string menuItemId in ((Hashtable)indexMap[path]).Keys)
				{	
					if ((int)((Hashtable)indexMap[path])[menuItemId] <= action.Index)
					{
						finalIndex ++;
					}
				}

				((Hashtable)indexMap[path]).Add(action.Id, action.Index);

				// Adapt action's index.
				action.Index = minIndex + finalIndex;
			}
		}

        /// <summary>
        /// Cancellation is read after all handlers have run, so any handler that sets Cancel blocks
        /// the insertion.
        /// </summary>
        private void InvokePlugInMenuItemAddingEvent(string path, MainMenu mainMenu, out bool cancelled)
        {
            PluginMenuItemAddingEventArgs e = new PluginMenuItemAddingEventArgs(path, mainMenu);

            if (MenuItemAdding != null)
            {
                MenuItemAdding(this, e);
            }            
            
            cancelled = e.Cancel;
        }

        private void InvokePlugInMenuItemAddedEvent(string path, MainMenu mainMenu, MenuItem menuItem)
        {
            PluginMenuItemAddedEventArgs e = new PluginMenuItemAddedEventArgs(path, mainMenu, menuItem);

            if (MenuItemAdded != null)
            {
                MenuItemAdded(this, e);
            }            
        }
		#endregion // widgets handling
	}
}
