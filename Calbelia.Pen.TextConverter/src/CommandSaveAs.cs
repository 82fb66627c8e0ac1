using System;

using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command Save As.
	/// </summary>
	public class CommandSaveAs : Pen.DocumentEditor.CommandSaveAs
	{
		#region data
		/// <summary>
		/// TextConverter main controller
		/// </summary>
		protected TextConverterController m_textConverterController = null;
		#endregion //data

		#region constructors

		/// <summary>
		/// Initialize a new command.
		/// </summary>
		/// <param name="commandName">Command Name.</param>
        /// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
		public CommandSaveAs(string commandName, TextConverterController controller)
			: base(commandName, controller.View.DocumentEditor.Controller)
		{
			// The base command receives the document editor's controller; execution uses the
			// TextConverter controller.
			m_textConverterController = controller;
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
			// Overrides the base save-as so the TextConverter controller performs it.
			m_textConverterController.SaveDocumentAs();
		}

		/// <summary>
		/// Tool Tip associated to CommandSaveAs.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				// Reads from the shared Pen resource manager.
				return ((AbstractResources)Pen.Resources.Manager).GetString("CommandSaveAsToolTip");
			}
		}
		#endregion
	}
}
