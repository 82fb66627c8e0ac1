using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Summary description for CommandAddBlankPagePreviewContext.
    /// </summary>
    public class CommandAddBlankPagePreviewContext : DefaultCommandContext
    {
        public CommandAddBlankPagePreviewContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Returns the visibility of a command
        /// </summary>
        /// <param name="commandRunnable">Command availability</param>
        /// <returns>true if the command is visible</returns>
        public override bool Visible(bool commandRunnable)
        {
            //non visible in read-only mode
            return !m_controller.View.SelectedPageControl.IsReadOnly;
        }

        public override object CommandArgs
        {
            // Same as the film strip context, but the hit test is done on the preview area.
            get { return m_controller.View.GetPageIndexAt(Control.MousePosition); }
        }
    }
}
