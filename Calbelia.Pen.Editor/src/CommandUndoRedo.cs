/*
 * Undo and redo contexts that take their behavior from the default undo and redo contexts and
 * change only where tooltips go. Each stores the status bar panel given at construction and
 * returns it as the tooltip target, so contextual help is shown in that panel.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.UI.Extensions;
using System.Windows.Forms;
namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// Summary description for CommandUndoRedo.
	/// </summary>
	public class UndoCommandContext : DefaultUndoCommandInvocationContext
	{
		private StatusBarPanel m_contextualHelpStatusBarPanel = null;

		public UndoCommandContext (
				ICommandManager				manager,
				object						control,
				AbstractEvents				eventType,
				StatusBarPanel              contextualHelpStatusBarPanel)
			: base (manager, control, eventType)
		{
			m_contextualHelpStatusBarPanel = contextualHelpStatusBarPanel;
		}
		
		public override object ToolTipTarget 
		{
			get
			{
				// Returns exactly the panel passed to the constructor, including null if none was
				// given.
				return m_contextualHelpStatusBarPanel;
			}
		}
	}

	public class RedoCommandContext : DefaultRedoCommandInvocationContext
	{
		private StatusBarPanel m_contextualHelpStatusBarPanel = null;

		public RedoCommandContext (
					ICommandManager				manager,
					object						control,
					AbstractEvents				eventType,
					StatusBarPanel              contextualHelpStatusBarPanel)
		: base (manager, control, eventType)
		{
			m_contextualHelpStatusBarPanel = contextualHelpStatusBarPanel;
		}
		
		public override object ToolTipTarget 
		{
			get
			{
				// Same redirection as the undo context: redo tooltips go to the stored status bar
				// panel.
				return m_contextualHelpStatusBarPanel;
			}
		}
	}

}
