using System;

using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentEditor;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command ToggleAutoHighlight
	/// </summary>
	public class CommandToggleAutoHighlight : AbstractCommand
	{
		#region data
		/// <summary>
		/// Controller TextConverter accesor.
		/// </summary>
		protected TextConverterController m_controller = null;
		#endregion //data

		#region constructors

		/// <summary>
		/// Initialize a new command
		/// </summary>
		/// <param name="commandName">Command Name</param>
		/// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
		public CommandToggleAutoHighlight(string commandName, TextConverterController controller) 
			: base(commandName)
		{
			m_controller = controller;
		}
		#endregion //constructors

		/// <summary>
		/// Unlike most commands here, base.Runnable is not consulted; only an open document is
		/// required.
		/// </summary>
		public override bool Runnable
		{
			get
			{
				return m_controller.ActiveDocument != null;
			}
		}
		#region AbstractCommand Members
		/// <summary>
		/// Execute TextConverter View command
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">Context on event triggering the command</param>
		public override void Execute(object sender, EventArgs e)
		{
			// Flips the view setting; repeating the command restores it.
			m_controller.View.AutoHighlightWord = !m_controller.View.AutoHighlightWord;
		}
		#endregion //AbstractCommand Members

		/// <summary>
		/// Get Auto highlight command tool tip.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandAutoHighlightToolTip");
			}
		}

	}
}
