/*
 * Registry of the commands of one CommandManager, held in a SortedList keyed by each command's
 * ToString text. Add rejects a key already present, hands the command this list's manager and
 * counts commands whose UI is refreshed asynchronously; Remove lowers that count again.
 * Enumeration and CopyTo expose the SortedList's DictionaryEntry pairs of name and command in key
 * order. Disposing the list clears it and disposes the stored commands.
 */
using System;
using System.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement
{
	public class CommandsList : ICollection, IDisposable
	{
		internal CommandsList (CommandManager commandManager)
		{
			m_commands = new SortedList();
			m_commandManager = commandManager;
			m_refreshUIAsynchronouslyCommands = 0;
		}

		/// <summary>
		/// Disposes each stored value that implements IDisposable, then empties the list.
		/// </summary>
		internal void Clear()
		{
			foreach (object element in m_commands.Values)
			{
				if (element is IDisposable)
				{
					((IDisposable)element).Dispose();
				}
			}

			m_commands.Clear();
		}

		~CommandsList()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose (true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The finalizer passes false, which leaves the commands alone; only an explicit Dispose
		/// clears and disposes them.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) 
			{
                Clear();
			}
		}

		internal CommandManager Manager
		{
			get
			{
				return m_commandManager;
			}
		}

		public Object SyncRoot
		{
			get
			{
				return m_commands.SyncRoot;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return m_commands.IsSynchronized;
			}
		}

		public int Count
		{	
			get
			{
				return m_commands.Count;
			}
		}
	
		public void CopyTo(Array array, int index)
		{	
			m_commands.CopyTo(array, index);
		}
	
		public IEnumerator GetEnumerator()
		{	 
			return m_commands.GetEnumerator();
		}

		public int RefreshUIAsynchronousCommandsCount
		{
			get
			{
				return m_refreshUIAsynchronouslyCommands;
			}
		}

		public void Add(AbstractCommand command)
		{	
			// The key is command.ToString(), which AbstractCommand returns as CommandName, so two
			// commands with the same name can't both be registered.
			Require.IsTrue(!m_commands.Contains(command.ToString()),
				string.Format("Command with name {0} is already registered", command.ToString()),
                typeof(ArgumentException));

			if (command.UIRefreshedAsynchronously)
			{
				m_refreshUIAsynchronouslyCommands++;
			}

			// Each registered command gets this list's manager, which its ExecuteCommand path
			// calls into.
			command.Manager = Manager;
			m_commands.Add(command.ToString(), command);
		}
	
		public void Remove(string commandName)
		{
			// Reads the stored command first so the counter drops only for commands reporting
			// asynchronous refresh, matching the increment in Add.
			if (((AbstractCommand) m_commands[commandName]).UIRefreshedAsynchronously)
			{
				m_refreshUIAsynchronouslyCommands--;
			}
			m_commands.Remove(commandName);
		}

		public bool Contains(string commandName)
		{
			return m_commands.Contains(commandName);
		}	

		public AbstractCommand this[string commandName]
		{ 
			get
			{
				Require.IsTrue( m_commands.Contains(commandName),
					"No command with name: " + commandName + " exist",
                    typeof(ArgumentException));

				// Add stores only AbstractCommand values, so the as cast yields the registered
				// command.
				return m_commands[commandName] as AbstractCommand;
			}
		}

        /// <summary>
        /// <remarks>
        /// <p>
        /// <list type="bullet">
        /// <item><description>Key: Command name</description></item>
        /// <item><description>Value: The command</description></item>
        /// </list>
        /// </p>
        /// </remarks>
        /// </summary>
        private SortedList m_commands;

        private CommandManager m_commandManager;
        private int m_refreshUIAsynchronouslyCommands;
    }

}
