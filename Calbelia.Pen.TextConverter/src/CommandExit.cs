using System;

using Calbelia.CommandManagement;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command Exit.
	/// </summary>
	public class CommandExit : AbstractCommand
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
		public CommandExit(string commandName, TextConverterController controller)
			: base(commandName)
		{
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
			// All exit handling is left to the controller.
			m_controller.Exit();
		}

		/// <summary>
		/// Tool Tip associated to CommandExit.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				// The tool tip text is read from resources on every access.
				return Resources.Manager.GetString("CommandExitToolTip");
			}
		}
		#endregion
	}
}
