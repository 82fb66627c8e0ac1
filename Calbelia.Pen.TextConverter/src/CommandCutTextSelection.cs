using System;

using Calbelia.CommandManagement;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command CutTextSelection.
	/// </summary>
	public class CommandCutTextSelection : AbstractCommand
	{
		#region data
		/// <summary>
		/// Text selection currently selected inside text editor before setting up the command.
		/// </summary>
		protected TextSelectionInfo m_currentSelection;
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
		public CommandCutTextSelection(string commandName, TextConverterController controller)
			: base(commandName)
		{
			m_controller = controller;
		}

		#endregion //constructors

		#region public properties

		/// <summary>
		/// True if the command is enabled.
		/// </summary>
		public override bool Runnable
		{
			get
			{
				// Disabled when no document is open.
				return base.Runnable && m_controller.ActiveDocument != null;
			}
		}

		#endregion //properties

		#region IAbstractCommand Members

		/// <summary>
		/// Set up the command before its execution.
		/// </summary>
		/// <param name="commandArgs">Command argument object.</param>
		public override void SetUp(object commandArgs)
		{
            // The stored selection is not used by Execute, which cuts whatever the text box
            // currently has selected.
            m_currentSelection = (TextSelectionInfo)commandArgs;
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		/// <param name="sender">Object referring to the sender.</param>
		/// <param name="e">Event related.</param>
		public override void Execute(object sender, EventArgs e)
		{
			// Cuts through the text box directly, so this command is not itself reversible.
			m_controller.View.TextEditor.TextBox.Cut();
		}
		#endregion
	}
}
