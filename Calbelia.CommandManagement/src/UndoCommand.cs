using System;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement
{
    /// <summary>
    /// The undo that must be registered to a menu item or toolbar button.
    /// </summary>
    public class UndoCommand : AbstractCommand
    {
        public UndoCommand(string commandName) : base (commandName)
        {
        }

        /// <summary>
        /// Reads Manager, so this command must be registered before the interface asks whether it
        /// can run.
        /// </summary>
        public override bool Runnable { get { return Manager.CanUndoLastCommand(); } }

        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> that contains the event data.</param>
        public override void Execute (Object sender, EventArgs e)
        {
            // The undo itself is never recorded, because this is not a reversible command. The
            // base ExecuteCommand refreshes the interface afterwards.
            Manager.UndoLastCommand();
        }

        public override string ToolTip 
        { 
            get 
            { 
                return Resources.Manager.GetString ("UndoCommandToolTip");
            } 
        }            
    }
}
