using System;
using System.Windows.Forms;

using Calbelia.Diagnostics;
using Calbelia.CommandManagement.Events;
using Calbelia.Resources;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// This is the default context that should be used for redo commands.  Redo command invocation
	/// should be managed by a command manager who knows when a specific command has been undone
	/// (thanks to a command messanger (note: i didn't spell this word right!).
	/// It will be up
	/// to the command manager or the command messenger to manage the redo list.  Once a command which
	/// is done, is undone, then it may no longer be redone.  With an undone command, its command is
	/// supposed to be responsible for reversing 'Undo'.  In other words, a command, once undone, is
	/// supposed to know how to reverse the processes that effected the Undo.  This is highly custom
	/// work.  For example, for each command, knowing how to perform that caused the command to be 
	/// 'Undone', is implemented per each such command.
	/// 
	/// In conclusion, just remember, that a command manager monitors command messages that flow by.  It
	/// records commands that are undone, and allows these commands to be redone.  Once a command has
	/// been redone, it can no longer be redone.  At this point, only the command can be undone.
	/// 
	/// The command manager will gui-fy these Undo's and Redo's and Menu items and place said gui-menu
	/// items in appropriate places.
	/// </summary>
	public class DefaultRedoCommandInvocationContext : DefaultCommandInvocationContext
	{
		/// <summary>
		/// The manager supplies the latest undone command, which Text and ToolTip read on every
		/// access, so it must not be null.
		/// </summary>
		public DefaultRedoCommandInvocationContext(ICommandManager manager, object control, AbstractEvents eventType) : base (control, eventType)
		{
			m_manager = manager;
		}

		/// <summary>
		/// Overrides DefaultCommandInvocationContext's Activated method.
		/// </summary>
		/// <param name="sender">The sender of this message</param>
		/// <param name="e">Event arguments</param>
		/// <returns>Returns true if the Edit Redo command should be invoked.  False otherwise.  Usually false is returned of the
		/// parameter is the wrong type.  This can happen if this invocation context is used in a mouse event modified context
		/// but the control involved uses e.g., an AvtiveX mouse pointer.  Active X wrappers don't always wrap in the necessary 
		/// event argument information
		/// </returns>		
		public override bool Activated(object sender, EventArgs e)
		{	
			// Any argument that is not KeyEventArgs makes this return true, so mouse and menu
			// events always fire redo.
			if (e is KeyEventArgs)
			{
				KeyEventArgs args = e as KeyEventArgs;
				// Only Ctrl+Y matches; the check ignores Shift and Alt.
				return (args.Control && args.KeyCode == Keys.Y);
			}
			else									
				return true;
		}

		/// <summary>
		/// Returns the text of a command.  For the redo command, this is usually
		///  "Redo blah blah"
		/// </summary>
		public override string Text
		{
			get
			{
				// The resource string is used as a format with the undone command's Description as
				// argument {0}. This throws if the resource is missing or if there is no undone
				// command, so callers should show DefaultText in that case.
				return string.Format(Resources.Manager.GetString("RedoCommandText"), m_manager.QueryLatestUnDoneCommand().Description);
			}
		}

		/// <summary>
		/// Returns tooltipble text.  For the redo command, this is usually
		///  "Redo blah blah" but without an '&', which is the accelerator key.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				// Trim removes '&' only at the start and end of the string. For "&Redo {0}" with
				// description "Paste", the result is "Redo Paste", but an '&' in the middle stays.
				return string.Format(Resources.Manager.GetString("RedoCommandText"), m_manager.QueryLatestUnDoneCommand().Description).Trim(new char[]{'&'});
			}
		}

		/// <summary>
		/// Returns the text of a command but without the command's description.  For the Redo
		/// command, this is usually, "&Redo", and the command
		/// isn't queried for its description.
		/// </summary>
		public override string DefaultText
		{
			get
			{
				// No command description is queried, so this is the text to use when nothing can
				// be redone.
				return Resources.Manager.GetString("RedoCommandDefaultText");
			}
		}

		private ICommandManager m_manager = null;
	}
}
