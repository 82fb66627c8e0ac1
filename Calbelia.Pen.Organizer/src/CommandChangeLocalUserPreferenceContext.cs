namespace Calbelia.Pen.Organizer 
{
	using System;
	using Calbelia.CommandManagement.Events;
	using Calbelia.CommandManagement;
	using Microsoft.Win32;
	using Calbelia.Diagnostics.DesignByContract;

	/// <summary>
	/// Command invocation context activated when the locale user preference changes.
	/// </summary>
	public class CommandChangeLocalUserPreferenceContext : DefaultCommandInvocationContext
	{
		/// <summary>
		/// Constructor for the locale user preference change context
		/// </summary>
		/// <param name='control'>The control of the command</param>
		/// <param name='eventType'>The event type of the command</param>
		public CommandChangeLocalUserPreferenceContext(
			object control, 
			AbstractEvents eventType) 
			: base(control, eventType)
		{
		}

		/// <summary>
		/// Activated when the changed user preference category is the locale.
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="args">The user preference changed event arguments</param>
		/// <returns>True if the locale preference changed</returns>
		public override bool Activated(object sender, System.EventArgs args)
		{
			// Only UserPreferenceChanged arguments are accepted; a null or any other event
			// argument type fails this precondition, since "is" is false for null.
			Require.IsTrue(args is UserPreferenceChangedEventArgs);
			// This direct cast relies on the check above; any other type would throw
			// InvalidCastException here.
			UserPreferenceChangedEventArgs e = (UserPreferenceChangedEventArgs)args;
			// Every other category returns false, so the command does not run for them.
			return e.Category == UserPreferenceCategory.Locale;
		}
	}
}
