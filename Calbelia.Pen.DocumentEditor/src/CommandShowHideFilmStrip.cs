/*
 * Toggles the film strip's visibility and keeps its selection in step with the editor. Each run
 * flips FilmStripVisible, sets the strip's selection to the controller's selected page alone and
 * updates the view. The tooltip offers hide or show according to the current state.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to show or hide the FilmStrip.
    /// </summary>
    public class CommandShowHideFilmStrip : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        public CommandShowHideFilmStrip(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.View.FilmStripVisible = !m_controller.View.FilmStripVisible;
            // The strip's selection is replaced by a one-element array, so a multi-page selection
            // is dropped on every toggle.
            m_controller.View.FilmStrip.SelectedPageIndexes = new int[1] {m_controller.SelectedPageIndex};
            m_controller.View.UpdateUI();
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString( m_controller.View.FilmStripVisible ? "CommandHideFilmStripToolTip" : "CommandShowFilmStripToolTip");
            }
        }
    }
}
