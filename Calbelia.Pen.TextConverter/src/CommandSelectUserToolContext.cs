using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using static Calbelia.Pen.PageEditor.PageControl;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
    /// Create select (action, selection or zoom) user tool context.
	/// </summary>
	public class CommandSelectUserToolContext : DefaultCommandContext
	{
        /// <summary>
        /// User Tool selected. (from PageControl.SelectionToolEnum)
        /// </summary>
        private SelectionToolEnum m_userTool;

        /// <summary>
        /// Builds a command context.
        /// </summary>
        /// <param name="control">Control that has requested the command execution.</param>
        /// <param name="eventType">Event that has triggered the command execution (e.g. Click, KeyDown, ...).</param>
        /// <param name="userTool">User Tool selected.</param>
        /// <param name="controller">The text converter controller.</param>
		public CommandSelectUserToolContext(object control, AbstractEvents eventType, SelectionToolEnum userTool, TextConverterController controller)
			:base(control, eventType, controller)
		{
            m_userTool = userTool;
		}

		/// <summary>
		/// Determines if a command is marked.
		/// </summary>
		/// <param name="commandRunnable">True if command is not disabled.</param>
		/// <returns>true if command is marked (will appear checked in GUI); false if the command is unmarked (will appear unchecked in GUI).</returns>
		/// <remarks>Normally, commands will be unmarked.</remarks>
		public override bool Marked(bool commandRunnable)
		{
			// A disabled tool is never shown as checked.
			if (!commandRunnable)
				return false;
			// The menu entry is checked when the selected page's current tool equals this
			// context's tool.
			return m_controller.View.DocumentEditor.SelectedPageControl.UserSelectionTool == m_userTool;
		}

		/// <summary>
		/// Get the resulting user tool selected for select command (return a PageControl.SelectionToolEnum)
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				// Boxed SelectionToolEnum value passed to the command's SetUp.
				return m_userTool;
			}
		}

        /// <summary>
        /// Tool Tip associated to the PageEditor SelectionToolMode
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The resource key is built from the enum name, so renaming an enum member needs a
                // matching resource key in DocumentEditor resources.
                string userToolInformation = "CommandSelect" + m_userTool.ToString() + "UserToolToolTip";
                return DocumentEditor.Resources.Manager.GetString(userToolInformation);
            }
        }
    }
}
