/*
 * Groups reversible sub-commands and runs them one after another when the macro is triggered. The
 * macro's sealed ExecuteCommand gives each sub-command the macro's manager and a SameTransaction
 * flag, then passes it through the sub-command's own ExecuteCommand, so each sub-command records
 * itself for undo and the macro never does. Execute, Undo, Redo and Clone fail their contract
 * checks unconditionally, and Runnable is true only when every sub-command is runnable.
 */
using System;
using System.Collections;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement
{
	public abstract class MacroCommand : AbstractReversibleCommand
    {		
		#region Constructor(s) and destructor

		public MacroCommand()
		{
		}

		public MacroCommand (string commandName)
			: base (commandName)
		{
		}
        
		#endregion

        /// <summary>
        /// An overload, not an override, of the base CopyTo, chosen when the argument's static type
        /// is MacroCommand.
        /// </summary>
        protected virtual void CopyTo(MacroCommand target)
        {
            base.CopyTo (target);
            // Copies the list reference, not its items, so source and target share one sub-command
            // list and a later Add or Remove on either shows in both.
            target.m_subCommands = m_subCommands;
        }		

        /// <summary>
        /// <remarks>
        /// A macro command must not be cloned. Do not call it.
        /// </remarks>
        /// </summary>
		public override object Clone ()
		{
			Require.IsTrue(false, "A macro command must not be cloned, its subcommands are", typeof(ApplicationException));
			return null;
		}

		private ArrayList m_subCommands = new ArrayList();

        public AbstractReversibleCommand[] SubCommands
        {
            get
            {
                // Builds a fresh array on each call; changing it leaves the macro's list
                // unchanged, though its elements are the same command objects.
                AbstractReversibleCommand [] subCommands = new AbstractReversibleCommand[m_subCommands.Count];

                int count = 0;
                foreach (AbstractReversibleCommand cmd in m_subCommands)
                {
                    subCommands[count] = cmd;
                    ++ count;
                }

                return subCommands;
            }
        }

		internal sealed override void ExecuteCommand(object sender, EventArgs e)
		{
            // SameTransaction is false for the first sub-command and true for the others. For
            // three sub-commands the values are false, true, true.
            bool sameTransaction = true;
			foreach (AbstractReversibleCommand subCommand in m_subCommands)
			{
				// The sub-command's ExecuteCommand calls into Manager, so the manager is assigned
				// before each run.
				subCommand.Manager = Manager;

                subCommand.SameTransaction = ! sameTransaction;
                sameTransaction = false;
                ExecuteSubCommand(subCommand, sender, e);
			}
		}

	    protected void ExecuteSubCommand (AbstractReversibleCommand subCommand,
			object sender,
			EventArgs e)
	    {
		    subCommand.ExecuteCommand (sender, e);
	    }

		public override bool Runnable 
        {
            get
            {
                bool runnable = true;

                // Uses &= so every sub-command's Runnable is read; for true, false, true the
                // result is false, and with no sub-commands it is true.
                foreach (AbstractReversibleCommand subCommand in m_subCommands)
			    {
                    runnable &= subCommand.Runnable;
                }

                return runnable;
            }
        }

		public sealed override void Execute (object sender, EventArgs e)
        {	
            Require.IsTrue(false, "Degenerated, must not be called");
        }

        public sealed override void Undo ()
        {
            Require.IsTrue(false, "Degenerated, must not be called");
        }

		public sealed override void Redo ()
		{
			Require.IsTrue(false, "Degenerated, must not be called");
		}

		public void Add (AbstractReversibleCommand subCommand)
		{
			// A command added twice is kept twice and so runs twice.
			m_subCommands.Add (subCommand);
		}

		public void Remove (AbstractReversibleCommand subCommand)
		{
			// ArrayList.Remove drops only the first occurrence of the command.
			Require.IsTrue(m_subCommands.Contains(subCommand));
			m_subCommands.Remove (subCommand);
		}

	}
}
