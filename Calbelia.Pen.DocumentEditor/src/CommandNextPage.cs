/*
 * Moves the editor's page selection forward by one page through the shared
 * DocumentEditorController. Execute reads Document.Pages with no null check and does not bound the
 * new index, so it relies on Runnable having been checked first.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to select the next page.
    /// </summary>
    public class CommandNextPage : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        public CommandNextPage(string commandName, DocumentEditorController controller) : base(commandName)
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
                // True only while a later page exists: with 3 pages (indices 0 to 2) it is
                // runnable at index 0 or 1, but not at 2.
                return (m_controller.SelectedPageIndex < (m_controller.Document.Pages.Count-1));
            }
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // The second argument is true only when the move lands on the last page: with 3 pages,
            // moving from index 1 to 2 passes true.
            m_controller.SelectPage(m_controller.SelectedPageIndex + 1,m_controller.SelectedPageIndex==m_controller.Document.Pages.Count-2);
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandNextPageToolTip");
            }
        }
    }
}
