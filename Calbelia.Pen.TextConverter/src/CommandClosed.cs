using Calbelia.CommandManagement;
using Calbelia.Diagnostics.ExceptionHandling;
using Calbelia.Resources.Core;
using System;

namespace Calbelia.Pen.TextConverter
{
    /// <summary>
    /// Class handling closed event command
    /// </summary>
    public class CommandClosed : AbstractCommand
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
        public CommandClosed(string commandName, TextConverterController controller) : base(commandName)
        {
            // The controller is kept as given; a null one only fails once the closed event reaches
            // Execute.
            m_controller = controller;
        }
        
        /// <summary>
        /// Process the closed command
        /// </summary>
        /// <param name="sender">Invoker</param>
        /// <param name="e">Event arguments</param>
        public override void Execute(object sender, EventArgs e)
        {
            // Runs after the window has closed, so it cannot stop the close; it only hands final
            // handling to the controller.
            m_controller.Closed();
        }
    }
}
