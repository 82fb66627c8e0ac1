/*
 * Loads a plug-in's configurer into a tab page the first time the tab is acted on. SetUp takes the
 * two-element array built by TabControlRunCommandContext, an IAction then a TabPage. Execute plugs
 * the plug-in, runs the action with an empty selection, registers the returned IConfigurer with
 * the application controller and docks its view in the page.
 */
using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.PlugIns.Core.Runtime.Metadata;

namespace Calbelia.PlugIns.Core.Runtime.Commands
{
	/// <summary>
	/// Provides a tab control run command.
	/// </summary>
	/// <remarks>
	/// It deals with the configurer mechanism.
	/// </remarks>
	internal class TabControlRunCommand : AbstractCommand
	{
		private PlugInInfo m_plugInInfo;
		private TabPage m_tabPage;
		private IAction m_action;

		public TabControlRunCommand(string name, PlugInInfo plugInInfo) : base(name)
		{
			m_plugInInfo = plugInInfo;
		}

		public override void SetUp(object commandArgs)
		{
			Require.IsTrue(commandArgs is object[]);
			object[] args = commandArgs as object[];
			Require.IsTrue(args.Length == 2);
			Require.IsTrue(args[0] is IAction);
			Require.IsTrue(args[1] is TabPage);
			m_action = args[0] as IAction;
			m_tabPage = args[1] as TabPage;
		}

		public override void Execute(object sender, EventArgs e)
		{
			Require.IsNotNull(m_action, "m_action");

			// handle only the first time
			if (m_plugInInfo.ConfigurerLoaded)
			{
				return;
			}

			try
			{
				Platform.Instance.PlugPlugIn(m_plugInInfo);
				// A result that is not an IConfigurer throws InvalidCastException, which the last
				// catch logs as not registered.
				IConfigurer configurer = (IConfigurer) m_plugInInfo.PlugInProxy.Run(m_action, Selection.Empty, Platform.Instance.GetParameters(m_action));
				Require.IsNotNull(configurer, "configurer", string.Format("Configurer is null for action '{0}'", m_action.Id), typeof(BadUsageException));
				Platform.Instance.ApplicationController.Register(configurer);
				configurer.View.Dock = DockStyle.Fill;
				m_tabPage.Controls.Add(configurer.View);
				m_plugInInfo.ConfigurerLoaded = true;
			}
			catch (NoValidClassException exc)
			{
				Platform.Instance.LogMessage(true, string.Format("Plug-ins : configurer not created, reason : '{0}'", exc.Message));
			}
			catch (BadUsageException exc)
			{
				Platform.Instance.LogMessage(true, string.Format("Plug-ins : configurer not created, reason : '{0}'", exc.Message));
			}
			catch (Exception exc)
			{
				Platform.Instance.LogMessage(true, string.Format("Plug-ins : configurer not registered, reason : '{0}'", exc.Message));
			}
		}
	}
}
