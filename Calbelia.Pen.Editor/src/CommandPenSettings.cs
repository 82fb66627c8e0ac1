/*
 * Command that makes the controller launch the configured pen settings path as a process; a launch
 * failure is logged rather than shown. It supplies a localized tool tip.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Editor
{
    public class CommandPenSettings : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandPenSettings(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            this.m_controller.PenSettings();
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandPenSettingsToolTip");
            }
        }
    }
}
