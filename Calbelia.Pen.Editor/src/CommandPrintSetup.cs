/*
 * Wires the print-setup action to the editor controller: the command keeps the controller given at
 * construction and passes each Execute call on to its PrintSetup method. The tooltip comes from
 * the Pen resource manager.
 */
using System;

using System.Data;
using System.Windows.Forms;
//
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.Editor
{
    /// <summary>
    /// Summary description for CommandPrintSetup.
    /// </summary>
    public class CommandPrintSetup : AbstractCommand
    {
        /// <summary>
        /// The editor controller.
        /// </summary>
        protected EditorController m_controller = null;

        /// <summary>
        /// Summary description for CommandPrintSetup.
        /// </summary>
        public CommandPrintSetup(string commandName, EditorController controller)
           : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.PrintSetup();
        }

        public override String ToolTip
        {
            get
            {
                Calbelia.Resources.ResourceStacks resources = Pen.Resources.Manager;
                // The string is read anew on each get rather than cached, so it follows the
                // resource stack in force when the tooltip is shown.
                return (resources.GetString("CommandPrintSetupToolTip"));
            }
        }
    }
}
