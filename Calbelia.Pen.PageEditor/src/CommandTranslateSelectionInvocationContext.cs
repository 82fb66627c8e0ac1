/*
 * Supplies a command invocation context whose command arguments are a Point translation, with the
 * control and event type handled by the base context.
 */
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.PageEditor
{
    public class CommandTranslateSelectionInvocationContext : DefaultCommandInvocationContext
    {
        private Point m_translation;

        public CommandTranslateSelectionInvocationContext(object control, ControlEvents eventType) : base(control, eventType)
        {
        }

        /// <summary>
        /// Returns the translation boxed as an object, so callers cast it back to Point.
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                return m_translation;
            }
        }
    }
}
