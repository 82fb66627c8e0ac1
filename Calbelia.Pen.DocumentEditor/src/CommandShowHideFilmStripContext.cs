/*
 * Marks its control whenever the film strip is visible, reading the view state at each query and
 * ignoring whether the command is runnable, so the mark follows the show and hide toggle.
 */
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;


namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// CommandShowHideFilmStripContext
    /// </summary>
    public class CommandShowHideFilmStripContext:DefaultCommandContext
    {
        public CommandShowHideFilmStripContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control,  eventType, controller, contextualHelpStatusBarPanel)
        {
        }

        public override bool Marked(bool commandRunnable)
        {
            return m_controller.View.FilmStripVisible;
        }
   }
}
