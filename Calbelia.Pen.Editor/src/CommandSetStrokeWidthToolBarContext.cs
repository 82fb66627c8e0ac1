/*
 * Context for the toolbar width control. It passes the toolbar's pen width as the argument and
 * allows the command only while the selected page's tool is neither eraser nor highlighter.
 */
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.Editor
{
    /// <summary>
    /// Context for the CommandSetStrokeWidth triggered by the width selection in the toolbar.
    /// </summary>
    public class CommandSetStrokeWidthToolBarContext : DefaultCommandContext
    {

        public CommandSetStrokeWidthToolBarContext(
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

            // Eraser or highlighter disables the command regardless of the runnable flag, which is
            // otherwise returned as is.
            return (false);
        }

        public override object CommandArgs {
            get {
                return m_controller.View.EditionToolBar.PenWidth;
            }
        }
    }
}
