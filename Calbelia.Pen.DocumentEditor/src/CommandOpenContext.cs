/*
 * Lets files dropped onto a control feed the open command. DragEnter inspects the dragged data,
 * caches it as a string array and picks the Copy effect. DragOver repeats that cached effect, and
 * CommandArgs later hands the cached array to the command. The context is always enabled, so
 * opening does not depend on a loaded document.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen;


namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Description résumée de CommandOpenContext.
    /// </summary>
    public class CommandOpenContext:DefaultCommandContext
    {
        /// <summary>
        /// Result of the last DragEnter, returned unchanged by every DragOver of the same drag.
        /// </summary>
        private DragDropEffects m_dragEnterEffects = DragDropEffects.None;
        private object m_commandArgs = null;

        public CommandOpenContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
        }

        public override bool Enabled(bool commandRunnable)
        {
            return true;
        }

        public override DragDropEffects DragEnter(object sender, DragEventArgs e)
        {
            // Both cached values are reset first, so data from an earlier drag never carries into
            // one whose data has neither format.
            m_dragEnterEffects = DragDropEffects.None;
            m_commandArgs = null;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                m_commandArgs = (string[]) e.Data.GetData(DataFormats.FileDrop);
                m_dragEnterEffects = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(typeof(string[])))
            {
                // Fallback for data offered as a plain string array rather than in the shell
                // file-drop format.
                m_commandArgs = (string[]) e.Data.GetData(typeof(string[]));
                m_dragEnterEffects = DragDropEffects.Copy;
            }
            return m_dragEnterEffects;
        }

        public override DragDropEffects DragOver(object sender, DragEventArgs e)
        {
            return m_dragEnterEffects;
        }

        public override object CommandArgs
        {
            get
            {
                return m_commandArgs;
            }
        }
    }
}
