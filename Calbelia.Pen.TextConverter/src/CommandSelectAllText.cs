using System;

using Calbelia.CommandManagement;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command SelectAllText.
	/// </summary>
	public class CommandSelectAllText : AbstractCommand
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
        public CommandSelectAllText(string commandName, TextConverterController controller)
			: base(commandName) 
		{
			m_controller = controller;
		}

		#endregion //constructors

		#region public properties
		/// <summary>
		/// True if runnable.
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
		/// Execute the command.
		/// </summary>
		/// <param name="sender">Object referring to the sender.</param>
		/// <param name="e">Event related.</param>
		public override void Execute(object sender, EventArgs e)
		{
			// Changes the selection only; the text is not modified.
			m_controller.View.TextEditor.TextBox.SelectAll();
		}

        #endregion
	}
}
