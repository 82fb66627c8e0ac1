using Calbelia.CommandManagement;
using Calbelia.Diagnostics.ExceptionHandling;
using Calbelia.Diagnostics.Trace;
using Calbelia.Resources.Core;
using System;

namespace Calbelia.Pen.TextConverter
{
    /// <summary>
    /// Class handling command changing the local user preference
    /// </summary>
    public class CommandChangeLocalUserPreference : AbstractCommand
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
        public CommandChangeLocalUserPreference(
            string commandName, 
            TextConverterController controller) : base(commandName)
        {
            // The controller is kept as given and only dereferenced in Execute.
            m_controller = controller;
        }
		
        /// <summary>
        /// Process the command
        /// </summary>
        /// <param name="sender">Invoker</param>
        /// <param name="e">Event arguments</param>
        public override void Execute(object sender, EventArgs e)
        {
            // The command has no runnability condition of its own, so it can be executed even
            // without an active document; all work is delegated to the controller.
            m_controller.ChangeLocalUserPreference();
        }
    }
}
