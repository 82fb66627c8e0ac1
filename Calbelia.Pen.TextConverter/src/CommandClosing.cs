using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.ExceptionHandling;
using Calbelia.Resources.Core;
using System;

namespace Calbelia.Pen.TextConverter
{
    /// <summary>
    /// Class handling closing event command
    /// </summary>
    public class CommandClosing : AbstractCommand
    {
        /// <summary>
        /// Links the command with it's controller
        /// </summary>
        protected TextConverterController m_controller = null;
	
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="controller">Main controller</param>
        public CommandClosing(string commandName, TextConverterController controller) : base(commandName)
        {
            m_controller = controller;
        }
        
        /// <summary>
        /// Process the closing command
        /// </summary>
        /// <param name="sender">Invoker</param>
        /// <param name="e">Event arguments</param>
        public override void Execute(object sender, EventArgs e)
        {
            // Closing must be wired to an event carrying CancelEventArgs; the contract check
            // rejects other arguments before the cast.
            Require.IsTrue(e is System.ComponentModel.CancelEventArgs);
            ((System.ComponentModel.CancelEventArgs)e).Cancel = !m_controller.Closing();
        }
    }
}
