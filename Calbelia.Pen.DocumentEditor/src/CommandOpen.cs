/*
 * Wraps opening a document as a named command. Execute hands the whole job to the controller's
 * OpenDocument, and the tooltip text comes from the shared resource manager under the
 * CommandOpenToolTip key.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to open a document.
    /// </summary>
    public class CommandOpen : AbstractCommand
    {
        /// <summary>
        /// Controller given at construction; Execute uses it with no null check.
        /// </summary>
        protected DocumentEditorController m_controller = null;

        public CommandOpen(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.OpenDocument();
        }

        public override string ToolTip
        {
            get
            {
                return Calbelia.Pen.Resources.Manager.GetString("CommandOpenToolTip");
            }
        }
    }
}
