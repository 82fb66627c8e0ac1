/*
 * A serializable subclass that reuses the activity-to-actions map of PreferredActions unchanged.
 */
using System;

namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	[Serializable]
	public class AvailableActions : PreferredActions
	{
		public AvailableActions()
		{
		}
	}
}
