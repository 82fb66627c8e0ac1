using Calbelia.CommandManagement;
using Calbelia.Diagnostics.ExceptionHandling;
using Calbelia.Resources.Core;
using System;

namespace Calbelia.Pen.TextConverter
{
    /// <summary>
    /// Class handling command display about
    /// </summary>
    public class CommandAbout : AbstractCommand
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
        public CommandAbout(string commandName, TextConverterController controller) : base(commandName)
        {
            // The controller is stored as given; every member below dereferences it, so a null
            // controller only fails once the command is executed or its tooltip is read.
            m_controller = controller;
        }

        /// <summary>
        /// Process the command
        /// </summary>
        /// <param name="sender">Invoker</param>
        /// <param name="e">Event arguments</param>
        public override void Execute(object sender, EventArgs e)
        {
            m_controller.About();
        }

        /// <summary>
        /// Command tooltip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The tooltip text is looked up on every read, so it follows the resource culture
                // in force at that moment.
                return Pen.Resources.Manager.GetString("CommandAboutToolTip");
            }
        }
    }
}
