using System;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.CommandManagement;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command SetupCurrentWordInfo.
	/// </summary>
	public class CommandSetupCurrentWordInfo : AbstractCommand
	{
		#region data
		/// <summary>
		/// Controller TextConverter accesor.
		/// </summary>
		protected TextConverterController m_controller = null;
		/// <summary>
		/// TextBox where are displayed all Ios and unglued Ink Recognition Results.
		/// </summary>
		protected System.Windows.Forms.RichTextBox m_richTextBox;
		#endregion //data

		#region constructors

		/// <summary>
		/// Initialize a new command and need to refer to a TextConverter controller class.
		/// </summary>
		/// <param name="commandName">Command Name.</param>
		/// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
		/// <param name="textBox">Contains the richtextbox.</param>
		public CommandSetupCurrentWordInfo(string commandName, TextConverterController controller, System.Windows.Forms.RichTextBox textBox)
			: base (commandName)
		{
			m_controller = controller;
			// The rich text box is supplied by the caller rather than read from the view.
			m_richTextBox = textBox;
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
		/// Execute the command.
		/// </summary>
		/// <param name="sender">Object referring to the sender.</param>
		/// <param name="e">Event related.</param>
		public override void Execute(object sender, EventArgs e)
		{
			// The mouse is converted to text box coordinates so the character under the pointer is
			// found.
			Point pt = m_richTextBox.PointToClient(Control.MousePosition);
			// Positions past the end of the text map to the nearest character index.
			int curSelection = m_richTextBox.GetCharIndexFromPosition(pt);
			m_controller.setupWordInfo(curSelection);
		}
        #endregion
	}
}
