using System;

using System.Data;
using System.Windows.Forms;
//
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.Editor
{
    /// <summary>
    /// Summary description for CommandPrint.
    /// </summary>
    public class CommandPrint : AbstractCommand
    {
        /// <summary>
        /// The editor controller.
        /// </summary>
        protected EditorController m_controller = null;

        /// <summary>
		/// Summary description for CommandPrint.
		/// </summary>
		public CommandPrint(string commandName, EditorController controller)
			: base(commandName)
		{
            m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
            // Printing is delegated to the controller; this command holds no print state of its
            // own.
            m_controller.Print();
		}

        public override String ToolTip
        {
            get
            {
                Calbelia.Resources.ResourceStacks resources = Pen.Resources.Manager;
                // The tooltip text comes from the resources on every read, so it follows the
                // current resource language.
                return (resources.GetString("CommandPrintToolTip"));
            }
        }
    }

    /// <summary>
    /// Subclass of DefaultCommandContext allows to handle the availability of the Print command.
    /// </summary>
    public class CommandPrintingContext : DefaultCommandContext
    {        
        public CommandPrintingContext(
            object control,
            AbstractEvents eventType,
            EditorController controller)
            : base(control, eventType, controller)
        { }

        /// <summary>
        /// Procedure to determine if the Print command is available.
        /// </summary>
        /// <returns>True if the Print Command is currently available. False otherwise.</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // Printing needs both an open file and an available printer; the runnable flag passed
            // in is not consulted here.
            return (m_controller.OneFileIsOpen && (m_controller.PrinterAvailable));
        }
    }
}
