/*
 * Factory methods build WinForms forms, menus, toolbars and tab controls. Each sets the requested
 * text where one is taken and attaches a ComponentInfo site that carries the given name and a
 * reference back to the component. AddTabPage places a page at a chosen position in a tab
 * control's page collection.
 */
using System;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	public class ComponentHelper
	{
		public static System.Windows.Forms.Form CreateForm(string name, string text)
		{			
			Form result = new Form();
			result.Text = text;
			result.Site = new ComponentInfo(name, result);
			return result;
		}

		public static MainMenu CreateMainMenu(string name)
		{			
			MainMenu component = new MainMenu();
			component.Site = new ComponentInfo(name, component);
			return component;
		}

		public static System.Windows.Forms.ContextMenu CreateContextMenu(string name)
		{			
			ContextMenu component = new ContextMenu();
			component.Site = new ComponentInfo(name, component);
			return component;
		}

		public static MenuItem CreateMenuItem(string name, string text)
		{			
			MenuItem component = new MenuItem();
			component.Text     = text;
			component.Site     = new ComponentInfo(name, component);
			return component;
		}

		public static System.Windows.Forms.ToolBar CreateToolBar(string name)
		{			
			ToolBar component = new ToolBar();
			component.Site = new ComponentInfo(name, component);
			
			return component;
		}

		public static System.Windows.Forms.ToolBarButton CreateToolBarButton(string name, string text)
		{
			ToolBarButton component = new ToolBarButton();
			component.Text          = text;
			component.Site          = new ComponentInfo(name, component);
			component.DropDownMenu  = null;
			
			return component;
		}

		public static System.Windows.Forms.TabControl CreateTabControl(string name)
		{
			TabControl component = new TabControl();
			component.Site = new ComponentInfo(name, component);
			return component;
		}

		public static System.Windows.Forms.TabPage CreateTabPage(string name, string text)
		{
			TabPage component = new TabPage();
			component.Text = text;
			component.Site = new ComponentInfo(name, component);
			return component;
		}
		
		public static void AddTabPage(TabControl tabControl, TabPage tabPage, int index)
		{
			// Any index at or past the end appends, so every index of Count or more behaves like
			// Count.
			if (index >= tabControl.TabPages.Count)
			{
				tabControl.TabPages.Add(tabPage);
			}
			else // Insert
			{
				// Insertion rebuilds the collection. The current pages are copied, the control is
				// cleared, and then all pages are re-added with the new page placed just before
				// the page that was at index. For pages A, B, C and index 1 the result is A, new,
				// B, C. A negative index never equals i, so the old pages come back unchanged and
				// the new page is not added.
				System.Collections.ArrayList tabPages = new System.Collections.ArrayList(tabControl.TabPages);

				tabControl.TabPages.Clear();
				for (int i = 0; i < tabPages.Count; i++)
				{
					if (i == index)
					{
						tabControl.TabPages.Add(tabPage);
					}

					tabControl.TabPages.Add(tabPages[i] as TabPage);
				}
			}
		}
	}
}
