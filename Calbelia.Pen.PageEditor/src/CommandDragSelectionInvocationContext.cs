/*
 * Provides a command invocation context that hands commands a drag point as their arguments,
 * leaving control and event handling to the base context.
 */
using System;
using System.Drawing;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.PageEditor
{
    public class CommandDragSelectionInvocationContext : DefaultCommandInvocationContext
    {
        Point m_dragPoint;

        public CommandDragSelectionInvocationContext
              (Object control, ControlEvents eventType) : 
              base(control, eventType)
        {
        }

        /// <summary>
        /// The Point is returned boxed as an object, so callers must cast it back to Point.
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                return m_dragPoint;
            }
        }
    }
}
