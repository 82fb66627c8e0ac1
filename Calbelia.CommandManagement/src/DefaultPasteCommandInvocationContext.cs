using System;
using System.Windows.Forms;

using Calbelia.Diagnostics;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// This is the default context that should be used for paste commands
	/// </summary>
	public class DefaultPasteCommandInvocationContext : DefaultCommandInvocationContext
	{
		public DefaultPasteCommandInvocationContext(object control, AbstractEvents eventType) : base (control, eventType)
		{
		}

		/// <summary>
		/// Overrides DefaultCommandInvocationContext's Activated method.
		/// </summary>
		/// <param name="sender">The sender of this message</param>
		/// <param name="e">Event arguments</param>
		/// <returns>Returns true if the Edit Paste command should be invoked.  False otherwise.  Usually false is returned of the
		/// parameter is the wrong type.  This can happen if this invocation context is used in a mouse event modified context
		/// but the control involved uses e.g., an AvtiveX mouse pointer.  Active X wrappers don't always wrap in the necessary 
		/// event argument information
		/// </returns>		
		public override bool Activated(object sender, EventArgs e)
		{	
			// Any argument that is not KeyEventArgs makes this return true, so mouse and menu
			// events always fire paste.
			if (e is KeyEventArgs)
			{
				KeyEventArgs args = e as KeyEventArgs;
				// Only Ctrl+V matches; the check ignores Shift and Alt, so Ctrl+Shift+V also
				// passes.
				return (args.Control && args.KeyCode == Keys.V);
			}
			else									
				return true;
		}
	}
}
