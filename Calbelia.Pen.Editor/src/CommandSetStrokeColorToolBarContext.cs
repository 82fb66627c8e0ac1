/*
 * Context for the toolbar color control. It passes the toolbar's pen color as the argument and
 * lets the command run only while the selected page's tool is neither eraser nor highlighter.
 */
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.Editor
{
    /// <summary>
    /// Context for the CommandSetStrokeColor triggered by the color selection in the toolbar
    /// </summary>
    public class CommandSetStrokeColorToolBarContext : DefaultCommandContext
    {

        public CommandSetStrokeColorToolBarContext(
            object control,
            AbstractEvents eventType,
            EditorController controller)
            : base(control, eventType, controller) {
        }

        public override bool Enabled(bool commandRunnable) {
            if ((m_controller.View.DocumentEditor.SelectedPageControl.UserSelectionTool !=
                 PageControl.SelectionToolEnum.Eraser) &&
                (m_controller.View.DocumentEditor.SelectedPageControl.UserSelectionTool != 
                 PageControl.SelectionToolEnum.Highlighter)) {
                return commandRunnable;
            }

            // With the eraser or highlighter active the command is disabled even when runnable;
            // otherwise the runnable flag passes through unchanged.
            return (false);
        }

        public override object CommandArgs {
            get {
                return m_controller.View.EditionToolBar.PenColor;
            }
        }
    }
}
