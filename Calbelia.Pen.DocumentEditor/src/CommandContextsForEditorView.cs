/*
 * Two command invocation contexts for the editor's film strip decide whether a command fires and
 * whether it shows. Each accepts any non-key event but only fires on specific keys, and each hides
 * its command only when bound to a FilmStrip that is not visible.
 */
namespace Calbelia.Pen.DocumentEditor {
    using System;
    using System.Windows.Forms;
    using Calbelia.CommandManagement;
    using Calbelia.CommandManagement.Events;

    public class CommandRefreshFilmStripContext : DefaultCommandInvocationContext {
        public CommandRefreshFilmStripContext( Object control, AbstractEvents eventType ) : base( control, eventType ) {
        }


        public override bool Activated( object sender, EventArgs e ) {
            if ( e is KeyEventArgs ) {
                KeyEventArgs keys = e as KeyEventArgs;
                // Only F5 triggers the refresh; any other key event is rejected.
                return ( keys.KeyCode == Keys.F5 );
            }
            return true;
        }


        /// <summary>
        /// commandRunnable is ignored, and a control that is not a FilmStrip always counts as
        /// visible.
        /// </summary>
        public override bool Visible( bool commandRunnable ) {
            return !( ControlInstance is FilmStrip ) ||
                ( ( FilmStrip )ControlInstance ).Visible;
        }
    }


    public class CommandRemovePageContext : DefaultCommandInvocationContext {
        public CommandRemovePageContext( Object control, AbstractEvents eventType )
            : base( control, eventType ) {
        }


        public override bool Activated( object sender, EventArgs e ) {
            if ( e is KeyEventArgs ) {
                KeyEventArgs keys = e as KeyEventArgs;
                // Ctrl+X, Delete or Backspace all remove the page; Delete and Backspace need no
                // modifier.
                return ( ( keys.Control && keys.KeyCode == Keys.X ) || keys.KeyCode == Keys.Delete || keys.KeyCode == Keys.Back);
            }
            return true;
        }


        public override bool Visible( bool commandRunnable ) {
            return !( ControlInstance is FilmStrip ) ||
                ( ( FilmStrip )ControlInstance ).Visible;
        }
    }
}
