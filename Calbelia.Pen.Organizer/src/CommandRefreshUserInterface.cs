using Calbelia.CommandManagement;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Refresh User Interface Command.    
    /// </summary>    
    public class CommandRefreshUserInterface : AbstractCommand
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandName">The name of the command.</param>
        public CommandRefreshUserInterface(string commandName) : base(commandName)
        {            
        }
        /// <summary>
        /// Specific action when a command is executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Message containing information associated with the command.</param>
        /// <remarks>See AbstractCommand for a specific description of the parameters</remarks>
        public override void Execute(object sender, System.EventArgs e)
        {
        }
    }

}
