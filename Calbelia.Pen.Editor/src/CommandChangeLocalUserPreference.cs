/*
 * Command that asks the editor controller to clear the current thread's cached culture data, so
 * culture-dependent values are computed again on their next use.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.Editor
{
    public class CommandChangeLocalUserPreference : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandChangeLocalUserPreference(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Sender and event arguments are ignored, and no tool tip is provided.
        /// </summary>
        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.ChangeLocalUserPreference();
        }
    }
}
