using System;

using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command Options
	/// </summary>
	public class CommandOptions : AbstractCommand
	{
		#region data

		/// <summary>
		/// Controller TextConverter accesor.
		/// </summary>
		protected TextConverterController m_controller = null;

		#endregion //data

		#region constructors

		/// <summary>
		/// Initialize a new command.
		/// </summary>
		/// <param name="commandName">Command Name</param>
        /// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
		public CommandOptions(string commandName, TextConverterController controller)
			:base(commandName)
		{
			m_controller = controller;
		}

		#endregion //constructors

		#region AbstractCommand Members
		/// <summary>
		/// Execute Options command
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">Context on event triggering the command</param>
		public override void Execute(object sender, EventArgs e)
		{
			// The options dialog is owned by the controller.
			m_controller.Options();
		}

		/// <summary>
		/// Get Options command tool tip
		/// </summary>
		public override string ToolTip
		{
			get
			{
				// Reads from the shared Pen resource manager.
				return ((AbstractResources)Pen.Resources.Manager).GetString("CommandOptionsToolTip");
			}
		}
		#endregion //AbstractCommand Members
	}
}
