/*
 * Implements the explorer context menu for pen documents. Selected files are held as
 * DocumentInformation entries in a static list. Each Insert*Menu helper appends one command object
 * to m_cmds and inserts one native item, returning how many ids it used. InvokeCommand treats the
 * verb as an index into m_cmds and runs that command. The class also acts as the plug-in manager's
 * application controller, turning the selection into SDK documents. The plug-in manager, document
 * list and serializer are static and shared by every Menu instance.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Collections;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Printing;
using Calbelia.PlugIns;
using Calbelia.PlugIns.Core;
using Calbelia.PlugIns.Core.Runtime;

namespace Calbelia.Pen.ShellExtension
{
    [
    ComVisible(true),
    Guid("D0D48191-63ED-428f-B0E5-F6DEDDD8B263"),
    ]
    public partial class Menu :
         ShellExtInitImpl,
         gcIContextMenu, IApplicationController
    {
       /// <summary>
        /// Construct the Menu object
        /// </summary>
        public Menu()
            : base()
        {
            // InsertIoActionsMenu reads m_pPlugInsMenu.MenuItems, so the submenu must be assigned
            // before that call.
            m_pPlugInsMenu = null;
            // The manager is static, so the most recently constructed Menu becomes the controller
            // that answers Selection and GetParameters.
            m_pPlugInsManager.ApplicationController = this;
        }

        #region IContextMenu Members

        /// <summary>
        /// Invoke of the command
        /// </summary>
        /// <param name="lpici"></param>
        /// <returns></returns>
        public virtual unsafe int InvokeCommand(_CMINVOKECOMMANDINFO* lpici)
        {
            try
            {
                // Commands may show message boxes, so a caller that forbids UI gets E_FAIL at
                // once.
                if ((lpici->fMask & CMIC_MASK_FLAG_NO_UI) != 0)
                {
                    return ComErrors.E_FAIL;
                }

                // The verb is read as a command offset, e.g. verb 2 runs m_cmds[2]; an offset past
                // the list, or the null slot kept for the plug-in submenu, throws and is returned
                // as E_FAIL.
                int cmd = (int)lpici->lpVerb;
                ((Cmd)m_cmds[cmd]).Invoke();
            }
            catch (Exception)
            {
                return ComErrors.E_FAIL;
            }
            return (int)HResult.S_OK;

        }


        public virtual unsafe int GetCommandString(uint idCmd, uint uType, uint* pwReserved, sbyte* pszName, uint cchMax)
        {
            // E_NOTIMPL for every id, so the shell gets no help text or verb names.
            return ComErrors.E_NOTIMPL;
        }
        #endregion

        #region IApplicationController Members

        public virtual ISelection Selection
        {
            get
            {
                // Look into the documents selected
                ISelectedItem [] items = new ISelectedItem[m_documents.Count];
                for (int i = 0; i < m_documents.Count; ++i)
                {
                    // Each selected file is adapted to its SDK document for the plug-ins.
                    items[i] = new SelectedItem(((DocumentInformation)m_documents[i]).SdkDocument);
                }
                // Build the selection
                return new Selection(items);
            }
        }

        public virtual void Register(IConfigurer configurer)
        {
            //Not used
        }

        /// <summary>
        /// Plug-in actions always receive an empty parameter array.
        /// </summary>
        public virtual object[] GetParameters(IAction action)
        {
            // Do nothing for now
            return new object[0];
        }
        #endregion

        #region Properties

        public static IDocumentSerialization DocumentSerializer
        {
            get { return m_serializer; }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Each Insert helper returns how many ids it used, 0 when it adds nothing, and advances
        /// *index only when it inserts an item.
        /// </summary>
        private unsafe int InsertPrintMenu(void* hMenu, int* index, int id)
        {
            // Create the dynamic lis of commands
            if (!PrintManager.Available)
                // Impossible to print for now
                return 0;
            
            // Appended before the native item so that InvokeCommand can find it by this item's
            // offset.
            m_cmds.Add(new PrintCmd(m_documents));

            // Insert the menu
            InsertPrintMenuA(
                hMenu,
                (*index)++,
                id);
            return 1;
        }

        private unsafe int InsertIoActionsMenu(void* hMenu, int* index, int id)
        {
            // Test if there are some plugins avaialble for iO plugins
            if (m_pPlugInsMenu.MenuItems.Count == 0)
                // No menu insertion
                return 0;

            // The null placeholder keeps m_cmds aligned: the submenu item takes an offset but has
            // no command of its own.
            m_cmds.Add(null);

            InsertIoActionsMenuA(
                hMenu,
                m_pPlugInsMenu.Handle,
                (*index)++,
                id);

            // Plug-in items are numbered from id + 1, and the extra 1 counts the submenu's own id.
            return InitMenusId(m_pPlugInsMenu.MenuItems, id + 1)+1;
        }

        private unsafe int InsertGroupMenu(void* hMenu, int* index, int id)
        {
            // Create the menu
            m_cmds.Add(new GroupCmd(m_documents));
            InsertGroupMenuA(
                hMenu,
                (*index)++,
                id);
            return 1;
        }
        private unsafe int InsertUngroupMenu(void* hMenu, int* index, int id)
        {
            // Test if there is only one page
            if (((DocumentInformation)m_documents[0]).Document.Pages.Count < 2)
                // No menu insertion
                return 0;

            // Create the menu
            m_cmds.Add(new UngroupCmd(m_documents));
            InsertUngroupMenuA(
                hMenu,
                (*index)++,
                id);
            return 1;
        }
        #endregion

        #region Private properties

        private static string MenuActions
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("MenuActions"); }
        }
        private static string MenuPrint
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("MenuPrint"); }
        }
        private static string MenuGroup
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("MenuGroup"); }
        }
        private static string MenuUngroup
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("MenuUngroup"); }
        }
        #endregion

        #region Attributes

        /// <summary>
        /// Shell invoke flag meaning no UI may be shown.
        /// </summary>
        private const uint CMIC_MASK_FLAG_NO_UI = 0x00000400;

        static private PlugInsManager m_pPlugInsManager;

        private ArrayList m_cmds;
        private ContextMenu m_pPlugInsMenu;
        /// <summary>
        /// Static, so all instances share one selection list, and every FileCmd receives it by
        /// reference.
        /// </summary>
        static private ArrayList m_documents;

        static private IDocumentSerialization m_serializer;
        #endregion Attributes

        #region Static construction

        static Menu()
        {
            m_pPlugInsManager = new PlugInsManager();
            m_documents = new ArrayList();
            // One serializer for the type; DocumentInformation loads every file through it.
            m_serializer = DocumentSerializerFactory.Create();
        }
        #endregion

        // Construct/destruct
        public void __dtor() {
            GC.SuppressFinalize(this);
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
        }
    }

    internal class DocumentInformation
    {
        private string m_sFileName;
        private IDocument m_document;

        public DocumentInformation(FileInfo fi)
        {
            m_sFileName = fi.FullName;
            // The file is loaded at construction through the shared serializer with
            // ModelType.Information, so a load failure surfaces here.
            m_document = Menu.DocumentSerializer.Load(fi.FullName, ModelType.Information);
        }

        public string FileName
        {
            get { return m_sFileName; }
        }

        public IDocument Document
        {
            get { return m_document; }
        }

        public Calbelia.Pen.Ink.Sdk.IDocument SdkDocument
        {
            // Asks the document for an SDK view through IAdaptable; the cast throws if the
            // document doesn't implement that interface.
            get { return (Calbelia.Pen.Ink.Sdk.IDocument)((Calbelia.ExtensionInterface.IAdaptable)this.Document).GetAdapter(typeof(Calbelia.Pen.Ink.Sdk.IDocument)); }
        }
    }

}
