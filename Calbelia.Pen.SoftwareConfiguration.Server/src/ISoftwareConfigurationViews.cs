using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Pen.Export;
using Calbelia.Pen.Ink.IoTags;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// What the Edit tab's controller reads and writes on its view.
	/// </summary>
	public interface IEditSoftwareConfiguration : IConfigurationModuleView
	{
		Font CommentFont { get; set; }
		Color CommentColor { get; set; }
		/// <summary>Pages shown side by side in edit mode: 1 or 2.</summary>
		int NumberOfPage { get; set; }
		bool ShowFilmstripInEditMode { get; set; }
		int LineWidth { get; set; }
		/// <summary>Line colour as an ARGB value.</summary>
		int LineColor { get; set; }
		bool AskEachTimeGroupRecipientFilename { get; set; }
		bool ShowWarningMessage { get; set; }
	}

	/// <summary>
	/// What the IO Tags tab's controller reads and writes on its view.
	/// </summary>
	public interface IIoTagsSoftwareConfiguration : IConfigurationModuleView
	{
		TagConfiguration Config { get; set; }
	}

	/// <summary>
	/// What the Handwriting Recognition tab's controller reads and writes on its view.
	/// </summary>
	public interface IHwrSoftwareConfiguration : IConfigurationModuleView
	{
		Calbelia.Pen.Ink.HandwrittenData.LanguageType Language { get; set; }
		string LexiconsLotusNotesImportedOn { set; }
		string LexiconsOutlookImportedOn { set; }
		event EventHandler ImportLexicons;
		bool UseWordLexicons { get; set; }
		bool UseOutlookLexicons { get; set; }
		bool UseLotusNotesLexicons { get; set; }
		bool IsAvailableWordApplication { get; set; }
		bool IsAvailableOutlookApplication { get; set; }
		bool IsAvailableLotusNotesApplication { get; set; }
		void SetNoAvailableImport();
		event EventHandler EditIOSoftwareLexicon;
		event EventHandler StartTraining;
		bool IsAvailableMyScriptTrainer { get; set; }
		event EventHandler ManageProfiles;
		bool IsAvailableMyScriptProfilesManager { get; set; }
	}

	/// <summary>
	/// What the Files and Download tab's controller reads and writes on its view.
	/// </summary>
	public interface IFileDownloadSoftwareConfiguration : IConfigurationModuleView
	{
		string DefaultPenDocumentFolder { get; set; }
		Calbelia.Pen.Ink.Download.FileNamingMode CreationFileNaming { get; set; }
		int UngroupFileNaming { get; set; }
		int PageSize { get; set; }
		bool UpdatePenFilesInSubfolders { get; set; }
		bool LaunchOrganizerAfterDownload { get; set; }
		bool SearchForIoTags { get; set; }
		bool EnableHandwrittingRecognitionAtDownload { get; set; }
		void AddCreationFileNamingPattern(Calbelia.Pen.Ink.Download.FileNamingMode patternValue, string pattern, string sample);
		void AddUngroupingFileNamingPattern(Calbelia.Pen.Organizer.FileNamingMode patternValue, string pattern, string sample);
		void AddBlankPageSize(Calbelia.Pen.Editor.PageSize patternValue, string pattern, string sample);
	}

	/// <summary>
	/// What the Export tab's controller reads and writes on its view.
	/// </summary>
	public interface IExportRulesSoftwareConfiguration : IConfigurationModuleView
	{
		ComboBox EmailComboBox { get; }
		ComboBox ToDoComboBox { get; }
		ComboBox CalendarComboBox { get; }
		ImageExportFormats ImageFormat { get; set; }
		ImageResolutionEnum ImageResolution { get; set; }
		StringCollection[] Shortcuts { get; set; }
		bool ExportAsText { get; set; }
	}

	/// <summary>
	/// Runs a lexicons import on its own thread (LexiconsImporter).
	/// </summary>
	public interface ILexiconsImporter
	{
		bool IsRunning { get; }
		void Start(Calbelia.ApplicationInterfacers.ApplicationName applicationName);
		void Stop();
	}
}
