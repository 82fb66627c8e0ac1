using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command Open.
	/// </summary>
	public class CommandOpen : AbstractCommand
	{
		#region data
		/// <summary>
		/// Controller TextConverter accesor.
		/// </summary>
		protected TextConverterController m_controller = null;
        /// <summary>
        /// Pathname of the file open when this command is executed through a drag & drop.
        /// </summary>
        private string[] m_filePathList = null;
		#endregion //data

		#region constructors

		/// <summary>
		/// Initialize a new command and need to refer to a TextConverter controller class.
		/// </summary>
		/// <param name="commandName">Command Name.</param>
        /// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
        public CommandOpen(string commandName, TextConverterController controller)
			: base (commandName)
		{
			m_controller = controller;
		}

		#endregion //constructors

		#region IAbstractCommand Members

		/// <summary>
		/// Set up the command before its execution.
		/// </summary>
		/// <param name="commandArgs">Command argument object.</param>
		public override void SetUp(object commandArgs)
		{
            // Set only when the command carries a path list, as with a drag and drop.
            m_filePathList = (string[])commandArgs;
		}
		/// <summary>
		/// Execute the command.
		/// </summary>
		/// <param name="sender">Object referring to the sender.</param>
		/// <param name="e">Event related.</param>
		public override void Execute(object sender, EventArgs e)
		{
			// Check if it's a drag & drop            
			if (e is DragEventArgs)
			{
                // Only the first dropped file is opened; any other dropped files are ignored.
                m_controller.OpenDocument(m_filePathList[0]);
			}
			else
			{
                m_controller.OpenDocument();
			}
		}

		/// <summary>
		/// Tool Tip associated to CommandOpen.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				return ((AbstractResources)Pen.Resources.Manager).GetString("CommandOpenToolTip");
			}
		}
		#endregion
	}
}
