using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.PageEditor
{
    /// <summary>
    /// This class represents the Command invocation context for select point event.
    /// </summary>
    public class CommandSelectPointInvocationContext : DefaultCommandInvocationContext
    {
        private Point m_selectionPoint;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">AbstractControl within the mouse move event was detected</param>
        /// <param name="eventType">AbstractEvents type</param>
        public CommandSelectPointInvocationContext(object control, ControlEvents eventType) : base(control, eventType)
        {
        }

        /// <summary>
        /// Keeps the point where the mouse was released, for the command.
        /// </summary>
        public override bool Activated(object sender, EventArgs args)
        {
            if(args is MouseEventArgs)
                m_selectionPoint = new Point(((MouseEventArgs) args).X, ((MouseEventArgs) args).Y);
            return base.Activated(sender, args);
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
