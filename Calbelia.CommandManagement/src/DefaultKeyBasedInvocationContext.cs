using System;
using System.Windows.Forms;

using Calbelia.Diagnostics;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// This class is meant to be used as the context for all commands to be invoked by some keyboard
	/// event.  The class overrides base class Activated method to return true if the sender's (ala control's)
	/// keyboard value matches the EventArgs that is the parameter to the Activated method.
	/// </summary>
	public class DefaultKeyBasedInvocationContext : DefaultCommandInvocationContext
	{
		/// <summary>
		/// Holds the key to match against; only its KeyValue is compared later, so modifiers stored
		/// here have no effect.
		/// </summary>
		protected KeyEventArgs m_ke;

		/// <summary>
		/// Constructs this class.
		/// </summary>
		/// <param name="control">The control the command object is tied to.</param>
		/// <param name="eventType">The type of event to be signalled by the EventManager</param>
		/// <param name="ke">The event arguments that this command needs to match.</param>
		public DefaultKeyBasedInvocationContext(object control, AbstractEvents eventType, KeyEventArgs ke) : base (control, eventType)
		{
			m_ke = ke;
		}

		/// <summary>
		/// Override the base DefaultCommandInvocationContext class Activate method to return true if the
		/// parameter 'e', is an KeyEventArgs class AND its value matches the stored value.
		/// </summary>
		public override bool Activated(object control, EventArgs e)
		{
			// Unlike the edit contexts, a non-keyboard argument returns false, so mouse or plain
			// events never fire this context.
			if (e is KeyEventArgs)
			{
				KeyEventArgs keyargs = e as KeyEventArgs;
				// Only KeyValue is compared, so modifier state is ignored; a stored Ctrl+S also
				// matches a plain S. A null m_ke throws here.
				return(keyargs.KeyValue == m_ke.KeyValue);
			}
			else
				return false;
		}
	}
}
