/*
 * Shows the edit-page command only when the selected page control is read-only. It is enabled only
 * for a runnable command on an open document that is neither in the trash nor a form, and the
 * argument is the controller's selected page index.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Summary description for CommandEditPageContext.
    /// </summary>
    public class CommandEditPageContext : DefaultCommandContext
    {
        public CommandEditPageContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
        }

        /// <summary>
        /// Returns the status of the command
        /// </summary>
        /// <param name="commandRunnable">Command availability</param>
        /// <returns>if the command is enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            if (!commandRunnable || m_controller.Document == null)
            {
                return false;
            }
            return (m_controller.Document != null && !m_controller.Document.NestedInTrash && !m_controller.Document.Properties.IsForm);
        }

        public override bool Visible(bool commandRunnable)
        {
            // This is the opposite of the add-blank-page visibility rule: the command appears
            // exactly when the page cannot be edited in place.
            return m_controller.View.SelectedPageControl.IsReadOnly;
        }

        public override object CommandArgs
        {
            get { return m_controller.SelectedPageIndex; }
        }
    }
}
