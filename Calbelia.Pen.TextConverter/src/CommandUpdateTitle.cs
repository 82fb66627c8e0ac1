using System;

using Calbelia.CommandManagement;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command UpdateTitle.
	/// </summary>
	public class CommandUpdateTitle : AbstractCommand
	{
		#region data
		/// <summary>
		/// Controller TextConverter accesor.
		/// </summary>
		protected TextConverterController m_controller = null;
		#endregion //data

		#region constructors

		/// <summary>
		/// Initialize a new command and need to refer to a TextConverter controller class.
		/// </summary>
		/// <param name="commandName">Command Name.</param>
		/// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
		public CommandUpdateTitle(string commandName, TextConverterController controller)
			: base(commandName)
		{
			// Execute is empty; running the command lets the framework refresh the title.
			m_controller = controller;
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

		#endregion
	}
}
