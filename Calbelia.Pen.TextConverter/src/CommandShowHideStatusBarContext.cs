using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using static Calbelia.Pen.PageEditor.PageControl;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Create show hide status bar command context and override the Marked property.
	/// </summary>
	public class CommandShowHideStatusBarContext : DefaultCommandContext
	{
        /// <summary>
        /// Builds a command context.
        /// </summary>
        /// <param name="control">Control that has requested the command execution.</param>
        /// <param name="eventType">Event that has triggered the command execution (e.g. Click, KeyDown, ...).</param>
        /// <param name="controller">The text converter controller.</param>
        public CommandShowHideStatusBarContext(object control, AbstractEvents eventType, TextConverterController controller)
            : base(control, eventType, controller)
        {
        }

		/// <summary>
        /// Determines if a command is marked.
		/// </summary>
		/// <param name="commandRunnable">True if command is not disabled.</param>
		/// <returns>true if command is marked (will appear checked in GUI); false if the command is not marked (will appear unchecked in GUI).</returns>
		/// <remarks>Normally, commands will be not marked.</remarks>
		public override bool Marked(bool commandRunnable)
		{
            // Checked state follows actual bar visibility and ignores whether the command is
            // runnable.
            return m_controller.View.StatusBarVisible;
		}
	}
}
