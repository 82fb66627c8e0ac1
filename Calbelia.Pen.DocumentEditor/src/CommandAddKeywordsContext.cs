using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Summary description for CommandAddKeywordsContext.
    /// </summary>
    public class CommandAddKeywordsContext : DefaultCommandContext
    {
        public CommandAddKeywordsContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
        }

        /// <summary>
        /// Returns the status of the command
        /// </summary>
        /// <param name="commandRunnable">Command availability</param>
        /// <returns>if the command is enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // Enabled follows Runnable directly, with no trash or read-only check.
            return commandRunnable;
        }

        public override object CommandArgs
        {
            // Passes the open document to CommandAddKeywords.SetUp, which requires an IDocument.
            get { return m_controller.Document; }
        }
    }
}
