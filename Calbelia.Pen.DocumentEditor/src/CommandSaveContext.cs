/*
 * Enables its control only when three conditions all hold: the document is marked modified, a
 * document is loaded, and that document is not nested in the trash. The command's own runnable
 * state is ignored.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// CommandSaveContext
    /// </summary>
    public class CommandSaveContext:DefaultCommandContext
    {
        public CommandSaveContext(object control, AbstractEvents eventType, DocumentEditorController controller, System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
        }

        public override bool Enabled(bool commandRunnable)
        {
            return (m_controller.DocumentIsModified && (m_controller.Document != null) && !m_controller.Document.NestedInTrash);
        }
    }
}
