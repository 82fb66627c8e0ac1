/*
 * Connects a text-conversion window to a handwritten pen document. The controller loads or creates
 * the document, joins each page's stored recognition result into one string, and shows that string
 * in the view. It also wraps the string in a TextDocument that maps character positions back to
 * pages and word segments. Caret moves reported through TrackNavigation and EnsureInkVisible
 * switch the displayed page, then highlight and scroll the ink of the word under the caret.
 * Setting ActiveDocument is the central step: it rebuilds the text and notifies the plug-in
 * platform. View, FileAccessManagerClient and SoftwareConfigurationClient must be assigned before
 * Start, InitializePlugIns or any document operation.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Drawing.Printing;
using Calbelia.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.ApplicationsConfiguration;
using Calbelia.Pen.ApplicationsConfiguration.Client;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.Ink.IoTags;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.Lexicons;
using Calbelia.FileSystem.AccessManager;
using System.Reflection;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.GUI.Controls;
using Calbelia.Pen.HandwritingRecognition.Client;
using WinForms = System.Windows.Forms;



namespace Calbelia.Pen.TextConverter
{
	public class TextConverterController : ISoftwareConfiguration, IFileListener, IFileSystemFileListener, IAccessManagerListener, IApplicationController
	{
		/// <summary>
		/// One log shared by every instance, used for method entry traces and for errors.
		/// </summary>
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		// Model related members
		private int m_selectedPage;
		/// <summary>
		/// True while the document exists only in memory. Saving then derives a path from the text
		/// and goes through Save As. CreateNewDocument sets it; a successful Save As or an open
		/// clears it.
		/// </summary>
		private bool m_isNewDocument;
		/// <summary>
		/// Comes from the constructor and is overwritten every time ActiveDocument is set.
		/// FileDeleted and FileChanged compare incoming paths against it, ignoring case.
		/// </summary>
		private string m_filePath = null;

		// True when the document is being modified programatically, since the user just changed the pages order for instance.
		private bool m_initializingText = false;

		// The document as text
		private TextDocument m_textDocument;

		/// <summary>
		/// Segment of the word highlighted last. EnsureInkVisible compares it by reference so that
		/// moving the caret inside the same word does not highlight or scroll again.
		/// </summary>
		private Ink.HandwrittenData.IRecognitionSegment m_currentSegment = null;
		/// <summary>
		/// Filled by setupWordInfo and read back through CurrentWordIsInLexicons.
		/// </summary>
		private bool m_currentWordIsInLexicons = false;
		private TextSelectionInfo m_currentWord = TextSelectionInfo.Empty;

		// The contextual find item
		private string m_currentSearch = null;
		/// <summary>
		/// Find options persist between uses of the Find dialog.
		/// </summary>
		private bool m_matchCase = false;
		private bool m_matchWholeWord = true;
		/// <summary>
		/// Reset to -1 by FindNext and FindPrevious. It remembers the first match rejected by the
		/// whole-word test, so the recursive search stops once it wraps back to that match.
		/// </summary>
		private int m_firstFoundIndex;

		#region View references
		// View members
		private ITextConverterView m_view = null;
		/// <summary>
		/// Start sets its extension filter and repository; Stop disposes it.
		/// </summary>
		private IAccessManager m_fileAccessManagerClient = null;
		private ISoftwareConfigurationClient m_softwareConfigurationClient=null;

		public ITextConverterView View
		{
			get
			{
				return m_view;
			}
			set
			{
				m_view = value;
			}
		}
		
		public ISoftwareConfigurationClient SoftwareConfigurationClient
		{
			get
			{
				return m_softwareConfigurationClient;
			}
			set
			{
				m_softwareConfigurationClient = value;
			}
		}

		public IAccessManager FileAccessManagerClient
		{
			get
			{
				return m_fileAccessManagerClient;
			}
			set
			{
				m_fileAccessManagerClient = value;
			}
		}

		/// <summary>
		/// Each configuration change re-reads the export preferences and redistributes the export
		/// applications to the platform.
		/// </summary>
		public void SoftwareConfigurationChanged(object sender, EventArgs e)
		{
			UpdateExportApplications();
		}

		/// <summary>
		/// These engine notifications are accepted and ignored.
		/// </summary>
		public void EngineSubscribe()
		{
		}

		public void EngineDisposing()
		{
		}

		public void EngineDisposed()
		{
		}
		#endregion

		
		#region Construction & Initialize Methods

		protected TextConverterController() 
		{
		}

		/// <summary>
		/// Only stores the arguments; nothing is loaded until OpenDroppedFile or an Open call.
		/// OpenDroppedFile uses selectedPage and newDocument.
		/// </summary>
		public TextConverterController(string filePath, int selectedPage, bool newDocument)
			: this()
		{
			m_filePath = filePath;
			m_selectedPage = selectedPage;
			m_isNewDocument = newDocument;
		}

		#endregion

		/// <summary>
		/// Get the root control.
		/// </summary>
		public WinForms.Control Control
		{
			// Null when the view is not a WinForms control.
			get { return View as WinForms.Control; }
		}

		#region IFileListener Members
		/// <summary>
		/// Only the deletion, change and move of the open document are handled; the other file
		/// notifications do nothing.
		/// </summary>
		public void FileAdded(IFile file)
		{
		}

		public void FileCreated(IFile file)
		{
		}

		public void FileRenamed(IFile file, string oldPath)
		{
		}

		public void FileDeleting(IFile file)
		{
		}

		/// <summary>
		/// Ignored unless a document is open and the deleted path equals m_filePath, ignoring case.
		/// Corrections are validated before the editor drops the document. If the editor is left
		/// without one, an empty new document takes its place, so the window always holds a
		/// document.
		/// </summary>
		public void FileDeleted(IFile file)
		{
			if ((file == null)
				|| (ActiveDocument == null)
				|| (String.Compare((file as IItem).Path, m_filePath, true) != 0))
			{
				return;
			}

			Log.MethodEntry((file as IItem).Path);
			m_textDocument.ValidateCorrections();
			View.DocumentEditor.Controller.FileDeleted(file);
			// The ActiveDocument getter reads the editor's document, so null here means the editor
			// closed it.
			if (ActiveDocument == null)
			{
				IDocument document = CreateNewDocument();
				View.DocumentEditor.Controller.Document = document;
			}
			// Reassigning ActiveDocument rebuilds the text and resynchronises the ink with the
			// editor's current document.
			ActiveDocument = View.DocumentEditor.Controller.Document;
		}

		/// <summary>
		/// Same path filter as FileDeleted. After the editor reloads the file, reassigning
		/// ActiveDocument rebuilds the text from the reloaded pages.
		/// </summary>
		public void FileChanged(IFile file)
		{
			if ((file == null)
				|| (ActiveDocument == null)
				|| (String.Compare((file as IItem).Path, m_filePath, true) != 0))
			{
				return;
			}

			Log.MethodEntry((file as IItem).Path);
			m_textDocument.ValidateCorrections();

			View.DocumentEditor.Controller.FileChanged(file);
			ActiveDocument = View.DocumentEditor.Controller.Document;
		}

		public void FileMoving(IFile file, string newPath)
		{
		}

		/// <summary>
		/// Unlike the other handlers, the move is matched against the active document's FullName
		/// rather than m_filePath.
		/// </summary>
		public void FileMoved(IFile file, string newPath)
		{
			if ((file == null)
				|| (ActiveDocument == null)
				|| (String.Compare((file as IItem).Path, (ActiveDocument as IFolderItem).FullName, true) != 0))
			{
				return;
			}

			Log.MethodEntry((file as IItem).Path);
			m_textDocument.ValidateCorrections();
			View.DocumentEditor.Controller.FileMoved(file, newPath);
			if (ActiveDocument == null)
			{
				IDocument document = CreateNewDocument();
				View.DocumentEditor.Controller.Document = document;
			}
			ActiveDocument = View.DocumentEditor.Controller.Document;
		}

		public void FileLocked(IFile file)
		{
		}

		public void FileUnlocked(IFile file)
		{
		}

		/// <summary>
		/// Forwarded without any path check.
		/// </summary>
		public void DocumentDeleted(IDocument document)
		{
			View.DocumentEditor.Controller.DocumentDeleted(document);
		}
		#endregion
		#region IApplicationController Management
		#region Methods

		public void Register(PlugIns.IConfigurer configurer)
		{
		}

		/// <summary>
		/// Every action receives a single parameter: an ExportContext built with fixed arguments.
		/// </summary>
		public object[] GetParameters(PlugIns.IAction action)
		{
			object[] parameters = new object[1];
			parameters[0] = new ExportContext(true, null, true);
			return parameters;
		}

		/// <summary>
		/// Each read validates corrections first, then builds a fresh selection.
		/// </summary>
		public PlugIns.ISelection Selection
		{
			get
			{
				ISelectedItem[] selectedItem = GetSelectedDocument();
				return new Calbelia.PlugIns.Core.Runtime.Selection(selectedItem);
			}
		}

		private ISelectedItem[] GetSelectedDocument()
		{
			m_textDocument.ValidateCorrections();
			// A single selected item: the view's document adapted to the SDK document interface,
			// together with the page indexes selected in the editor.
			return new ISelectedItem[] { new SelectedItem((View.ActiveDocument as Calbelia.ExtensionInterface.IAdaptable).GetAdapter(typeof(Ink.Sdk.IDocument)), new object[] { View.DocumentEditor.SelectedPageIndexes }) };
		}
		#endregion
		#endregion

		#region Menu Methods

		/// <summary>
		/// The steps run in a fixed order. The platform is initialised, then the controller, model
		/// assembly, help panel and main control are attached. Insertion points for the toolbar and
		/// menus are computed from the built-in items next. Finally the event handlers are hooked,
		/// and only then are Scan and Start called.
		/// </summary>
		public void InitializePlugIns()
		{
			IApplicationPlatform applicationPlatform = Ink.PlugIns.Platform.Initialize();
			applicationPlatform.ApplicationController = this;
			applicationPlatform.ApplicationModelAssembly = Assembly.GetAssembly(typeof(Ink.Sdk.IDocument));
			applicationPlatform.ContextualHelpPanel = View.ContextualHelpPanel;
			applicationPlatform.ApplicationMainControl = (WinForms.Control)View;

			applicationPlatform.AddApplicationId("Calbelia.Pen.TextConverter");

			// Does not work if the control is not visible
			InitializeToolBar(View.MainToolBar.ParentToolBar, "MainForm/MainToolBar", 2);
			
			// Does not work if the control is not visible
			InitializeMenu(View.FileMenu, "MainForm/MainMenu/File", 0);
			// For Edit, View and Tools, plug-in items go one past the current item count, after
			// every built-in entry.
			Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/Edit", View.EditMenu.MenuItems.Count + 1);
			Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/View", View.ViewMenu.MenuItems.Count + 1);
			// A start separator index of -1 skips the loop in InitializeMenu, so Actions accepts
			// plug-in items from index 0.
			InitializeMenu(View.ActionsMenu, "MainForm/MainMenu/Actions", -1);
			Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/Tools", View.ToolsMenu.MenuItems.Count + 1);
			InitializeMenu(View.HelpMenu, "MainForm/MainMenu/Help", 1);
			InitializeMenu(View.DocumentEditor.FilmStripContextMenu, "MainForm/DocumentEditorFilmStripContextMenu", 0);

			applicationPlatform.PluginsHooked += new PluginsHookedHandler(View.OnPluginsHooked);
			applicationPlatform.PluginMenuItemAdded += new PluginMenuItemAddedHandler(View.OnPluginMenuItemAdded);

			applicationPlatform.Scan();
			applicationPlatform.Start();
		}

		public void FinalizePlugIns()
		{
			Platform.Instance.Stop();
		}

		/// <summary>
		/// Walks the buttons until startSeparatorIndex + 1 separators have been passed, and returns
		/// the position just after the last of them. For example, with startSeparatorIndex 2 and
		/// separators at 1, 3 and 6, the counter reaches 2 at index 6 and the loop exits with index
		/// 7. The toolbar must contain enough separators for the loop to end.
		/// </summary>
		private void InitializeToolBar(WinForms.ToolBar toolBar, string toolBarPath, int startSeparatorIndex)
		{
			int currentSeparator = -1;
			int index = 0;
			while (currentSeparator < startSeparatorIndex)
			{
				if (toolBar.Buttons[index].Style == WinForms.ToolBarButtonStyle.Separator)
				{
					++currentSeparator;
				}
				++index;
			}
			Platform.Instance.SetToolBarInsertionMinIndex(toolBarPath, index);
		}

		/// <summary>
		/// Same walk as InitializeToolBar, but a menu separator is recognised by its text "-". With
		/// index 0, File accepts plug-in items right after its first separator.
		/// </summary>
		private void InitializeMenu(WinForms.Menu menu, string menuPath, int startSeparatorIndex)
		{
			int currentSeparator = -1;
			int index = 0;
			while (currentSeparator < startSeparatorIndex)
			{
				if (menu.MenuItems[index].Text == "-")
				{
					++currentSeparator;
				}
				++index;
			}
			Platform.Instance.SetMenuInsertionMinIndex(menuPath, index);
		}

		/// <summary>
		/// Reads the export preferences from the platform and demultiplexes the export applications
		/// back into it.
		/// </summary>
		public void UpdateExportApplications()
		{
			ExportPreferencesManager exportPreferencesManager = new ExportPreferencesManager();
			ExportPreferences exportPreferences = exportPreferencesManager.GetExportPreferences(Platform.Instance);
			exportPreferencesManager.DemuxExportApplications(exportPreferences, Platform.Instance);
		}

		
		#endregion

		#region UI Methods

		/// <summary>
		/// The lexicon manager and the recognition engine are brought up first. The file access
		/// manager is then limited to .pen files from the configured documents directory.
		/// </summary>
		public void Start()
		{
			LexiconsManager.GetManager();
			HandwritingRecognition.Controller.StartEngine();

			FileAccessManagerClient.FileExtensionFilter = ".pen";
			FileAccessManagerClient.AddRepository(Pen.Configuration.DocumentsDir);
		}

		/// <summary>
		/// Called from Closed. It stops the engine, disposes the access manager, then stops the
		/// plug-in platform.
		/// </summary>
		public void Stop()
		{
			HandwritingRecognition.Controller.StopEngine();
			((IDisposable)FileAccessManagerClient).Dispose();

			FinalizePlugIns();
		}

		public void Show()
		{
			View.Show();
		}

		public void ShowDialog()
		{
			View.ShowDialog();
		}

		public void Hide()
		{
			View.Hide();
		}

		public void ShowHideStatusBar()
		{
			View.StatusBarVisible = !View.StatusBarVisible;
		}

		public void Options()
		{
			SoftwareConfigurationClient.Show();
		}

		/// <summary>
		/// A failure to launch the settings path is only logged; the user sees nothing.
		/// </summary>
		public void PenSettings()
		{
			string settingsPath = Pen.Configuration.PenSettingsPath;
			try
			{
				System.Diagnostics.Process.Start(settingsPath);
			}
			catch
			{
				string message = String.Format("Could not open pen settings: {0}", settingsPath);
				Log.Error(message);
			}
		}

		/// <summary>
		/// Uses the constructor's path. A null or missing file yields a new document; otherwise the
		/// file opens at the constructor's selected page.
		/// </summary>
		public void OpenDroppedFile()
		{
			if ((m_filePath == null) || !File.Exists(m_filePath))
			{
				IDocument document = CreateNewDocument();
				View.DocumentEditor.Controller.Document = document;
				ActiveDocument = View.DocumentEditor.Controller.Document;
			}
			else
			{
				DoOpenDocument(m_filePath, m_selectedPage);
			}
		}

		/// <summary>
		/// Does nothing if the current document refuses to close. Page 0 is selected before
		/// ActiveDocument is set, so text and ink start at the first page.
		/// </summary>
		public void OpenDocument()
		{
			if (!AttemptClosingDocument())
			{
				return;
			}

			View.DocumentEditor.Controller.OpenDocument();
			m_isNewDocument = false;
			SelectPage(0);
			ActiveDocument = View.DocumentEditor.Controller.Document;
		}

		/// <summary>
		/// A refused close leaves the current document and flags unchanged.
		/// </summary>
		public void OpenDocument(string filePath)
		{
			if (!AttemptClosingDocument())
			{
				return;
			}
			m_isNewDocument = false;
			DoOpenDocument(filePath, 0);
		}

		/// <summary>
		/// Corrections and the unknown-word prompt come first. A new document gets a default path
		/// from its text and goes through Save As. It stops being new only if Save As returns true.
		/// </summary>
		public void SaveDocument()
		{
			PrepareSavingDocument();
			if (IsNewDocument)
			{
				BuildNewDocumentPath(ActiveDocument);
				if (View.DocumentEditor.Controller.SaveDocumentAs())
				{
					View.ActiveDocument = ActiveDocument;
					m_isNewDocument = false;
				}
			}
			else
			{
				View.DocumentEditor.Controller.SaveDocument();
			}
		}

		/// <summary>
		/// For an existing document, the view is handed the document again after a successful Save
		/// As so it reflects the new name.
		/// </summary>
		public void SaveDocumentAs()
		{
			PrepareSavingDocument();
			if (IsNewDocument)
			{
				BuildNewDocumentPath(ActiveDocument);
				if (View.DocumentEditor.Controller.SaveDocumentAs())
				{
					View.ActiveDocument = ActiveDocument;
					m_isNewDocument = false;
				}
			}
			else if (View.DocumentEditor.Controller.SaveDocumentAs())
			{
				View.ActiveDocument = ActiveDocument;
			}
		}

		/// <summary>
		/// The getter reads the editor's document. The setter does not give the document to the
		/// editor, so callers assign the editor's Document first and then pass that same object
		/// here.
		/// </summary>
		public IDocument ActiveDocument
		{
			get
			{
				return View.DocumentEditor.Controller.Document;
			}
			set
			{
				// Unknown page languages are fixed before the text is rebuilt, because the lexicon
				// checks read each page's language.
				CheckLanguage(value);
				View.ActiveDocument = value;
				m_filePath = ((IFolderItem)value).FullName;

				// Rebuilds the text, syncs the ink to the start of the text, then tells the
				// platform the selection changed.
				InitializeText();
				EnsureInkVisible(TextSelectionInfo.Empty);
				SelectionChanged();
			}
		}

		public void SelectionChanged()
		{
			Platform.Instance.SelectionChanged();
		}

		public void About()
		{
			AboutBox aboutBox = new AboutBox();
			aboutBox.ShowDialog(View);
		}

		/// <summary>
		/// A missing help path shows an error box built from resource strings instead of opening
		/// help.
		/// </summary>
		public void Help()
		{
			string helpPath = Pen.Configuration.HelpFilePath;
			if (helpPath == null)
			{
				WinForms.MessageBox.Show(Pen.Resources.Manager.GetString("ErrorHelpMessage"),
											   Pen.Resources.Manager.GetString("ErrorHelpWindowTitle"),
											   WinForms.MessageBoxButtons.OK,
											   WinForms.MessageBoxIcon.Error);
			}
			else
			{
				WinForms.Help.ShowHelp(View as WinForms.Control, helpPath);
			}
		}

		/// <summary>
		/// Opens the configured address through the shell.
		/// </summary>
		public void InfoPaper()
		{
			System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo(Pen.Configuration.PaperInkMoreUrl);
			processStartInfo.UseShellExecute = true;
			System.Diagnostics.Process.Start(processStartInfo);
		}

		public void Exit()
		{
			View.Close();
		}

		/// <summary>
		/// The result tells the window whether closing may go on; false when the user refuses to
		/// close the document.
		/// </summary>
		public bool Closing()
		{
			return AttemptClosingDocument();
		}

		public void Closed()
		{
			Stop();
		}

		public void ChangeLocalUserPreference()
		{
			// Clears the culture's cached data so later formatting picks up changed regional
			// settings.
			Thread.CurrentThread.CurrentCulture.ClearCachedData();
		}

		#endregion

		#region Text members

		// Copy from the View because of cross thread operations ( GUI / Thinking )
		private TextSelectionInfo m_currentSelection = TextSelectionInfo.Empty;
		/// <summary>
		/// Each current value moves into its "last" counterpart on every TrackNavigation, so the
		/// "last" values describe the caret before the most recent move.
		/// </summary>
		private TextSelectionInfo m_lastSelection = TextSelectionInfo.Empty;
		private char m_currentCharAtCaret = '\0';
		private char m_lastCharAtCaret = '\0';
		private char m_currentCharBeforeCaret = '\0';
		private char m_lastCharBeforeCaret = '\0';
		/// <summary>
		/// True when, at the last TrackNavigation, the view text length differed from the
		/// registered TextDocument length.
		/// </summary>
		private bool m_selectionAndTextLengthChanged;

		public bool InitializingText
		{
			get
			{
				return m_initializingText;
			}
			set
			{
				m_initializingText = value;
			}
		}

		public TextDocument TextDocument
		{
			get
			{
				return m_textDocument;
			}
		}

		public bool SelectionAndTextLengthHasChanged
		{
			set
			{
				m_selectionAndTextLengthChanged = value;
			}
		}

		public bool NavigationTrackNeeded
		{
			get
			{
				// True when the view text is exactly one character shorter than the registered
				// text (registered 10, view 9 gives -1), or both are empty. In either case the
				// last tracking must not have seen a length mismatch.
				return (View.ConversionResult.Length - RegisteredTextLength == -1 || (RegisteredTextLength == 0 && View.ConversionResult.Length == 0)) && !m_selectionAndTextLengthChanged;
			}
		}

		public TextSelectionInfo LastSelection
		{
			get
			{
				return m_lastSelection;
			}
		}

		public char LastCharAtCaret
		{
			get
			{
				return m_lastCharAtCaret;
			}
		}

		public char LastCharBeforeCaret
		{
			get
			{
				return m_lastCharBeforeCaret;
			}
		}

		public int RegisteredTextLength
		{
			get
			{
				// Length of the TextDocument built by the last InitializeText; it differs from the
				// view text while the user types.
				return m_textDocument.Length;
			}
		}

		/// <summary>
		/// Shifts the current selection and characters into the "last" fields before reading the
		/// new ones from the view text.
		/// </summary>
		public void TrackNavigation(TextSelectionInfo currentSelection)
		{
			Log.MethodEntry(currentSelection);
			m_lastSelection = m_currentSelection;
			m_currentSelection = currentSelection;

			m_lastCharAtCaret = m_currentCharAtCaret;
			// A caret equal to the text length sits after the last character, so '\0' stands for
			// "no character"; the same is used before position 0.
			m_currentCharAtCaret = (currentSelection.FirstCharIndex == View.ConversionResult.Length) ? '\0' : View.ConversionResult[currentSelection.FirstCharIndex];

			m_lastCharBeforeCaret = m_currentCharBeforeCaret;
			m_currentCharBeforeCaret = (currentSelection.FirstCharIndex == 0) ? '\0' : View.ConversionResult[currentSelection.FirstCharIndex-1];

			// Records whether typing has made the view text diverge from the registered text.
			m_selectionAndTextLengthChanged = !((View.ConversionResult.Length - RegisteredTextLength) == 0);
		}

		public void EnsureInkVisible(TextSelectionInfo currentSelection)
		{
			Log.MethodEntry(currentSelection);
			// An active document is required.
			Require.IsNotNull(ActiveDocument);

			// If codebase more than 0, text has changed.
			// Code will change in EnsureInkVisible() and TrackNavigation will no more work.
			// Because document has not changed and the text is outdated.
			// User is still typing
			if ((View.ConversionResult.Length - RegisteredTextLength) != 0)
			{
				return;
			}

			// Update the displayed page
			int pageIndex = m_textDocument.GetPageIndexAt(currentSelection.FirstCharIndex);
			if (View.DocumentEditor.Controller.SelectedPageIndex != pageIndex)
			{
				View.DocumentEditor.Controller.SelectPage(pageIndex);
				View.TextEditor.TextBox.Focus();
			}

			// Update the highlighted and scrolled word
			if ((m_textDocument.Length != 0)
				&& (ActiveDocument.Pages[pageIndex].Areas.Drawing != null)
				&& (ActiveDocument.Pages[pageIndex].Areas.Drawing.Strokes.Count > 0)
				&& !ReferenceEquals(m_currentSegment, m_textDocument[currentSelection.FirstCharIndex].WordSegment))
			{
				HighlightWordAt(currentSelection.FirstCharIndex);
				ScrollInkTo(currentSelection.FirstCharIndex);
				m_currentSegment = m_textDocument[currentSelection.FirstCharIndex].WordSegment;
			}

			View.DocumentEditor.UpdateUI();
		}

		/// <summary>
		/// m_initializingText is true while the view text is replaced, so handlers can tell a
		/// programmatic change from typing. With no active document, both the view and the
		/// TextDocument get empty text.
		/// </summary>
		public void InitializeText()
		{
			StringBuilder newText = new StringBuilder();
			if (ActiveDocument != null)
			{
				m_initializingText = true;
				View.ConversionResult = String.Empty;

				// Launch missing pages conversion in thinking process
				ConvertDirtyPages();

				for (int index = 0; index != ActiveDocument.Pages.Count; ++index)
				{
					IPage page = ActiveDocument.Pages[index];
					string recognitionResult = String.Empty;
					if ((page.Areas.Drawing != null)
						&& (page.Areas.Drawing.CustomAttributes.Contains("calbelia_recognition_result")))
					{
						// Carriage returns are removed so that each line break counts as a single
						// '\n' character in both the view and the TextDocument.
						recognitionResult = page.Areas.Drawing.CustomAttributes["calbelia_recognition_result"].Replace("\r", "");
					}

					// Make sure the last word is separated from the following pages last words
					if ((recognitionResult.Length > 0) && (recognitionResult[recognitionResult.Length - 1] != '\n'))
					{
						recognitionResult += "\n";
					}

					newText.Append(recognitionResult);
				}
			}

			// The TextDocument and the view receive the same string, so their indexes match until
			// the user types.
			m_textDocument = new TextDocument(ActiveDocument, newText.ToString());
			View.ConversionResult = newText.ToString();
			m_initializingText = false;
		}

		/// <summary>
		/// Takes the word at the caret, then the word two characters past that word's last
		/// character index, stepping over one separator.
		/// </summary>
		public void SelectNextWord()
		{
			// Will be used when recognition process and error correction process are achieved
			TextSelectionInfo beginningWord = GetWordAt(m_currentSelection.FirstCharIndex);
			TextSelectionInfo nextWord = GetWordAt(beginningWord.LastCharIndex + 2);

			View.TextEditor.TextBox.Select(nextWord.FirstCharIndex, nextWord.Length);
		}

		/// <summary>
		/// Takes the word that ends just before the current word's first character.
		/// </summary>
		public void SelectPreviousWord()
		{
			// Will be used when recognition process and error correction process are achieved
			TextSelectionInfo beginningWord = GetWordAt(m_currentSelection.FirstCharIndex);
			TextSelectionInfo previousWord = GetWordAt(beginningWord.FirstCharIndex-1);

			View.TextEditor.TextBox.Select(previousWord.FirstCharIndex, previousWord.Length);
		}

		/// <summary>
		/// A non-blank trimmed selection becomes the search text; otherwise the previous search is
		/// offered again. Cancelling keeps the previous options and search.
		/// </summary>
		public void Find()
		{
			FindForm findForm = new FindForm();
			findForm.MatchCase = m_matchCase;
			findForm.MatchWholeWord = m_matchWholeWord;
			if (m_currentSelection.Text.Trim().Length > 0)
			{
				m_currentSearch = m_currentSelection.Text.Trim();
			}
			if (m_currentSearch != null)
			{
				findForm.TextToSearch = m_currentSearch;
			}
			if (findForm.ShowDialog(View) == WinForms.DialogResult.Cancel)
			{
				return;
			}
			m_matchCase = findForm.MatchCase;
			m_matchWholeWord = findForm.MatchWholeWord;
			m_currentSearch = findForm.TextToSearch;

			FindNext();
		}

		/// <summary>
		/// Collapses the selection, then searches from the end of the old selection. Empty text or
		/// an empty search does nothing further.
		/// </summary>
		public void FindNext()
		{
			m_firstFoundIndex = -1;
			int currentSelectionLastCharIndex = m_currentSelection.FirstCharIndex + m_currentSelection.Length;
			View.TextEditor.TextBox.SelectionLength = 0;
			if ((View.ConversionResult.Length == 0)
				|| (m_currentSearch == null)
				|| (m_currentSearch == String.Empty))
			{
				return;
			}
			DoFindNext(currentSelectionLastCharIndex);
		}

		/// <summary>
		/// Searches backwards from the start of the current selection.
		/// </summary>
		public void FindPrevious()
		{
			m_firstFoundIndex = -1;
			View.TextEditor.TextBox.SelectionLength = 0;
			if ((View.ConversionResult.Length == 0)
				|| (m_currentSearch == null)
				|| (m_currentSearch == String.Empty))
			{
				return;
			}
			DoFindPrevious(m_currentSelection.FirstCharIndex);
		}

		public TextSelectionInfo CurrentWord
		{
			get
			{
				return m_currentWord;
			}
			set
			{
				m_currentWord = value;
			}
		}

		/// <summary>
		/// Finds the word around index and the language of the page holding index. It caches
		/// whether that word is known, for the context commands.
		/// </summary>
		public void setupWordInfo(int index)
		{
			CurrentWord = GetWordAt(index);
			LanguageType language = LanguageConvert.FromIsoToLanguageType(ActiveDocument.Pages[m_textDocument.GetPageIndexAt(index)].Properties.IsoLanguage);
			CurrentWordIsInLexicons = IsInLexicons(language, CurrentWord.Text);
		}

		/// <summary>
		/// An empty current word is ignored. The trimmed word is added only if the recognition
		/// lexicons for its page's language do not already hold it.
		/// </summary>
		public void AddCurrentWordToIoLexicon()
		{
			Log.MethodEntry();
			if (CurrentWord.Length == 0)
			{
				return;
			}

			LanguageType language = LanguageConvert.FromIsoToLanguageType(ActiveDocument.Pages[m_textDocument.GetPageIndexAt(CurrentWord.FirstCharIndex)].Properties.IsoLanguage);
			if (!Calbelia.Pen.HandwritingRecognition.Controller.IsInLexicons(CurrentWord.Text, language))
			{
				LexiconsManager.GetManager().AddWord(CurrentWord.Text.Trim());
			}
		}

		public bool CurrentWordIsInLexicons
		{
			get
			{
				return m_currentWordIsInLexicons;
			}
			set
			{
				m_currentWordIsInLexicons = value;
			}
		}

		/// <summary>
		/// The user is asked only when unknown words exist. Yes opens the dialog to pick which
		/// words to add.
		/// </summary>
		public void TryAddAllWordsToIoLexicon()
		{
			StringSet unknownWords = GetWordsOutOfLexicons();

			// If none unknown words, no prompting
			if (unknownWords.Count == 0)
			{
				return;
			}

			// Else correct unknown words dialog box will be displayed
			if (WinForms.MessageBox.Show(View, Resources.Manager.GetString("AddWordsToLexiconText"), Resources.Manager.GetString("AddWordsToLexiconCaption"), WinForms.MessageBoxButtons.YesNo, WinForms.MessageBoxIcon.Question) == WinForms.DialogResult.Yes)
			{
				AddAllWordsToIoLexicon(unknownWords);
			}
		}

		public void AddAllWordsToIoLexicon()
		{
			AddAllWordsToIoLexicon(GetWordsOutOfLexicons());
		}

		/// <summary>
		/// Only the words chosen in the dialog, and only on OK, reach the lexicon manager.
		/// </summary>
		public void AddAllWordsToIoLexicon(StringSet unknownWords)
		{
			AddWordsToLexiconDialog addWordsToLexiconDialog = new AddWordsToLexiconDialog(unknownWords);
			if (addWordsToLexiconDialog.ShowDialog() == WinForms.DialogResult.OK)
			{
				LexiconsManager.GetManager().AddWords(addWordsToLexiconDialog.SelectedWords.ToArray());
			}
		}

		/// <summary>
		/// Walks the view text one word at a time, jumping past each word plus one character, and
		/// checks each word against its page's language. For "ab, cd": position 0 gives "ab" and
		/// moves to 3. Position 3 gives an empty word, because the characters on both sides are not
		/// letters, and moves to 4, which gives "cd". Empty words count as known.
		/// </summary>
		public StringSet GetWordsOutOfLexicons()
		{
			int caretPosition = 0;
			StringSet unknownWords = new StringSet();
			while (caretPosition < View.ConversionResult.Length)
			{
				TextSelectionInfo word = GetWordAt(caretPosition);
				LanguageType language = LanguageConvert.FromIsoToLanguageType(ActiveDocument.Pages[m_textDocument.GetPageIndexAt(caretPosition)].Properties.IsoLanguage);
				if (!IsInLexicons(language, word.Text))
				{
					unknownWords.Add(word.Text);
				}
				caretPosition += word.Length + 1;
			}
			return unknownWords;
		}
		#endregion

		#region Private and Protected methods

		private bool IsNewDocument
		{
			get
			{
				return m_isNewDocument;
			}
		}

		/// <summary>
		/// A modified document gets its corrections validated and the unknown-word prompt. A new
		/// document gets a default path first; it stays marked new only if the editor refused to
		/// close it.
		/// </summary>
		private bool AttemptClosingDocument()
		{
			if (View.DocumentEditor.Controller.DocumentIsModified)
			{
				PrepareSavingDocument();
			}

			if (m_isNewDocument)
			{
				BuildNewDocumentPath(ActiveDocument);
				bool result = View.DocumentEditor.Controller.AttemptClosingDocument(m_isNewDocument);
				m_isNewDocument = !result;
				return result;
			}
			return View.DocumentEditor.Controller.AttemptClosingDocument();
		}

		/// <summary>
		/// The base path is m_filePath, or the default document name in the documents directory.
		/// NewDocumentName then derives the final path. The result has one page of the configured
		/// paper size, a download time of now, and the recognition language on that page. Callers
		/// assign it to the editor and to ActiveDocument.
		/// </summary>
		private IDocument CreateNewDocument()
		{
			string filePath = (m_filePath != null) ? m_filePath : Calbelia.IO.PathServices.ForceDirectory(Pen.Configuration.DocumentsDir) + Pen.Resources.NewDocumentName + ".pen";
			IDocument document = Factory.CreateDocument(NewDocumentName(filePath));
			m_isNewDocument = true;
			document.Pages.Add(Factory.CreatePage((PaperKind)Pen.Configuration.PageEditor.PageSize));
			document.History.LastDownloaded = DateTime.Now;

			// The language is forced to the user preferences a priori
			document.Pages[0].Properties.IsoLanguage = HandwritingRecognition.Configuration.IsoLanguage;

			return document;
		}

		/// <summary>
		/// Corrections are validated before the user is offered to add unknown words to the
		/// lexicon.
		/// </summary>
		private void PrepareSavingDocument()
		{
			// Validating corrections
			m_textDocument.ValidateCorrections();

			TryAddAllWordsToIoLexicon();
		}

		/// <summary>
		/// The name is the first non-empty line of the text after MakeValidFileName. Text
		/// "\nShopping\nmilk", if left as is, splits into "", "Shopping" and "milk", which gives
		/// Shopping.pen in the documents directory. With no text, the default name is used.
		/// </summary>
		private void BuildNewDocumentPath(IDocument document)
		{
			string name = Pen.Resources.NewDocumentName;
			if (View.ConversionResult.Length != 0)
			{
				string noGoodCharactersName = Calbelia.IO.PathServices.MakeValidFileName(View.ConversionResult, '\n');
				foreach (string s in noGoodCharactersName.Split(new char[] { '\n' }))
				{
					if (s.Length != 0)
					{
						name = s;
						break;
					}
				}
			}
			(document as IFolderItem).FullName = Path.Combine(Pen.Configuration.DocumentsDir, name + ".pen");
		}

		/// <summary>
		/// Gathers the indexes of pages whose drawing is flagged for recognition and returns at
		/// once if there are none.
		/// </summary>
		private void ConvertDirtyPages()
		{
			// Some pages might not have been recognized.
			// Since recognition is asynchronous, we launch present recognition tasks and wait for the end of the treatments ( while allowing the ui to react if possible )
			Require.IsNotNull(ActiveDocument);

			ArrayList dirtyPages = new ArrayList();

			for (int i = 0; i < ActiveDocument.Pages.Count; ++i)
			{
				IPage page = ActiveDocument.Pages[i];
				if ((page.Areas.Drawing != null) && (page.Areas.Drawing.RecognitionDirty))
				{
					dirtyPages.Add(i);
				}
			}

			if (dirtyPages.Count == 0)
			{
				return;
			}

			View.ContextualHelpPanel.Text = Resources.Manager.GetString("ConvertingDocument");

			// The dialog works on a clone, so cancelling or an exception leaves the active
			// document untouched. Exceptions are logged.
			IDocument updatedDocument = (IDocument)(ActiveDocument.Clone());

			ConversionDialog conversionDialog = new ConversionDialog((int[])dirtyPages.ToArray(typeof(int)), updatedDocument);
			try
			{
				if (conversionDialog.ShowDialog(View) == WinForms.DialogResult.OK)
				{
					UpdateActiveDocumentWith(updatedDocument);
					// Copied results change the document's content, so it is flagged as modified.
					View.DocumentEditor.Controller.DocumentIsModified = true;
				}
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}

		/// <summary>
		/// Pairs pages by index and areas by name, which assumes the clone has the same pages and
		/// areas. It copies the segment, the dirty flag and the recognition attribute. The
		/// attribute is removed where the clone has none, so old text is not kept.
		/// </summary>
		private void UpdateActiveDocumentWith(IDocument updatedDocument)
		{
			for (int pageCpt = 0; pageCpt != ActiveDocument.Pages.Count; ++pageCpt)
			{
				foreach (IArea currentArea in ActiveDocument.Pages[pageCpt].Areas)
				{
					IArea recognizedArea = updatedDocument.Pages[pageCpt].Areas[currentArea.Name];
					currentArea.Segment = recognizedArea.Segment;
					currentArea.RecognitionDirty = recognizedArea.RecognitionDirty;
					if (recognizedArea.CustomAttributes.Contains("calbelia_recognition_result"))
					{
						currentArea.CustomAttributes["calbelia_recognition_result"] = recognizedArea.CustomAttributes["calbelia_recognition_result"];
					}
					else if (currentArea.CustomAttributes.Contains("calbelia_recognition_result"))
					{
						currentArea.CustomAttributes.Remove("calbelia_recognition_result");
					}
				}
			}
		}

		private void HighlightWordAt(int caretPosition)
		{
			TextItem textItem = m_textDocument[caretPosition];
			// Each page has its own drawing manager, chosen by the page of the text item.
			DrawingManager drawingManager = (DrawingManager)View.DocumentEditor.DrawingManagerList[textItem.PageIndex];
			if (!View.AutoHighlightWord)
			{
				drawingManager.HighlightedStrokes = null;
			}
			else
			{
				// Looks for a space or newline before the item's last character, ignoring the
				// trailing separator. "hello " has none and uses the enlarged-stroke style; "hello
				// world " has one and uses the other style.
				if (textItem.Text.IndexOfAny(new char[] { ' ', '\n' }, 0, textItem.Text.Length - 1) != -1)
				{
					drawingManager.HighlightStyle = DrawingManager.HighlightStyleType.StireStringStyle;
				}
				else
				{
					drawingManager.HighlightStyle = DrawingManager.HighlightStyleType.EnlargeStrokeStyle;
				}
				drawingManager.HighlightedStrokes = textItem.WordSegment;
			}
			View.DocumentEditor.SelectedPageControl.Refresh();
		}

		/// <summary>
		/// Collects the word's strokes from the first to the last stroke index inclusive. It then
		/// scrolls so that the vertical centre of their bounds becomes a fraction of the drawing
		/// height: top 200 and bottom 300 at height 1000 give 0.25. Horizontal scroll is set to 0.
		/// </summary>
		private void ScrollInkTo(int caretPosition)
		{
			if (!View.AutoScrollInk)
			{
				return;
			}
			TextItem textItem = m_textDocument[caretPosition];
			DrawingManager drawingManager = (DrawingManager)View.DocumentEditor.DrawingManagerList[textItem.PageIndex];
			ArrayList wordStrokes = new ArrayList();
			for (int strokeIndex = textItem.WordSegment.FirstStrokeIndex; strokeIndex <= textItem.WordSegment.LastStrokeIndex; strokeIndex++)
			{
				wordStrokes.Add(drawingManager.GraphicsPage.Page.Areas.Drawing.Strokes[strokeIndex]);
			}
			RectangleF wordBounds = GetBounds(drawingManager, wordStrokes);
			float verticalScrollingFactor = (wordBounds.Bottom + wordBounds.Top) / (2 * drawingManager.CurrentDrawingSize.Height);
			View.DocumentEditor.ScrollRelativePosition = new PointF(0.0f, verticalScrollingFactor);
		}

		/// <summary>
		/// Unions the path bounds of the strokes, then shifts the result by the drawing rectangle's
		/// origin to get coordinates relative to the drawing.
		/// </summary>
		private RectangleF GetBounds(DrawingManager drawingManager, IEnumerable strokes)
		{
			RectangleF resultRect = RectangleF.Empty;
			foreach (IStroke iStroke in strokes)
			{
				RectangleF currentRect = (iStroke.Features as StrokeGraphicsFeatures).GraphicsPath.GetBounds();
				// The first stroke starts the union because a union with the empty rectangle would
				// stretch it to the origin.
				resultRect = resultRect.IsEmpty ? currentRect : RectangleF.Union(resultRect, currentRect);
			}
			resultRect.Offset(-drawingManager.DrawingRect.X, -drawingManager.DrawingRect.Y);
			return resultRect;
		}

		/// <summary>
		/// Collects letters and digits forward from index and backward from index - 1; a negative
		/// index starts at 0. For "ab cd", index 4 gives "d" forward and "c" backward, so "cd"
		/// starting at 3. Index 2 (the space) gives "ab" starting at 0, so a caret just after a
		/// word selects that word.
		/// </summary>
		private TextSelectionInfo GetWordAt(int index)
		{
			StringBuilder word = new StringBuilder();
			TextSelectionInfo resultWordSelection = new TextSelectionInfo(Math.Max(index, 0), 0, String.Empty);
			for (int floatingIndex = Math.Max(index, 0); floatingIndex < View.ConversionResult.Length; floatingIndex++)
			{
				char character = View.ConversionResult[floatingIndex];
				if (!Char.IsLetterOrDigit(character))
				{
					break;
				}
				word.Append(character);
				resultWordSelection.Length++;
			}
			for (int floatingIndex = Math.Min(index - 1, View.ConversionResult.Length - 1); floatingIndex >= 0; floatingIndex--)
			{
				char character = View.ConversionResult[floatingIndex];
				if (!Char.IsLetterOrDigit(character))
				{
					break;
				}
				word.Insert(0, character);
				resultWordSelection.FirstCharIndex = floatingIndex;
				resultWordSelection.Length++;
			}
			resultWordSelection.Text = word.ToString();
			Log.MethodEnd(resultWordSelection.Text);
			return resultWordSelection;
		}

		/// <summary>
		/// Words of one character or less, or starting with a digit, always count as known, so
		/// separators and numbers are never reported.
		/// </summary>
		private bool IsInLexicons(LanguageType language, string word)
		{
			Log.MethodEntry(word);
			if ((word.Length <= 1) || Char.IsDigit(word[0]))
			{
				return true;
			}

			return Calbelia.Pen.HandwritingRecognition.Controller.IsInLexicons(word.Trim(), language);
		}
		#endregion
		#region Protected methods

		protected string NewDocumentName(string originalDocumentName)
		{
			return FileNameBuilder.BuildNewFilePath(originalDocumentName);
		}

		/// <summary>
		/// Null is ignored. Any page whose language code maps to no supported language gets the
		/// configured recognition language.
		/// </summary>
		protected void CheckLanguage(IDocument document)
		{
			if (document == null)
			{
				return;
			}

			foreach (IPage page in document.Pages)
			{
				// If language = NotSupportedOrUnknown
				if (LanguageConvert.FromIsoToLanguageType(page.Properties.IsoLanguage) == LanguageType.NotSupportedOrUnknown)
				{
					// The language is forced to the user preferences
					page.Properties.IsoLanguage = HandwritingRecognition.Configuration.IsoLanguage;
				}
			}
		}

		protected void SelectPage(int selectedPage)
		{
			View.DocumentEditor.Controller.SelectPage(selectedPage);
		}

		protected void SelectPageAndSetActiveDocument(int selectedPage)
		{
			SelectPage(selectedPage);
			ActiveDocument = View.DocumentEditor.Controller.Document;
			// The text caret decides which page the ink shows (EnsureInkVisible): it goes to the
			// first character of the selected page, else the ink goes back to the first page.
			int firstChar = 0;
			// With page 0 holding "ab\n" and page 1 "cd\n", selecting page 1 stops at index 3. If
			// the selected page has no text, the loop reaches the next page's text or the end of
			// the text.
			while (firstChar < m_textDocument.Length && m_textDocument.GetPageIndexAt(firstChar) < selectedPage)
				firstChar++;
			TextSelectionInfo pageStart = new TextSelectionInfo(firstChar, 0, String.Empty);
			View.TextEditor.TextBox.Select(firstChar, 0);
			TrackNavigation(pageStart);
			EnsureInkVisible(pageStart);
		}

		/// <summary>
		/// The editor opens a document object created from the path. A document still flagged new,
		/// such as a dropped file from the constructor, is then marked modified.
		/// </summary>
		protected void DoOpenDocument(string filePath, int selectedPage)
		{
			View.DocumentEditor.Controller.OpenDocument(Factory.CreateDocument(filePath));
			SelectPageAndSetActiveDocument(selectedPage);

			if (IsNewDocument)
			{
				View.DocumentEditor.Controller.DocumentIsModified = true;
			}
		}

		/// <summary>
		/// Without case matching, both strings are lowercased. The search runs from startIndex,
		/// then wraps to 0. Text edges count as spaces in the whole-word test. In "concat cat",
		/// searching "cat" from 0 finds 3, which is rejected because 'n' precedes it. That index is
		/// remembered, the search continues from 6 and selects 7.
		/// </summary>
		protected void DoFindNext(int startIndex)
		{
			string currentText = View.ConversionResult.ToString();
			string searchedText = m_currentSearch;
			if (!m_matchCase)
			{
				currentText = currentText.ToLower();
				searchedText = searchedText.ToLower();
			}
			int foundIndex = currentText.IndexOf(searchedText, startIndex);
			if (foundIndex == -1) // If not found, search from the beginning
			{
				foundIndex = currentText.IndexOf(searchedText, 0);
			}

			if (foundIndex != -1)
			{
				char leftNeighbor = foundIndex == 0 ? ' ' : currentText[foundIndex - 1];
				char rightNeigbhor = foundIndex + searchedText.Length >= currentText.Length ? ' ' : currentText[foundIndex + searchedText.Length];
				if (!m_matchWholeWord // The match is not on whole words
					|| (m_matchWholeWord && !Char.IsLetterOrDigit(leftNeighbor) && !Char.IsLetterOrDigit(rightNeigbhor))) // The match is on whole words and is on a whole word
				{
					View.TextEditor.TextBox.Focus();
					View.TextEditor.TextBox.Select(foundIndex, searchedText.Length);
				}
				else
				{
					if (m_firstFoundIndex == -1)
					{
						m_firstFoundIndex = foundIndex;
					}
					else if (m_firstFoundIndex == foundIndex)
					{
						// The search wrapped back to the first rejected match, so no whole-word
						// match exists and the selection stays collapsed.
						return; // Word not found
					}

					DoFindNext(foundIndex + searchedText.Length);
				}
			}
		}

		/// <summary>
		/// Looks for a match starting at or before startIndex - 1, then wraps to the end of the
		/// text. After a rejected match, the recursion starts from that match, so the next search
		/// ends before it.
		/// </summary>
		protected void DoFindPrevious(int startIndex)
		{
			string currentText = View.ConversionResult.ToString();
			string searchedText = m_currentSearch;
			if (!m_matchCase)
			{
				currentText = currentText.ToLower();
				searchedText = searchedText.ToLower();
			}
			int foundIndex = -1;
			if (startIndex > 0)
			{
				foundIndex = currentText.LastIndexOf(searchedText, startIndex - 1);
			}
			if (foundIndex == -1) // If not found, search from the end
			{
				foundIndex = currentText.LastIndexOf(searchedText, currentText.Length - 1);
			}

			if (foundIndex != -1)
			{
				char leftNeighbor = foundIndex == 0 ? ' ' : currentText[foundIndex - 1];
				char rightNeigbhor = foundIndex + searchedText.Length >= currentText.Length ? ' ' : currentText[foundIndex + searchedText.Length];
				if (!m_matchWholeWord // The match is not on whole words
					|| (m_matchWholeWord && !Char.IsLetterOrDigit(leftNeighbor) && !Char.IsLetterOrDigit(rightNeigbhor))) // The match is on whole words and is on a whole word
				{
					View.TextEditor.TextBox.Focus();
					View.TextEditor.TextBox.Select(foundIndex, searchedText.Length);
				}
				else
				{
					if (m_firstFoundIndex == -1)
					{
						m_firstFoundIndex = foundIndex;
					}
					else if (m_firstFoundIndex == foundIndex)
					{
						// Wrapped back to the first rejected match without finding a whole-word
						// one.
						return; // Word not found
					}
					DoFindPrevious(foundIndex);
				}
			}
		}
		#endregion
	}
}
