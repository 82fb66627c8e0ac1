/*
 * Wires the print-preview action to the editor controller: the command keeps the controller given
 * at construction and passes each Execute call on to its PrintPreview method. The tooltip text
 * comes from the Pen resource manager.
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
    /// Summary description for CommandPrintPreview.
    /// </summary>
    public class CommandPrintPreview : AbstractCommand
    {
        /// <summary>
        /// The editor controller.
        /// </summary>
        protected EditorController m_controller = null;

        /// <summary>
        /// Summary description for CommandPrintPreview.
        /// </summary>
        public CommandPrintPreview(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            // No check is made here; whether preview is offered at a given moment depends on the
            // context the command is bound to.
            m_controller.PrintPreview();
        }

        public override String ToolTip
        {
            get
            {
                Calbelia.Resources.ResourceStacks resources = Pen.Resources.Manager;
                // The string is looked up on every get, so it follows the resource stack current
                // at that moment.
                return (resources.GetString("CommandPrintPreviewToolTip"));
            }
        }
    }
}
