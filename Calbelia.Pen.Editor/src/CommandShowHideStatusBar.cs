/*
 * Toggles the status bar through the editor controller; Execute only calls ShowHideStatusBar, and
 * the tooltip depends on the current visibility.
 */
using System;

using System.Data;
using System.Windows.Forms;
//
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// Summary description for CommandShowHideStatusBar.
	/// </summary>
	public class CommandShowHideStatusBar : AbstractCommand
	{
		/// <summary>
		/// The editor controller.
		/// </summary>
		protected EditorController m_controller = null;

		/// <summary>
		/// Summary description for CommandShowHideStatusBar.
		/// </summary>
		public CommandShowHideStatusBar(string commandName, EditorController controller)
			: base(commandName)
		{
			m_controller = controller;
		}
		
		public override void Execute(object sender, EventArgs e)
		{
			m_controller.ShowHideStatusBar();
		}
		
		public override String ToolTip
		{
			get 
			{
				Calbelia.Resources.ResourceStacks resources = Calbelia.Pen.Resources.Manager;
				// The tooltip names the next action: while the status bar is visible it shows the
				// hide text, otherwise the show text.
				return (resources.GetString((m_controller.View.StatusBarVisible)?"CommandHideStatusBarToolTip":"CommandShowStatusBarToolTip"));
			}
		}
	}
}
