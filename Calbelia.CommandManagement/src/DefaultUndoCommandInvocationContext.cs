using System;
using System.Windows.Forms;

using Calbelia.Diagnostics;
using Calbelia.CommandManagement.Events;
using Calbelia.Resources;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// This is the default context that should be used for undo commands.  Undo command invocation
	/// should be managed by a command manager who knows when a specific command is done (thanks
	/// to a command messanger (note: i didn't spell this word right!).  It will be up
	/// to the command manager or the command messenger to manage the undo list.  Once a command which
	/// currently just Undone, is done, then it may no longer be redone.  With a done command, its command is
	/// supposed to be responsible for reversing 'Undo'.  In other words, a command, once done, is
	/// supposed to know how to reverse the processes that effected the Undo.  This is highly custom
	/// work.  For example, for each command, knowing how to perform that caused the command to be 
	/// 'Done', is implemented per each such command.
	/// 
	/// Summarily, the command manager tracks done and undone commands.  It will manage the Undo of a command,
	/// which is Redone.  It will manage the Redo of a command which is undone.
	/// </summary>
	public class DefaultUndoCommandInvocationContext : DefaultCommandInvocationContext
	{
		/// <summary>
		/// The manager supplies the latest done command, which Text and ToolTip read on every
		/// access, so it must not be null.
		/// </summary>
		public DefaultUndoCommandInvocationContext(ICommandManager manager, object control, AbstractEvents eventType) : base (control, eventType)
		{
			m_manager = manager;
		}

		/// <summary>
		/// Overrides DefaultCommandInvocationContext's Activated method.
		/// </summary>
		/// <param name="sender">The sender of this message</param>
		/// <param name="e">Event arguments</param>
		/// <returns>Returns true if the Edit Undo command should be invoked.  False otherwise.  Usually false is returned of the
		/// parameter is the wrong type.  This can happen if this invocation context is used in a mouse event modified context
		/// but the control involved uses e.g., an AvtiveX mouse pointer.  Active X wrappers don't always wrap in the necessary 
		/// event argument information
		/// </returns>		
		public override bool Activated(object sender, EventArgs e)
		{	
			// Any argument that is not KeyEventArgs makes this return true, so mouse and menu
			// events always fire undo.
			if (e is KeyEventArgs)
			{
				KeyEventArgs args = e as KeyEventArgs;
				// Only Ctrl+Z matches; the check ignores Shift and Alt.
				return (args.Control && args.KeyCode == Keys.Z);
			}
			else									
				return true;
		}

		/// <summary>
		/// Returns the text of a command.  For the undo command, this is usually
		///  "Undo blah blah"
		/// </summary>
		public override string Text
		{
			get
			{
				// The resource string is used as a format with the done command's Description as
				// argument {0}. This throws if the resource is missing or if there is no done
				// command, so callers should show DefaultText in that case.
				return string.Format(Resources.Manager.GetString("UndoCommandText"), m_manager.QueryLatestDoneCommand().Description);
			}
		}


		/// <summary>
		/// Returns tooltipble text.  For the undo command, this is usually
		///  "Undo blah blah" but without an '&', which is the accelerator key.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				// Trim removes '&' only at the start and end of the string. For "&Undo {0}" with
				// description "Cut", the result is "Undo Cut", but an '&' in the middle stays.
				return string.Format(Resources.Manager.GetString("UndoCommandText"), m_manager.QueryLatestDoneCommand().Description).Trim(new char[]{'&'});
			}
		}

		/// <summary>
		/// Returns the text of a command but without the command's description.  For the Undo
		/// command, this is usually, "&Undo", and the command
		/// isn't queried for its description.
		/// </summary>
		public override string DefaultText
		{
			get
			{
				// No command description is queried, so this is the text to use when nothing can
				// be undone.
				return Resources.Manager.GetString("UndoCommandDefaultText");
			}
		}

		private ICommandManager m_manager = null;
	}
}
