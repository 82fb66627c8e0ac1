/*
 * Moves the editor's page selection back by one page through the shared controller. Runnable
 * guards against both a missing document and the first page, and Execute depends on that guard to
 * keep the new index at zero or above.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to select the Previous page.
    /// </summary>
    public class CommandPreviousPage : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        public CommandPreviousPage(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override bool Runnable
        {
            get
            {
                if (m_controller.Document == null)
                {
                    return false;
                }
                // With the first page (index 0) selected there is nothing before it, so the
                // command is not runnable.
                return (m_controller.SelectedPageIndex > 0);
            }
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // Unlike the next-page command, SelectPage is called here with the index alone.
            m_controller.SelectPage(m_controller.SelectedPageIndex - 1);
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandPreviousPageToolTip");
            }
        }
    }
}
