/*
 * Ties a scroll command's visibility to that of the control it is attached to, reading
 * ControlInstance as a WinForms Control at each query. The constructor also assigns the controller
 * to the base field.
 */
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// CommandScrollPageContext
    /// </summary>
    public class CommandScrollPageContext : DefaultCommandContext
    {
        public CommandScrollPageContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
            m_controller = controller;
        }
        
        public override bool Visible(bool commandRunnable)
        {
            return (ControlInstance as Control).Visible;
        }
    }
}
