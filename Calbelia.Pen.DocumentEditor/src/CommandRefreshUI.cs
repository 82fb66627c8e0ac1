/*
 * Redraws the film strip from the controller's current document, as the film strip refresh command
 * does. It has no Runnable override of its own, so whether it can run is left to the base command.
 * Its tooltip comes from the CommandRefreshUIToolTip resource.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to refresh the FilmStrip.
    /// </summary>
    public class CommandRefreshUI : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        public CommandRefreshUI(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.View.FilmStrip.RefreshUI(m_controller.Document);
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandRefreshUIToolTip");
            }
        }
    }
}
