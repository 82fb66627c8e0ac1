using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using static Calbelia.Pen.PageEditor.PageControl;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Create Cut Text Selection context and override the Enabled property.
	/// </summary>
    public class CommandCutTextSelectionContext : CommandTextSelectionContext
    {
        /// <summary>
        /// Builds a command context.
        /// </summary>
        /// <param name="control">Control that has requested the command execution</param>
        /// <param name="eventType">Event that has triggered the command execution (e.g. Click, KeyDown, ...)</param>
        /// <param name="controller">The text converter controller</param>
        public CommandCutTextSelectionContext(object control, AbstractEvents eventType, TextConverterController controller)
            : base(control, eventType, controller)
        {
        }

        /// <summary>
        /// Determines whether the command with this context is enabled.
        /// </summary>
        /// <param name="commandRunnable">True if command is not disabled.</param>
        /// <returns>True if command is enabled (will appear nominally in GUI); false if command is disabled (will appear ghosted in GUI)</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // Cut stays greyed out while nothing is selected, since there would be nothing to
            // remove.
            return base.Enabled(commandRunnable) && m_textBox.SelectionLength != 0;
        }

    }
}
