using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace Calbelia.Pen.ShellExtension
{
    public partial class Menu
    {
        private const uint CMF_DEFAULTONLY = 0x00000001;
        private const uint MIIM_STATE = 0x00000001;
        private const uint MIIM_ID = 0x00000002;
        private const uint MIIM_SUBMENU = 0x00000004;
        private const uint MIIM_TYPE = 0x00000010;
        private const uint MFT_STRING = 0x00000000;
        private const uint MFS_ENABLED = 0x00000000;

        #region IContextMenu Members

        /// <summary>
        /// Adds Print, Group, Ungroup and the plug-ins' Actions submenu for the .pen files the shell
        /// selected, from idCmdFirst on; the command at position n of m_cmds has the id
        /// idCmdFirst + n. Returns the number of ids used (MAKE_HRESULT(SEVERITY_SUCCESS, 0, n)).
        /// </summary>
        public virtual unsafe int QueryContextMenu(void* hmenu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint uFlags)
        {
            try
            {
                // The menu texts are the extension's strings, added to Calbelia.Pen's manager by its Resources.
                RuntimeHelpers.RunClassConstructor(typeof(Resources).TypeHandle);

                m_cmds = new ArrayList();
                if ((uFlags & CMF_DEFAULTONLY) != 0)
                {
                    return (int)HResult.S_OK;
                }

                ReadSelectedDocuments();
                if (m_documents.Count == 0)
                {
                    return (int)HResult.S_OK;
                }

                if (m_pPlugInsMenu != null)
                {
                    m_pPlugInsManager.UnregisterContextMenu(m_pPlugInsMenu);
                }
                m_pPlugInsMenu = GetPlugInsActions();

                int index = (int)indexMenu;
                int id = (int)idCmdFirst;
                id += InsertPrintMenu(hmenu, &index, id);
                id += InsertGroupMenu(hmenu, &index, id);
                id += InsertUngroupMenu(hmenu, &index, id);
                id += InsertIoActionsMenu(hmenu, &index, id);
                return id - (int)idCmdFirst;
            }
            catch (Exception)
            {
                return ComErrors.E_FAIL;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The .pen files of the drop handle Initialize kept, loaded into the shared list.
        /// </summary>
        private unsafe void ReadSelectedDocuments()
        {
            m_documents.Clear();
            uint count = Module.DragQueryFileA(HandleDrop, 0xFFFFFFFF, null, 0);
            for (uint i = 0; i < count; i++)
            {
                uint length = Module.DragQueryFileA(HandleDrop, i, null, 0);
                sbyte[] buffer = new sbyte[length + 1];
                string fileName;
                fixed (sbyte* name = buffer)
                {
                    Module.DragQueryFileA(HandleDrop, i, name, length + 1);
                    fileName = new string(name);
                }
                if (string.Compare(Path.GetExtension(fileName), ".pen", true) == 0)
                {
                    m_documents.Add(new DocumentInformation(new FileInfo(fileName)));
                }
            }
        }

        /// <summary>
        /// The plug-ins' actions: the items the plug-ins added under "Actions" in the manager's
        /// menu, taken from a copy of it.
        /// </summary>
        private ContextMenu GetPlugInsActions()
        {
            ContextMenu copy = m_pPlugInsManager.GetPlugInsMenu();
            ContextMenu actions = new ContextMenu();
            foreach (MenuItem root in copy.MenuItems)
            {
                MenuItem[] items = new MenuItem[root.MenuItems.Count];
                root.MenuItems.CopyTo(items, 0);
                foreach (MenuItem item in items)
                {
                    actions.MenuItems.Add(item);
                }
            }
            return actions;
        }

        private unsafe void InsertPrintMenuA(void* hMenu, int index, int id)
        {
            InsertMenuItem(hMenu, index, id, MenuPrint, null);
        }

        private unsafe void InsertIoActionsMenuA(void* hMenu, IntPtr hSubMenu, int index, int id)
        {
            InsertMenuItem(hMenu, index, id, MenuActions, hSubMenu.ToPointer());
        }

        private unsafe void InsertGroupMenuA(void* hMenu, int index, int id)
        {
            InsertMenuItem(hMenu, index, id, MenuGroup, null);
        }

        private unsafe void InsertUngroupMenuA(void* hMenu, int index, int id)
        {
            InsertMenuItem(hMenu, index, id, MenuUngroup, null);
        }

        /// <summary>
        /// Gives each plug-in item the next command id, in the order of m_cmds: an action runs its
        /// item, a submenu entry takes an empty slot and its items follow it. Returns the ids used.
        /// </summary>
        private unsafe int InitMenusId(System.Windows.Forms.Menu.MenuItemCollection items, int id)
        {
            int used = 0;
            for (int i = 0; i < items.Count; i++)
            {
                MenuItem item = items[i];
                m_cmds.Add(item.MenuItems.Count == 0 ? new ActionCmd(item) : null);

                tagMENUITEMINFOA info = new tagMENUITEMINFOA();
                info.cbSize = (uint)sizeof(tagMENUITEMINFOA);
                info.fMask = MIIM_ID;
                info.wID = (uint)(id + used);
                Module.SetMenuItemInfoA(item.Parent.Handle.ToPointer(), (uint)i, 1, &info);
                used++;

                if (item.MenuItems.Count != 0)
                {
                    used += InitMenusId(item.MenuItems, id + used);
                }
            }
            return used;
        }

        /// <summary>
        /// Inserts an enabled text item (a submenu when hSubMenu is given) at the position index.
        /// </summary>
        private static unsafe void InsertMenuItem(void* hMenu, int index, int id, string text, void* hSubMenu)
        {
            byte[] ansi = Encoding.Default.GetBytes(text + "\0");
            fixed (byte* name = ansi)
            {
                tagMENUITEMINFOA info = new tagMENUITEMINFOA();
                info.cbSize = (uint)sizeof(tagMENUITEMINFOA);
                info.fMask = MIIM_TYPE | MIIM_ID | MIIM_STATE | (hSubMenu != null ? MIIM_SUBMENU : 0);
                info.fType = MFT_STRING;
                info.fState = MFS_ENABLED;
                info.wID = (uint)id;
                info.hSubMenu = hSubMenu;
                info.dwTypeData = (sbyte*)name;
                info.cch = (uint)(ansi.Length - 1);
                Module.InsertMenuItemA(hMenu, (uint)index, 1, &info);
            }
        }

        #endregion
    }
}
