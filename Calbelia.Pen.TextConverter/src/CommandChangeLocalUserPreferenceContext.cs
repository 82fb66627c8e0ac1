/*
 * Activated is the filter: it passes a user preference change to the command only when its
 * category is Locale, and returns false for any other category.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Microsoft.Win32;
using System;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Runs CommandChangeLocalUserPreference when the user's locale changes.
	/// </summary>
	public class CommandChangeLocalUserPreferenceContext : DefaultCommandInvocationContext
	{
		public CommandChangeLocalUserPreferenceContext(object control, AbstractEvents eventType) : base(control, eventType)
		{
		}

		public override bool Activated(object sender, EventArgs args)
		{
			// The contract requires UserPreferenceChangedEventArgs before the cast below.
			Calbelia.Diagnostics.DesignByContract.Require.IsTrue(args is UserPreferenceChangedEventArgs);
			UserPreferenceChangedEventArgs prefArgs = (UserPreferenceChangedEventArgs)args;

			return prefArgs.Category == UserPreferenceCategory.Locale;
		}
	}
}
