/*
 * Acts as the application controller for plug-ins inside the shell. Its constructor starts a
 * worker thread running ThreadProc and waits, with no timeout, until m_evReady is set. Selection
 * and Register forward to the assigned ApplicationController, so that property must be set before
 * they are used. Menus are copied out of m_pForm's context menu for display and later released
 * item by item.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.ShellExtension
{
	partial class PlugInsManager : IApplicationController
	{
		static private Log							m_pLog = new Log();
		private Form								m_pForm;
		private ManualResetEvent					m_evReady;
		private Thread								m_thread;
		private IApplicationController				m_pApplicationController;

		public PlugInsManager()
		{
			m_evReady = new ManualResetEvent(false);
			m_thread  = new Thread(new ThreadStart(ThreadProc));

			m_thread.Start();
			m_evReady.WaitOne();
		}

		public IApplicationController ApplicationController 
		{
			get { return m_pApplicationController; }
			set { m_pApplicationController = value; }
		}

		public virtual ISelection Selection
		{
			get { return m_pApplicationController.Selection; }
		}

		public ContextMenu GetPlugInsMenu()
		{
			ContextMenu menu = new ContextMenu();

			Clone(m_pForm.ContextMenu.MenuItems, menu.MenuItems);

			return menu;
		}

		public virtual void Register(IConfigurer configurer)
		{
			m_pApplicationController.Register(configurer);
		}

		public virtual object[] GetParameters(IAction action)
		{
			// Each action gets a single ExportContext built from the configured text-export
			// setting, with no tag info.
			Pen.Ink.PlugIns.Utilities.ExportContext pContext = new Calbelia.Pen.Ink.PlugIns.Utilities.ExportContext(Configuration.Export.ExportAsText, (ITagInfo)null);

			return new object[] { pContext };
		}

		public void UnregisterContextMenu(ContextMenu pMenu)
		{
			Unregister(pMenu.MenuItems);
		}

		#region Helpers

		/// <summary>
		/// Recursive deep copy: submenus are cloned into the new item before
		/// Platform.Instance.CloneWidget copies the item itself, and items keep their source order.
		/// </summary>
		private void Clone(System.Windows.Forms.Menu.MenuItemCollection pSource, System.Windows.Forms.Menu.MenuItemCollection pDest)
		{
			Int32 i;

			for(i = 0; i < pSource.Count; i++)
			{
				MenuItem item = new MenuItem();

				if(pSource[i].MenuItems.Count != 0)
				{
					Clone(pSource[i].MenuItems, item.MenuItems);
				}

				Platform.Instance.CloneWidget(pSource[i], item);
				pDest.Add(item);
			}
		}

		private void Unregister(System.Windows.Forms.Menu.MenuItemCollection pCollection)
		{
			Int32 i;
			
			// Children are unregistered before their parent, walking the same tree shape that
			// Clone builds.
			for(i = 0; i < pCollection.Count; i++)
			{
				if(pCollection[i].MenuItems.Count != 0)
				{
					Unregister(pCollection[i].MenuItems);
				}

				Platform.Instance.UnregisterWidget(pCollection[i]);
			}
		}
		#endregion
	}
}
