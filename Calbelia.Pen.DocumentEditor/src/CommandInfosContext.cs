/*
 * Keeps its command hidden and fires it only on one key chord.
 */
namespace Calbelia.Pen.DocumentEditor {
    using System;
    using System.Windows.Forms;
    using Calbelia.CommandManagement;
    using Calbelia.CommandManagement.Events;

    public class CommandInfosContext : DefaultCommandInvocationContext {


        public CommandInfosContext( Object control, AbstractEvents eventType ) : base( control, eventType ) {
        }


        public override bool Visible( bool commandRunnable ) {
            return false;
        }


        public override bool Activated( object sender, EventArgs e ) {
            if ( e is KeyEventArgs ) {
                KeyEventArgs keys = e as KeyEventArgs;
                // Ctrl+Shift+Alt+T is required, so Ctrl+Shift+T alone does nothing; unlike the
                // film strip contexts, non-key events also return false.
                return ( keys.Control && keys.Shift && keys.Alt && keys.KeyCode == Keys.T );
            }
            return false;
        }
    }
}
