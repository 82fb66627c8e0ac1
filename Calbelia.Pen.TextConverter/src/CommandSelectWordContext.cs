using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.TextConverter
{
    /// <summary>
    /// Create command context for command select word in Text Converter and override the CommandArg property.
    /// </summary>
    public class CommandSelectWordContext : DefaultKeyBasedInvocationContext
    {
        /// <summary>
        /// Builds a context to a command invoked by a key pressed event
        /// </summary>
        /// <param name="control">Control that has requested the command execution.</param>
        /// <param name="eventType">Event that has triggered the command execution (usually keyDown event).</param>
        /// <param name="ke">KeyEventArgs containing the key which was pressed and the status of the modifier keys.</param>
        public CommandSelectWordContext(object control, AbstractEvents eventType, KeyEventArgs ke)
            :base(control, eventType, ke)
        {        
        }

        /// <summary>
        /// Determines the command parameters
        /// </summary>
        /// <returns>The command parameters (if command is parametrizable).</returns>
        public override object CommandArgs
        {
            get
            {
                // Only Shift held alone gives true; Shift combined with Ctrl or Alt falls through
                // to false.
                if (Control.ModifierKeys == Keys.Shift)
                {
                    return true;
                }

                return false;
            }
        }
    }
}
