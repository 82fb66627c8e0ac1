/*
 * Decides when the add-pages command can be used from the film strip, and gives it the film-strip
 * page index under the mouse pointer as its insert position. For a document nested in the trash,
 * pages can only be added in editor mode.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Summary description for CommandAddPagesFilmStripContext.
    /// </summary>
    public class CommandAddPagesFilmStripContext : DefaultCommandContext
    {
        public CommandAddPagesFilmStripContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Returns the visibility of a command
        /// </summary>
        /// <param name="commandRunnable">Command availability</param>
        /// <returns>true if the command is enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            if (!commandRunnable || m_controller.Document == null)
            {
                return false;
            }

            // Documents outside the trash are always enabled; for the others the result depends
            // only on the controller's IsEditor flag.
            if (!m_controller.Document.NestedInTrash)
            {
                return true;
            }

            return m_controller.IsEditor;
        }

        public override object CommandArgs
        {
            get
            {
                // The hit flag from the lookup is ignored, so the returned index is used whatever
                // it reports.
                bool res;
                return m_controller.View.FilmStrip.GetPageIndexAt(Control.MousePosition, out res);
            }
        }
    }
}
