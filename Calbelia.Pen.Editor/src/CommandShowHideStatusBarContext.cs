using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// Determine if the command ShowHideStatusBar is available or not.
	/// </summary>
	public class CommandShowHideStatusBarContext : DefaultCommandContext
	{
		public CommandShowHideStatusBarContext(
			object control,
			AbstractEvents eventType,
			EditorController controller)
			: base(control, eventType, controller)
		{}

		public override bool Marked(bool commandRunnable) 
		{
			// The check mark follows the actual visibility of the status bar and ignores the
			// runnable flag.
			return (m_controller.View.StatusBarVisible);
		}
	}
}
