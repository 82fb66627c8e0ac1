/*
 * Same role as TabControlRunCommandContext, but bound to the tab page itself and finding the tab
 * control through the page's parent. Its command arguments have the same action-then-page layout.
 */
using System.Windows.Forms;
using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.PlugIns.Core.Runtime.Metadata;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.PlugIns.Core.Runtime.Commands
{
	[Obsolete("To be removed")]
	internal class TabPageRunCommandContext : DefaultCommandInvocationContext
	{
		private TabPage m_tabPage;
		private string m_text;
		private string m_toolTip;

		private Calbelia.PlugIns.Core.Runtime.Metadata.Action m_action;

		public TabPageRunCommandContext(TabPage tabPage, AbstractEvents eventType, Calbelia.PlugIns.Core.Runtime.Metadata.Action action, string text, string toolTip) : base(tabPage, eventType)
		{
			m_tabPage = tabPage;
			m_action = action;
			m_text = text;
			m_toolTip = toolTip;
		}

		public override bool Enabled(bool commandRunnable)
		{
			// The page must sit directly in a TabControl when this is queried; otherwise the as
			// cast yields null and reading SelectedTab throws NullReferenceException.
			return ((m_tabPage.Parent as TabControl).SelectedTab == m_tabPage);
		}

		public override object CommandArgs
		{
			get
			{
				// Built fresh on each read, in the order TabControlRunCommand.SetUp checks.
				object[] commandArgs = new object[2];
				commandArgs[0] = new Action(m_action.Id);
				commandArgs[1] = m_tabPage;
				return commandArgs;
			}
		}

		public override object ToolTipTarget
		{
			get
			{
				return Platform.Instance.ContextualHelpPanel;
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
