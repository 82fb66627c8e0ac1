/*
 * Saves the open document by delegating to the controller's SaveDocument. The command has no
 * Runnable override of its own, and its tooltip comes from the CommandSaveToolTip resource.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to save the document.
    /// </summary>
    public class CommandSave : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        public CommandSave(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.SaveDocument();
        }

        public override string ToolTip
        {
            get
            {
                return Calbelia.Pen.Resources.Manager.GetString("CommandSaveToolTip");
            }
        }
    }
}
