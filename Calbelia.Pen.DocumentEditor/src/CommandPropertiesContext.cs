/*
 * Binds the properties command to a control. The control is enabled only while the controller
 * holds a document, and the command arguments are that current document, read at each request, in
 * the IDocument form that the properties command's SetUp accepts.
 */
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// CommandPropertiesContext
    /// </summary>
    public class CommandPropertiesContext:DefaultCommandContext
    {
        public CommandPropertiesContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
        }

        public override bool Enabled(bool commandRunnable)
        {
            return  (m_controller.Document != null);
        }

        public override object CommandArgs
        {
            get 
            { 
               return m_controller.Document; 
            }
        }
    }
}
