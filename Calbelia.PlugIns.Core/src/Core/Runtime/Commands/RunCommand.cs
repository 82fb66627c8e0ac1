/*
 * Runs a plug-in manifest action when its widget is triggered. SetUp receives the metadata Action
 * that RunCommandContext.CommandArgs supplies. Execute either starts the plug-in through the
 * platform or, when the action names a ShellExecute resource, opens that resource's string with
 * the shell. Failures are logged rather than thrown.
 */
using System;
using System.Diagnostics;
using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.PlugIns.Core.Runtime.Metadata;

namespace Calbelia.PlugIns.Core.Runtime.Commands
{
	/// <summary>
	/// Provides a command running a plug-in action.
	/// </summary>
	internal class RunCommand : AbstractCommand
	{
		private Calbelia.PlugIns.Core.Runtime.Metadata.Action m_action;

		public RunCommand(string name) : base(name)
		{
		}

		public override void SetUp(object commandArgs)
		{
			Require.IsTrue(commandArgs is Calbelia.PlugIns.Core.Runtime.Metadata.Action);
			m_action = commandArgs as Calbelia.PlugIns.Core.Runtime.Metadata.Action;
		}

		public override void Execute(object sender, EventArgs e)
		{
			// SetUp must have run first with a metadata Action.
			Require.IsNotNull(m_action, "m_action");
			try
			{
				if (m_action.ShellExecute == null)
				{
					Execute();
				}
				else
				{
					ShellExecute();
				}
			}
			catch (Exception ex)
			{
				// Catches what the two helpers let through, for example a failed Process.Start.
				Platform.Instance.LogMessage(true, string.Format("Plug-ins : run could not complete, reason : '{0}'", ex.Message));
			}
		}

		private void Execute()
		{
			try
			{
				// An IAction is built from the action id alone and run in the owning plug-in with
				// the platform's current selection and the parameters it holds for that action.
				IAction action = new Action(m_action.Id);
				Platform.Instance.Run(m_action.Manifest.Id, action, Platform.Instance.Selection, Platform.Instance.GetParameters(action));
			}
			catch (NoValidClassException exc)
			{
				Platform.Instance.LogMessage(true, string.Format("Plug-ins : plugin not created, reason : '{0}'", exc.Message));
			}
			catch (BadUsageException exc)
			{
				Platform.Instance.LogMessage(true, string.Format("Plug-ins : plugin not created, reason : '{0}'", exc.Message));
			}			
		}

		private void ShellExecute()
		{
			using (Process process = new Process())
			{
				// The ShellExecute value is a resource key; the resolved string is what the shell
				// opens.
				string fn = m_action.Manifest.PlugInInfo.Resources.GetString(m_action.ShellExecute);
				process.StartInfo.FileName = fn;
				process.StartInfo.UseShellExecute = true;
				process.Start();
			}
		}
	}
}
