/*
 * Binds a page rotation by a fixed angle step to a control. It turns that step into the absolute
 * orientation passed to the command. It enables the control only when the command is runnable and
 * a document is loaded; documents in the trash then defer to IsEditor, and all others are refused
 * when they are forms.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.HandwrittenData;


namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// CommandRotatePageContext
    /// </summary>
    public class CommandRotatePageContext:DefaultCommandContext
    {
        private OrientationType m_angle;

        public CommandRotatePageContext(object control, AbstractEvents eventType, OrientationType angle, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
            m_angle = angle;
        }

        public override object CommandArgs
        { 
            get
            {
                // Adds the step to the current rotation modulo 360: at 270 a step of 180 gives 450
                // % 360 = 90.
                return (OrientationType) (((int)m_controller.View.SelectedPageControl.RotationAngle + (int)m_angle) % 360);
            }
        }

        public override bool Enabled(bool commandRunnable)
        {
            if( commandRunnable && m_controller.Document !=null)
            {
                if( m_controller.Document.NestedInTrash) 
                {
                    return m_controller.IsEditor; 
                }
                // can't rotate form definition pages
                return !m_controller.Document.Properties.IsForm; 
            }
            return false;
        }

        public override string ToolTip
        {
            get
            {
                // A step of 270 is shown as -90 in the tooltip; any other step shows its own
                // value.
                return string.Format(Resources.Manager.GetString("CommandRotatePageToolTip"), (int)m_angle == 270 ? -90 : (int)m_angle);
            }
        }

    }
}
