/*
 * Holds string constants used as application ids. Unlike ActionIds, some values differ from their
 * names: MicrosoftOutlook is "Microsoft Outlook", with a space.
 */
namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	public class ApplicationIds
	{
		public const string Journal = "Journal";
		public const string Lfpa = "Lfpa";
		public const string LotusNotes = "Lotus Notes";
		public const string MicrosoftOutlook = "Microsoft Outlook";
		public const string MyScriptNotes = "MyScriptNotes";
		public const string NoApplication = "NoApplication";
		public const string OneNote = "OneNote";
		public const string PostItNotes = "PostItNotes";
		public const string Word = "Word";
	}
}
