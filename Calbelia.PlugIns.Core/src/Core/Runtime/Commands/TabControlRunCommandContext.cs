/*
 * Binds a plug-in action to one page of a tab control. The context is enabled only while that page
 * is the control's selected tab, and its command arguments are what TabControlRunCommand.SetUp
 * expects.
 */
using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.PlugIns.Core.Runtime.Metadata;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.PlugIns.Core.Runtime.Commands
{
	/// <summary>
	/// Provides a tab control run command context.
	/// </summary>
	internal class TabControlRunCommandContext : DefaultCommandInvocationContext
	{
		private TabControl m_tabControl;
		private TabPage m_tabPage;
		private string m_text;
		private string m_toolTip;

		private Calbelia.PlugIns.Core.Runtime.Metadata.Action m_action;

		public TabControlRunCommandContext(TabControl tabControl, AbstractEvents eventType, TabPage tabPage, Calbelia.PlugIns.Core.Runtime.Metadata.Action action, string text, string toolTip) : base(tabControl, eventType)
		{
			m_tabControl = tabControl;
			m_tabPage = tabPage;
			m_action = action;
			m_text = text;
			m_toolTip = toolTip;
		}

		public override object ToolTipTarget
		{
			get
			{
				return Platform.Instance.ContextualHelpPanel;
			}
		}

		public override bool Enabled(bool commandRunnable)
		{
			// Compares references, so the page must belong to this tab control for the context
			// ever to be enabled.
			return (m_tabControl.SelectedTab == m_tabPage);
		}

		public override object CommandArgs
		{
			get
			{
				// A new array is built on each read: element 0 is an IAction from the action id
				// and element 1 is the page. SetUp checks this exact order and length.
				object[] commandArgs = new object[2];
				commandArgs[0] = new Action(m_action.Id);
				commandArgs[1] = m_tabPage;
				return commandArgs;
			}
		}

		public override string Text
		{
			get
			{
				return m_text;
			}
		}

		public override string ToolTip
		{
			get
			{
				return m_toolTip;
			}
		}
	}
}
