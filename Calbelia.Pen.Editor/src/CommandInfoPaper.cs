/*
 * Command that makes the controller open the configured paper information address through the
 * shell. It also supplies a localized tool tip.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.Editor
{
    public class CommandInfoPaper : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandInfoPaper(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            this.m_controller.InfoPaper();
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandInfoPaperToolTip");
            }
        }
    }
}
