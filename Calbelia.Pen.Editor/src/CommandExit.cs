/*
 * Command that asks the editor controller to exit, which simply closes the main view, and supplies
 * a localized tool tip.
 */
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Editor
{
    public class CommandExit : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandExit(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            this.m_controller.Exit();
        }

        public override string ToolTip
        {
            get
            {
                // The text is looked up by resource key each time the tool tip is read.
                return Resources.Manager.GetString("CommandExitToolTip");
            }
        }
    }
}
