using System;
using System.Windows.Forms;

using Calbelia.Diagnostics;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// This is the default context that should be used for copy commands
	/// </summary>
	public class DefaultCopyCommandInvocationContext : DefaultCommandInvocationContext
	{
		public DefaultCopyCommandInvocationContext(object control, AbstractEvents eventType) : base (control, eventType)
		{
		}

		/// <summary>
		/// Overrides DefaultCommandInvocationContext's Activated method.
		/// </summary>
		/// <param name="sender">The sender of this message</param>
		/// <param name="e">Event arguments</param>
		/// <returns>Returns true if the Edit Copy command should be invoked.  False otherwise.  Usually false is returned of the
		/// parameter is the wrong type.  This can happen if this invocation context is used in a mouse event modified context
		/// but the control involved uses e.g., an AvtiveX mouse pointer.  Active X wrappers don't always wrap in the necessary 
		/// event argument information
		/// </returns>		
		public override bool Activated(object sender, EventArgs e)
		{	
			// Any argument that is not KeyEventArgs, such as MouseEventArgs or plain EventArgs,
			// makes this return true, so mouse and menu events always fire copy.
			if (e is KeyEventArgs)
			{
				KeyEventArgs args = e as KeyEventArgs;
				// Only Ctrl+C matches; the check ignores Shift and Alt, so Ctrl+Shift+C also
				// passes.
				return (args.Control && args.KeyCode == Keys.C);
			}
			else									
				return true;
		}
	}
}
