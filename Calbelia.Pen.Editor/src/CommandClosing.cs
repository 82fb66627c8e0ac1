/*
 * Command that lets the editor controller veto closing the main form by setting Cancel on the
 * incoming cancel event arguments.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Editor
{
    public class CommandClosing : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandClosing(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // Precondition: e must be a CancelEventArgs. Cancel becomes true when Closing returns
            // false, for example when the current document could not be closed.
            Require.IsTrue(e is System.ComponentModel.CancelEventArgs);
            ((System.ComponentModel.CancelEventArgs)e).Cancel = !this.m_controller.Closing();
        }
    }
}
