/*
 * Coordinates the editor's main window with the document editor, the plug-in platform, printing
 * and file-system notifications. The view, the access manager and the configuration client are
 * assigned from outside before Start runs. Start then opens the file given at construction or a
 * new document and registers the document folder for file events. InitializePlugIns points the
 * platform at this controller and the view, reserves menu and toolbar slots, then scans and starts
 * the plug-ins. Those plug-ins later pull the current selection and export parameters back from
 * here. Closing asks the document editor whether the document may close, and Closed stops file
 * watching and the platform.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

using Calbelia.IO;
using Calbelia.Resources.Core;

using Calbelia.FileSystem.AccessManager;

using Calbelia.Pen.ApplicationsConfiguration;
using Calbelia.Pen.ApplicationsConfiguration.Export;


using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.IoTags;

using Calbelia.Pen.Ink.PlugIns.Utilities;

using Calbelia.Pen.Lexicons;

using Calbelia.Pen.PageEditor;

using Calbelia.Pen.Printing;



namespace Calbelia.Pen.Editor
{
    public class EditorController : ISoftwareConfiguration, IFileListener, IFileSystemFileListener, IAccessManagerListener, IApplicationController
    {
        // member variables referencing the view
        private IEditorView m_view = null;

        /// <summary>
        /// Null until Start creates it, so the printing members rely on Start having run.
        /// </summary>
        private IPrint m_printComponent = null;

        /// <summary>
        /// Must be assigned before Start, which sets its extension filter and repository. Stop
        /// disposes it.
        /// </summary>
        private IAccessManager m_fileAccessManagerClient = null;

        // context information
        private int m_selectedPage;
        /// <summary>
        /// Null when no file was given. It is also the base path for the name of a new document.
        /// </summary>
        private string m_filePath;

        /// <summary>
        /// Shown by Options; it must be set before that command runs.
        /// </summary>
        private ISoftwareConfigurationClient m_softwareConfigurationClient;

        /// <summary>
        /// Only stores the start-up file and page. View, FileAccessManagerClient and
        /// SoftwareConfigurationClient must be assigned before Start.
        /// </summary>
        public EditorController(string filePath, int selectedPage)
        {
            m_filePath = filePath;
            m_selectedPage = selectedPage;
        }

        /// <summary>
        /// Gets or sets the editor view
        /// </summary>
        public IEditorView View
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

        /// <summary>
        /// Gets or sets the software configuration client
        /// </summary>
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

        protected IPrint PrintComponent
        {
            get
            {
                return m_printComponent;
            }
            set
            {
                m_printComponent = value;
            }
        }

        /// <summary>
        /// Gets or sets the file access manager client
        /// </summary>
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
        /// Null until UpdateExportApplications builds it; RunIoTags relies on it.
        /// </summary>
        private IoTagsManager m_ioTagsManager;

        protected IoTagsManager IoTagsManager
        {
            get
            {
                return m_ioTagsManager;
            }
        }

        #region ISoftwareConfiguration Members

        /// <summary>
        /// Any configuration change rebuilds the export applications and replaces the tags manager
        /// with one built from the new preferences.
        /// </summary>
        public void SoftwareConfigurationChanged(object sender, EventArgs e)
        {
            UpdateExportApplications();
        }

        #endregion

        #region Calbelia.PlugIns.Core.Runtime.IApplicationController Members

        /// <summary>
        /// The engine callbacks are deliberately empty: this controller keeps no per-engine state.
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

        public Control Control
        {
            get
            {
                // Uses an as cast, so this is null when the view is not a Control.
                return this.View as Control;
            }
        }

        #endregion

        #region File events Members

        /// <summary>
        /// Only deletions, content changes and moves are forwarded to the document editor; the
        /// other file events are ignored.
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

        public void FileDeleted(IFile file)
        {
            View.DocumentEditor.Controller.FileDeleted(file);
        }

        public void FileChanged(IFile file)
        {
            View.DocumentEditor.Controller.FileChanged(file);
        }

        public void FileMoving(IFile file, string newPath)
        {
        }

        public void FileMoved(IFile file, string newPath)
        {
            View.DocumentEditor.Controller.FileMoved(file, newPath);
        }

        public void FileLocked(IFile file)
        {
        }

        public void FileUnlocked(IFile file)
        {
        }
        #endregion

        public void DocumentDeleted(IDocument document)
        {
            View.DocumentEditor.Controller.DocumentDeleted(document);
        }

        #region Intializing plugins

        #region Calbelia.PlugIns.Core.Runtime.IApplicationController Members

        /// <summary>
        /// Registers additional IConfigurer's for this application
        /// </summary>
        /// <param name="configurer"></param>
        public void Register(IConfigurer configurer)
        {
        }

        /// <summary>
        /// Every action gets a single export context built from the ExportAsText setting, null, and
        /// whether no strokes are selected.
        /// </summary>
        public object[] GetParameters(IAction action)
        {
            return new object[] { 
                new ExportContext(
                    Calbelia.Pen.Configuration.Export.ExportAsText, 
                    null, 
                    !SomeStrokesAreSelected) };
        }
        
        /// <summary>
        /// When strokes are selected, plug-ins receive a new one-page document holding just those
        /// strokes; otherwise they receive the active document together with the selected page
        /// indexes.
        /// </summary>
        public ISelection Selection
        {
            get
            {
                ISelectedItem[] selection = SomeStrokesAreSelected ? GetStrokesSelection() : GetSelectedDocument();
                return new Calbelia.PlugIns.Core.Runtime.Selection(selection);
            }
        }

        private bool SomeStrokesAreSelected
        {
            get
            {
                // False when the page has no drawing manager, so whole-document selection is used.
                return View.DocumentEditor.SelectedPageControl.DrawingManager != null &&
                    !View.DocumentEditor.SelectedPageControl.DrawingManager.Selection.IsEmpty;
            }
        }

        /// <summary>
        /// Builds a separate document named after the current one and copies its properties. It
        /// then adds one page extracted from the selected strokes only, so the editor's document
        /// itself is not changed.
        /// </summary>
        private ISelectedItem[] GetStrokesSelection()
        {
            IDocument document = Factory.CreateDocument(View.DocumentEditor.Controller.Document.FullName);
            document.Properties.Edit(View.DocumentEditor.Controller.Document.Properties);

            PageEditor.Extractor extractor = new PageEditor.Extractor(View.DocumentEditor.SelectedPageControl.DrawingManager);
            document.Pages.Add(extractor.ExtractPage(
                UInt16.MaxValue,
                PageEditor.Extractor.StrokesFilterType.SelectedStrokes));

            // Recognition is run on the extracted page only when export as text is on. The engine
            // is started if needed and stopped again only when this method started it, so an
            // engine that was already running keeps running.
            if (Calbelia.Pen.Configuration.Export.ExportAsText)
            {
                bool engineActive = HandwritingRecognition.Controller.IsRunning;
                if (!HandwritingRecognition.Controller.IsRunning)
                {
                    HandwritingRecognition.Controller.StartEngine();
                }
                IStroke[] strokes = TagServices.GetFundationStrokes(document.Pages[0], TagConfiguration.Get());
                HandwritingRecognition.Controller.Process(document.Pages[0], strokes);
                if (!engineActive)
                {
                    HandwritingRecognition.Controller.StopEngine();
                }
            }

            // Plug-ins receive the page-editor document through its SDK adapter, not the internal
            // document.
            Calbelia.Pen.Ink.Sdk.IDocument documentAdapter = (Calbelia.Pen.Ink.Sdk.IDocument)
                document.GetAdapter(typeof(Calbelia.Pen.Ink.Sdk.IDocument));

            return new ISelectedItem[]{ 
                new SelectedItem(documentAdapter)
            };
        }
 
        /// <summary>
        /// Before handing over the active document, reruns recognition on each page whose drawing
        /// area is marked recognition-dirty, when export as text is on. Pages without a drawing
        /// area, or with clean recognition, are skipped.
        /// </summary>
        private ISelectedItem[] GetSelectedDocument()
        {
            TagConfiguration configuration = TagConfiguration.Get();
            foreach (IPage page in View.ActiveDocument.Pages)
            {
                if (Calbelia.Pen.Configuration.Export.ExportAsText)
                {
                    if (page.Areas.Drawing != null && page.Areas.Drawing.RecognitionDirty)
                    {
                        // Start and stop are checked per page, so the engine can be started and
                        // stopped once for each dirty page when it was not running beforehand.
                        bool engineActive = HandwritingRecognition.Controller.IsRunning;
                        if (!HandwritingRecognition.Controller.IsRunning)
                        {
                            HandwritingRecognition.Controller.StartEngine();
                        }
                        IStroke[] strokes = TagServices.GetFundationStrokes(page, configuration);
                        HandwritingRecognition.Controller.Process(page, strokes);
                        if (!engineActive)
                        {
                            HandwritingRecognition.Controller.StopEngine();
                        }
                    }
                }
            }

            // The selected item carries the active document's SDK adapter plus the editor's
            // selected page indexes as extra data.
            return new ISelectedItem[]{ 
                new SelectedItem(
                    View.ActiveDocument.GetAdapter(
                        typeof(Calbelia.Pen.Ink.Sdk.IDocument)),
                    new object[]{ View.DocumentEditor.SelectedPageIndexes })
            };
        }

        /// <summary>
        /// Initializes the application's additional plugins
        /// </summary>
        public void InitializePlugIns()
        {
            // Wires the platform to this controller and the view before any plug-in is scanned, so
            // plug-ins can reach the selection and the main control.
            IApplicationPlatform appPlatform = Calbelia.Pen.Ink.PlugIns.Platform.Initialize();
            appPlatform.ApplicationController = this;
            appPlatform.ApplicationModelAssembly = typeof(Calbelia.Pen.Ink.Sdk.IDocument).Assembly;
            appPlatform.ContextualHelpPanel = View.ContextualHelpPanel;
            appPlatform.ApplicationMainControl = (Control)View;
            appPlatform.AddApplicationId("Calbelia.Pen.Editor");

            // Tool bar
            this.InitializeToolBar(View.MainToolBar.ParentToolBar, "MainForm/MainToolBar", 3);

            // Menus
            this.InitializeMenu(View.FileMenu, "MainForm/MainMenu/File", 2);
            // Edit, View, Insert, Format and Tools take plug-in items only past their current
            // built-in item count plus one, computed from the menus as they stand now.
            Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/Edit", View.EditMenu.MenuItems.Count + 1);
            Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/View", View.ViewMenu.MenuItems.Count + 1);
            Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/Insert", View.InsertMenu.MenuItems.Count + 1);
            Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/Format", View.FormatMenu.MenuItems.Count + 1);
            // With -1 the insertion index is 0, so plug-in actions may go anywhere in the Actions
            // menu.
            this.InitializeMenu(View.ActionsMenu, "MainForm/MainMenu/Actions", -1);
            Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/Tools", View.ToolsMenu.MenuItems.Count + 1);
            this.InitializeMenu(View.HelpMenu, "MainForm/MainMenu/Help", 1);

            // Context menus
            this.InitializeMenu(View.DocumentEditor.PreviewContextMenu, "MainForm/DocumentEditorPreviewContextMenu", 1);
            this.InitializeMenu(View.DocumentEditor.PageContextMenu, "MainForm/DocumentEditorPageContextMenu", 2);
            this.InitializeMenu(View.DocumentEditor.FilmStripContextMenu, "MainForm/DocumentEditorFilmStripContextMenu", 0);

            // The view's handlers are attached before Scan and Start, so they are in place when
            // plug-ins are hooked and their menu items added.
            appPlatform.PluginsHooked += new Calbelia.PlugIns.Core.Runtime.PluginsHookedHandler(View.OnPluginsHooked);
            appPlatform.PluginMenuItemAdded += new Calbelia.PlugIns.Core.Runtime.PluginMenuItemAddedHandler(View.OnPluginMenuItemAdded);

            appPlatform.Scan();
            appPlatform.Start();
        }

        public void FinalizePlugIns()
        {
            // Stops the shared platform instance, not the object returned by Initialize in
            // InitializePlugIns.
            Platform.Instance.Stop();
        }

        /// <summary>
        /// Reads export preferences from the running platform, demultiplexes export applications
        /// against it, and builds a new tags manager from the current tag configuration and those
        /// preferences. This needs Platform.Instance to exist.
        /// </summary>
        public void UpdateExportApplications()
        {
            ExportPreferencesManager m = new ExportPreferencesManager();

            ExportPreferences result = m.GetExportPreferences(Platform.Instance);

            m.DemuxExportApplications(result, Platform.Instance);

            m_ioTagsManager = new IoTagsManager(
                TagConfiguration.Get(),
                result);
        }

        #endregion

        #endregion

        /// <summary>
        /// If the constructor path names an existing file it is opened at the requested page;
        /// otherwise a new document is created and its first page selected.
        /// </summary>
        public void Start()
        {
            if (!OpenDroppedFile())
            {
                IDocument doc = NewDocument();
                View.DocumentEditor.Controller.Document = doc;
                SelectPageAndSetActiveDocument(0);
            }

            // Printing is usable only after this point.
            PrintComponent = new PrintComponent();

            // add file extension filter
            FileAccessManagerClient.FileExtensionFilter = ".pen";

            // add document repository so that file event gets to us
            FileAccessManagerClient.AddRepository(Calbelia.Pen.Configuration.DocumentsDir);

            // Must make sure that the contextual help tool tips are initialized before the page editor is created,
            // otherwise some hooks are missing in the page editor.
            View.DocumentEditor.ContextualHelpPanel = View.ContextualHelpPanel;

            // Forces the creation of the lexicon manager (in case it is not yet created) so that the lexicon error
            // messages (if any) are shown from the start of the application. 
            LexiconsManager.GetManager();
        }

        /// <summary>
        /// The access manager client is disposed before plug-ins are stopped.
        /// </summary>
        public void Stop()
        {
            FileAccessManagerClient.Dispose();
            FinalizePlugIns();
        }

        #region Printing

        public void Print()
        {
            Require.IsTrue(View.DocumentEditor.Controller.Document != null, "No active document");
            PrintComponent.Documents = new IDocument[] { View.DocumentEditor.Controller.Document };
            PrintComponent.CurrentPageIndex = View.DocumentEditor.Controller.SelectedPageIndex;
            PrintComponent.Print();
        }

        public void PrintSetup()
        {
            Require.IsTrue(View.DocumentEditor.Controller.Document != null, "No active document");
            PrintComponent.Documents = new IDocument[] { View.DocumentEditor.Controller.Document };
            PrintComponent.PageSetup();
        }

        public void PrintPreview()
        {
            Require.IsTrue(View.DocumentEditor.Controller.Document != null, "No active document");
            PrintComponent.Documents = new IDocument[] { View.DocumentEditor.Controller.Document };
            PrintComponent.CurrentPageIndex = View.DocumentEditor.Controller.SelectedPageIndex;
            PrintComponent.PrintPreview();
        }

        public bool PrinterAvailable
        {
            get
            {
                return PrintComponent.PrinterAvailable;
            }
        }

        #endregion Printing

        #region Show/Hide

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
            this.SoftwareConfigurationClient.Show();
        }

        /// <summary>
        /// Starts opening with the pen settings.
        /// </summary>
        public void PenSettings()
        {
            string path = Calbelia.Pen.Configuration.PenSettingsPath;
            try
            {
                // The path is started as a process; any failure is caught and only logged, so the
                // user sees nothing.
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
                string msg = string.Format("Could not open pen settings: {0}", path);
                Log.Error(msg);
            }
        }

        #endregion

        #region Task-Specific

        /// <summary>
        /// Sets the document shown in the editor
        /// </summary>
        public IDocument Document
        {
            // Write-only shortcut that replaces the document in the document editor without
            // selecting a page or notifying plug-ins.
            set
            {
                View.DocumentEditor.Controller.Document = value;
            }
        }

        public IDocument NewDocument()
        {
            // Without a constructor path, the base is the documents folder, created if absent,
            // plus the localized new-document name and ".pen". FileNameBuilder then derives the
            // actual path from that base.
            string filePath = m_filePath != null ? m_filePath : PathServices.ForceDirectory(Calbelia.Pen.Configuration.DocumentsDir) + Calbelia.Pen.Resources.NewDocumentName + ".pen";
            IDocument doc = Factory.CreateDocument(NewDocumentName(filePath));
            // A new document always starts with one blank page whose paper kind comes from the
            // page editor's configured size.
            doc.Pages.Add(Factory.CreatePage((System.Drawing.Printing.PaperKind)Calbelia.Pen.Configuration.PageEditor.PageSize));
            doc.History.LastDownloaded = System.DateTime.Now;
            return doc;
        }

        protected string NewDocumentName(string originalDocumentName)
        {
            return FileNameBuilder.BuildNewFilePath(originalDocumentName);
        }

        public bool OneFileIsOpen
        {
            get
            {
                // The command contexts use this to enable commands that need a document.
                return View.DocumentEditor.Controller.Document != null;
            }
        }

        /// <summary>
        /// Opens a selected penpad file if it exists
        /// </summary>
        public void OpenDocument()
        {
            //if the document can't be closed, don't open another one
            if (!View.DocumentEditor.Controller.AttemptClosingDocument())
                return;

            // The document editor's own open flow picks the file; page 0 is selected afterwards
            // and plug-ins are notified.
            View.DocumentEditor.Controller.OpenDocument();

            SelectPageAndSetActiveDocument(0);
        }

        /// <summary>
        /// Opens a selected penpad file if it exists
        /// </summary>
        /// <param name="filePath">The documentpath></param>
        public void OpenDocument(string filePath)
        {
            //if the document can't be closed, don't open another one
            if (!View.DocumentEditor.Controller.AttemptClosingDocument())
                return;

            // The file is opened at page 0 regardless of the page given at construction.
            DoOpenDocument(filePath, 0);
        }

        /// <summary>
        /// Order matters: the page is selected first, then the view's active document is
        /// synchronized with the editor's document, and only then are plug-ins told that the
        /// selection changed, so they see a consistent state.
        /// </summary>
        protected void SelectPageAndSetActiveDocument(int selectedPage)
        {
            View.DocumentEditor.Controller.SelectPage(selectedPage);
            View.ActiveDocument = View.DocumentEditor.Controller.Document;

            SelectionChanged();
        }

        public void SelectionChanged()
        {
            // Start opens the document before the view's Load starts the plug-in platform; no
            // plug-in can hear of that first selection.
            if (Platform.Instance != null)
            Platform.Instance.SelectionChanged();
        }

        /// <summary>
        /// Opens the documentpath passed with the constructor in a new DocumentEditor, the filename is set as the documentname
        /// </summary>
        /// <returns>true if document opened using constructor filepath, false if none was given</returns>
        protected bool OpenDroppedFile()
        {
            // Returning false here makes Start fall back to a new document. For example,
            // constructor arguments ("x.pen", 3) with x.pen present open it at page 3.
            if (m_filePath == null)
                return false;

            // Check if the file does exists (to prevent the removal of the new file that would have been created at startup)
            if (!File.Exists(m_filePath))
                return false;

            DoOpenDocument(m_filePath, m_selectedPage);
            return true;
        }

        protected void DoOpenDocument(string filePath, int selectedPage)
        {
            // A document object is created from the path and handed to the editor controller to
            // open.
            View.DocumentEditor.Controller.OpenDocument(Factory.CreateDocument(filePath));
            SelectPageAndSetActiveDocument(selectedPage);
        }

        public void About()
        {
            // Shown modally with the view as owner.
            AboutBox box = new AboutBox();
            box.ShowDialog(View);
        }

        public void Help()
        {
            string helpPath = Calbelia.Pen.Configuration.HelpFilePath;
            // A null help path gives an error box instead of an attempt to open help.
            if (helpPath == null)
            {
                MessageBox.Show(
                    Resources.Manager.GetString("ErrorHelpMessage"),
                    Resources.Manager.GetString("ErrorHelpWindowTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Requires the view to be a Form.
            System.Windows.Forms.Help.ShowHelp((Form)View, helpPath);
        }

        public void InfoPaper()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(Calbelia.Pen.Configuration.PaperInkMoreUrl);
            // Shell execution is needed so the configured address opens in its associated
            // application rather than being run as a program.
            startInfo.UseShellExecute = true;
            Process.Start(startInfo);
        }

        /// <summary>
        /// is called before the form is closed, decides whether the form can be closed or not
        /// </summary>
        /// <returns>True if the document was not modified or modified and it has been saved successfully, false if modified and not saved </returns>
        public bool AttemptClosing()
        {
            return View.DocumentEditor.Controller.AttemptClosingDocument();
        }

        public void Exit()
        {
            // Only closes the view; this method does no document check of its own.
            View.Close();
        }

        /// <summary>
        /// is called before the form is closed
        /// </summary>
        /// <returns>The return value is a boolean, if it is false the form will not be closed, true if the form should be closed</returns>
        public bool Closing()
        {
            // A false result keeps the form open, because CommandClosing sets Cancel from it.
            return this.AttemptClosing();
        }

        /// <summary>
        /// is called after the form is closed
        /// </summary>
        public void Closed()
        {
            // Stop disposes the file access manager and then stops the plug-in platform.
            this.Stop();
        }
        #endregion // Task-Specific

        #region Configuration-Specific

        /// <summary>
        /// Since the .net framework calculates the currentculture for every thread only once, even though the culture is changed after the launch in this application,
        /// it needs to be cleared, so it recalculates when using the CurrentCulture property of the Thread class.
        /// </summary>
        public void ChangeLocalUserPreference()
        {
            Thread.CurrentThread.CurrentCulture.ClearCachedData();
        }
        #endregion

        public void RunIoTags()
        {
            // Precondition: a document is open. The tags manager must already exist, and it
            // processes whatever the platform currently reports as selected.
            Require.IsTrue(View.DocumentEditor.Controller.Document != null, "No active document");
            this.IoTagsManager.Process(Platform.Instance.Selection);

        }

        /// <summary>
        /// Finds the button index just past the separator numbered startSeparatorIndex, counting
        /// from zero, and reserves the positions from there for plug-ins. For example, with 3 and
        /// separators at indexes 2, 5, 7 and 9, the count reaches 3 at index 9, giving 10. The
        /// toolbar must contain at least startSeparatorIndex + 1 separators.
        /// </summary>
        private void InitializeToolBar(ToolBar toolBar, string toolBarPath, int startSeparatorIndex)
        {
            int separatorCount = -1;
            int insertionIndex = 0;
            while (separatorCount < startSeparatorIndex)
            {
                if (toolBar.Buttons[insertionIndex].Style == ToolBarButtonStyle.Separator)
                {
                    ++separatorCount;
                }
                ++insertionIndex;
            }

            Platform.Instance.SetToolBarInsertionMinIndex(toolBarPath, insertionIndex);
        }

        /// <summary>
        /// Same separator walk as the toolbar version, with separator items recognized by the text
        /// "-". For example, 2 on a menu with separators at 3, 6 and 8 gives 9, and -1 gives 0
        /// without reading any item.
        /// </summary>
        private void InitializeMenu(Menu menu, string menuPath, int startSeparatorIndex)
        {
            int separatorCount = -1;
            int insertionIndex = 0;
            while (separatorCount < startSeparatorIndex)
            {
                if (menu.MenuItems[insertionIndex].Text == "-")
                {
                    ++separatorCount;
                }
                ++insertionIndex;
            }

            Platform.Instance.SetMenuInsertionMinIndex(menuPath, insertionIndex);
        }

        /// <summary>
        /// Shared by all instances; PenSettings uses it to record launch failures.
        /// </summary>
        private static Log Log = new Log();
    }
}
