/*
 * Passes a fixed selection type to its command as arguments and builds the tooltip resource key
 * from the type's name. Its constructor uses the base overload that takes no controller.
 */
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen;
using static Calbelia.Pen.PageEditor.Selection;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// CommandSelectTypeContext
    /// </summary>
    public class CommandSelectTypeContext:DefaultCommandContext
    {
        private SelectionType m_type;

        public CommandSelectTypeContext(object control, AbstractEvents eventType, SelectionType type, StatusBarPanel contextualHelpStatusBarPanel):base(control, eventType, contextualHelpStatusBarPanel)
        {
            m_type = type;
        }

        public override object CommandArgs
        { 
            get
            {
               return m_type;
            }
        }

        public override string ToolTip
        {
            get
            {
                // A type whose name is X gives the key CommandSelectXUserTypeToolTip.
                string command = "CommandSelect" + m_type.ToString() + "UserTypeToolTip";
                return Resources.Manager.GetString(command);
            }
        }
   }
}
