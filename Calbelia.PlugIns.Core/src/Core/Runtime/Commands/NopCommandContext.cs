/*
 * Command context for actions that are not meant to run. It always reports itself enabled, and it
 * only hands back the text, tooltip and image index given at construction. Action.HookAction
 * registers it for actions whose Id is still the default "Unknown".
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.PlugIns.Core.Runtime.Metadata;

namespace Calbelia.PlugIns.Core.Runtime.Commands
{
	/// <summary>
	/// Provides a no operation command context.
	/// </summary>
	internal class NopCommandContext : DefaultCommandInvocationContext
	{
		private string m_text;
		private string m_toolTip;
		private int m_imageIndex;

		public NopCommandContext(object control, AbstractEvents eventType, string text, string toolTip, int imageIndex) : base(control, eventType)
		{
			m_text = text;
			m_toolTip = toolTip;
			m_imageIndex = imageIndex;
		}

		/// <summary>
		/// Ignores commandRunnable, so the widget stays enabled.
		/// </summary>
		public override bool Enabled(bool commandRunnable)
		{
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
