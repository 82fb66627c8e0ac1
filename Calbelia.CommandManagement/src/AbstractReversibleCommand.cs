using System;
using Calbelia.Diagnostics.Log;

namespace Calbelia.CommandManagement
{
	/// <summary>
    /// <p>
	/// Represents a reversible/undoable task.
    /// </p>
    /// <p>
	/// Any reversible command must derive from this class.
    /// </p>
	/// </summary>
	/// <seealso cref="AbstractCommand"/>
	/// <seealso cref="CommandManager.RecordDoneCommand" />
	/// <seealso cref="CommandManager.UndoLastCommand()"/>
	/// <seealso cref="CommandManager.RedoLastCommand()"/>
	/// <seealso cref="CommandManager.ClearUndoneCommands()"/>
	public abstract class AbstractReversibleCommand : AbstractCommand, ICloneable
	{

		/// <remarks>
		/// Commands are not run every time, so you should not count on the event for your cloning stuff.
		/// </remarks>
		public abstract object Clone();

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected AbstractReversibleCommand()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="commandName">The name that will associated to this commannd.</param>
		protected AbstractReversibleCommand(string commandName) : base (commandName)
		{
		}

        /// <param name="target">The command that receives the copied state.</param>
        protected virtual void CopyTo (AbstractReversibleCommand target)
        {
            // TransactionID is not copied; the target keeps its own value.
            target.Reversible = Reversible;
            target.SameTransaction = SameTransaction;
            target.Manager = Manager;
            target.InvocationContexts = InvocationContexts;
        }

        /// <summary>
        /// False means this command closes its group; true links it to the command recorded after
        /// it.
        /// </summary>
        bool m_sameTransaction = false;

        /// <summary>
        /// Is this command the same group of operations (a.k.a transaction) as the following one.
        /// </summary>
        /// <remarks>
        /// An operation (command) may be done by the manager in a series of sub commands
        /// which are logically linked. 
        ///
        /// For example, an increase of tree view may launch a command IncreaseListOfFiles
        /// and another command IncreaseListOfSelectedFiles. These 2 commands being logically
        /// linked, they are of the same transaction. The IncreaseListOfFiles may then set this
        /// property and the manager knows that both command should be undone or redone 
        /// together.
        /// 
        /// <strong>WARNING:</strong> this property MUST be set to <c>false</c>
        /// when the last command (of course, this command MUST not be the last one as it is 
        /// necessarily the same transaction) of a transaction is executed.
        /// </remarks>
        public bool SameTransaction 
        {
            get
            {
                return m_sameTransaction;
            }
            set
            {
                m_sameTransaction = value;
            }
        }

        /// <summary>
        /// Zero until set.
        /// </summary>
        int m_transactionID = 0;
        
        /// <summary>
        /// This transactionID specifies an undoable operation (or serie of operations) as done be the <see cref="CommandManager"/>.
        /// It is valid ONLY for commands that are reversible.
        /// </summary>
        /// <remarks>
        /// A multiple sub command transaction (i.e the one that has multiple commands being done by the CommandManager) MUST set this property
        /// as no 2 command on the stack may have the same index.
        /// </remarks>
        public int TransactionID
        {
            get
            {
                return m_transactionID;
            }
            set
            {
                m_transactionID = value;
            }
        }

        public virtual object Context 
        { 
            get 
            {
                // Requires Manager to be set; each read returns the manager's current context.
                return Manager.CurrentContext;
            }
        }    
        
        internal override void ExecuteCommand(object sender, EventArgs e)
        {
			// Reset on every run, so Execute may set Reversible to false to keep this run out of
			// the undo history.
			Reversible = true;
            ExecuteCommandWithNoRefreshUserInterface(sender, e);
            if (Reversible)
            {
                // A command is recorded first. Then the undone commands of the same context are
                // cleared, because a new action ends the redo history.
                Manager.RecordDoneCommand (this, Context);
                Manager.ClearUndoneCommands (Context);
            }
			// Refreshed whether or not the command was recorded.
			Manager.RefreshUserInterface();
        }

		/// <remarks>
		/// logic: 
		/// <code>
		/// cmd.SetUp(balh);
		/// cmd.UndoCommand();
		/// </code>
		/// </remarks>
        public virtual void UndoCommand()
        {	
			// Nothing is recorded and no refresh happens here, unlike RedoCommand.
			Undo ();
        }

        public abstract void Undo ();

        public void RedoCommand()
        {
			Redo ();
            // Recorded again so the redone command can be undone once more; undone commands are
            // not cleared, so later redos stay available.
            Manager.RecordDoneCommand (this, Context);
        }

        /// <remarks>
        /// By default, executed
        /// </remarks>
        public virtual void Redo()
        {
			// Redo passes a null sender and null args, so an Execute used for redo must accept
			// both. It also bypasses the start/end bracketing and the exception logging of
			// ExecuteCommand.
			Execute (null, null);
        }
                                            
        /// <summary>
        /// The name of the default context.
        /// </summary>
        public const string DEFAULT_CONTEXT = "DefaultContext";
        
        /// <summary>
        /// A description of what is doing this command.
        /// </summary>
		/// <seealso cref="ToString"/>
        /// <value>
        /// <p>Empty by default.</p>
        /// </value>
        public virtual string Description { get { return string.Empty; } }
	}
}
