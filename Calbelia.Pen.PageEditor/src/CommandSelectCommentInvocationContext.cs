using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.PageEditor
{
    /// <summary>
    /// This class represents the Command invocation context for select comment event.
    /// </summary>
    public class CommandSelectCommentInvocationContext : DefaultCommandInvocationContext
    {
        private Point m_selectionPoint;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">AbstractControl within the mouse move event was detected</param>
        /// <param name="eventType">AbstractEvents type</param>
        public CommandSelectCommentInvocationContext(object control, ControlEvents eventType) : base(control, eventType)
        {
        }


        /// <summary>
        /// Selection point passed to the command.
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // Point is a struct, so each read returns a new boxed copy. A command that changes
                // its argument leaves this stored selection point untouched, and later reads still
                // return it.
                return m_selectionPoint;
            }
        }
    }
}
