using System.Windows.Forms;

using Calbelia.Diagnostics;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Pairs a command with the context in which it is invoked.
	/// </summary>
	public class CommandContextPair
	{
		private AbstractCommand				m_command = null;
		private ICommandInvocationContext	m_context = null;
			
		public AbstractCommand Command
		{
			get{return m_command;}
		}

		public ICommandInvocationContext Context
		{
			get{return m_context;}
		}

		/// <summary>
		/// Both values are fixed for the life of the pair; null arguments are stored as given.
		/// </summary>
		public CommandContextPair(AbstractCommand command, ICommandInvocationContext context )
		{
			m_command = command;
			m_context = context;
		}
	}
}
