/*
 * Enables the grouping command only while the file name text box holds some text.
 */
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Summary description for CommandGroupContext.
	/// </summary>
	public class CommandGroupContext : DefaultCommandInvocationContext
	{
		public CommandGroupContext ( object control/* Control */, AbstractEvents eventType, TextBox fileNameTextBox ) : base ( control, eventType )
		{
			m_fileNameTextBox = fileNameTextBox;
		}

		public override bool Enabled(bool commandRunnable)
		{
			// Only the empty string disables the command; whitespace-only text still counts, and
			// the runnable flag passed in is ignored.
			return ( m_fileNameTextBox.Text != string.Empty );
		}
		private TextBox m_fileNameTextBox = null;
	}
}
