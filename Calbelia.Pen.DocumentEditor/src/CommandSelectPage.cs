/*
 * Selects the page whose index arrives in a notification event. Runnable requires at least one
 * page to be selected in the film strip. Execute checks by contract that the event arguments are
 * NotificationEventArgs carrying an int before passing that index to SelectPage.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;


namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to select a page.
    /// </summary>
    public class CommandSelectPage : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        public CommandSelectPage(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override bool Runnable
        {
            get
            {
                return m_controller.View.FilmStrip.SelectedPages.Length > 0;
            }
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            Require.IsTrue( e is NotificationEventArgs );
            Require.IsTrue( ((NotificationEventArgs) e).Data is int );
         
            int pageIndex = (int) ((NotificationEventArgs) e).Data;
            // The second argument to SelectPage is always true here.
            m_controller.SelectPage(pageIndex, true);
        }
    }
}
