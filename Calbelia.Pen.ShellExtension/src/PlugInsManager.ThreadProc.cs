using System;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.PlugIns.Core.Runtime;

namespace Calbelia.Pen.ShellExtension
{
	partial class PlugInsManager
	{
		/// <summary>
		/// The plug-ins' own thread: a hidden form "MainForm" whose context menu "MainMenu" holds
		/// "Actions", where the plug-ins add their actions (MainForm/MainMenu/Actions/...) as in the
		/// Organizer; then the message loop that the menu items run in. m_evReady is set whatever
		/// happens, so the constructor always returns.
		/// </summary>
		private void ThreadProc()
		{
			Thread.CurrentThread.IsBackground = true;
			try
			{
				Container container = new Container();
				m_pForm = new Form();
				container.Add(m_pForm, "MainForm");
				ContextMenu menu = new ContextMenu();
				container.Add(menu, "MainMenu");
				MenuItem actions = new MenuItem();
				container.Add(actions, "Actions");
				menu.MenuItems.Add(actions);
				m_pForm.ContextMenu = menu;

				IApplicationPlatform platform = Calbelia.Pen.Ink.PlugIns.Platform.Initialize();
				platform.ApplicationController = this;
				platform.ApplicationModelAssembly = typeof(Calbelia.Pen.Ink.Sdk.IDocument).Assembly;
				platform.ApplicationMainControl = m_pForm;
				platform.AddApplicationId("Calbelia.Pen.Organizer");
				platform.Scan();
				platform.Start();
			}
			catch (Exception e)
			{
				m_pLog.Error(e);
			}
			finally
			{
				m_evReady.Set();
			}
			Application.Run();
		}
	}
}
