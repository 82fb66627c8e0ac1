using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Summary description for CommandAddBlankPageFilmStripContext.
    /// </summary>
    public class CommandAddBlankPageFilmStripContext : DefaultCommandContext
    {
        /// <summary>
        /// The assignment repeats what the base constructor already did.
        /// </summary>
        public CommandAddBlankPageFilmStripContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Returns the visibility of a command
        /// </summary>
        /// <param name="commandRunnable">Command availability</param>
        /// <returns>true if the command is visible</returns>
        public override bool Visible(bool commandRunnable)
        {
            //non visible in read-only mode
            return !m_controller.View.SelectedPageControl.IsReadOnly;
        }

        public override object CommandArgs
        {
            get
            {
                bool res;
                // The index comes from the film strip under the current mouse position; the hit
                // flag is ignored.
                return m_controller.View.FilmStrip.GetPageIndexAt(Control.MousePosition, out res);
            }
        }
    }
}
