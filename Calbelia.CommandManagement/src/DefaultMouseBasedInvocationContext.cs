using System;
using System.Windows.Forms;

using Calbelia.Diagnostics;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// This class is meant to be used as the context for all commands to be invoked by a specific mouse event.
	/// </summary>
	public class DefaultMouseBasedInvocationContext : DefaultCommandInvocationContext
	{
		public DefaultMouseBasedInvocationContext(object control, AbstractEvents eventType, MouseButtons button) : base (control, eventType)
		{
			m_button = button;
		}

		/// <summary>
		/// Override the base DefaultCommandInvocationContext class Activate method to return true if the
		/// parameter 'e', is an MouseEventArgs class AND its value matches the stored value.
		/// </summary>
		public override bool Activated(object control, EventArgs e)
		{
			// A non-mouse argument returns false, so keyboard events never fire this context.
			if (e is MouseEventArgs)
			{
				MouseEventArgs mouseargs = e as MouseEventArgs;
				// An exact match on the Button flags is required, so a press that reports two
				// buttons does not equal a single stored button.
				return(mouseargs.Button == m_button);
			}
			else
				return false;
		}
		
		protected MouseButtons m_button;
	}
}
