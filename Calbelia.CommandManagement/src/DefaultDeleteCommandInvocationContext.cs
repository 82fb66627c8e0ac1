using System;
using System.Windows.Forms;

using Calbelia.Diagnostics;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// This is the default context that should be used for delete commands
	/// </summary>
	public class DefaultDeleteCommandInvocationContext : DefaultCommandInvocationContext
	{
		public DefaultDeleteCommandInvocationContext(object control, AbstractEvents eventType) : base (control, eventType)
		{
		}

		/// <summary>
		/// Overrides DefaultCommandInvocationContext's Activated method.
		/// </summary>
		/// <param name="sender">The sender of this message</param>
		/// <param name="e">Event arguments</param>
		/// <returns>Returns true if the Edit Delete command should be invoked.  False otherwise.  Usually false is returned of the
		/// parameter is the wrong type.  This can happen if this invocation context is used in a mouse event modified context
		/// but the control involved uses e.g., an AvtiveX mouse pointer.  Active X wrappers don't always wrap in the necessary 
		/// event argument information
		/// </returns>		
		public override bool Activated(object sender, EventArgs e)
		{	
			// Any argument that is not KeyEventArgs makes this return true, so mouse and menu
			// events always fire delete.
			if (e is KeyEventArgs)
			{
				KeyEventArgs args = e as KeyEventArgs;
				// Delete and Backspace match with or without modifiers, and Ctrl+X is also
				// accepted here, so one key press can satisfy both this context and the cut
				// context.
				return ((args.Control && args.KeyCode == Keys.X)
						|| args.KeyCode == Keys.Delete
						|| args.KeyCode == Keys.Back);
			}
			else									
				return true;
		}
	}
}
