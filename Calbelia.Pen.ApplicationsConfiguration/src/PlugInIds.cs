/*
 * Holds string constants that name plug-ins; every value except NoPlugIn starts with "Pen.Ink.".
 * MachineConfiguration gives Mapi to every mail client, and ExportPreferencesManager checks that
 * plug-in's availability before offering a client.
 */
namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	public class PlugInIds
	{
		public const string Imaging = "Pen.Ink.ImagingPlugIn";
		public const string Journal = "Pen.Ink.JournalPlugIn";
		public const string Lfpa = "Pen.Ink.LfpaPlugIn";
		public const string LotusNotes = "Pen.Ink.LotusNotesPlugIn";
		public const string Mapi = "Pen.Ink.MapiPlugIn";
		public const string MyScriptNotes = "Pen.Ink.MyScriptNotesPlugIn";
		public const string NoPlugIn = "NoPlugIn";
		public const string OneNote = "Pen.Ink.OneNotePlugIn";
		public const string Outlook = "Pen.Ink.OutlookPlugIn";
		public const string PostIt = "Pen.Ink.PostItPlugIn";
		public const string SaveIoDocumentAs = "Pen.Ink.SaveIoDocumentAs";
		public const string Word = "Pen.Ink.WordPlugIn";
	}
}
