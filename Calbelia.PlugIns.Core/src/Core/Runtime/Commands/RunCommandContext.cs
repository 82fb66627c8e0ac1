/*
 * Command context that decides whether a plug-in action may run against the current selection and
 * passes that action to RunCommand as its command arguments. Enabled combines the plug-in's
 * disabled list, the presence of a cached selection, the EnabledFor multiplicity rule and a type
 * check of each selected object. Activated reuses Enabled, so only an enabled context fires.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.PlugIns.Core.Runtime.Metadata;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.PlugIns.Core.Runtime.Commands
{
	/// <summary>
	/// Provides an execution command context.
	/// </summary>
	public class RunCommandContext : DefaultCommandInvocationContext
	{
		private string m_defaultText;
		private string m_text;
		private string m_toolTip;
		private int m_imageIndex;

		private Calbelia.PlugIns.Core.Runtime.Metadata.Action m_action;

		public RunCommandContext(object control, AbstractEvents eventType, Calbelia.PlugIns.Core.Runtime.Metadata.Action action, string defaultText, string text, string toolTip, int imageIndex) : base(control, eventType)
		{
			m_action = action;
			m_defaultText = defaultText;
			m_text = text;
			m_toolTip = toolTip;
			m_imageIndex = imageIndex;
		}

		public override bool Enabled(bool commandRunnable)
		{
			bool enabled = false;

			try
			{
				// Order matters: the && chain stops at a null CachedSelection before the two
				// helpers read its items. A type missing from the application model assembly
				// surfaces as NoValidClassException, which is logged and leaves enabled false.
				enabled = !m_action.Manifest.PlugInInfo.IsDisabledFor(m_action.Id) &&
					Platform.Instance.CachedSelection != null &&
					SelectedObjectsMultiplicityIsValid(m_action.EnabledFor) &&
					SelectedObjectsTypeIsValid();
			}
			catch (NoValidClassException ex)
			{
				Platform.Instance.LogMessage(true, ex.Message);
			}

			return enabled;
		}

		/// <summary>
		/// Plug-ins serving one action for different applications share its widget; a click runs
		/// the first activated context, so only an enabled one (the chosen plug-in) is activated.
		/// </summary>
		public override bool Activated(object sender, EventArgs args)
		{
			return Enabled(true);
		}

		public override object CommandArgs
		{
			get
			{
				return m_action;
			}
		}

		protected bool SelectedObjectsMultiplicityIsValid(string enabledFor)
		{
			// The comparison is case-insensitive, so "N" acts as "n". With three items selected,
			// "n", "*" and "+" give true and "1" gives false.
			if (enabledFor.ToLower() == "1") // one and only one
			{
				return Platform.Instance.CachedSelection.SelectedItems.Length == 1;
			}
			else if (enabledFor.ToLower() == "n") // at least 2
			{
				return Platform.Instance.CachedSelection.SelectedItems.Length > 1;
			}
			else if (enabledFor.ToLower() == "*") // any selection
			{
				return true;
			}
			else if (enabledFor.ToLower() == "+") // 1 or more
			{
				return Platform.Instance.CachedSelection.SelectedItems.Length >= 1;
			}

			// Any other value, including an empty string, is reported through Require.Fail.
			Require.Fail(string.Format("Unvalid multiplicity for EnabledFor attribute: {0}", enabledFor));
			return false;
		}

		protected bool SelectedObjectsTypeIsValid()
		{
			// An empty selection passes this check, so only the multiplicity rule can reject it.
			// The type is looked up again for every item, and the first item that is not an
			// instance of it makes the result false.
			foreach (ISelectedItem item in Platform.Instance.CachedSelection.SelectedItems)
			{
				Type type = Platform.Instance.ApplicationModelAssembly.GetType(this.m_action.ObjectContribution.ObjectClass);
				Require.IsNotNull(type, "type", string.Format("Plug-ins : Type {0} could not be found in assembly{1}",
					m_action.ObjectContribution.ObjectClass,
					Platform.Instance.ApplicationModelAssembly.FullName), typeof(NoValidClassException));
				if (!(type.IsInstanceOfType(item.Object)))
				{
					return false;
				}
			}
			
			return true;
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

		public override string DefaultText
		{
			get
			{
				return m_defaultText;
			}
		}

		public override string ToolTip
		{
			get
			{
				return m_toolTip;
			}
		}

		public override int ImageIndex
		{
			get
			{
				return m_imageIndex;
			}
		}
	}
}
