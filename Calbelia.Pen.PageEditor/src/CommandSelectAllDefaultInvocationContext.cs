/*
 * Decides when the select-by-type command fires and which argument it receives. Activated lets a
 * key event through only for Ctrl+A and accepts every other kind of event. CommandArgs returns the
 * SelectionType given to the constructor, which is the argument type that CommandSelectType.SetUp
 * accepts.
 */
using System;
using Calbelia.CommandManagement;
using System.Windows.Forms;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.PageEditor
{
    public class CommandSelectAllDefaultInvocationContext : DefaultCommandInvocationContext
    {
        // Members
        private Selection.SelectionType m_type;

        public CommandSelectAllDefaultInvocationContext(object control, ControlEvents eventType, Selection.SelectionType type)
            : base(control, eventType)
        {
            m_type = type;
        }

        public override bool Activated(object control, EventArgs e)
        {
            if(e is KeyEventArgs)
            {
                KeyEventArgs keyEvent  = e as KeyEventArgs;
                // KeyEventArgs.Control is true whenever Ctrl is held, so Ctrl+Shift+A also
                // activates.
                return ((keyEvent.Control) && (keyEvent.KeyCode == Keys.A));
            }

            return true;
        }

        public override object CommandArgs
        {
            get
            {
                return m_type;
            }
        }
    }
}
