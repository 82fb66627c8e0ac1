/*
 * Menu or toolbar command that hands the About action to the editor controller, which shows the
 * About box modally over the view, and supplies a localized tool tip.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Editor
{
    public class CommandAbout : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandAbout(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            this.m_controller.About();
        }

        public override string ToolTip
        {
            get
            {
                // The text is looked up by resource key each time the tool tip is read.
                return Resources.Manager.GetString("CommandAboutToolTip");
            }
        }
    }
}
