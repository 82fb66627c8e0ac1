using System;

using Calbelia.CommandManagement;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command CopyAllToClipboard.
	/// </summary>
	public class CommandCopyAllToClipboard : AbstractCommand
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
		public CommandCopyAllToClipboard(string commandName, TextConverterController controller)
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
            // Expects a TextSelectionInfo; any other argument type throws an invalid cast.
            m_currentSelection = (TextSelectionInfo)commandArgs;
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		/// <param name="sender">Object referring to the sender.</param>
		/// <param name="e">Event related.</param>
		public override void Execute(object sender, EventArgs e)
		{
			// The whole text is selected only to copy it; the user's selection from SetUp is put
			// back afterwards.
			m_controller.View.TextEditor.TextBox.SelectAll();
			m_controller.View.TextEditor.TextBox.Copy();
			// Restores the selection captured in SetUp, so the copy leaves the visible selection
			// as it was.
			m_controller.View.TextEditor.TextBox.SelectionStart = m_currentSelection.FirstCharIndex;
			m_controller.View.TextEditor.TextBox.SelectionLength = m_currentSelection.Length;
		}
		#endregion
	}
}
