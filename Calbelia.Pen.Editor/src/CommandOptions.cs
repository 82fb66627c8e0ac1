/*
 * Command that shows the software configuration client through the editor controller; the client
 * must have been assigned to the controller beforehand. It supplies a localized tool tip.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Editor
{
    public class CommandOptions : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandOptions(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            this.m_controller.Options();
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandOptionsToolTip");
            }
        }
    }
}
