/*
 * Enables the add-pages command from the preview only when it is runnable and a document is open,
 * and, for a document nested in the trash, only in editor mode. The command argument is the
 * preview's page index at the mouse pointer.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Summary description for CommandAddPagesPreviewContext.
    /// </summary>
    public class CommandAddPagesPreviewContext : DefaultCommandContext
    {
        public CommandAddPagesPreviewContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Returns the visibility of a command
        /// </summary>
        /// <param name="commandRunnable">Command availability</param>
        /// <returns>true if the command is enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            if (!commandRunnable || m_controller.Document == null)
            {
                return false;
            }

            // Documents in the trash fall through to the IsEditor check; all others are enabled.
            if (!m_controller.Document.NestedInTrash)
            {
                return true;
            }

            return m_controller.IsEditor;
        }

        public override object CommandArgs
        {
            // The index is computed each time the argument is requested, from the pointer position
            // at that moment.
            get { return m_controller.View.GetPageIndexAt(Control.MousePosition); }
        }
    }
}
