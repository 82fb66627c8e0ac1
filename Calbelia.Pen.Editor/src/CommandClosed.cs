/*
 * Command that calls the controller's Closed handler, which disposes the file access manager and
 * then stops the plug-in platform.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Editor
{
    public class CommandClosed : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandClosed(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            this.m_controller.Closed();
        }
    }
}
