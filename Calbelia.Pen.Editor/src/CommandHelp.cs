/*
 * Command that calls the controller's Help, which opens the configured help file or shows an error
 * box when no help path is set. It also supplies a localized tool tip.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Editor
{
    public class CommandHelp : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandHelp(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            this.m_controller.Help();
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandHelpToolTip");
            }
        }
    }
}
