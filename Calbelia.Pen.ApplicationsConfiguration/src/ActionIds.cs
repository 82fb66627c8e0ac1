/*
 * Holds string constants that name export actions, and each constant's value equals its own name.
 * The values act as keys: ExportPreferencesManager passes CreateEmail, CreateToDoEntry and
 * CreateCalendarEntry into AvailableApplications, and it files mail clients under CreateEmail.
 */
namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	/// <summary>
	/// The values are matched exactly as stored keys, so changing a value changes which stored
	/// entries it finds.
	/// </summary>
	public class ActionIds
	{
		public const string ConvertToText = "ConvertToText";
		public const string CreateCalendarEntry = "CreateCalendarEntry";
		public const string CreateEmail = "CreateEmail";
		public const string CreateImage = "CreateImage";
		public const string CreateJournalNote = "CreateJournalNote";
		public const string CreateOneNoteDocument = "CreateOneNoteDocument";
		public const string CreatePostIt = "CreatePostIt";
		public const string CreateToDoEntry = "CreateToDoEntry";
		public const string CreateWordDocument = "CreateWordDocument";
		public const string NoAction = "NoAction";
		public const string ProcessForm = "ProcessForm";
		public const string SaveAsImage = "SaveAsImage";
		public const string SaveAsIoDocument = "SaveAsIoDocument";
		public const string SaveAsWordDocument = "SaveAsWordDocument";
		public const string LaunchTextConverter = "LaunchTextConverter";
		public const string CreateSubject = "CreateSubject";
		public const string LaunchHwrTraining = "LaunchHwrTraining";
	}
}
