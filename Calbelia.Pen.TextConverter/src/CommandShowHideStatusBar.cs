using System;

using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command Show / Hide StatusBar
	/// </summary>
	public class CommandShowHideStatusBar : AbstractCommand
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
		public CommandShowHideStatusBar(string commandName, TextConverterController controller)
			:base(commandName)
		{
			m_controller = controller;
		}

		#endregion //constructors

		#region AbstractCommand Members
		/// <summary>
		/// Execute StatusBar visibility change
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">Context on event triggering the command</param>
		public override void Execute(object sender, EventArgs e)
		{
            // Visibility is toggled by the controller; the tool tip then reads the new state.
            m_controller.ShowHideStatusBar();
		}
		/// <summary>
		/// Get show / hide status bar command tool tip
		/// </summary>
		public override string ToolTip
		{
			get
			{
				// The text names the action that will happen next: hide while visible and show
				// while hidden.
				return ((AbstractResources)Pen.Resources.Manager).GetString(m_controller.View.StatusBarVisible ? 
					"CommandHideStatusBarToolTip" : "CommandShowStatusBarToolTip");
			}
		}
		#endregion //AbstractCommand Members
	}
}
