using System;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Command associated to a menu item or a toolbar button that redoes
	/// the last undone command of the <see cref="CommandManager"/>.
	/// </summary>
	/// <seealso cref="PredefinedCommands"/>
	public class RedoCommand : AbstractCommand
	{
		public RedoCommand(string commandName) : base (commandName)
		{
		}

		/// <summary>
		/// Reads Manager, so the command must be registered before the interface queries it.
		/// </summary>
		public override bool Runnable { get { return Manager.CanRedoLastCommand(); } }

		public override void Execute (Object sender, EventArgs e)
		{
			// A plain command, so invoking redo is not itself recorded as an undoable step.
			Manager.RedoLastCommand();
		}

        public override string ToolTip 
        { 
            get 
            { 
                // Looked up in the resources on every read.
                return Resources.Manager.GetString ("RedoCommandToolTip");
            } 
        }            
	}
}
