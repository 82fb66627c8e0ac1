using System;

using System.Windows.Forms;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command PasteText
	/// </summary>
	public class CommandPasteText : AbstractCommand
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
		/// <param name="commandName">Command Name.</param>
        /// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
		public CommandPasteText(string commandName, TextConverterController controller)
			: base (commandName)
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
				if (!base.Runnable || m_controller.ActiveDocument == null)
					return false;
				// Clipboard access can throw when another process holds the clipboard, so any
				// failure just disables paste.
				try
				{
					IDataObject clipboardData = Clipboard.GetDataObject();

					// Paste is offered only when the clipboard holds plain text.
					return clipboardData.GetDataPresent(DataFormats.Text);
				}
				catch
				{
					// Not Enabled if the Paste command can not be performed (Clipboard Access trouble again)
					return false;
				}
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
			// Pastes through the text box directly, so this command is not itself reversible.
			m_controller.View.TextEditor.TextBox.Paste();
		}
		#endregion
	}
}
