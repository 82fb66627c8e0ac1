using System;

using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command refreshing the user interface.
	/// </summary>
    public class CommandRefreshUserInterface : AbstractCommand
	{

        #region constructors

        /// <summary>
        /// Initialize a new command.
        /// </summary>
        /// <param name="commandName">Command Name.</param>
        public CommandRefreshUserInterface(string commandName)
            : base(commandName)
        {
        }

        #endregion //constructors

        #region IAbstractCommand Members

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="sender">Object referring to the sender.</param>
        /// <param name="e">Event related.</param>
        public override void Execute(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Tool Tip for CommandRefreshUserInterface.
        /// </summary>
        public override string ToolTip
        {
            // Execute does nothing; running the command still lets the command framework refresh
            // the user interface.
            get
            {
                // Reads the tool tip with the key shown here from the shared Pen resources.
                return ((AbstractResources)Pen.Resources.Manager).GetString("NoInkMatches");
            }
        }
        #endregion
    }
}
