/*
 * Redraws the film strip from the controller's current document. The command is runnable only when
 * the strip is visible and a document is loaded, so it never refreshes a hidden strip or an empty
 * editor.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;


namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to refresh the FilmStrip.
    /// </summary>
    public class CommandRefreshFilmStrip : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        public CommandRefreshFilmStrip(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }


        public override bool Runnable
        {
            get
            {
                return m_controller.View.FilmStripVisible&&m_controller.Document!=null;
            }
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.View.FilmStrip.RefreshUI(m_controller.Document);
        }
    }
}
