using System;

using Calbelia.CommandManagement;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command SelectWord.
	/// </summary>
	public class CommandSelectWord : AbstractCommand
	{
		#region data
		/// <summary>
		/// Controller TextConverter accesor.
		/// </summary>
		protected TextConverterController m_controller = null;
		/// <summary>
		/// Select previous word (instead of next).
		/// </summary>
		protected bool m_selectPreviousWord = false;
		#endregion //data

		#region constructors

		/// <summary>
		/// Initialize a new command and need to refer to a TextConverter controller class.
		/// </summary>
		/// <param name="commandName">Command Name.</param>
		/// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
		public CommandSelectWord(string commandName, TextConverterController controller)
			: base (commandName)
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
				// Disabled without an active document.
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
            // Expects a boxed bool; true selects the previous word and false the next.
            m_selectPreviousWord = (bool)commandArgs;
		}
		/// <summary>
		/// Execute the command.
		/// </summary>
		/// <param name="sender">Object referring to the sender.</param>
		/// <param name="e">Event related.</param>
		public override void Execute(object sender, EventArgs e)
		{
			// Direction chosen in SetUp from the invoking context.
			if (m_selectPreviousWord)
                m_controller.SelectPreviousWord();
			else
                m_controller.SelectNextWord();
		}
		#endregion
	}
}
