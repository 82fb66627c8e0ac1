using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using static Calbelia.Pen.PageEditor.PageControl;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
    /// Create command context for command redo in DocumentEditor and override the ToolTipTarget property.
	/// </summary>
	public class RedoCommandContext : DefaultRedoCommandInvocationContext
	{
		/// <summary>
		/// Contextual help statusbar
		/// </summary>
		private StatusBarPanel m_contextualHelpStatusBarPanel = null;

		/// <summary>
        /// Builds a command redo context.
		/// </summary>
        /// <param name="manager">The command manager in charge of running the command associated with this context.</param>
        /// <param name="control">Control that has requested the command execution.</param>
        /// <param name="eventType">Event that has triggered the command execution (e.g. Click, KeyDown, ...).</param>
        /// <param name="contextualHelpStatusBarPanel">StatusBarPanel used to display tooltips.</param>
		public RedoCommandContext(ICommandManager manager, object control, AbstractEvents eventType, StatusBarPanel contextualHelpStatusBarPanel)
			:base(manager, control, eventType)
		{
			// Tool tips for redo go to this status bar panel instead of a pop-up.
			m_contextualHelpStatusBarPanel = contextualHelpStatusBarPanel;
		}

		/// <summary>
		/// Gets Target control for the tool tip (=StatusBarPanel)
		/// </summary>
		public override object ToolTipTarget
		{
			get
			{
				// May be null if no panel was supplied.
				return m_contextualHelpStatusBarPanel;
			}
		}
	}
}
