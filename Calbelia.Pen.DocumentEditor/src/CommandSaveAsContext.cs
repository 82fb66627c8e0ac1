/*
 * Enables its control only while the controller holds a document, whatever the command's runnable
 * state. Unlike the save context, it needs no unsaved changes and allows documents in the trash.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// CommandSaveAsContext
    /// </summary>
    public class CommandSaveAsContext:DefaultCommandContext
    {
        public CommandSaveAsContext(object control, AbstractEvents eventType, DocumentEditorController controller ,  System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
        }

        public override bool Enabled(bool commandRunnable)
        {
            return (m_controller.Document != null );
        }
    }
}
