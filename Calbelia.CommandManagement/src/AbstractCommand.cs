using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;

namespace Calbelia.CommandManagement
{
	/// <summary>
	///   Command that may be registered to the <see cref="CommandManager"></see> and executed 
	///   when an <see cref="AbstractEvents">event</see>, which has been associated <see cref="CommandManager.RegisterEventToCommand(AbstractEvents, Object, string)">to it</see>, 
	///   is caught.
	/// </summary>
	/// <seealso cref="AbstractReversibleCommand"/>
	public abstract class AbstractCommand : MarshalByRefObject, IDisposable
	{
		/// <summary>
        /// Executes the command associated to an event handler method  (event raised, event occurred, etc.)
		/// </summary>				
		/// <remarks>
		/// After execution, you MUST UNCONDITIONNALY CALL the method <see cref="CommandManager.RefreshUserInterface (Control)">CommandManager.RefreshUserInterface()</see>
		/// so that CommandManager can propagate this event to all controls the command is interacting with. For instance, the Edit/Undo menu item must grayed 
		/// if there is nothing left to Undo.
		/// </remarks>		
		/// <seealso cref="CommandManager" />
		/// <seealso cref="CommandsList.Add"/>
		/// <seealso cref="CommandManager.UnregisterEventToCommand"/>
		/// <seealso cref="CommandManager.Instance"/>
        /// <seealso cref="AbstractCommand.SetUp"/>
        /// <seealso cref="AbstractCommand.InvocationContexts"/>
		public abstract void Execute(object sender, EventArgs e);

		/// <remarks>
		/// By default, command is NOT undoable / NOT reversible.
		/// </remarks>
		protected AbstractCommand() : this(UNKNOWN_COMMAND)
		{
		}

        /// <param name="commandName">The name of the command.</param>
        /// <remarks>
        /// By default, command is NOT undoable / NOT reversible.
        /// </remarks>
		protected AbstractCommand(string commandName) 
		{
			// Only the empty string is rejected here; a null name passes this check.
			Calbelia.Diagnostics.DesignByContract.Require.IsTrue(commandName != string.Empty,
				"commandName is empty string", typeof(ArgumentException));
					
			// The name is the key the command is registered under in CommandsList, through
			// ToString, so it must be unique within one manager.
			m_commandName = commandName;
			// Each command starts with its own invocation context list, bound to this command.
			m_invocationContexts = new InvocationContextList(this);
		}

		~AbstractCommand()
		{
			// Finalizer path: disposing is false, so overrides must not touch other managed
			// objects then.
			Dispose(false);
		}

		public virtual void Dispose()
		{
			Dispose (true);
			// The finalizer is suppressed so Dispose(false) does not run again after an explicit
			// Dispose.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Command associated with a menu item, a toolbar button, etc 
		/// </summary>
		private string m_commandName;

		/// <summary>
		/// False by default; AbstractReversibleCommand.ExecuteCommand sets it to true before every
		/// run.
		/// </summary>
		bool m_reversible = false;

		/// <summary>
		/// Is the command reversible/undoable.
		/// </summary>
		/// <remarks>
		/// Specifies if the command is reversible or not.
		/// <p>
		/// Choose carefully. This property CANNOT be modified afterwards. Why? Because, the undo is done only when needed, 
		/// e.i. an hour after or the next day your operation was executed. So you cannot alter this decision.
		/// </p>
		/// </remarks>
		public virtual bool Reversible 
		{ 
			get 
			{ 
				return m_reversible; 
			} 
			set 
			{
				m_reversible = value;
			}
		}

		public string CommandName 
		{ 
			get 
			{
				return m_commandName;
			}
		}

		bool m_showWaitingCursor = true;

		public bool ShowWaitingCursor
		{
			get
			{
				return m_showWaitingCursor;
			}
			set
			{
				m_showWaitingCursor = value;
			}
		}

		/// <summary>
		/// CommandsList uses this string as the registration key.
		/// </summary>
		public override string ToString()
		{
			return CommandName;
		}

		/// <summary>
		/// Commands returning true are counted by CommandsList when added and removed.
		/// </summary>
		public virtual bool UIRefreshedAsynchronously 
		{ 
			get 
			{
				return false;
			}
		}

		private InvocationContextList m_invocationContexts;

		public InvocationContextList InvocationContexts 
		{ 
			get 
			{
				return m_invocationContexts;
			}
            set
            {
                m_invocationContexts = value;
            }
		}   
		
		/// <summary>
		/// Set by CommandsList.Add. ExecuteCommand, Context and the undo and redo commands read it,
		/// so a command must be registered before it runs.
		/// </summary>
		public CommandManager Manager
		{
			get
			{
				return m_manager;
			}
			set
			{
				m_manager = value;
			}
		}

        /// <value>Default <see cref="RunnableDefault"/></value>
		public virtual bool Runnable { get { return true; } }

		internal virtual void ExecuteCommand(object sender, EventArgs e)
		{
			// The interface is refreshed even when Execute threw, because the exception is caught
			// below.
			ExecuteCommandWithNoRefreshUserInterface(sender, e);
			Manager.RefreshUserInterface();
		}

		protected void ExecuteCommandWithNoRefreshUserInterface(object sender, EventArgs e)
		{
			// Start and End always come in pairs: End sits in the finally block.
			Manager.StartCommandExecution(this);
			try
			{
				Execute (sender, e);
			}
			catch (Exception exception)
			{	
				// Exceptions from Execute are logged and swallowed; the caller of ExecuteCommand
				// never sees them.
				Log.Error(exception);		
			}
			finally
			{
				Manager.EndCommandExecution(this);
			}
		}

		/// <summary>
		/// Sets up the argument that can be specified at Execute() time. 
		/// </summary>
		/// <remarks>
		/// logic: 
		/// <code>
		/// cmd.SetUp(balh);
		/// cmd.Execute(null, EventArgs.Empty);
		/// </code>
		/// </remarks>
		public virtual void SetUp(object commandArgs)
		{
		}

        [NonSerialized]
        private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		private CommandManager m_manager;
		/// <summary>
		/// Every command built with the parameterless constructor shares this name, so only one of
		/// them can be registered per list.
		/// </summary>
		private const string UNKNOWN_COMMAND = "UnknownCommand";

        public virtual string ToolTip
        {
            get
            {
                return null;
            }
        }

        public virtual string Text
        {
            get
            {
                return null;
            }
        }

        public virtual string DefaultText
        {
            get
            {
                return null;
            }
        }
        
        /// <summary>
        /// The default command state.
        /// </summary>
        /// <value><c>true</c></value>
        public const bool RunnableDefault = true;
	}
}
