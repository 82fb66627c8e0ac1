/*
 * Reads and writes the user's export choices in Configuration.ProductSettings under paths prefixed
 * "Export\", and builds the path of the rules file. The three For...Use strings hold the
 * application id chosen for the email, to-do and calendar actions.
 * ExportPreferencesManager.AdaptApplicationPreferences reads them to move that application to the
 * front. Nothing is cached: each get calls ProductSettings again.
 */
using Calbelia.Pen.Ink.Download;

namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	public class ExportConfiguration
	{
		private class Constants
		{
			/// <summary>
			/// The trailing backslash separates the group from the value name, so
			/// ForToDoUseValuePath is "Export\ForToDoUse".
			/// </summary>
			public const string Export = @"Export\";
			public static readonly string ForCalendarEntriesUseValuePath = Export + "ForCalendarEntriesUse";
			public static readonly string ForToDoUseValuePath = Export + "ForToDoUse";
			public static readonly string ForEmailUseValuePath = Export + "ForEmailUse";
			public static readonly string AdvertiseValuePath = Export + "Advertise";
			public const bool DefaultAdvertiseValue = true;
		}

		public string RulesFilePath
		{
			get
			{
				// Plain concatenation adds no separator, so LocalApplicationData must end with one
				// for the result to be a valid path.
				return Configuration.LocalApplicationData + Calbelia.Pen.Ink.Download.Constants.RulesFileName;
			}
		}

		public string ForCalendarEntriesUse
		{
			get
			{
				// An unset value reads as string.Empty, which AdaptApplicationPreferencesForAction
				// treats as no choice.
				return Configuration.ProductSettings.GetString(Constants.ForCalendarEntriesUseValuePath, string.Empty);
			}
			set
			{
				Configuration.ProductSettings.SetString(Constants.ForCalendarEntriesUseValuePath, value);
			}
		}

		public string ForToDoUse
		{
			get
			{
				return Configuration.ProductSettings.GetString(Constants.ForToDoUseValuePath, string.Empty);
			}
			set
			{
				Configuration.ProductSettings.SetString(Constants.ForToDoUseValuePath, value);
			}
		}


		public string ForEmailUse
		{
			get
			{
				return Configuration.ProductSettings.GetString(Constants.ForEmailUseValuePath, string.Empty);
			}
			set
			{
				Configuration.ProductSettings.SetString(Constants.ForEmailUseValuePath, value);
			}
		}


		public bool Advertise
		{
			get
			{
				// Reads as true when nothing is stored.
				return Configuration.ProductSettings.GetBoolean(Constants.AdvertiseValuePath, Constants.DefaultAdvertiseValue);
			}
			set
			{
				Configuration.ProductSettings.SetBoolean(Constants.AdvertiseValuePath, value);
			}
		}
	}
}
