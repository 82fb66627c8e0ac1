/*
 * Saves the open document under a new name by delegating to the controller's SaveDocumentAs. The
 * command has no Runnable override of its own, and its tooltip text is read from the shared
 * resource manager under the CommandSaveAsToolTip key.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to save the document under a new name.
    /// </summary>
    public class CommandSaveAs : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        public CommandSaveAs(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.SaveDocumentAs();
        }

        public override string ToolTip
        {
            get
            {
                return Calbelia.Pen.Resources.Manager.GetString("CommandSaveAsToolTip");
            }
        }

    }
}
