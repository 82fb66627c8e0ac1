/*
 * Mediates between the organizer's window and its document model: it reacts to user commands, to
 * download notifications from the synchronizer and to watcher events from the file access manager,
 * and keeps the repository, the view and shared file access in step. Commands that touch the disk
 * ask the access manager first and follow one three-way pattern: False refuses with a message,
 * DontCare acts directly, and True acts while the file or folder is locked, usually telling the
 * watcher afterwards. The shared state is the selected container and document, plus their last and
 * previous values; nearly every change ends in ReSelect, which rebuilds the folder pane and
 * reapplies that selection. Start needs View, Persistence, FileAccessManagerClient and
 * DocumentGroupingView assigned, and it loads the repository; Stop and Closed tear everything
 * down. A download runs as DownloadStarted, then one DownloadCompleted per document, then
 * DownloadFinished, which completes any document left unreported.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Calbelia.Core;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.FileSystem.Persistence;
using Calbelia.IO;
using Calbelia.Logic;
using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.IoTags;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.Lexicons;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Printing;
using Calbelia.Pen.Search;
using Calbelia.UI.Extensions;

using IAccessManager = Calbelia.FileSystem.AccessManager.IAccessManager;
using IFileSystemListener = Calbelia.FileSystem.AccessManager.IFileSystemListener;
using FileSystemFolder = Calbelia.FileSystem.AccessManager.IFolder;
using FileSystemFile = Calbelia.FileSystem.AccessManager.IFile;
using IFolder = Calbelia.Pen.Ink.HandwrittenData.IFolder;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Defines the controller/mediator object implementation for the organizer.
    /// </summary>
    /// <remarks>
    /// This class should be view-independent:
    /// - view elements names should not appear,
    /// - same applies to user interaction elements
    /// - view <-> controller interface is necessary and defined as IOrganizerView and IDocumentGroupingView
    /// </remarks>
    public class OrganizerController: IDownload, ISoftwareConfiguration, IFileSystemListener, IApplicationController   
    {
        #region constants
        /// <summary>
        /// First book page 0
        /// </summary>
        private const int FirstPage = 0;

        // Minimum size of an visible area for the application.

        /// <summary>
        /// Application MinimumWindowWidth
        /// </summary>
        private const int ApplicationMinWidth = 640;

        /// <summary>
        /// Application MinimumWindowHeight
        /// </summary>
        private const int ApplicationMinHeight = 480;

        /// <summary>
        /// Character used to separate page address fields
        /// </summary>
        private const char PageAddressSeparatorChar = '.';

        /// <summary>
        /// Index of the page number in a page address
        /// Recall that page address looks like "Book.Folio.Book sequence number.Page number"
        /// </summary>
        private const int PageNumberFieldIndex = 3;

        /// <summary>
        /// Number of documents stored in the history (cache).
        /// </summary>
        private const int DocumentCacheSize = 2;

        #endregion public constants

        #region private attributes
        /// <summary>
        /// Command line arguments
        /// </summary>
        private string[] m_args;

        /// <summary>
        /// All user interface goes through this view, and most methods use it without a null check,
        /// so it must be assigned before Start or any callback runs.
        /// </summary>
        private IOrganizerView m_view;

        /// <summary>
        /// 'Persistence' facility for the organizer
        /// </summary>
        private IOrganizerPersistence m_persistence;

        /// <summary>
        /// Arbiter for shared file access. Its CanModifyFile and CanModifyFolder answers drive the
        /// three-way decision on every create, rename, move, copy and delete path, and it is
        /// notified of changes after they are made.
        /// </summary>
        private IAccessManager m_fileAccessManagerClient;

        /// <summary>
        /// Model root. It also serves as the top user folder and gives access to the Inbox,
        /// Unfiled, All, Forms, Search and trash containers. LoadRepository replaces it; when
        /// loading fails in Start, it is replaced by a partial repository created by the factory.
        /// </summary>
        private IRepository m_repository;

        /// <summary>
        /// Restarted by Refresh and stopped by Stop.
        /// </summary>
        private ISynchronizerClient m_synchronizerClient;
        
        /// <summary>
        /// Stopped by Stop unless the session is ending.
        /// </summary>
        private IDeviceEngineClient m_deviceEngineClient;

        private ISoftwareConfigurationClient m_softwareConfigurationClient;

        /// <summary>
        /// Created in Start, so the printing members must not be used before Start.
        /// </summary>
        private IPrint m_printComponent;

        /// <summary>
        /// Null whenever no search dialog exists: Search and SearchInFolder create it on demand,
        /// and OnClosed resets it.
        /// </summary>
        private ISearch m_searchComponent;

        /// <summary>
        /// Modal dialog used for grouping. It also holds the AskMeWhereToGroup preference that is
        /// restored from configuration.
        /// </summary>
        private IDocumentGroupingView m_documentGroupingView;

        /// <summary>
        /// A new cache is created on every LoadRepository. Documents are evicted from it when their
        /// file is renamed, moved under a new name, deleted or found unreadable.
        /// </summary>
        private IDocumentCache m_documentCache;

        /// <summary>
        /// Created in the constructor and released by FinalizeSplashScreen. Start writes a progress
        /// text to it, so Start must run before FinalizeSplashScreen.
        /// </summary>
        private UI.SplashScreen.ISplashController m_splashController;
        
        /// <summary>
        /// for IoTags
        /// </summary>
        private IoTagsManager m_ioTagsManager;

        /// <summary>
        /// Static, so one logger serves every controller instance.
        /// </summary>
        [NonSerialized]
        private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

        #endregion private attributes

        /// <summary>
        /// The three download path lists are created here, before any synchronizer callback can add
        /// to them. The splash screen is created last, after the Startup object has been
        /// constructed.
        /// </summary>
        public OrganizerController(string[] args)
        {
            // Save args for usage by StartupNextInstance
            m_args = args;

            m_newDocumentStartedPaths = new ArrayList();
            m_updatedDocumentStartedPaths = new ArrayList();
            m_documentCompletedPaths = new ArrayList();

            new Startup();
            InitializeSplashScreen();
        }

        #region IOrganizerController Members

        /// <summary>
        /// Where this controller is plugged in.
        /// </summary>
        public IOrganizerView View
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
        /// The IOrganizerPersistence instance used by this controller.
        /// </summary>
        public IOrganizerPersistence Persistence
        {
            get
            {
                return m_persistence;
            }

            set
            {
                m_persistence = value;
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
        /// The repository managed by this controller.
        /// </summary>
        public IRepository Repository
        {
            get
            {
                return m_repository;
            }

            set
            {
                m_repository = value;
            }
        }

        public ISynchronizerClient SynchronizerClient
        {
            get
            {
                return m_synchronizerClient;
            }

            set
            {
                m_synchronizerClient = value;
            }
        }
        
        public IDeviceEngineClient DeviceEngineClient
        {
            get
            {
                return m_deviceEngineClient;
            }

            set
            {
                m_deviceEngineClient = value;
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

        /// <summary>
        /// Print component.
        /// </summary>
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
        /// Search component.
        /// </summary>
        protected ISearch SearchComponent
        {
            get
            {
                return m_searchComponent;
            }
            set
            {
                m_searchComponent = value;
            }
        }

        /// <summary>
        /// The grouping view used by this controller.
        /// </summary>
        public IDocumentGroupingView DocumentGroupingView
        {
            get
            {
                return m_documentGroupingView;
            }

            set
            {
                m_documentGroupingView = value;
            }
        }

        public IDocumentCache DocumentCache
        {
            get
            {
                return m_documentCache;
            }

            set
            {
                m_documentCache = value;
            }
        }

        public UI.SplashScreen.ISplashController SplashController
        {
            get
            {
                return m_splashController;
            }
        }

        /// <summary>
        /// Record IOTags manager
        /// </summary>
        protected IoTagsManager IoTagsManager
        {
            get
            {
                return m_ioTagsManager;
            }
        }

        #endregion

        #region IDownload Members

        /// <summary>
        /// Paths that DownloadStarted announced as new documents. DownloadFinished removes each
        /// finished path and then clears the list.
        /// </summary>
        private ArrayList m_newDocumentStartedPaths;
        /// <summary>
        /// Paths that DownloadStarted announced as updated documents; handled by DownloadFinished
        /// the same way as the new ones.
        /// </summary>
        private ArrayList m_updatedDocumentStartedPaths;
        /// <summary>
        /// Paths that DownloadCompleted has already handled, including ones whose folder was
        /// missing, so DownloadFinished does not complete them a second time.
        /// </summary>
        private ArrayList m_documentCompletedPaths;

        /// <summary>
        /// Set at the end of DownloadStarted and cleared at the end of DownloadFinished;
        /// LastDownload leaves it unchanged.
        /// </summary>
        private bool m_downloadProcessing;
        /// <summary>
        /// Is a download operation in progress?
        /// </summary>
        public bool DownloadProcessing
        {
            get
            {
                return m_downloadProcessing;
            }
        }

        /// <summary>
        /// Called by the synchronizer client after download operation is completed. Allows
        /// user interface adaption if needed.
        /// </summary>
        public void LastDownload(
            string[] newDocumentPaths,
            string[] updatedDocumentPaths,
            string[] failedDocumentPaths)
        {
            // All three arrays must be non-null; an empty array simply contributes nothing.
            Require.IsNotNull(newDocumentPaths, "newDocumentPaths");
            Require.IsNotNull(updatedDocumentPaths, "updatedDocumentPaths");
            Require.IsNotNull(failedDocumentPaths, "failedDocumentPaths");

            Log.MethodEntry(
                string.Format(
                "{0} new doc, {1} updated doc",
                newDocumentPaths.Length,
                updatedDocumentPaths.Length));

            // The model is updated before the selection is adapted, so the adaptation works on the
            // final document set.
            Repository.LastDownload(
                newDocumentPaths,
                updatedDocumentPaths,
                failedDocumentPaths);

            AdaptSelectionDuringDownload();
        }

        /// <summary>
        /// We need a store of receiving documents.
        /// </summary>
        /// <param name="newDocumentPaths">
        /// File paths from which files are coming from pen
        /// </param>
        public void DownloadStarted(string[] newDocumentPaths, string[] updatedDocumentPaths)
        {
            // Both arrays must be non-null, even when they are empty.
            Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(newDocumentPaths, "newDocumentPaths");
            Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(updatedDocumentPaths, "updatedDocumentPaths");

            Log.MethodEntry(
                string.Format(
                "{0} new doc, {1} updated doc",
                newDocumentPaths.Length,
                updatedDocumentPaths.Length));

            // Decides whether the navigation pane style must change. It starts at None, meaning
            // leave the style alone. It becomes Unfilled when the pane shows None or Unfilled and
            // a document is selected, and it is promoted to Inbox below if that selected document
            // is one being updated. Example: the pane is in Unfilled, the selected document is X,
            // and X is among updatedDocumentPaths, so the result is Inbox.
            NavigationPaneStyle lastAdvisableNavigationPaneStyle = NavigationPaneStyle.None;
            if (View.NavigationPane.Style == NavigationPaneStyle.None ||
                View.NavigationPane.Style == NavigationPaneStyle.Unfilled)
            {
                if (SelectedDocument != null)
                {
                    lastAdvisableNavigationPaneStyle = NavigationPaneStyle.Unfilled;
                }
            }

            // Opens a new download round in the repository before any document is begun.
            Repository.NewDownload();

            foreach (string path in newDocumentPaths)
            {
                // A new path that is already in the model is removed first, so the document begun
                // below does not exist twice.
                IDocument potentialDuplicatedDocument = Repository.GetFolderItem(path) as IDocument;
                if (potentialDuplicatedDocument != null)
                {
                    Repository.RemoveDocument(potentialDuplicatedDocument);
                }

                // Process only if file is in repository, not in tmp
                // Path cant be null, so on does not need check
                if (PathServices.RelativePath(Pen.Configuration.DocumentsDir, path) != null)
                {
                    // Paths outside the configured documents directory, for which RelativePath
                    // returns null, are not begun here. DownloadCompleted adds them later through
                    // their folder, if that folder is known.
                    Repository.BeginAddNewDocument(Factory.CreateDocument(Path.GetFileName(path)));
                }
                
                // The path is recorded whether or not it was begun above.
                m_newDocumentStartedPaths.Add(path);

                // we dont recalculate the tree count here, because we only know the current
                // tree structure if we request the tree from pen manager, but then we do this
                // for each download started, maybe better to remember the updatedDocumentPaths
                // or throw a tree changed event in the DocumentAdded callbacks.
            }
            foreach (string path in updatedDocumentPaths)
            {
                // An updated path must already be in the model. Otherwise a BusinessRuleException
                // is raised, the rest of the round is not started and the processing flag stays
                // unset.
                Require.IsTrue(Repository.All.ContainsDocument(path),
                    string.Format("Starting document update for nonexisting document {0}", path),
                    typeof(BusinessRuleException));

                IDocument document = Repository.All.GetDocument(path);
                // Begins the update; DownloadCompleted ends it with EndUpdateDocument.
                Repository.BeginUpdateDocument(document);

                m_updatedDocumentStartedPaths.Add(path);

                // we dont recalculate the tree count here, because we only know the current
                // tree structure if we request the tree from pen manager, but then we do this
                // for each download started, maybe better to remember the updatedDocumentPaths
                // or throw a tree changed event in the DocumentAdded callbacks.
                if (lastAdvisableNavigationPaneStyle == NavigationPaneStyle.Unfilled &&
                    document.Equals(SelectedDocument))
                {
                    lastAdvisableNavigationPaneStyle = NavigationPaneStyle.Inbox;
                }
            }

            // None means the style is left as the user had it.
            if (lastAdvisableNavigationPaneStyle != NavigationPaneStyle.None)
            {
                View.NavigationPane.Style = lastAdvisableNavigationPaneStyle;
            }

            // The selection is adapted before the flag is raised, so DownloadProcessing is still
            // false while this runs.
            AdaptSelectionDuringDownload();

            m_downloadProcessing = true;
        }

        /// <summary>
        /// Notify the organizer that a document's receiving status changes.
        /// </summary>
        public void DownloadCompleted(string documentPath, bool success)
        {
            // documentPath must be non-null and must name an existing file.
            Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(documentPath, "documentPath");
            Calbelia.Diagnostics.DesignByContract.Require.IsTrue(
                File.Exists(documentPath),
                string.Format("Notifying download completed for unexisting document {0}", documentPath));

            // Log entering this method
            Log.MethodEntry(documentPath, success);
            // Adding document to the repository (must be done before downloading)
            // (this normal)
            if (!Repository.All.ContainsDocument(documentPath))
            {
                // Fallback for a document that DownloadStarted did not begin: its directory must
                // be a folder known to the model.
                IFolder folder = (IFolder)Repository.GetFolderItem(Path.GetDirectoryName(documentPath));
                if (folder == null)
                {
                    // This could occur for test: document are sent to folder other than Inbox or Unfiled
                    // (removed or renamed for instance)
                    Log.Warning(string.Format(
                        "Notifying download completed for document {0} " +
                        "whose folder does not exist in repository", documentPath));
                    // Counted as completed, even though nothing was added to the model, so
                    // DownloadFinished does not call this method again for it.
                    m_documentCompletedPaths.Add(documentPath);
                    return;
                }

                // We optimize by doing a deferred add because at this point, we may be in
                //  the middle of the synchronization methods chain
                folder.BeginAddNewDocument(Factory.CreateDocument(Path.GetFileName(documentPath)));
            }

            // After the deferred add above, the document is expected to be in the Creating or
            // Updating state its Begin call set; any other state is rejected.
            IDocument document = Repository.All.GetDocument(documentPath);
            Require.IsTrue(
                document.DownloadStatus == DownloadStatusType.Creating ||
                document.DownloadStatus == DownloadStatusType.Updating,
                string.Format("Document status {0} unexpected", document.DownloadStatus));
            // The success flag is passed unchanged to the End call that matches the state set when
            // the document was begun.
            switch (document.DownloadStatus)
            {
                case DownloadStatusType.Creating:
                    m_repository.EndAddNewDocument(document, success);
                    break;
                    
                case DownloadStatusType.Updating:
                    m_repository.EndUpdateDocument(document, success);
                    break;

                default:
                    Require.Fail(string.Format("Unexpected document download status {0}", document.DownloadStatus));
                    break;
            }

            // Recorded after the End call. The selection is then re-adapted, so a newly arrived
            // document can be selected if none was.
            m_documentCompletedPaths.Add(documentPath);
            AdaptSelectionDuringDownload();
        }

        /// <summary>
        /// Closes a download round. Any path the synchronizer listed but never reported complete is
        /// completed here, with success meaning the path is absent from failedDocumentPaths. Then
        /// every tracking list is cleared, the selection is rebuilt with plug-in notification, and
        /// the processing flag drops. Example: new is {a, b}, already completed is {a} and failed
        /// is {b}, so only b is completed here, with success false.
        /// </summary>
        public void DownloadFinished(
            string[] newDocumentPaths, string[] updatedDocumentPaths, string[] failedDocumentPaths)
        {
            Require.IsNotNull(newDocumentPaths, "newDocumentPaths");
            Require.IsNotNull(updatedDocumentPaths, "updatedDocumentPaths");
            Require.IsNotNull(failedDocumentPaths, "failedDocumentPaths");

            Log.MethodEntry(string.Format(
                "{0} new doc, {1} updated doc",
                newDocumentPaths.Length,
                updatedDocumentPaths.Length));

            // An ArrayList copy is made only for its Contains lookup.
            ArrayList failedPathsInBook = new ArrayList(failedDocumentPaths);

            foreach (string newDocumentPath in newDocumentPaths)
            {
                if (!m_documentCompletedPaths.Contains(newDocumentPath))
                {
                    DownloadCompleted(newDocumentPath, !failedPathsInBook.Contains(newDocumentPath));
                }

                // Removal runs whether or not the path was completed here, so each listed path
                // leaves both lists.
                m_documentCompletedPaths.Remove(newDocumentPath);
                m_newDocumentStartedPaths.Remove(newDocumentPath);
            }

            foreach (string updatedDocumentPath in updatedDocumentPaths)
            {
                if (!m_documentCompletedPaths.Contains(updatedDocumentPath))
                {
                    DownloadCompleted(updatedDocumentPath, !failedPathsInBook.Contains(updatedDocumentPath));
                }

                m_documentCompletedPaths.Remove(updatedDocumentPath);
                m_updatedDocumentStartedPaths.Remove(updatedDocumentPath);
            }

            // NB: because of the possibility of the refreshed document being selected,
            // this code is moved after the last added document, as well as the reselect

            // Clear paths array just in case some document receiving starts was not 
            // notified (assert would have fired in debug mode)
            m_newDocumentStartedPaths.Clear();
            m_updatedDocumentStartedPaths.Clear();
            m_documentCompletedPaths.Clear();

            // AdaptSelectionDuringDownload rebuilds the panes without notifying plug-ins; the
            // ReSelect(true) that follows notifies them once for the whole round.
            AdaptSelectionDuringDownload();
            ReSelect(true);

            m_downloadProcessing = false;
        }

        /// <summary>
        /// Keeps something on screen while documents arrive. With no folder or no document
        /// selected, it falls back to the Inbox and its first document, then rebuilds the panes
        /// without plug-in notification. The wait cursor is shown meanwhile, and the original
        /// cursor is put back only if it was not already the wait cursor.
        /// </summary>
        protected void AdaptSelectionDuringDownload()
        {
            Cursor initialCursor = View.Cursor;
            View.Cursor = Cursors.WaitCursor;

            // Without a selected folder and document, the inbox and its first document are selected
            if (!OneFolderAtLeastIsSelected || !OneDocumentAtLeastIsSelected)
            {
                SelectedDocumentContainer = Repository.Inbox;
                // An empty Inbox leaves the document selection as it was.
                if (Repository.Inbox.Documents.Length != 0)
                {
                    SelectedDocument = Repository.Inbox.Documents[0];
                }
            }

            ReSelect(false);
            if (initialCursor != Cursors.WaitCursor)
            {
                View.Cursor = initialCursor;
            }
        }

        #endregion IDownload Members

        #region ISoftwareConfiguration Members

        /// <summary>
        /// Configuration changes are applied in this order: UI preferences, then export
        /// applications and IO tags, then a possible repository switch, which may reload
        /// everything.
        /// </summary>
        public void SoftwareConfigurationChanged(object sender, EventArgs args)
        {
            RestituteUIFromConfiguration();
            UpdateExportApplications();

            ManagePossibleRepositoryChange();
        }

        /// <summary>
        /// Handles a changed documents directory. If the path is the same as before, there is
        /// nothing to do. If the new path is not writable, the user is told and the configuration
        /// is set back to the old path. Otherwise the old repository stops being watched, its
        /// desktop.ini is deleted if present, and Refresh loads the new repository.
        /// </summary>
        private void ManagePossibleRepositoryChange()
        {
            // A zero result means the directory did not change, so a configuration change that
            // leaves it alone costs nothing here.
            if (PathServices.Compare(this.PreviousRepository, Pen.Configuration.DocumentsDir) == 0)
            {
                return;
            }

            if (! FileServices.IsWritable(Pen.Configuration.DocumentsDir))
            {
                // User intervention needed
                View.ShowErrorMessage(
                    Resources.Manager.GetString("ErrorRepositoryChoice"),
                    Resources.Manager.GetString("ErrorRepositoryChoiceWindowTitle"));
                // Reverting keeps the configuration consistent with the repository that is still
                // loaded.
                Pen.Configuration.DocumentsDir = this.PreviousRepository;
                return;
            }

            // Remove watcher for old repository
            FileAccessManagerClient.RemoveRepository(this.PreviousRepository);

            // If the previous reposioty had its desktop.ini hidden for security reasons,
            // we update to get file ready for new repository
            try
            {
                string desktopiniPath = Path.Combine(this.PreviousRepository, "desktop.ini");

                if (File.Exists(desktopiniPath))
                {        
                    Persistence.DeleteFile(desktopiniPath);
                }
            }
            catch (Exception e)
            {
                // A failure while deleting desktop.ini is only logged; the switch continues.
                Log.Error(e);
            }

            // Refresh reloads the repository and rebuilds the selection; LoadRepository then
            // records the new path as PreviousRepository.
            Refresh();
        }

        #endregion ISoftwareConfiguration Members

        #region implementation of IFileSystemListener Interface

        // Empty methods not to forget for future...
        public void EngineSubscribe()
        {
        }

        public void EngineDisposing()
        {
        }

        public void EngineDisposed()
        {
        }
        #endregion Implementation of IFileSystemListener Interface

        #region implementation of IFileSystemFolderListener Interface

        /// <summary>
        /// The view as a WinForms control; the as cast yields null if the view is not a Control.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return (this.View as System.Windows.Forms.Control);
            }
        }

        public void FolderAdded(FileSystemFolder folder)
        {

        }

        /// <summary>
        /// Watcher callback for a folder created on disk. It adds the folder under its parent only
        /// when the model does not know it yet and the parent is known.
        /// </summary>
        public void FolderCreated(FileSystemFolder fold)
        {
            string path = fold.Path;

            // Check whether the folder already exists at this point
            IFolder folderFound = (IFolder)Repository.GetFolderItem(path);
            if (folderFound != null)
            {
                // The folder is already in the model
                return;
            }

            // Check whether the folder parent exists: it could not be the case, in the case of a delete folder
            // operation arriving while checking if there are documents in it
            IFolder parentFolder = (IFolder)Repository.GetFolderItem(Path.GetDirectoryName(PathServices.MakeNiceDirectoryName(path)));
            if (parentFolder == null)
            {
                return;
            }

            // ReSelect rebuilds the folder pane, which is how the new folder appears in the view.
            parentFolder.AddFolder(Factory.CreateFolder(path));
            ReSelect();
        }

        /// <summary>
        /// An unknown old path is ignored. Otherwise only the model name is updated and the folder
        /// keeps its parent.
        /// </summary>
        public void FolderRenamed(FileSystemFolder folder, string oldPath)
        {
            string path = folder.Path;

            // Check whether the folder whose name is being changed already exists at this point
            IFolder folderFound = (IFolder)Repository.GetFolderItem(oldPath);
            if (folderFound == null)
            {
                return;
            }

            folderFound.Name = Path.GetFileName(PathServices.MakeNiceDirectoryName(path));

            ReSelect();
        }

        public void FolderDeleting(FileSystemFolder folder)
        {

        }

        /// <summary>
        /// Removes a deleted folder from the model. The selection is cleared first if it pointed at
        /// the folder. Each of the folder's documents is evicted from the cache, and a selected one
        /// is unloaded from the editor, before the parent drops the folder.
        /// </summary>
        public void FolderDeleted(FileSystemFolder fold)
        {
            string path = fold.Path;

            // Check whether the folder already exists at this point
            IFolder folderFound = (IFolder)Repository.GetFolderItem(path);
            if (folderFound == null)
            {
                return;
            }

            // Cleared so that the following ReSelect does not try to show a folder that no longer
            // exists.
            if (folderFound == SelectedDocumentContainer)
            {
                SelectedDocumentContainer = null;
            }

            // Check whether the folder parent exists: it could not be the case, in the case of a delete folder
            // operation arriving while checking if there are documents in it
            IFolder parentFolder = (IFolder)Repository.GetFolderItem(Path.GetDirectoryName(PathServices.MakeNiceDirectoryName(path)));
            if (parentFolder == null)
            {
                return;
            }

            foreach (IDocument document in folderFound.AllDocuments)
            {
                this.DocumentCache.RemoveDocument(document);

                if (document == SelectedDocument)
                {
                    // We should also unload this document from View
                    this.View.DocumentEditor.Controller.DocumentDeleted(document);
                    this.SelectedDocument = null;
                }
            }

            parentFolder.RemoveFolder(folderFound);
            ReSelect();
        }

        public void FolderChanged(FileSystemFolder folder)
        {

        }

        public void FolderMoving(FileSystemFolder folder)
        {

        }

        public void FolderMoved(FileSystemFolder folder)
        {

        }

        public void FolderLocked(FileSystemFolder folder)
        {
            // Currently no action taken in this case
        }

        public void FolderUnlocked(FileSystemFolder folder)
        {
            // Currently no action taken in this case
        }
        #endregion Implementation of IFileSystemFolderListener Interface

        #region implementation of IFileSystemFileListener Interface
        /// <summary>
        /// Adds a document for a file created on disk, unless the model already knows it or its
        /// folder is unknown. FileAdded handles an added file the same way.
        /// </summary>
        public void FileCreated(FileSystemFile file)
        {
            string path = file.Path;

            // Check whether the file already exists at this point
            IDocument documentFound = (IDocument)Repository.GetFolderItem(path);
            if (documentFound != null)
            {
                // The document is already in the model
                return;
            }

            // Check whether the folder exists yet: it could not be the case, in the case of a delete folder
            // operation arriving right after a create folder operation
            IFolder folder = (IFolder)Repository.GetFolderItem(Path.GetDirectoryName(path));
            if (folder == null)
            {
                return;
            }

            // Factory.CreateDocument receives the full path here, whereas DownloadStarted passes
            // only the file name.
            folder.AddDocument(Factory.CreateDocument(path));
            ReSelect();
        }

        public void FileAdded(FileSystemFile file)
        {
            string path = file.Path;

            // Check whether the file is already known
            IDocument documentFound = (IDocument)Repository.GetFolderItem(path);
            if (documentFound != null)
            {
                // The document is already in the model
                return;
            }

            IFolder folder = (IFolder)Repository.GetFolderItem(Path.GetDirectoryName(path));
            if (folder == null)
            {
                return;
            }

            folder.AddDocument(Factory.CreateDocument(path));
            ReSelect();
        }

        /// <summary>
        /// Renames the model document in place. Its cache entry is dropped first, while the
        /// document still has its old name; an unknown old path is ignored.
        /// </summary>
        public void FileRenamed(FileSystemFile file, string oldPath)
        {
            string path = file.Path;

            // Check whether the file could be found 
            IDocument documentFound = (IDocument)Repository.GetFolderItem(oldPath);
            if (documentFound == null)
            {
                return;
            }

            this.DocumentCache.RemoveDocument(documentFound);

            // NB:Cant change the parent
            // Change file name
            documentFound.Name = Path.GetFileName(path);

            ReSelect();
        }

        public void FileDeleting(FileSystemFile file)
        {

        }

        /// <summary>
        /// Handles a deleted file. If the document was selected, the editor is told and the
        /// selection cleared, even when its folder cannot be found. Otherwise the document is
        /// evicted from the cache and removed from its folder.
        /// </summary>
        public void FileDeleted(FileSystemFile file)
        {
            string path = file.Path;

            // Check whether the file could be found 
            IDocument documentFound = (IDocument)Repository.GetFolderItem(path);
            if (documentFound == null)
            {
                return;
            }

            if (documentFound == SelectedDocument)
            {
                this.View.DocumentEditor.Controller.FileDeleted(file);
                this.SelectedDocument = null;
            }

            IFolder folder = (IFolder)Repository.GetFolderItem(Path.GetDirectoryName(path));
            if (folder == null)
            {
                return;
            }

            this.DocumentCache.RemoveDocument(documentFound);
            folder.RemoveDocument(documentFound);

            ReSelect();
        }

        public void FileChanged(FileSystemFile file)
        {
            string path = file.Path;

            // Check whether the file could be found 
            IDocument documentFound = (IDocument)Repository.GetFolderItem(path);
            if (documentFound == null)
            {
                return;
            }

            // Invalidate data, so that next time the folder will be accessed it will be
            // re-read from disk
            documentFound.Fault = true;
            ReSelect();
        }

        public void FileMoving(FileSystemFile file, string newPath)
        {

        }

        /// <summary>
        /// file.Path still names the old location, and newPath gives the target folder. A moved
        /// document that was selected is unselected, which also clears the editor.
        /// </summary>
        public void FileMoved(FileSystemFile file, string newPath)
        {
            string path = file.Path;

            // Check whether the file could be found 
            IDocument documentFound = (IDocument)Repository.GetFolderItem(path);
            if (documentFound == null)
            {
                return;
            }

            IFolder targetFolder = (IFolder)Repository.GetFolderItem(Path.GetDirectoryName(newPath));
            if (targetFolder == null)
            {
                return;
            }

            bool wasSelected = documentFound == SelectedDocument;

            documentFound.Move(targetFolder);

            if (wasSelected)
            {
                UnselectDocument();
            }

            ReSelect();
        }

        public void FileLocked(FileSystemFile file)
        {
            // Currently no action taken in this case
        }

        public void FileUnlocked(FileSystemFile file)
        {
            // Currently no action taken in this case
        }
        #endregion Implementation of IFileSystemFileListener Interface

        #region IPlugInServices Members

        /// <summary>
        /// Plug-in registration hook; the organizer registers nothing.
        /// </summary>
        public void Register(IConfigurer configurer)
        {
        }

        /// <summary>
        /// Builds the plug-in action parameters: one ExportContext holding the export-as-text
        /// setting, a null second argument, and a flag that is true only when exactly one document
        /// is selected and no strokes are selected in it.
        /// </summary>
        public object[] GetParameters(IAction action)
        {
            object[] parameters = new object[] { 
                new ExportContext(
                Pen.Configuration.Export.ExportAsText,
                null,
                View.SelectedDocuments.Length == 1 && !SomeStrokesAreSelected) 
            };
			return parameters;
        }
        #endregion

        /// <summary>
        /// Selection.
        /// </summary>
        public ISelection Selection
        {
            // Plug-ins see one of two things. When a single document is shown and strokes are
            // selected in it, they see one in-memory document built from those strokes. Otherwise
            // they see one item per selected document.
            get
            {
                ISelectedItem[] selection = View.SelectedDocuments.Length == 1 && SomeStrokesAreSelected
                    ? GetStrokesSelection() : GetSelectedDocuments();
                return new Calbelia.PlugIns.Core.Runtime.Selection(selection);
            }
        }

        /// <summary>
        /// True if some strokes are selected
        /// </summary>
        private bool SomeStrokesAreSelected
        {
            // False when the page has no drawing manager, so the Selection member is read only
            // when one exists.
            get
            {
                return View.DocumentEditor.SelectedPageControl.DrawingManager != null
                    && !View.DocumentEditor.SelectedPageControl.DrawingManager.Selection.IsEmpty;
            }
        }

        /// <summary>
        /// Builds a throwaway document from the current editor document, with the same full name,
        /// copied properties, and one page holding only the selected strokes. When export as text
        /// is configured, handwriting recognition runs on that page. The engine is started if
        /// needed and stopped afterwards only if this method started it.
        /// </summary>
        private ISelectedItem[] GetStrokesSelection()
        {
            IDocument workDocument = Factory.CreateDocument(View.DocumentEditor.Controller.Document.FullName);
            workDocument.Properties.Edit(View.DocumentEditor.Controller.Document.Properties);
            Extractor extractor = new Extractor(View.DocumentEditor.SelectedPageControl.DrawingManager);
            workDocument.Pages.Add(extractor.ExtractPage(65535, Extractor.StrokesFilterType.Selected));
            if (Pen.Configuration.Export.ExportAsText)
            {
                // Records whether the engine was already running, so an engine started elsewhere
                // is left running.
                bool running = HandwritingRecognition.Controller.IsRunning;
                if (!HandwritingRecognition.Controller.IsRunning)
                {
                    HandwritingRecognition.Controller.StartEngine();
                }

                // Recognition is given the page's foundation strokes, as TagServices computes them
                // for the current tag configuration.
                IStroke[] foundationStrokes = TagServices.GetFundationStrokes(
                    workDocument.Pages[FirstPage], TagConfiguration.Get());
                HandwritingRecognition.Controller.Process(
                    workDocument.Pages[FirstPage], foundationStrokes);

                if (!running)
                {
                    HandwritingRecognition.Controller.StopEngine();
                }
            }

            // Plug-ins receive the Ink.Sdk adapter, not the internal document.
            Ink.Sdk.IDocument document = (Ink.Sdk.IDocument)workDocument.GetAdapter(typeof(Ink.Sdk.IDocument));

            return new ISelectedItem[] { new SelectedItem(document) };
        }

        /// <summary>
        /// One item per selected document. Only the active document carries the editor's selected
        /// page indexes; the others get an empty item list.
        /// </summary>
        private ISelectedItem[] GetSelectedDocuments()
        {
            ISelectedItem[] selection = new ISelectedItem[View.SelectedDocuments.Length];
            for (int i = 0; i < selection.Length; i++)
            {
                object[] items = View.SelectedDocuments[i] != View.ActiveDocument
                    ? new object[] {} : new object[] { View.DocumentEditor.SelectedPageIndexes };
                selection[i] = new SelectedItem((Ink.Sdk.IDocument)View.SelectedDocuments[i].GetAdapter(typeof(Ink.Sdk.IDocument)), items);
            }
            return selection;
        }

        /// <summary>
        /// Sets up the plug-in platform. It registers this controller, the ink model assembly and
        /// the view's controls, computes where plug-in items may go in each tool bar and menu, and
        /// hooks the view's handlers. Only then does it scan for plug-ins and start them, so the
        /// indexes and handlers are in place before Scan and Start run.
        /// </summary>
        public void InitializePlugIns()
        {
            IApplicationPlatform applicationPlatform = Ink.PlugIns.Platform.Initialize();
            applicationPlatform.ApplicationController = this;
            applicationPlatform.ApplicationModelAssembly = Assembly.GetAssembly(typeof(Ink.Sdk.IDocument));
            applicationPlatform.ContextualHelpPanel = View.ContextualHelpPanel;
            applicationPlatform.ApplicationMainControl = (Control)View;
            applicationPlatform.AddApplicationId("Calbelia.Pen.Organizer");

            // Plug-in tool buttons go after the fourth separator of the main tool bar; the index 3
            // counts from zero.
            InitializeToolBar(View.MainToolBar.ParentToolBar, "MainForm/MainToolBar", 3);
            InitializeMenu(View.FileMenu, "MainForm/MainMenu/File", 4);
            // For Edit, View, Format and Tools, the minimum index is one past the last existing
            // item, so plug-in items follow all the built-in ones.
            Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/Edit", View.EditMenu.MenuItems.Count + 1);
            Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/View", View.ViewMenu.MenuItems.Count + 1);
            Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/Format", View.FormatMenu.MenuItems.Count + 1);
            InitializeMenu(View.ActionsMenu, "MainForm/MainMenu/Actions", 0);
            Platform.Instance.SetMenuInsertionMinIndex("MainForm/MainMenu/Tools", View.ToolsMenu.MenuItems.Count + 1);
            InitializeMenu(View.HelpMenu, "MainForm/MainMenu/Help", 1);
            InitializeMenu(View.NavigationPane.ContextualMenu, "MainForm/NavigationPaneContextMenu", 2);
            InitializeMenu(View.DocumentEditor.PreviewContextMenu, "MainForm/DocumentEditorPreviewContextMenu", 1);
            InitializeMenu(View.DocumentEditor.PageContextMenu, "MainForm/DocumentEditorPageContextMenu", 2);
            InitializeMenu(View.DocumentEditor.FilmStripContextMenu, "MainForm/DocumentEditorFilmStripContextMenu", 0);
            applicationPlatform.PluginsHooked += new PluginsHookedHandler(View.OnPluginsHooked);
            applicationPlatform.PluginMenuItemAdded += new PluginMenuItemAddedHandler(View.OnPluginMenuItemAdded);
            applicationPlatform.Scan();
            applicationPlatform.Start();
        }

        /// <summary>
        /// Stops the platform; Stop calls this unless the session is ending.
        /// </summary>
        public void FinalizePlugIns()
        {
            Platform.Instance.Stop();
        }

        /// <summary>
        /// Re-reads the export preferences from the platform and distributes them to the export
        /// applications. It then replaces the IO tags manager, so RunIoTags uses the new
        /// preferences. IoTagsManager stays null until this first runs.
        /// </summary>
        public void UpdateExportApplications()
        {
            ExportPreferencesManager preferencesManager = new ExportPreferencesManager();
            ExportPreferences exportPreferences = preferencesManager.GetExportPreferences(Platform.Instance);
            preferencesManager.DemuxExportApplications(exportPreferences, Platform.Instance);
            
            // update the io tags
            m_ioTagsManager = new IoTagsManager(TagConfiguration.Get(), exportPreferences); 
        }

        #region
        /// <summary>
        /// Startup sequence. The UI is initialised and restored before the repository is loaded;
        /// then either the file named on the command line is opened or the Inbox is shown. If the
        /// repository is missing and the user gives up, the application keeps running on an empty
        /// partial repository.
        /// </summary>
        public void Start()
        {
            // The args may be empty but not null; the constructor stores them.
            Require.IsNotNull(m_args, "m_args");

            Cursor initialCursor = View.Cursor;
            View.Cursor = Cursors.WaitCursor;

            PrintComponent = new Printing.PrintComponent();

            InitializeUI();

            RestituteUserUIState();

            View.Refresh();

            SplashController.Text = Resources.SplashStringLoadingRepository;
            
            try
            {
                LoadRepository();

                // If file dropped on organizer, open it
                if (m_args.Length == 0 || !OpenDroppedFile())
                {
                    // The Inbox shown is the selected folder, as the download's selection adaptation
                    // makes it, so a later ReSelect refreshes it.
                    SelectInboxFolderView();
                    SelectedDocumentContainer = Repository.Inbox;
                }
            }
            catch (RepositoryUnavailableException e) // Memory prolem or Repository not accessible problem
            {
                // Application will work with an empty repository
                // Need to handle specific exception because it could be an "Out of memory" exception
                IRepository repository = Factory.CreateRepositoryPartialForSaving("dummy");
                // RepositoryUnavailableException is thrown, for example, by
                // CheckRepositoryPresence when the user cancels the retry prompt.
                Repository = repository;
                Log.Warning(e);
            }

            View.Cursor = initialCursor;

            // Work around lazy initialization, we want to preload in a separate thread but this kind of
            // Singleton does not work well with threads
            LexiconsManager.GetManager();
        }
        #endregion

        #region
        /// <summary>
        /// Normal shutdown with full teardown.
        /// </summary>
        public void Stop()
        {
            Stop(false);
        }

        /// <summary>
        /// Always saves the all-folders preference. When sessionEnded is true, the clients, the
        /// file access manager and the plug-in platform are left running.
        /// </summary>
        public void Stop(bool sessionEnded)
        {
            // Store user view preferences onto disk.
            Pen.Configuration.Organizer.ViewAllFolders = View.ViewAllFolders;

            // Skipped at session end because the session end sequence caused this call twice
            if (!sessionEnded)
            {
                DeviceEngineClient.Stop();
                SynchronizerClient.Stop();
                ((IDisposable)FileAccessManagerClient).Dispose();

                FinalizePlugIns();
            }
        }
        #endregion

        #region Repository Handling

        #region IOrganizerController Implementation

		/// <summary>
		/// Repository path recorded by LoadRepository and read back through
		/// PathServices.ForceDirectory. ManagePossibleRepositoryChange compares it with the
		/// configured directory, and Refresh stops watching it.
		/// </summary>
		protected string PreviousRepository
		{
			get
			{
				return PathServices.ForceDirectory(m_previousRepository);
			}

			set
			{
				m_previousRepository = value;
			}
		}

        public void Options()
        {
            SoftwareConfigurationClient.Show();
        }


        /// <summary>
        /// Opens the configured pen settings path through the shell. Any failure is logged with the
        /// path and is not shown to the user.
        /// </summary>
        public void PenSettings()
        {
            string fullPath = Pen.Configuration.PenSettingsPath;
            try
            {
                Process.Start(fullPath);
            } 
            catch (Exception e)
            {
                Log.ErrorId(fullPath, e);
            }
        }

        #endregion IOrganizerController Implementation

        #region IOrganizerPersistence implementation support

        private string m_previousRepository;

        #endregion IOrganizerPersistence implementation support
        #endregion Repository Handling

        #region Selection Handling

        /* Special selection:
         * - the repository folder, which displays only allFolderView
         * - the trash folder, which behaves like the repository folder
         * - the allFolderView view,
         * - the unfiledView view,
         * - the inboxView view.
         * 
         * In the general case, the SelectedDocumentContainer variable refers to the currently selected folder.
         * If no folder is selected, the value of SelectedDocumentContainer is null.
         * This happens:
         * - at organizer startup (single times)
         * - when the user unselect a folder in the folder pane.
         * The unselection of folder does not occur if we click empty area in navigation page.
         * 
         * In the general case, the SelectedDocument variable refers to the currently selected document.
         * If no document is selected, the value of SelectedDocument is null.
         * This happens:
         * - at organizer startup (single times)
         * - when the user unselect a folder in the folder pane.
         * - when the user unselects a document in the navigation pane.
         * A specific case is the existing of empty input boxes, inbox and unfiled folders.
         * In this case, never select document is possible.
         **/
        #region IOrganizerController Implementation

        /// <summary>
        /// Currently selected document container (folder).
        /// </summary>
        public IDocumentContainer SelectedDocumentContainer
        {
            get
            {
                return m_selectedDocumentContainer;
            }

            set
            {
                m_selectedDocumentContainer = value;
            }
        }

        /// <summary>
        /// Last selected folder not null (keeps trace of user change the folder
        /// Used for searching 
        /// </summary>
        protected IDocumentContainer LastSelectedDocumentContainer
        {
            get
            {
                return m_lastSelectedDocumentContainer;
            }

            set
            {
                m_lastSelectedDocumentContainer = value;
            }
        }

        /// <summary>
        /// Currently selected document.
        /// </summary>
        public IDocument SelectedDocument
        {
            get
            {
                return m_selectedDocument;
            }

            set
            {
                m_selectedDocument = value;
            }
        }

        public IDocument PreviouslySelectedDocument
        {
            get
            {
                return m_previouslySelectedDocument;
            }

            set
            {
                m_previouslySelectedDocument = value;
            }
        }
        #endregion IOrganizerController Implementation

        #region Selection implementation support

        private IDocumentContainer m_selectedDocumentContainer;
        /// <summary>
        /// Set on every folder or view selection; SaveAndSelectDocument falls back to it when a
        /// save fails.
        /// </summary>
        private IDocumentContainer m_lastSelectedDocumentContainer;
        private IDocument m_selectedDocument;
        /// <summary>
        /// Set by UnselectDocument and SelectDocument to the document that was selected before
        /// them.
        /// </summary>
        private IDocument m_previouslySelectedDocument;
        #endregion Folder Selection implementation support
        #endregion Selection Handling

        #region UserInterface Handling

        #region Additional events
        /// <summary>
        /// Invoked by OnDisplaySearchResults each time the search component reports progress; null
        /// means there is no listener.
        /// </summary>
        public SyncEventHandler SearchEndedHandler = null;
        #endregion Additional events

        #region IOrganizerController Implementation
        #endregion IOrganizerController Implementation
        #region All Folders / Main Folders View Mechanism
        #region IOrganizerController Implementation
        /// <summary>
        /// Forwards a view-side selection change to the plug-ins.
        /// </summary>
        public void SelectionChanged()
        {
            Platform.Instance.SelectionChanged();
        }

        #endregion IOrganizerController Implementation

        #region IUserAction methods

        /// <summary>
        /// Toggles between showing all folders and only first-level folders. SelectAllFoldersMode
        /// rebuilds the pane and reapplies the selection.
        /// </summary>
        public void AllFoldersMainFolders()
        {
            SelectAllFoldersMode(!View.ViewAllFolders);
        }

        public void AllFolders()
        {
            SelectAllFoldersMode(true);
        }

        public void MainFolders()
        {
            SelectAllFoldersMode(false);
        }
        #endregion IUserAction methods
        #endregion All Folders / Main Folders View Mechanism

        #region Status Bar

        #region IUserAction methods

        public void ShowHideStatusBar()
        {
            View.StatusBarVisible = !View.StatusBarVisible;
        }
        #endregion IUserAction methods
        #endregion Status Bar

        #region Folder handling
        #region IOrganizerController Implementation
        #region Folder Selection

        /// <summary>
        /// Public selection entry point; plug-ins are notified.
        /// </summary>
        public void SelectFolder(IDocumentContainer documentContainer)
        {
            SelectFolder(documentContainer, true);
        }

        /// <summary>
        /// Dispatches on the kind of container: the special views (Inbox, Unfiled, All, Forms,
        /// Search), the trash, or a folder that exists on disk; anything else falls back to the All
        /// view. The document selection is then cleared. Both SelectedDocumentContainer and
        /// LastSelectedDocumentContainer take the container passed in, not the view actually shown.
        /// </summary>
        protected void SelectFolder(IDocumentContainer documentContainer, bool notifyPlugIns)
        {
            // reinitialize HighLight Words
            DocumentEditorController documentEditorController = View.DocumentEditor.Controller;

            // Highlighted words are cleared on every folder change; only SelectSearchFolderView
            // puts them back.
            documentEditorController.HighlightedWords = new string[] {};

            // Choose folder: if null, unselect, else according to special folder choosen, select adequate folder

            // Empty box selected : unselect
            if (documentContainer == null)
            {
                UnselectFolder(notifyPlugIns);
            }
            else if (Repository.IsInboxFolderView(documentContainer))
            {
                SelectInboxFolderView();
            }
            else if (Repository.IsUnfiledFolderView(documentContainer))
            {
                SelectUnfiledFolderView();
            }
            else if (Repository.IsAllFolderView(documentContainer))
            {
                SelectAllFolderView();
            }
            else if (Repository.IsFormsFolderView(documentContainer))
            {
                SelectFormsFolderView();
            }
            else if (Repository.IsSearchFolderView(documentContainer))
            {
                SelectSearchFolderView();
            }
            else if (Repository.IsTrashFolder(documentContainer))
            {
                SelectTrashFolder();
            }
            // folder corresponding to physical path : could be user folder or repository main or trash folder (which are physical too)
            else if (Directory.Exists(documentContainer.FullName))
            {
                // A container that reaches this branch must be an IFolder, or the cast throws.
                SelectCustomFolder((IFolder)documentContainer);
            }
            else
            {
                SelectAllFolderView();
            }

            // The document selection is cleared on every folder selection. Callers that want to
            // keep a document, such as DoSelectFolderAndDocument, capture it beforehand.
            UnselectDocument(notifyPlugIns);

            SelectedDocumentContainer = LastSelectedDocumentContainer = documentContainer;
        }

        public void UnselectFolder()
        {
            UnselectFolder(true);
        }

        /// <summary>
        /// Clears the folder pane selection, remembers the current container as the last one, and
        /// clears the document selection too.
        /// </summary>
        protected void UnselectFolder(bool notifyPlugIns)
        {
            View.FolderPane.ClearSelection();

            LastSelectedDocumentContainer = SelectedDocumentContainer;

            SelectedDocumentContainer = null;

            UnselectDocument(notifyPlugIns);
        }

        #endregion Folder Selection
        #region Unselect Document

        public void UnselectDocument()
        {
            UnselectDocument(true);
        }

        /// <summary>
        /// Moves the current document into PreviouslySelectedDocument, clears the navigation
        /// selection and the editor, and notifies plug-ins unless told not to.
        /// </summary>
        protected void UnselectDocument(bool notifyPlugIns)
        {
            PreviouslySelectedDocument = SelectedDocument;

            SelectedDocument = null;

            View.NavigationPane.ClearSelection();
            View.DocumentEditor.Clear();

            if (notifyPlugIns)
            {
                Platform.Instance.SelectionChanged();
            }
        }
        #endregion Unselect Document
        #region Document Selection

        public void SelectDocumentForDisplay(IDocument document)
        {
            SelectDocumentForDisplay(document, true);
        }

        /// <summary>
        /// A null document unselects. A document that is already selected is not reopened, but
        /// plug-ins are still notified when asked.
        /// </summary>
        protected void SelectDocumentForDisplay(IDocument document, bool notifyPlugIns)
        {
            if (document == null)
            {
                UnselectDocument(notifyPlugIns);
                return;
            }

            if (document != SelectedDocument)
            {
                SelectDocument(document);
            }

            if (notifyPlugIns)
            {
                Platform.Instance.SelectionChanged();
            }
        }

        /// <summary>
        /// Shows selected document in editor.
        /// </summary>
        protected void SelectDocument(IDocument document)
        {
            Require.IsTrue(!(document == null), "Document is null");

            View.DocumentEditor.Visible = true;

            try
            {
                // Opening can throw for unreadable files, so the cache and the selection are
                // updated only after the open succeeds.
                View.DocumentEditor.Controller.OpenDocument(document);
                this.DocumentCache.AddDocument(document);

                PreviouslySelectedDocument = SelectedDocument;
                // SelectedDocument and the view's active document are both taken from the editor,
                // so they refer to the instance the editor actually opened.
                SelectedDocument = View.ActiveDocument = View.DocumentEditor.Controller.Document;
            }
            catch (Exception e)// This could be any exception, typically an IO exception
            {
                // A failed open leaves nothing selected and no active document;
                // PreviouslySelectedDocument is not changed on this path.
                Log.ErrorId(document.FullName, e);

                // It's not possible to select the document, the file is 
                // inaccessible/corrupted.

                View.ActiveDocument = null;
                SelectedDocument = null;
            }      
        }

        /// <summary>
        /// Opens the supplied documents in the editor, each in its own process.
        /// </summary>
        public void SelectDocumentForEdition(IDocument[] documents)
        {
            // Each document opens in a separate editor process. The document shown in the embedded
            // editor opens on its selected page, and every other one on the first page. Example:
            // the editor shows b.pen on page 3, so opening a.pen and b.pen starts a.pen at page 0
            // and b.pen at page 3.
            int selectedPage = 0;
            foreach (IDocument document in documents)
            {
                if (View.DocumentEditor.Controller.Document.FullName == document.FullName)
                {
                    selectedPage = View.DocumentEditor.Controller.SelectedPageIndex;
                }
                else
                {
                    selectedPage = 0;
                }

                LaunchEditorAsAutonomousProcess(document.FullName, selectedPage);
            }
        }

        /// <summary>
        /// Opens the supplied forms in the forms application.
        /// </summary>
        public void SelectFormForEdition(IDocument[] documents)
        {
            // Each document goes to its own forms application process.
            foreach (IDocument document in documents)
            {
                LaunchLfpaAsAutonomousProcess(document.FullName);
            }
        }

        public void SelectPage(int pageIndex)
        {
            View.DocumentEditor.Controller.SelectPage(pageIndex);
        }
        #endregion Select
        #endregion IOrganizerController Implementation
        #region Folder Grids implementation

        /// <summary>
        /// Rebuilds the folder pane from scratch in a fixed order: Inbox, All, Forms when the forms
        /// application is available, Search, the repository tree, then the trash. Every ReSelect
        /// goes through here.
        /// </summary>
        protected void ClearUI()
        {
            View.FolderPane.Clear();

            // Add predefined folder
            View.FolderPane.AddInboxFolderView();
            View.FolderPane.AddAllFolderView();
            if (Pen.Configuration.LfpaIsAvailable)
            {
                View.FolderPane.AddFormsFolderView();
            }

            View.FolderPane.AddSearchFolderView();

            // Add repository folders
            View.FolderPane.AddRepositoryFolder(Repository);

            // Add trash folder
            View.FolderPane.AddTrashFolder();

            View.Refresh();
        }
        #endregion Folder Grids implementation

        #region Document Grids Implementation

        /// <summary>
        /// Moves to the pane's next document. SelectDocument requires a non-null document, so the
        /// pane must provide one.
        /// </summary>
        public void NextDocument()
        {
            IDocument nextDocument = View.NavigationPane.NextDocument;

            // Unselect prior to select to clean the highlighted box
            View.NavigationPane.ClearSelection();

            SelectDocument(nextDocument);
        }

        /// <summary>
        /// Mirror of NextDocument, in the other direction.
        /// </summary>
        public void PreviousDocument()
        {
            IDocument previousDocument = View.NavigationPane.PreviousDocument;

            // Unselect prior to select to clean the highlighted box
            View.NavigationPane.ClearSelection();

            SelectDocument(previousDocument);
        }
        #endregion Document Grids Implementation

        #region Document Page View
        #endregion Document Page View

        #region Document Editor
        #region IUserAction methods

        /// <summary>
        /// Launching the editor means starting a new document in the selected folder.
        /// </summary>
        public void LaunchEditor()
        {
            NewDocument();
        }

        #endregion IUserAction methods

        #endregion Document Editor

        #region Search in Stroke Stuffs
        #region IOrganizerController Implementation
        #region Search
        /// <summary>
        /// Creates the search dialog on first use and shows it modally. While the dialog exists,
        /// further calls only bring it to the front. OnClosed resets the component, so the next
        /// call creates a new one.
        /// </summary>
        public void Search()
        {
            if (SearchComponent == null)
            {
                SearchComponent = new SearchComponent();
                SearchComponent.SearchProgress += new Notifications.NotificationHandler(OnDisplaySearchResults);
                SearchComponent.Closed += new System.EventHandler(OnClosed);
                ((SearchComponent)SearchComponent).IncludeForms = Pen.Configuration.LfpaIsAvailable;
                ((SearchComponent)SearchComponent).ShowDialog((IWin32Window)View);
            }
            else
            {
                ((SearchComponent)SearchComponent).BringToFront();
            }
        }


        /// <summary>
        /// Like Search, but scoped to the selected container, which must not be null. A running
        /// search keeps its folder; only an idle search is re-scoped.
        /// </summary>
        public void SearchInFolder()
        {
            if (SearchComponent == null)
            {
                SearchComponent = new SearchComponent();
                SearchComponent.Folder = SelectedDocumentContainer.FullName;
                SearchComponent.SearchProgress += new Notifications.NotificationHandler(OnDisplaySearchResults);
                SearchComponent.Closed += new System.EventHandler(OnClosed);
                ((SearchComponent)SearchComponent).ShowDialog((IWin32Window)View);
            }
            else
            {
                if (!((SearchComponent)SearchComponent).IsRunning)
                {
                    SearchComponent.Folder = SelectedDocumentContainer.FullName;
                }

                ((SearchComponent)SearchComponent).BringToFront();
            }
        }
        #endregion Search

        #endregion IOrganizerController Implementation
        #endregion Search in Stroke Stuffs

        #region Search results

        /// <summary>
        /// Filled by whoever sets SearchResults; DisplaySearchResult copies it into the Search
        /// container.
        /// </summary>
        private IDocument[] m_searchResults = new IDocument[0];
        /// <summary>
        /// Words of the last search, applied as editor highlights when the Search view is shown.
        /// </summary>
        private string[] m_searchedWords = new string[0];

        #region Properties
        /// <summary>
        /// Search Result property
        /// </summary>
        public IDocument[] SearchResults
        {
            get
            {
                return m_searchResults;
            }
            set
            {
                m_searchResults = value;
            }
        }
        #endregion Properties

        /// <summary>
        /// Called by the search component when the search progresses.
        /// </summary>
        public void OnDisplaySearchResults(object sender, Notifications.NotificationEventArgs e)
        {
            // Any exception while reading the searched words leaves an empty word list instead of
            // stopping the notification.
            try
            {
                m_searchedWords = SearchComponent.SearchedWords;
            }
            catch
            {
                m_searchedWords = new string[0];
            }

            if (SearchEndedHandler != null)
            {
                // The handler receives this controller, the event, true, and the navigation pane
                // as a Control.
                SearchEndedHandler.Invoke(this, e, true, (Control)View.NavigationPane);
            }
        }

        /// <summary>
        /// Shows the search results in the search folder view.
        /// </summary>
        public void DisplaySearchResult()
        {
            // The order matters. The document is unselected, the Search container is filled, and
            // the Search view is shown, which also applies the highlights. Finally the selection
            // points at the Search container, so later ReSelect calls keep it.
            UnselectDocument();
            UpdateSearch(SearchResults);
            SelectSearchFolderView();
            SelectedDocumentContainer = Repository.Search;
        }

        protected void UpdateSearch(IDocument[] foundDocuments)
        {
            // The Search container is emptied first, so results never pile up across searches.
            Repository.Search.Clear();
            foreach (IDocument document in foundDocuments)
            {
                Repository.Search.AddDocument(document);
            }
        }

        /// <summary>
        /// Dropping the reference lets Search and SearchInFolder create a new dialog next time.
        /// </summary>
        public void OnClosed(object sender, EventArgs e)
        {
            SearchComponent = null;
        }

        #endregion Search results
        #region Print Stuffs
        #region IUserAction methods
        /// <summary>
        /// Requires an active document. Every selected document is fully loaded as ink before
        /// printing, and the current editor page is passed only when a single document is printed.
        /// </summary>
        public void Print()
        {
            Require.IsTrue(!(View.ActiveDocument == null));

            ArrayList selectedDocuments = new ArrayList();

            // load the whole original ink data from disk
            foreach (IDocument selectedDocument in View.SelectedDocuments)
            {
                Persistence.LoadDocument(selectedDocument, ModelType.Ink);
                selectedDocuments.Add(selectedDocument);
            }

            IDocument[] documents =
                (IDocument[])selectedDocuments.ToArray(typeof(IDocument));
            PrintComponent.Documents = documents;

            if (documents.Length == 1)
            {
                PrintComponent.CurrentPageIndex = View.DocumentEditor.Controller.SelectedPageIndex;
            }

            PrintComponent.Print();
        }

        public void PrintSetup()
        {
            Require.IsTrue(!(View.ActiveDocument == null));
            PrintComponent.Documents = View.SelectedDocuments;
            PrintComponent.PageSetup();
        }

        /// <summary>
        /// Previews only the document in the editor, starting at its selected page.
        /// </summary>
        public void PrintPreview()
        {
            Require.IsTrue(!(View.ActiveDocument == null));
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

        #endregion IUserAction methods
        #endregion Print Stuffs

        #region Folder Handling
        #region IUserAction methods
        /// <summary>
        /// Creates a folder under the selected container, or under the repository root when nothing
        /// is selected. NewFolderName derives a free name from the localized default name.
        /// </summary>
        public void NewFolder()
        {
            string folderPath = null;
            try
            {
                // A selected container must be an IFolder here, because the cast is unconditional.
                IFolder container = OneFolderAtLeastIsSelected ? (IFolder)this.SelectedDocumentContainer : this.Repository;
                folderPath = container.NewFolderName(Pen.Resources.NewFolderName);

                // A new folder is a temp folder with a state which is not indexed
                IFolder newFolder = Factory.CreateFolder(folderPath);
                newFolder.Parent = container;

                NewFolderCore(newFolder);
            }
			catch (PathTooLongException)
			{
				// The message receives the attempted path and the number 252 as format arguments.
				View.ShowErrorMessage(
					string.Format(Resources.Manager.GetString("ErrorPathTooLongMessage"), folderPath, 252),
					Resources.Manager.GetString("ErrorPathTooLongTitle"));		
			}            
		}

        /// <summary>
        /// Applies the three-way answer used throughout this class. False means another process
        /// holds the folder, and the user is told. DontCare means no coordination is needed, so the
        /// folder is created directly. True means the folder is locked around the creation.
        /// </summary>
        public void NewFolderCore(IFolder folder)
        {
            Bool canCreateFolder = this.FileAccessManagerClient.CanModifyFolder(folder.FullName);

            if (canCreateFolder == Bool.False)
            {
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("FolderInUseMessage"), folder.FullName),
                    Resources.Manager.GetString("OperationAbortedWindowTitle"));
                return;
            }

            if (canCreateFolder == Bool.DontCare)
            {
                CreateFolder(folder);
                return;
            }

            // Rare case when an other client application process asynchronously deletes or locks
            // one of 'our' temp directory. Slow!
            DelegateCreateFolder(folder);
        }

        /// <summary>
        /// Locks, creates and always unlocks. An error is logged and shown, then swallowed.
        /// </summary>
        protected void DelegateCreateFolder(IFolder folder)
        {
            FileAccessManagerClient.LockFolder(folder.FullName);
            try
            {
                CreateFolder(folder);
            }
            catch (System.Exception e)
            {
                Log.Error(e);
                View.ShowErrorMessage(
                    Resources.Manager.GetString("ErrorRepositoryUnreachableTitle") + " : " + string.Format(e.Message),
                    Resources.Manager.GetString("OperationAbortedWindowTitle"));
                return;
            }
            finally
            {
                FileAccessManagerClient.UnlockFolder(folder.FullName);
            }
        }

        /// <summary>
        /// CreateFolder
        /// </summary>
        public void CreateFolder(IFolder newFolder)
        {
            // Create the folder on disk
            Persistence.SaveFolder(newFolder);

            // Create the folder in the model
            ((IFolder)newFolder.Parent).AddFolder(newFolder);

            // Create the folder in the view
            View.FolderPane.AddCustomFolder(newFolder);

            // Selecting the new folder here makes the rename that follows act on it. By this point
            // the disk, the model and the view have all been updated.
            SelectedDocumentContainer = newFolder;

            SelectFolder(SelectedDocumentContainer);

            UnselectDocument();

            // Ask the user for a new folder name
            BeginRenameFolder();

            // Notify the watcher
            FileAccessManagerClient.NewFolder(newFolder.FullName);
        }

        #endregion IUserAction methods
        #endregion Folder Handling

        #region Folder Renaming
        #region IOrganizerController Implementation

        #region IUserAction methods

        public void BeginRenameFolder()
        {
            View.FolderPane.BeginRenameFolder();
        }

        /// <summary>
        /// Returns false when the user cancels the read-only prompt or when the rename is refused
        /// or fails. The tentative name is used as typed.
        /// </summary>
        public bool EndRenameFolder(IFolder folder, string tentativeNewName)
        {
            Require.IsNotNull(folder, "folder");
            Require.IsNotEmpty(tentativeNewName, "tentativeNewName");

            string newName = tentativeNewName;

            // Is it a read-only folder?

            DialogBoxResult engageReadOnlyMedium = DialogBoxResult.None;
            bool readOnly = Persistence.IsReadOnly(folder.FullName);
            if (readOnly)
            {
                engageReadOnlyMedium = View.ShowSimpleQuestionMessage(
                    string.Format(Resources.Manager.GetString("RenameReadOnlyFolderMessage"),
                    Path.GetFileName(folder.FullName)),
                    Resources.Manager.GetString("RenameFolderWindowTitle"));
            }

            // engageReadOnlyMedium stays None for a writable folder, so only an explicit Cancel on
            // the read-only prompt stops here.
            if (engageReadOnlyMedium == DialogBoxResult.Cancel)
            {
                return false;
            }

            // Attempt folder renaming
            bool succeeded = AttemptRenamingFolder(folder, newName, readOnly);

            if (!succeeded)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same three-way decision as in NewFolderCore: False aborts, DontCare renames directly,
        /// and True renames under a lock.
        /// </summary>
        protected bool AttemptRenamingFolder(IFolder folder, string newName, bool sourceFolderIsReadOnly)
        {
            Bool canRenameFolder = CanRenameFolder(folder, newName);

            if (canRenameFolder == Bool.False)
            {
                return false;
            }

            if (canRenameFolder == Bool.DontCare)
            {
                RenameFolder(folder, newName, sourceFolderIsReadOnly);
                return true;
            }

            // Rare case when an other client application process asynchronously deletes or locks
            // one of 'our' temp directory. Slow!
            return DelegateRenameFolder(folder, newName, sourceFolderIsReadOnly);
        }

        /// <summary>
        /// Checks in this order: writability, name collision, then the access manager. A collision
        /// counts only when the new name differs beyond letter case, so renaming Notes to notes is
        /// allowed. The final answer is the access manager's, with a message when it is False.
        /// </summary>
        protected Bool CanRenameFolder(IFolder folder, string newName)
        {
            // Check whether the folder exists and is writable
            if (FolderIsWritable(folder) == Bool.False)
            {
                View.ShowErrorMessage(string.Format(Resources.Manager.GetString("RenameReadOnlyMediumFolderMessage"),
                    folder.FullName), Resources.Manager.GetString("ErrorRenamingFolderWindowTitle"));
                return Bool.False;
            }

            // Another folder could exist with the same name: rename impossible
            string newFullName = PathServices.ForceDirectory(((IFolder)folder.Parent).FullName) + newName;
            if (this.Persistence.DirectoryExists(newFullName) && string.Compare(newName, folder.Name, true) != 0)
            {
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("ErrorRenamingExistingFolderMessage"), Path.GetFileName(newFullName)),
                    Resources.Manager.GetString("ErrorRenamingFolderWindowTitle"));
                return Bool.False;
            }
            Bool isFolderLocked = FileAccessManagerClient.CanModifyFolder(folder.FullName);

            // Informing the user
            if (isFolderLocked == Bool.False)
            {
                View.ShowErrorMessage(
                    string.Format(
                    Resources.Manager.GetString("FolderInUseMessage"),
                    Path.GetFileName(folder.FullName)),
                    Resources.Manager.GetString("OperationAbortedWindowTitle"));
            }

            return isFolderLocked;
        }

        /// <summary>
        /// The lock is held on the old path for the whole rename and released even on failure. A
        /// failure is logged, shown and reported as false.
        /// </summary>
        protected bool DelegateRenameFolder(IFolder folder, string newName, bool sourceFolderIsReadOnly)
        {
            string oldFullName = folder.FullName;
            string newFullName = PathServices.ForceDirectory(((IFolder)folder.Parent).FullName) + newName;

            // Folder is choosen : lock folder
            FileAccessManagerClient.LockFolder(oldFullName);
            try
            {
                RenameFolder(folder, newName, sourceFolderIsReadOnly);
            }
            catch (System.Exception e)
            {
                Log.Error(e);
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("ErrorRenamingFolderMessage"), newFullName, e.Message),
                    Resources.Manager.GetString("ErrorRenamingFolderWindowTitle"));
                return false;
            }
            finally
            {
                FileAccessManagerClient.UnlockFolder(oldFullName);
            }
            return true;
        }

        /// <summary>
        /// Renames the folder on disk and in the model; a read-only folder stays read-only.
        /// </summary>
        public void RenameFolder(IFolder folder, string newName, bool sourceFolderIsReadOnly)
        {
            Require.IsNotNull(folder, "folder");
            Require.IsNotEmpty(newName, "newName");

            // store old path before the changes

            string oldPath = folder.FullName;
            string newFullName = PathServices.ForceDirectory(((IFolder)folder.Parent).FullName) + newName;		
            // The folder is moved on disk before the model changes, so an exception from the move
            // leaves the model untouched.
            Persistence.MoveDirectory(folder.FullName, newFullName, false);

            // The readonly can be an option: it could be interesting to leave the user
            // free of doing what he wants
            if (sourceFolderIsReadOnly)
            {
                Persistence.SetReadOnly(newFullName);
            }

            // update model
            folder.Name = newName;

            // ReSelect runs before the watcher is told, so the view is rebuilt from the renamed
            // model first.
            ReSelect();

            // propagate change to other applications
            FileAccessManagerClient.MoveFolder(oldPath, folder.FullName);
        }

        #endregion IUserAction methods
        #endregion IOrganizerController Implementation

        #endregion Folder Renaming

        #region Folder Deleting
        #region IOrganizerController Implementation

        #region IUserAction methods
        /// <summary>
        /// Asks for confirmation, then deletes the trash documents one by one, stopping at the
        /// first refusal or failure. View updates are suspended for the whole operation, including
        /// the cancelled case, and any exception is logged.
        /// </summary>
        public void EmptyTrash()
        {
            try
            {
                View.BeginUpdate();

                DialogBoxResult engageEmptyTrash = View.ShowSimpleQuestionMessage(
                    Resources.Manager.GetString("EmptyTrashMessage"),
                    Resources.Manager.GetString("EmptyTrashWindowTitle"));

                if (engageEmptyTrash == DialogBoxResult.Cancel)
                {
                    return;
                }

                foreach (IDocument document in Repository.TrashFolder.Documents)
                {
                    bool deletionSucceeded = DeleteDocumentCore(document);
                    if (!deletionSucceeded)
                    {
                        break;
                    }
                } // foreach

                // The trash view is redrawn and the document selection cleared, whatever was
                // deleted.
                SelectTrashFolder();
                UnselectDocument();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        /// <summary>
        /// Three-way decision on deleting the file: False shows an in-use message and returns
        /// false, DontCare deletes directly, and True deletes under a lock.
        /// </summary>
        protected bool DeleteDocumentCore(IDocument document)
        {
            Bool canDeleteDocument = FileAccessManagerClient.CanModifyFile(document.FullName);
            if (canDeleteDocument == Bool.False)
            {
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("FileInUseMessage"), document.FullName),
                    Resources.Manager.GetString("OperationAbortedWindowTitle"));
                return false;
            }

            if (canDeleteDocument == Bool.DontCare)
            {
                DeleteDocument(document);
                return true;
            }

            // Rare case when an other client application process asynchronously deletes or locks
            // one of 'our' temp directory. Slow!
            return DelegateDeleteDocument(document);
        }

        /// <summary>
        /// The lock is held on the document path throughout; an exception is logged and reported as
        /// false.
        /// </summary>
        protected bool DelegateDeleteDocument(IDocument document)
        {
            string fullNameInRepository = document.FullName;
            // Document is choosen : lock document
            FileAccessManagerClient.LockFile(fullNameInRepository);

            try
            {
                DeleteDocument(document);
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
            finally
            {
                FileAccessManagerClient.UnlockFile(fullNameInRepository);
            }

            return true;
        }

        /// <summary>
        /// Permanent deletion, in this order: the file, the cache entry, the entry in the model's
        /// trash folder, then the watcher notification. The model removal goes to the trash folder,
        /// the container EmptyTrash takes its documents from. Errors are logged and shown but not
        /// rethrown.
        /// </summary>
        protected void DeleteDocument(IDocument document)
        {
            string prunedPath = document.FullName;
            try
            {
                // block persistence : file deleted
                Persistence.DeleteFile(document.FullName);
                this.DocumentCache.RemoveDocument(document);
                Repository.TrashFolder.RemoveDocument(document);

                FileAccessManagerClient.DeleteFile(prunedPath);
            }
            catch (Exception e)
            {
                Log.Error(e);

                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("ErrorDeletingFilesMessage"), prunedPath, e.Message),
                    Resources.Manager.GetString("ErrorDeletingFilesWindowTitle"));
            }
        }

        /// <summary>
        /// Confirmation comes first; Cancel leaves everything untouched.
        /// </summary>
        public void DeleteFolders(IFolder folder)
        {
            DialogBoxResult engageDeletion = View.ShowSimpleQuestionMessage(
                string.Format(Resources.Manager.GetString("DeleteFoldersMessage"), folder.Name),
                Resources.Manager.GetString("DeleteFoldersWindowTitle"));

            if (engageDeletion == DialogBoxResult.Cancel)
            {
                return;
            }

            DeleteFoldersCore(folder);
        }

        /// <summary>
        /// The same three-way decision, applied to the folder.
        /// </summary>
        protected bool DeleteFoldersCore(IFolder folder)
        {
            Bool canDeleteFolder = FileAccessManagerClient.CanModifyFolder(folder.FullName);
            if (canDeleteFolder == Bool.False)
            {
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("FolderInUseMessage"), folder.FullName),
                    Resources.Manager.GetString("OperationAbortedWindowTitle"));
                return false;
            }

            if (canDeleteFolder == Bool.DontCare)
            {
                DeleteFolder(folder);
                return true;
            }

            // Rare case when an other client application process asynchronously deletes or locks
            // one of 'our' temp directory. Slow!
            return DelegateDeleteFolder(folder);
        }

        protected bool DelegateDeleteFolder(IFolder folder)
        {
            string fullNameInRepository = folder.FullName;
            // Folder is choosen : lock folder
            FileAccessManagerClient.LockFolder(fullNameInRepository);

            try
            {
                DeleteFolder(folder);
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
            finally
            {
                FileAccessManagerClient.UnlockFolder(fullNameInRepository);
            }

            return true;
        }

        /// <summary>
        /// Its documents are moved to the trash before the directory is touched. After the
        /// recursive directory delete, the parent drops the folder from both the model and the
        /// folder pane, the parent becomes the selected container, and the watcher is told. Errors
        /// are logged and shown.
        /// </summary>
        protected void DeleteFolder(IFolder folder)
        {
            string path = folder.FullName;
            try
            {
                // Read-only attributes are cleared before any document is moved.
                Persistence.RemoveReadOnly(folder);

                bool allDocumentsMoved = true;
                foreach (IDocument document in folder.AllDocuments)
                {
                    MoveDocumentToTrash(document);
                    // MoveDocumentToTrash swallows its own errors, so NestedInTrash is how a
                    // failed or declined move is detected.
                    if (!document.NestedInTrash)
                    {
                        allDocumentsMoved = false;
                    }
                }

                // A folder still holding a document that was not moved is kept.
                if (!allDocumentsMoved)
                {
                    return;
                }

                // block persistence : folder deleted
                Persistence.DeleteDirectory(folder.FullName, true);

                IFolder parent = (IFolder)folder.Parent;

                parent.RemoveFolder(folder);
                View.FolderPane.RemoveCustomFolder(folder);

                // if we are deep inside a subfolder that is removed,
                // we should select the parent after deleting the folder
                SelectedDocumentContainer = parent;
                
                FileAccessManagerClient.DeleteFolder(path);
            }
            catch (Exception e)
            {
                Log.Error(e);
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("ErrorDeletingFolderMessage"), Path.GetFileName(path), e.Message),
                    Resources.Manager.GetString("ErrorDeletingFolderWindowTitle"));
            }
        }
        #endregion IUserAction methods
        #endregion IOrganizerController Implementation

        #endregion Folder Deleting

        #region Document Editing Stuffs
        #region IOrganizerController Implementation

        #region IUserAction methods
        /// <summary>
        /// Picks the selected folder, or the repository root when the selection is a view or
        /// nothing. It reserves a free name from the localized default plus .pen and starts the
        /// editor on it at page 0; the file itself is not created here.
        /// </summary>
        public void NewDocument()
        {
            IFolder folder = this.SelectedDocumentContainer is IFolder 
                ? (IFolder)this.SelectedDocumentContainer : this.Repository;

            string documentPath = folder.NewDocumentFullName(Pen.Resources.NewDocumentName + ".pen");
            LaunchEditorAsAutonomousProcess(documentPath, 0);
        }

        /// <summary>
        /// Builds a document from the given pages in memory, adds it to the folder, then saves and
        /// selects it through the embedded editor.
        /// </summary>
        public void CreateNewDocumentWithPages(IPage[] pages, IFolder folder)
        {
            IDocument document = Factory.CreateDocument( 
                             folder.NewDocumentName(Pen.Resources.NewDocumentName + ".pen"));
            document.Parent = folder;
            foreach (IPage page in pages)
            {
                document.Pages.Add(page);
            }
            folder.AddDocument(document);
            SaveAndSelectDocument(document);
        }

        /// <summary>
        /// Copy documents to a specified folder.
        /// </summary>
        public void CopyDocuments(IDocument[] documents, IFolder folder)
        {
            // Copying into the trash is rejected with an ArgumentException.
            Require.IsTrue(!Repository.IsTrashFolder(folder), "folder", typeof(ArgumentException));

            try
            {
                View.BeginUpdate();

                foreach (IDocument document in documents)
                {
                    // The first refused or failed copy stops the remaining ones.
                    bool copySucceeded = CopyDocumentCore(document, folder);

                    if (!copySucceeded)
                    {
                        break;
                    }
                } // foreach

                ReSelect();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        /// <summary>
        /// A False answer refuses the copy. DontCare first registers the new path with the access
        /// manager; after that, both DontCare and True go through the locked copy.
        /// </summary>
        protected bool CopyDocumentCore(IDocument document, IFolder folder)
        {
            string copyPath = folder.NewDocumentFullName(document.Name);

            Bool canCopyDocument = FileAccessManagerClient.CanModifyFile(copyPath);
            if (canCopyDocument == Bool.False)
            {
                View.ShowErrorMessage(
                    string.Format(
                    Resources.Manager.GetString("FileInUseMessage"),
                    copyPath),
                    Resources.Manager.GetString("OperationAbortedWindowTitle"));
                return false;
            }

            // before locking copy document and signal
            if (canCopyDocument == Bool.DontCare)
            {
                FileAccessManagerClient.AddFile(copyPath);
            }

            return DelegateCopyDocument(document, folder);
        }

        /// <summary>
        /// Recomputes the same free destination name that CopyDocumentCore used, since nothing has
        /// been copied yet.
        /// </summary>
        protected bool DelegateCopyDocument(IDocument document, IFolder folder)
        {
            string newFullName = folder.NewDocumentFullName(document.Name);
            FileAccessManagerClient.LockFile(newFullName);

            try
            {
                CopyDocument(document, folder);
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
            finally
            {
                FileAccessManagerClient.UnlockFile(newFullName);
            }

            return true;
        }

        /// <summary>
        /// The file is copied first, then a clone named by NewDocumentName joins the folder, so the
        /// model entry matches the file just written.
        /// </summary>
        protected void CopyDocument(IDocument document, IFolder folder)
        {
            string newFullName = folder.NewDocumentFullName(document.Name);
            Persistence.CopyFile(document.FullName, newFullName, false);

            IDocument copy = (IDocument)document.Clone();
            copy.Name = folder.NewDocumentName(document.Name);
            folder.AddDocument(copy);
        }
      
        /// <summary>
        /// Attempts to move the supplied documents to the given folder
        /// </summary>
        public void MoveDocuments(IDocument[] documents, IFolder recipientFolder)
        {
            // View updates are suspended for the move; exceptions are logged against the recipient
            // folder and not rethrown.
            try
            {
                View.BeginUpdate();
                MoveDocumentsCore(documents, recipientFolder);
            }
            catch (Exception e)
            {
                Log.ErrorId(recipientFolder.FullName, e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        /// <summary>
        /// A null array fails the precondition and an empty one does nothing. One document gets a
        /// simple question; several get the iterative Yes, Yes to all, No, Cancel question.
        /// </summary>
        protected void MoveDocumentsCore(IDocument[] documents, IFolder recipientFolder)
        {
            Require.IsNotNull(documents, "documents");
            if (documents.Length <= 0) return;
            if (documents.Length == 1)
            {
                MoveSingleDocumentCore(documents[0], recipientFolder);
            }
            else
            {
                MoveMultipleDocumentsCore(documents, recipientFolder);
            }
        }

        /// <summary>
        /// A read-only document needs confirmation, and Cancel aborts. A document on an unwritable
        /// medium is refused with a message. The read-only flag is passed on, so the moved file
        /// keeps it.
        /// </summary>
        protected void MoveSingleDocumentCore(IDocument document, IFolder recipientFolder)
        {
            DialogBoxResult engageReadOnlyMedium;
            bool readOnly = false;
            // Is the document readonly?
            if (Persistence.IsReadOnly(document.FullName))
            {
                readOnly = true;
                engageReadOnlyMedium = View.ShowSimpleQuestionMessage(
                    string.Format
                    (Resources.Manager.GetString("MoveFileMessage"),
                    Path.GetFileName(document.FullName)),
                    Resources.Manager.GetString("MoveFileWindowTitle"));

                if (engageReadOnlyMedium == DialogBoxResult.Cancel)
                {
                    return;
                }
            }

            if (DocumentIsWritable(document) == Bool.False)
            {
                // User cannot do anything.
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("DeleteReadOnlyMediumFileMessage"),
                    Path.GetFileName(document.FullName)),
                    Resources.Manager.GetString("ErrorDeletingFilesWindowTitle"));
                return;
            }

            AttemptMovingDocumentToFolder(document, recipientFolder, readOnly);
        }

        /// <summary>
        /// Prompts only for read-only documents, and only until the user answers Yes to all. Cancel
        /// stops the loop, No skips that document, and the first failed move stops the rest.
        /// Example: three read-only documents answered No, then Yes to all: the first stays, and
        /// the second and third are moved, the third without a prompt.
        /// </summary>
        protected void MoveMultipleDocumentsCore(IDocument[] documents, IFolder recipientFolder)
        {
            bool requestUser = true;
            foreach (IDocument document in documents)
            {
                bool engageDeletion = true;
                bool readOnly = Persistence.IsReadOnly(document.FullName);

                if (requestUser)
                {
                    if (readOnly)
                    {
                        DialogBoxResult result = View.ShowPositiveIterativeQuestionMessage(
                            string.Format(
                            Resources.Manager.GetString("MoveFileMessage"), Path.GetFileName(document.FullName)),
                            Resources.Manager.GetString("MoveFileWindowTitle"));

                        if (result == DialogBoxResult.Cancel)
                        {
                            break;
                        }

                        requestUser = result != DialogBoxResult.YesToAll;
                        engageDeletion = (result == DialogBoxResult.Yes || result == DialogBoxResult.YesToAll) && result != DialogBoxResult.No;
                    }
                }

                if (engageDeletion)
                {
                    bool moveSucceeded = AttemptMovingDocumentToFolder(document, recipientFolder, readOnly);

                    if (! moveSucceeded)
                    {
                        break;
                    }
                }
            }
        }

        #endregion IUserAction methods
        #endregion IOrganizerController Implementation

        #endregion

        #region Document Renaming

        #region  IUserAction methods

        public void BeginRenameDocument()
        {
            View.NavigationPane.BeginRenameDocument();
        }

        /// <summary>
        /// The typed name is normalized by MakeFileNameValid; null means it was rejected and the
        /// user has been told. A read-only document needs confirmation, and Cancel returns false.
        /// </summary>
        public bool EndRenameDocument(IDocument document, string tentativeNewName)
        {
            Require.IsNotNull(document, "document");
            Require.IsNotEmpty(tentativeNewName, "tentativeNewName");

            // Fault-tolerance:let user write name without extension
            string newName = MakeFileNameValid(tentativeNewName);
            if (newName == null)
            {
                return false;
            }

            DialogBoxResult engageRenaming = DialogBoxResult.None;
            bool readOnly = Persistence.IsReadOnly(document.FullName);

            // Rename a read-only document requires user conformation

            if (Persistence.IsReadOnly(document.FullName))
            {
                engageRenaming = View.ShowSimpleQuestionMessage(string.Format(
                    Resources.Manager.GetString("RenameReadOnlyFileMessage"),
                    Path.GetFileName(document.FullName)),
                    Resources.Manager.GetString("RenameFileWindowTitle"));
            }

            if (engageRenaming == DialogBoxResult.Cancel)
            {
                return false;
            }

            bool succeeded = AttemptRenamingDocument(document, newName, readOnly);

            if (! succeeded)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same three-way pattern as folder renaming.
        /// </summary>
        protected bool AttemptRenamingDocument(IDocument document, string newName, bool sourceFileIsReadOnly)
        {
            Bool canRenameDocument = CanRenameDocument(document, newName);

            if (canRenameDocument == Bool.False)
            {
                return false;
            }

            if (canRenameDocument == Bool.DontCare)
            {
                RenameDocument(document, newName, sourceFileIsReadOnly);
                return true;
            }

            // Rare case when an other client application process asynchronously deletes or locks
            // one of 'our' temp directory. Slow!
            return DelegateRenameDocument(document, newName, sourceFileIsReadOnly);
        }

        /// <summary>
        /// Same checks as CanRenameFolder, applied to files: writability, a collision that differs
        /// beyond letter case, then the access manager's answer.
        /// </summary>
        protected Bool CanRenameDocument(IDocument document, string newName)
        {
            // check whether the file exists and is writable
            if (DocumentIsWritable(document) == Bool.False)
            {
                View.ShowErrorMessage(
                    string.Format(
                    Resources.Manager.GetString("RenameReadOnlyMediumFileMessage"),
                    Path.GetFileName(document.FullName)),
                    Resources.Manager.GetString("ErrorRenamingFilesTitle"));

                return Bool.False;
            }

            // Another file could exist with the same name: rename impossible
            // we check if a file with such newName exists
            string destinationFileName = PathServices.ForceDirectory(((IFolder)document.Parent).FullName) + newName;
            if (Persistence.FileExists(destinationFileName) && string.Compare(newName, document.Name, true) != 0)
            {
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("ErrorRenamingExistingFileMessage"), Path.GetFileName(destinationFileName)),
                    Resources.Manager.GetString("ErrorRenamingFileWindowTitle"));
                return Bool.False;
            }

            Bool isDocumentLocked = FileAccessManagerClient.CanModifyFile(document.FullName);

            if (isDocumentLocked == Bool.False)
            {
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("FileInUseMessage"), Path.GetFileName(document.FullName)),
                    Resources.Manager.GetString("OperationAbortedWindowTitle"));
            }

            return isDocumentLocked;
        }

        /// <summary>
        /// The lock is held on the old path; a failure is logged, shown and reported as false.
        /// </summary>
        protected bool DelegateRenameDocument(IDocument document, string newName, bool sourceFileIsReadOnly)
        {
            string oldFullName = document.FullName;
            string newFullName = PathServices.ForceDirectory(((IFolder)document.Parent).FullName) + newName;

            // Document is chosen : lock document
            FileAccessManagerClient.LockFile(oldFullName);

            // Blocks the update mechanism
            try
            {
                RenameDocument(document, newName, sourceFileIsReadOnly);
            }
            catch (Exception e)
            {
                Log.Error(e);
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("ErrorRenamingFileMessage"), newFullName, e.Message),
                    Resources.Manager.GetString("ErrorRenamingFileWindowTitle"));
                return false;
            }
            finally
            {
                FileAccessManagerClient.UnlockFile(oldFullName);
            }

            return true;
        }

        /// <summary>
        /// Works in this order: the file is moved on disk, the read-only flag is restored, the
        /// cache entry is dropped under the old name, the model is renamed, the panes are rebuilt,
        /// and finally the watcher is told the old and new paths.
        /// </summary>
        public void RenameDocument(IDocument document, string newName, bool sourceFileIsReadOnly)
        {
            Require.IsNotNull(document, "document");
            Require.IsNotEmpty(newName, "newName");

            // store old path before the changes
            string oldFullName = document.FullName;

            string newFullName = PathServices.ForceDirectory(((IFolder)document.Parent).FullName) + newName;
            Persistence.MoveFile(document.FullName, newFullName, false);

            if (sourceFileIsReadOnly)
            {
                Persistence.SetReadOnly(newFullName);
            }

            // cache synchro fix
            this.DocumentCache.RemoveDocument(document);

            document.Name = newName;

            ReSelect();

            FileAccessManagerClient.MoveFile(oldFullName, document.FullName);
        }

        /// <summary>
        /// Normalizes a typed document name. PathServices.MakeValidFileName rewrites it in place,
        /// with '-' as the replacement. If that changed more than leading spaces, the name is
        /// rejected with a message and null is returned. The .pen extension is then ensured: notes
        /// becomes notes.pen, notes.PEN becomes notes.pen, and notes.pen is unchanged.
        /// </summary>
        public string MakeFileNameValid(string name)
        {
            string fileName = name;

            // May cause more ugliness than it is worth
            PathServices.MakeValidFileName(ref fileName, '-');

            if (fileName.CompareTo(name) != 0)
            {
                // A difference that is only leading spaces being trimmed is accepted without a
                // message.
                if (fileName != name.TrimStart(' '))
                {
                    // It means that there were really illegal chars in the name
                    View.ShowErrorMessage(
                        string.Format(
                        Resources.Manager.GetString("ErrorRenamingFileMessage"),
                        name,
                        Resources.Manager.GetString("ReasonInvalidCharsInName")),
                    Resources.Manager.GetString("ErrorRenamingFileWindowTitle"));
                    return null;
                }
            }

            // we should be reentrant: when the name ends with '.pen', the file is not renamed to '.pen.pen'
            if (Path.GetExtension(name) != ".pen")
            {
                if (string.Compare(Path.GetExtension(name), ".pen", true) == 0)
                {
                    // the user typed an extension, but it has not the correct casing.
                    // we keep his prefered file name for the main part, but correct the casing
                    // of the extension
                    fileName = Path.GetFileNameWithoutExtension(name) + ".pen";
                }
                else
                {
                    fileName += ".pen";
                }
            } // Else extension is well, do nothing
            return fileName;
        }

        /// <summary>
        /// Appends the supplied pages to the document, then saves and selects it.
        /// </summary>
        public void AddPagesToDocument(IPage[] pages, IDocument document)
        {
            // A document that has only its properties loaded is read fully first, so the new pages
            // follow its existing ones.
            if (document.Fault)
            {
                Persistence.LoadDocument(document, ModelType.Ink);
            }

            foreach (IPage page in pages)
            {
                document.Pages.Add(page);
            }

            SaveAndSelectDocument(document);
        }


        #endregion  IUserAction methods

        #endregion Document Renaming

        #region Deleting Documents

        #region action to send notes only to the trash folder !
        /// <summary>
        /// Trash move for a single document, without a confirmation prompt.
        /// </summary>
        public void MoveDocumentToTrash(IDocument document)
        {
            MoveDocumentsToTrash(new IDocument[] { document }, false);
        }

        public void MoveDocumentsToTrash(IDocument[] documents)
        {
            MoveDocumentsToTrash(documents, false);
        }

        /// <summary>
        /// Moves the documents to the repository's trash folder with view updates suspended.
        /// Exceptions are logged and not rethrown, so a caller such as DeleteFolder checks
        /// NestedInTrash to learn the outcome.
        /// </summary>
        public void MoveDocumentsToTrash(IDocument[] documents, bool confirmationRequired)
        {
            try
            {
                View.BeginUpdate();
                MoveDocumentsToTrashCore(documents, Repository.TrashFolder, confirmationRequired);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        /// <summary>
        /// Same split as MoveDocumentsCore: null fails with ArgumentNullException, an empty array
        /// does nothing, and one document or many take different prompt paths.
        /// </summary>
        protected void MoveDocumentsToTrashCore(IDocument[] documents, IFolder trash, bool confirmationRequired)
        {
            Require.IsTrue(!(documents == null), "documents", typeof(ArgumentNullException));
            if (documents.Length <= 0) return;
            if (documents.Length == 1)
            {
                MoveSingleDocumentToTrashCore(documents[0], trash, confirmationRequired);
            }
            else
            {
                MoveMultipleDocumentsToTrashCore(documents, trash, confirmationRequired);
            }
        }

        /// <summary>
        /// The read-only prompt takes precedence. A read-only document gets it whether or not
        /// confirmation was requested, while a writable one is asked only when confirmationRequired
        /// is set. Cancel on either prompt aborts, and an unwritable medium is refused with a
        /// message.
        /// </summary>
        protected void MoveSingleDocumentToTrashCore(IDocument document, IFolder trash, bool confirmationRequired)
        {
            DialogBoxResult engageReadOnlyMedium = DialogBoxResult.None;
            bool readOnly = false;
            // Is the document readonly?
            if (Persistence.IsReadOnly(document.FullName))
            {
                readOnly = true;
                engageReadOnlyMedium = View.ShowSimpleQuestionMessage(string.Format(
                    Resources.Manager.GetString("DeleteReadOnlyFileMessage"),
                    Path.GetFileName(document.FullName)),
                    Resources.Manager.GetString("DeleteFileWindowTitle"));
            }
            else if (confirmationRequired)
            {
                engageReadOnlyMedium = View.ShowSimpleQuestionMessage(string.Format(
                    Resources.Manager.GetString("DeleteFileMessage"),
                    Path.GetFileName(document.FullName)),
                    Resources.Manager.GetString("DeleteFileWindowTitle"));
            }

            if (engageReadOnlyMedium == DialogBoxResult.Cancel)
            {
                return;
            }

            if (DocumentIsWritable(document) == Bool.False)
            {
                // User cannot do anything.
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("DeleteReadOnlyMediumFileMessage"), Path.GetFileName(document.FullName)),
                    Resources.Manager.GetString("ErrorDeletingFilesWindowTitle"));
                return;
            }

            AttemptMovingDocumentToFolder(document, trash, readOnly);
        }

        /// <summary>
        /// With confirmation requested, one question naming the document count is asked first.
        /// After that, only read-only documents are prompted, with the same Yes to all, No and
        /// Cancel handling as MoveMultipleDocumentsCore.
        /// </summary>
        protected void MoveMultipleDocumentsToTrashCore(IDocument[] documents, IFolder folder, bool confirmationRequired)
        {
            DialogBoxResult engageReadOnlyMedium = DialogBoxResult.None;
            if (confirmationRequired)
            {
                engageReadOnlyMedium = View.ShowSimpleQuestionMessage(string.Format(
                Resources.Manager.GetString("DeleteFilesMessage"), documents.Length),
                Resources.Manager.GetString("DeleteFileWindowTitle"));

                if (engageReadOnlyMedium == DialogBoxResult.Cancel)
                {
                    return;
                }
            }

            bool requestUser = true;
            foreach (IDocument document in documents)
            {
                bool engageDeletion = true;
                bool readOnly = Persistence.IsReadOnly(document.FullName);

                if (requestUser)
                {
                    if (readOnly)
                    {
                        engageReadOnlyMedium = View.ShowPositiveIterativeQuestionMessage(
                            string.Format(Resources.Manager.GetString("DeleteReadOnlyFileMessage"), Path.GetFileName(document.FullName)),
                            Resources.Manager.GetString("DeleteFileWindowTitle"));

                        if (engageReadOnlyMedium == DialogBoxResult.Cancel)
                        {
                            break;
                        }

                        requestUser = engageReadOnlyMedium != DialogBoxResult.YesToAll;
                        engageDeletion = (engageReadOnlyMedium == DialogBoxResult.Yes || engageReadOnlyMedium == DialogBoxResult.YesToAll) && engageReadOnlyMedium != DialogBoxResult.No;
                    }
                }

                if (engageDeletion)
                {
                    bool moveSucceeded = AttemptMovingDocumentToFolder(document, folder, readOnly);

                    if (!moveSucceeded)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Attempt moving the supplied document to the given folder
        /// </summary>
        protected bool AttemptMovingDocumentToFolder(IDocument document, IFolder folder, bool sourceFileIsReadOnly)
        {
            // Three-way decision: False aborts, DontCare moves without telling the watcher, and
            // True moves under a lock and then tells it.
            Bool canMoveDocument = CanMoveDocumentToFolder(document, folder, sourceFileIsReadOnly);

            if (canMoveDocument == Bool.False)
            {
                return false;
            }

            if (canMoveDocument == Bool.DontCare)
            {
                // Watcher will do nothing due to the Don't care attribute
                MoveDocument(document, folder, sourceFileIsReadOnly);
                return true;
            }

            // Rare case when an other client application process asynchronously deletes or locks
            // one of 'our' temp directory. Slow!
            return DelegateMoveDocumentToFolder(document, folder, sourceFileIsReadOnly);
        }

        /// <summary>
        /// True if document is writable, false if not.
        /// </summary>
        protected Bool CanMoveDocumentToFolder(IDocument document, IFolder folder, bool readOnly)
        {
            // A document on an unwritable medium is refused here with its own message.
            if (DocumentIsWritable(document) == Bool.False)
            {
                // User cannot do anything.
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("DeleteReadOnlyMediumFileMessage"), Path.GetFileName(document.FullName)),
                    Resources.Manager.GetString("ErrorDeletingFilesWindowTitle"));
                return Bool.False;
            }

            // Otherwise the access manager's answer is returned as is, with an in-use message when
            // it is False.
            Bool canModifyDocument = FileAccessManagerClient.CanModifyFile(document.FullName);

            if (canModifyDocument == Bool.False)
            {
                View.ShowErrorMessage(
                    string.Format(
                    Resources.Manager.GetString("FileInUseMessage"),
                    Path.GetFileName(document.FullName)),
                    Resources.Manager.GetString("OperationAbortedWindowTitle"));
            }

            return canModifyDocument;
        }

        protected bool DelegateMoveDocumentToFolder(IDocument document, IFolder folder, bool readOnly)
        {
            // Document is choosen : lock document
            string oldFullName = document.FullName;
            FileAccessManagerClient.LockFile(oldFullName);

            // Blocks the update mechanism
            try
            {
                // source is read before MoveDocument changes the document's path, so the watcher
                // gets both the old and the new path.
                string source = document.FullName;
                MoveDocument(document, folder, readOnly);
                FileAccessManagerClient.MoveFile(source, document.FullName);
            }
            catch (System.Exception e)
            {
                Log.Error(e);
                return false;
            }
            finally
            {
                FileAccessManagerClient.UnlockFile(oldFullName);
            }

            return true;
        }

        #endregion action to send notes only to the trash folder !
        #endregion Deleting Documents

        #region UL documents and Moving Document code refactoring

        /// <summary>
        /// Moves a document on disk and in the model; moving it into its own folder does nothing.
        /// The destination is a free name in the target folder. The read-only flag is restored, the
        /// cache entry is dropped when the name changed, a selected document is unselected, and the
        /// panes are rebuilt.
        /// </summary>
        public void MoveDocument(IDocument document, IFolder folder, bool readOnly)
        {
            if (document.Parent == folder)
            {
                return;    // Do not delete or move on same file
            }

            string destinationFullName = folder.NewDocumentFullName(document.Name);

            bool hasBeenRenamed = destinationFullName != document.Name;

            Persistence.MoveFile(document.FullName, destinationFullName, false);

            if (readOnly)
            {
                Persistence.SetReadOnly(destinationFullName);
            }

            bool docWasSelected = document == SelectedDocument;

            if (hasBeenRenamed)
            {
                this.DocumentCache.RemoveDocument(document);
            }

            // The model move runs after the file move, so an exception from MoveFile leaves the
            // model where it was.
            document.Move(folder);

            if (docWasSelected)
            {
                UnselectDocument();
            }

            ReSelect();
        }
        #endregion UL documents and Moving Document code refactoring

        #region Documents restore implementation

        /// <summary>
        /// Restoring means moving the documents back to the repository root, not to the folder they
        /// came from.
        /// </summary>
        public void RestoreDocuments(IDocument[] documents)
        {
            MoveDocuments(documents, Repository);
            SelectedDocumentContainer = SelectedDocumentContainer;
        }

        #endregion Documents restore implementation

        #region Document Grouping Stuffs

        #region IOrganizerController Implementation

        #region IUserAction methods

        /// <summary>
        /// Shows document grouping view.
        /// </summary>
        public void ShowDocumentGroupingView()
        {
            // Works on the navigation pane's selection, which must hold at least one document. All
            // of them are loaded as ink and sorted in grouping order. The first sorted document,
            // the one with the most pages, is proposed as the recipient.
            LoadDocuments(View.NavigationPane.SelectedDocuments);
            IDocument[] documents = Sort(View.NavigationPane.SelectedDocuments);
            string recipientDocumentName = documents[0].FullName;

            DocumentGroupingView.Clear();
            foreach (IDocument document in documents)
            {
                DocumentGroupingView.AddDocument(document);
            }

            DocumentGroupingView.RecipientDocumentPath = recipientDocumentName;

            View.RefreshUserInterface();
            DocumentGroupingView.FileComboBox.Focus();

            DocumentGroupingView.ShowDialog(View);
        }

        /// <summary>
        /// Shows document grouping view.
        /// </summary>
        public void ShowDocumentGroupingView(IDocument[] documents, IDocument recipientDocument)
        {
            // documents in parameter are not all "physical", they only contain keyword informations
            ArrayList docs = new ArrayList();
            docs.Add(recipientDocument); // this document contains all strokes (ink)
            docs.AddRange(documents);
            IDocument[] newDocs = new IDocument[docs.Count];
            docs.CopyTo(newDocs, 0);
            // The recipient comes first, then the keyword-only documents; all are loaded as ink
            // before the dialog shows them.
            LoadDocuments(newDocs);

            DocumentGroupingView.Clear();
            foreach (IDocument document in newDocs)
            {
                DocumentGroupingView.AddDocument(document);
            }

            DocumentGroupingView.RecipientDocumentPath = recipientDocument.FullName;

            View.RefreshUserInterface();
            DocumentGroupingView.ShowDialog(View);
        }

        /// <summary>
        /// A null path from the folder dialog means cancel and keeps the current recipient folder.
        /// </summary>
        public void BrowseForRecipientFolder()
        {
            string path = View.GetFolder();
            if (path == null)
            {
                return;
            }
            DocumentGroupingView.RecipientFolderPath = path;
        }

        /// <summary>
        /// Adds a document chosen by the user, fully loaded as ink, to the group; cancelling adds
        /// nothing.
        /// </summary>
        public void AddDocumentIntoGroup()
        {
            string path = View.GetFileToOpen();
            if (path == null)
            {
                return;
            }


            IDocument document = Persistence.LoadDocument(path, ModelType.Ink);
            DocumentGroupingView.AddDocument(document);
        }

        /// <summary>
        /// Builds the recipient path from the chosen folder and the selected name. If PathServices
        /// finds the path too long, the name falls back to the current recipient's file name. The
        /// name is then normalized into a valid .pen name.
        /// </summary>
        public void ChangeRecipientDocument()
        {
            string tentativeNewName = DocumentGroupingView.SelectedDocumentName;
            string tentativeFullName = PathServices.ForceDirectory(DocumentGroupingView.RecipientFolderPath) + tentativeNewName;
            if (PathServices.IsNameTooLong(tentativeFullName))
            {
                View.ShowErrorMessage(
                    string.Format(Resources.Manager.GetString("ErrorPathTooLongMessage"), tentativeNewName, 252),
                    Resources.Manager.GetString("ErrorPathTooLongTitle"));
                tentativeNewName = Path.GetFileName(DocumentGroupingView.RecipientDocumentPath);
            }

            string newName = MakeFileNameValid(tentativeNewName);

            string recipientDocumentPath = PathServices.ForceDirectory(
                DocumentGroupingView.RecipientFolderPath) + newName;

            DocumentGroupingView.RecipientDocumentPath = recipientDocumentPath;
        }

        /// <summary>
        /// Groups selected documents and move originals to trash.
        /// </summary>
        public void GroupFromGroupingDocumentView()
        {
            // Saves AskMeWhereToGroup property.
            DocumentGroupingView.AskMeWhereToGroup = DocumentGroupingView.AskMeWhereToGroupTentative;

            // The recipient is saved through the embedded editor, which keeps it as its document
            // afterwards. If the save fails, nothing is trashed and the dialog stays open.
            IDocument recipientDocument = DocumentGroupingView.RecipientDocument;
            if (recipientDocument == null)
            {
                return;
            }

            View.DocumentEditor.Controller.Document = recipientDocument;
            if (View.DocumentEditor.Controller.SaveDocument())
            {
                // The dialog takes the path the editor saved under.
                DocumentGroupingView.RecipientDocumentPath = View.DocumentEditor.Controller.Document.FullName;
                Pen.Configuration.Organizer.AskMeWhereToGroup = DocumentGroupingView.AskMeWhereToGroup;

                try
                {
                    View.BeginUpdate();

                    // Only after a successful save are the other documents sent to the trash,
                    // without confirmation.
                    MoveDocumentsToTrash(DocumentGroupingView.NonRecipientDocuments, false);
                    this.SelectedDocument = recipientDocument;

                    ReSelect();
                }
                catch (Exception e)
                {
                    Log.Error(e);
                }
                finally
                {
                    // for some reason, the control must regain the focus before being hidden,
                    // since we are calling Hide from the code, not from the user's events.
                    // Otherwise, there is a random crash in the window system
                    // This random crash happens when hitting <Enter> instead of clicking the button.
                    // There is no problem when the Group button is clicked
                    DocumentGroupingView.FileComboBox.Focus();

                    DocumentGroupingView.Hide();
                    View.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Cancelling discards the tentative AskMeWhereToGroup choice by resetting it to the
        /// committed value.
        /// </summary>
        public void CloseGroupingDocumentView()
        {
            // Saves AskMeWhereToGroup property.
            DocumentGroupingView.AskMeWhereToGroupTentative = DocumentGroupingView.AskMeWhereToGroup;

            // for some reason, the control must regain the focus before being hidden,
            // since we are calling Hide from the code, not from the user's events.
            // Otherwise, there is a random crash in the window system
            // This random crash happens when hitting <Enter> instead of clicking the button.
            // There is no problem when the Group button is clicked
            DocumentGroupingView.FileComboBox.Focus();

            DocumentGroupingView.Hide();
        }

        /// <summary>
        /// Group selected documents and move originals to trash silently.
        /// </summary>
        public void GroupSilently()
        {
            // Otherwise, we need to swap back and forth if user choose to cancel.
            LoadDocuments(View.SelectedDocuments);

            // Uses the view's selected documents. The first one after sorting, the one with the
            // most pages, receives all the others.
            IDocument[] documents = Sort(View.SelectedDocuments);
            try
            {
                View.BeginUpdate();
                GroupSaveAndMoveToTrash(documents);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        /// <summary>
        /// Group supplied list of documents into the given recipient silently. The original documents are moved to trash.
        /// </summary>
        /// <param name="documents">The documents to be aggregated.</param>
        /// <param name="recipientDocument">The recipient of the operation.</param>
        public void GroupSilently(IDocument[] documents, IDocument recipientDocument)
        {
            // documents in parameter are not all "physical", they only contain keyword informations
            ArrayList docs = new ArrayList();
            docs.Add(recipientDocument); // this document contains all strokes (ink)
            docs.AddRange(documents);
            IDocument[] newDocs = new IDocument[docs.Count];
            docs.CopyTo(newDocs, 0);

            // Otherwise, we need to swap back and forth if user choose to cancel.
            LoadDocuments(newDocs);

            // No sorting here: the recipient stays first, where it was placed above.
            GroupSaveAndMoveToTrash(newDocs);
        }

        /// <summary>
        /// Group supplied list of documents into one (see GroupDocuments()).
        /// Original documents must exist and be existed paths. This method is used perform grouping
        /// by API.
        /// </summary>
        /// <param name="documents">The documents to be aggregated. They must be physical</param>
        public void Group(IDocument[] documents)
        {
            // Needs at least two documents, each existing on disk; otherwise the preconditions
            // fail before anything is loaded.
            Require.IsNotNull(documents, "documents");
            Require.IsTrue(documents.Length >= 2, "Group needs at least 2 documents, effective number of files:" + documents.Length);
            foreach (IDocument doc in documents)
            {
                Require.IsTrue(File.Exists(doc.FullName), "Document does not exist:" + doc.FullName);
            }

            // Otherwise, we need to swap back and forth if user choose to cancel.
            LoadDocuments(documents);

            IDocument[] sortedDocuments = Sort(documents);
            GroupSaveAndMoveToTrash(sortedDocuments);
        }

        /// <summary>
        /// Split the selected document into individual pages corresponding to the original documents
        /// </summary>
        public void Ungroup()
        {
            // Gets the document to split.
            IDocument documentToSplit = SelectedDocument;
            // SelectedDocument must not be null. Its parent is remembered so the selection can
            // return to it after the original goes to the trash.
            IDocumentContainer container = documentToSplit.Parent;

            // Ungroups selected document (but does not save).
            IDocument[] ungroupedDocuments = UngroupDocument(documentToSplit);

            // Asks user whether he really wants to perform such an operation.
            string confirmationMessage = string.Format(
                Resources.Manager.GetString("UngroupWindowMessage"),
                Path.GetFileName(View.ActiveDocument.FullName),
                ungroupedDocuments.Length,
                Path.GetDirectoryName(View.ActiveDocument.FullName));

            // The confirmation names the active document, the number of pieces and the document's
            // directory. Cancel removes the in-memory pieces that UngroupDocument has already
            // added to the parent.
            DialogBoxResult engageSplit = View.ShowExclamationMessage(
                confirmationMessage, Resources.Manager.GetString("UngroupWindowTitle"));

            if (engageSplit == DialogBoxResult.Cancel)
            {
                foreach (IDocument document in ungroupedDocuments)
                {
                    document.Parent.RemoveDocument(document);
                }
                
                return;
            }

            // Otherwise, saves ungrouped documents.
            SaveUngroupedDocuments(ungroupedDocuments);

            // And move the original group to thrash.
            // Since this is selected document, move to trash the document which is selected in the view before saving the
            // recipients
            MoveDocumentToTrash(View.ActiveDocument);

            // Returns the selection to the folder that held the group.
            SelectedDocumentContainer = container;
            ReSelect();
        }

        /// <summary>
        /// Split the supplied group into individual pages corresponding to the original documents,
        /// saves them and moves the group to trash.
        /// </summary>
        /// <param name="document">Group document.</param>
        public void Ungroup(IDocument document)
        {
            // Non-interactive variant. The document must exist; it is loaded and split, each piece
            // is saved, and the group is trashed without any prompt.
            Require.IsNotNull(document, "documents");
            Require.IsTrue(File.Exists(document.FullName), "Document does not exist:" + document.FullName);

            // Otherwise, we need to swap back and forth if user choose to cancel.
            LoadDocuments(new IDocument[] { document });

            IDocument[] ungroupedDocuments = UngroupDocument(document);

            // Saves each document.
            SaveUngroupedDocuments(ungroupedDocuments);

            // And move the original group to thrash.
            MoveDocumentToTrash(document);
        }

        #endregion IUserAction methods
        #endregion IOrganizerController Implementation

        #region Document Grouping implementation support

        /// <summary>
        /// Groups everything into the first document, then saves and selects it. Only after a
        /// successful save are the remaining documents trashed, and the group is returned. A failed
        /// save returns null and trashes nothing.
        /// </summary>
        protected IDocument GroupSaveAndMoveToTrash(IDocument[] documents)
        {
            IDocument groupDocument = GroupDocuments(documents);
            if (SaveAndSelectDocument(groupDocument))
            {
                ArrayList remainingDocuments = new ArrayList(documents);
                // The group is the first document, so removing it leaves exactly the documents
                // whose pages were copied into it.
                remainingDocuments.Remove(groupDocument);
                IDocument[] documentsToTrash = new IDocument[remainingDocuments.Count];
                remainingDocuments.CopyTo(documentsToTrash);
                MoveDocumentsToTrash(documentsToTrash);
                return groupDocument;
            }

            return null;
        }

        /// <summary>
        /// Appends the pages and keywords of all documents to the first one.
        /// </summary>
        protected IDocument GroupDocuments(IDocument[] documents)
        {
            // documents[0] is modified in place and becomes the group. The pages of each later
            // document are appended in order, and the keyword sets are merged. Example: keywords
            // {a}, {b} and {a, c} give {a, b, c}, and documents of 2, 1 and 1 pages give 4 pages.
            IDocument recipientDocument = documents[0];
            IProperties recipientProperties = recipientDocument.Properties;
            for (int i = 1; i < documents.Length; i++)
            {
                IProperties properties = documents[i].Properties;
                foreach (IPage page in documents[i].Pages)
                {
                    recipientDocument.Pages.Add(page);
                }

                recipientProperties.Keywords.Set(recipientProperties.Keywords.Union(properties.Keywords));
            }

            return recipientDocument;
        }

        /// <summary>
        /// Returns a new array ordered by GroupingDocumentComparer in ascending order; the input
        /// array is left unchanged.
        /// </summary>
        protected IDocument[] Sort(IDocument[] documents)
        {
            ArrayList sortedDocuments = new ArrayList(documents);
            sortedDocuments.Sort(new GroupingDocumentComparer(SortOrder.Ascending));
            IDocument[] result = new IDocument[sortedDocuments.Count];
            sortedDocuments.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// Creates one document per page of the supplied document and adds it to the document container.
        /// </summary>
        protected IDocument[] UngroupDocument(IDocument document)
        {
            // A single-page document cannot be ungrouped.
            Require.IsTrue(document.Pages.Count > 1, "Document to be ungrouped has insufficient pages:" + document.Pages.Count);

            IDocument[] ungroupedDocuments = new IDocument[document.Pages.Count];
            // One target path per page, built according to the configured file naming mode.
            string[] paths = FileNameBuilder.BuildUngroupedFilePaths(document, (FileNamingMode)Pen.Configuration.Organizer.FileNaming);
            for (int i = 0; i < document.Pages.Count; i++)
            {
                string path = paths[i];
                IDocument ungroupedDocument = Factory.CreateDocument(path);
                IProperties documentProperties = document.Properties;
                IProperties ungroupedProperties = ungroupedDocument.Properties;
                IProperties pageProperties = document.Pages[i].Properties;

                // Each piece is added to the group's parent at once, before anything is saved, so
                // a cancelled ungroup must remove them again.
                if (document.Parent != null)
                {
                    document.Parent.AddDocument(ungroupedDocument);
                }

                ungroupedDocument.Pages.Add(document.Pages[i]);
                // Each piece takes the page's properties and the group's keywords. The page's own
                // keywords are also overwritten with the group's.
                ungroupedProperties.Edit(pageProperties);
                pageProperties.Keywords.Set(documentProperties.Keywords);
                ungroupedProperties.Keywords.Set(documentProperties.Keywords);
                ungroupedDocuments[i] = ungroupedDocument;
            }

            return ungroupedDocuments;
        }

        /// <summary>
        /// Compares documents.
        /// </summary>
        protected class GroupingDocumentComparer : IComparer
        {
            /// <summary>
            /// Ascending keeps the raw comparison; Descending reverses it.
            /// </summary>
            private SortOrder m_order = SortOrder.Ascending;

            public GroupingDocumentComparer(SortOrder order)
            {
                m_order = order;
            }

            #region IComparer Members
            /// <summary>
            /// A factor of 1 for ascending or -1 for descending flips the sign of the raw
            /// comparison, and with it every criterion.
            /// </summary>
            public int Compare(Object o1, Object o2)
            {
                int factor = m_order == SortOrder.Ascending ? 1 : -1;
                return CompareWithoutOrderCorrection(o1, o2) * factor;
            }

            /// <summary>
            /// Applies the criteria in turn. More pages sorts first. For two single-page documents
            /// whose addresses share the same book part, the lower page number sorts first.
            /// Otherwise the earlier LastDownloaded sorts first.
            /// </summary>
            protected int CompareWithoutOrderCorrection(Object o1, Object o2)
            {
                IDocument document1 = (IDocument)o1;
                IDocument document2 = (IDocument)o2;

                // Criterion 1: document with more pages is first.
                int result = document1.Pages.Count.CompareTo(document2.Pages.Count);
                // The result is negated so the document with more pages sorts first; for example,
                // 5 pages against 2 gives -1.
                if (result != 0)
                {
                    return -result;
                }

                string d1FirstPageAddress, d2FirstPageAddress;
                string[] d1FirstPageAddressFields, d2FirstPageAddressFields;
                string d1BookAddress, d2BookAddress;
                int d1PageNumber, d2PageNumber;

                // Both documents have only one page.
                if (document1.Pages.Count == 1)
                {
                    // Reached only with equal page counts, so checking document1 is enough to know
                    // that both have one page.
                    d1FirstPageAddress = document1.Pages[FirstPage].Address;
                    d2FirstPageAddress = document2.Pages[FirstPage].Address;

                    Require.IsNotNull(d1FirstPageAddress, "d1FirstPageAddress");
                    Require.IsNotNull(d2FirstPageAddress, "d2FirstPageAddress");

                    d1FirstPageAddressFields = d1FirstPageAddress.Split(PageAddressSeparatorChar);
                    d2FirstPageAddressFields = d2FirstPageAddress.Split(PageAddressSeparatorChar);

                    // If the addresses are really addresses.
                    if (d1FirstPageAddressFields.Length >= 3 && d2FirstPageAddressFields.Length >= 3)
                    {
                        // Computes other fields!
                        d1BookAddress = BookAddress(d1FirstPageAddressFields);
                        d1PageNumber = PageNumber(d1FirstPageAddressFields);

                        d2BookAddress = BookAddress(d2FirstPageAddressFields);
                        d2PageNumber = PageNumber(d2FirstPageAddressFields);

                        // Criterion 2: same book, compare page number.
                        if (d1BookAddress == d2BookAddress)
                        {
                            return d1PageNumber.CompareTo(d2PageNumber);
                        }
                    }
                }

                // Criterion 3: otherwise, simply compare last download date.
                return document1.History.LastDownloaded.CompareTo(document2.History.LastDownloaded);
            }

            protected string BookAddress(string[] pageAddressFields)
            {
                Require.IsTrue(
                    pageAddressFields.Length >= 3,
                    "pageAddressFields",
                    typeof(ArgumentOutOfRangeException));

                string bookAddress = string.Empty;
                for (int i = 0; i < 3; i++)
                {
                    bookAddress += pageAddressFields[i] + PageAddressSeparatorChar;
                }

                return bookAddress;
            }

            /// <summary>
            /// Parses the field at PageNumberFieldIndex as an integer; Convert.ToInt32 throws on
            /// non-numeric text.
            /// </summary>
            protected int PageNumber(string[] pageAddressFields)
            {
                Require.IsTrue(
                    pageAddressFields.Length > PageNumberFieldIndex,
                    "pageAddressFields",
                    typeof(ArgumentOutOfRangeException));

                return Convert.ToInt32(pageAddressFields[PageNumberFieldIndex]);
            }
            #endregion IComparer Members
        }
        #endregion Document Grouping implementation support
        #endregion Document Grouping Stuffs

        #region Document Opening

        /// <summary>
        /// Opens the document in the forms application if it is a form, otherwise in the editor.
        /// </summary>
        public void Open(IDocument document)
        {
            // Forms go to the forms application; all other documents go to the editor on page 0.
            if (document.Properties.IsForm)
            {
                LaunchLfpaAsAutonomousProcess(document.FullName);
                return;
            }

            LaunchEditorAsAutonomousProcess(document.FullName, 0);
        }

        /// <summary>
        /// A null result from the open dialog means cancel.
        /// </summary>
        public void OpenDocument()
        {
            string filePath = View.DocumentEditor.GetFileToOpen();
            if (filePath == null)
            {
                return;
            }

            LaunchEditorAsAutonomousProcess(filePath, 0);
        }

        /// <summary>
        /// Opens a path in the embedded editor without touching the selection; the view's active
        /// document follows the editor.
        /// </summary>
        public void OpenDocument(string filePath)
        {
            View.DocumentEditor.Controller.OpenDocument(Factory.CreateDocument(filePath));
            View.ActiveDocument = View.DocumentEditor.Controller.Document;
        }

        public void SaveModifiedDocument(IDocument document)
        {
            SaveAndSelectDocument(document);
            ReSelect();
        }

        /// <summary>
        /// After a successful Save As, the new file joins the model if its directory is a known
        /// folder, and the panes are rebuilt. A cancelled Save As changes nothing.
        /// </summary>
        public void SaveDocumentAs()
        {
            if (!View.DocumentEditor.Controller.SaveDocumentAs())
            {
                return;
            }

            IDocument document = View.DocumentEditor.Controller.Document;
            IFolder folder = (IFolder)Repository.GetFolderItem(Path.GetDirectoryName(document.FullName));
            if (folder != null)
            {
                folder.AddDocument(document);
            }

            ReSelect();
        }

        #endregion Document Opening

        #region Window handling

        /// <summary>
        /// The window state is always stored, but size and location only in the Normal state, so
        /// maximized or minimized bounds never overwrite the restore bounds.
        /// </summary>
        public void PersistWindowState()
        {
            FormWindowState windowState = View.WindowState;
            Configuration.WindowState = windowState;
            if (windowState != FormWindowState.Normal)
            {
                return;
            }

            Configuration.Size = View.Size;
            Configuration.Location = View.Location;
        }

        /// <summary>
        /// Clamps the stored bounds. The size is kept at least 640x480 and at most the primary
        /// monitor. The location is kept between 0 and 32 pixels short of the monitor edge. Example
        /// on a 1920x1080 monitor: a stored 500x300 at (-100, 5000) becomes 640x480 at (0, 1048).
        /// </summary>
        public void RestoreWindowState()
        {
            View.WindowState = Configuration.WindowState;
            Size size = Configuration.Size;
            Point location = Configuration.Location;
            Size screenSize = SystemInformation.PrimaryMonitorSize;
            View.Size = new Size(
                Math.Min(screenSize.Width, Math.Max(size.Width, ApplicationMinWidth)),
                Math.Min(screenSize.Height, Math.Max(size.Height, ApplicationMinHeight)));
            View.Location = new Point(
                Math.Min(screenSize.Width - 32, Math.Max(location.X, 0)),
                Math.Min(screenSize.Height - 32, Math.Max(location.Y, 0)));
        }

        /// <summary>
        /// Reloads the repository and restores the selection.
        /// </summary>
        public void Refresh()
        {
            // Reload sequence: mark the selection faulty, stop watching the old repository,
            // reload, rebuild the panes, restart the synchronizer, then clear the download
            // tracking lists. A RepositoryUnavailableException is logged as a warning and anything
            // else as an error; view updates resume either way.
            try
            {
                View.BeginUpdate();
                InvalidateSelectedDocumentContainerAndDocument();
                FileAccessManagerClient.RemoveRepository(PreviousRepository);
                LoadRepository();
                ReSelect();
                SynchronizerClient.ReStart();
                View.NavigationPane.CurrentListView.Focus();
                m_newDocumentStartedPaths.Clear();
                m_updatedDocumentStartedPaths.Clear();
                m_documentCompletedPaths.Clear();
            }
            catch (RepositoryUnavailableException e)
            {
                Log.Warning(e);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        public void About()
        {
            Pen.AboutBox aboutBox = new Pen.AboutBox();
            aboutBox.ShowDialog((IWin32Window)View);
        }

        /// <summary>
        /// An empty topic opens the help file at its default page.
        /// </summary>
        public void Help()
        {
            Help(string.Empty);
        }

        /// <summary>
        /// Shown only once, because the flag is cleared after the first display.
        /// </summary>
        public void FirstUseHelp()
        {
            if (Pen.Configuration.Organizer.ShowFirstUseHelp)
            {
                Help("/html/first_use_overview.htm");
                Pen.Configuration.Organizer.ShowFirstUseHelp = false;
            }
        }

        /// <summary>
        /// A null help path shows an error. A topic that is blank after trimming opens the file
        /// without a topic.
        /// </summary>
        public void Help(string helpTopicHtmlFileName)
        {
            string helpFilePath = Pen.Configuration.HelpFilePath;
            if (helpFilePath == null)
            {
                View.ShowErrorMessage(
                    Pen.Resources.Manager.GetString("ErrorHelpMessage"),
                    Pen.Resources.Manager.GetString("ErrorHelpWindowTitle"));
                return;
            }

            if (helpTopicHtmlFileName.Trim().Length > 0)
            {
                System.Windows.Forms.Help.ShowHelp((Form)View, helpFilePath, helpTopicHtmlFileName);
                return;
            }

            System.Windows.Forms.Help.ShowHelp((Form)View, helpFilePath);
        }

        /// <summary>
        /// UseShellExecute lets the shell open the configured URL with its default handler.
        /// </summary>
        public void InfoPaper()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(Pen.Configuration.PaperInkMoreUrl);
            startInfo.UseShellExecute = true;
            Process.Start(startInfo);
        }

        public void Exit()
        {
            View.Close();
        }

        public bool Closing()
        {
            return AttemptClosing();
        }

        /// <summary>
        /// Closing is never vetoed.
        /// </summary>
        protected bool AttemptClosing()
        {
            return true;
        }

        /// <summary>
        /// Stops everything, then ends the WinForms message loop.
        /// </summary>
        public void Closed()
        {
            Stop();
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Cached culture data is cleared before Refresh, so the reloaded view uses the current
        /// regional settings.
        /// </summary>
        public void ChangeLocalUserPreference()
        {
            Thread.CurrentThread.CurrentCulture.ClearCachedData();
            Refresh();
        }

        #endregion Window handling

        #region Selection state

        /// <summary>
        /// Most of the properties below require a selected container, so a property and its Not
        /// counterpart are both false when nothing is selected.
        /// </summary>
        public bool OneFolderAtLeastIsSelected
        {
            get
            {
                return !(SelectedDocumentContainer == null);
            }
        }

        public bool SelectedFolderIsInbox
        {
            get
            {
                return OneFolderAtLeastIsSelected && Repository.IsInboxFolderView(SelectedDocumentContainer);
            }
        }

        public bool SelectedFolderIsNotInbox
        {
            get
            {
                return OneFolderAtLeastIsSelected && !Repository.IsInboxFolderView(SelectedDocumentContainer);
            }
        }

        /// <summary>
        /// True when the Inbox view is selected and the pane shows its Unfilled style.
        /// </summary>
        public bool SelectedFolderIsUnfiled
        {
            get
            {
                return SelectedFolderIsInbox && NavigationPaneStyle.Unfilled == View.NavigationPane.Style;
            }
        }

        /// <summary>
        /// Not the exact negation of SelectedFolderIsUnfiled: with nothing selected, it is true
        /// whenever the pane style is not Unfilled.
        /// </summary>
        public bool SelectedFolderIsNotUnfiled
        {
            get
            {
                return SelectedFolderIsNotInbox || !(NavigationPaneStyle.Unfilled == View.NavigationPane.Style);
            }
        }

        public bool SelectedFolderIsAllDocuments
        {
            get
            {
                return OneFolderAtLeastIsSelected && Repository.IsAllFolderView(SelectedDocumentContainer);
            }
        }

        public bool SelectedFolderIsNotAllDocuments
        {
            get
            {
                return OneFolderAtLeastIsSelected && !Repository.IsAllFolderView(SelectedDocumentContainer);
            }
        }

        public bool SelectedFolderIsTrash
        {
            get
            {
                return OneFolderAtLeastIsSelected && Repository.IsTrashFolder(SelectedDocumentContainer);
            }
        }

        public bool SelectedFolderIsNotTrash
        {
            get
            {
                return OneFolderAtLeastIsSelected && !Repository.IsTrashFolder(SelectedDocumentContainer);
            }
        }

        public bool SelectedFolderIsSearch
        {
            get
            {
                return OneFolderAtLeastIsSelected && Repository.IsSearchFolderView(SelectedDocumentContainer);
            }
        }

        public bool SelectedFolderIsNotSearch
        {
            get
            {
                return OneFolderAtLeastIsSelected && !Repository.IsSearchFolderView(SelectedDocumentContainer);
            }
        }

        public bool SelectedFolderIsRepository
        {
            get
            {
                return OneFolderAtLeastIsSelected && SelectedDocumentContainer == Repository;
            }
        }

        public bool SelectedFolderIsNotRepository
        {
            get
            {
                return OneFolderAtLeastIsSelected && !(SelectedDocumentContainer == Repository);
            }
        }

        public bool SelectedFolderIsCustomFolder
        {
            get
            {
                return OneFolderAtLeastIsSelected && Repository.IsUserFolder(SelectedDocumentContainer);
            }
        }

        /// <summary>
        /// Like SelectedFolderIsCustomFolder, but it excludes the repository root.
        /// </summary>
        public bool SelectedFoldersAreCustomFolders
        {
            get
            {
                if (!OneFolderAtLeastIsSelected)
                {
                    return false;
                }

                return Repository.IsUserFolder(SelectedDocumentContainer) && SelectedFolderIsNotRepository;
            }
        }

        public bool TrashIsNotEmpty
        {
            get
            {
                return Repository.TrashFolder.Documents.Length >= 1;
            }
        }

        /// <summary>
        /// SelectedDocument must be set, and the view must report exactly one selected document.
        /// </summary>
        public bool ExactlyOneDocumentIsSelected
        {
            get
            {
                return OneDocumentAtLeastIsSelected && View.SelectedDocuments.Length == 1;
            }
        }

        public bool OneDocumentAtLeastIsSelected
        {
            get
            {
                return !(SelectedDocument == null);
            }
        }

        public bool TwoDocumentsAtLeastAreSelected
        {
            get
            {
                return OneDocumentAtLeastIsSelected && !(View.SelectedDocuments.Length < 2);
            }
        }

        public bool SelectedDocumentIsNotInTrash
        {
            get
            {
                return OneDocumentAtLeastIsSelected && !SelectedDocument.NestedInTrash;
            }
        }

        /// <summary>
        /// Requires at least two selected documents, none of them in the trash.
        /// </summary>
        public bool SelectedDocumentsAreNotInTrash
        {
            get
            {
                return TwoDocumentsAtLeastAreSelected && NoSelectedDocumentIsInTrash;
            }
        }

        public bool SelectedDocumentHasAtLeastTwoPages
        {
            get
            {
                return OneDocumentAtLeastIsSelected && !(SelectedDocument.Pages.Count < 2);
            }
        }

        /// <summary>
        /// Checks the view's selection, not SelectedDocument; it is true for an empty selection.
        /// </summary>
        public bool NoSelectedDocumentIsInTrash
        {
            get
            {
                foreach (IDocument document in View.SelectedDocuments)
                {
                    if (document.NestedInTrash)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Also checks the view's selection and is true for an empty one.
        /// </summary>
        public bool NoSelectedDocumentIsForm
        {
            get
            {
                foreach (IDocument document in View.SelectedDocuments)
                {
                    if (document.Properties.IsForm)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public bool RenamingDocument
        {
            get
            {
                return View.NavigationPane.RenamingDocument;
            }
        }

        public bool RenamingFolder
        {
            get
            {
                return View.FolderPane.RenamingFolder;
            }
        }

        #endregion Selection state

        /// <summary>
        /// Requires an active document and relies on UpdateExportApplications having created the IO
        /// tags manager. It processes the platform's current selection.
        /// </summary>
        public void RunIoTags()
        {
            Require.IsTrue(!(View.ActiveDocument == null));
            IoTagsManager.Process(Platform.Instance.Selection);
        }

        #region User interface initialization

        /// <summary>
        /// Called from the constructor, so the splash screen exists before Start writes to it.
        /// </summary>
        private void InitializeSplashScreen()
        {
            m_splashController = new Calbelia.SplashScreen.SplashController();
            m_splashController.Picture = Resources.SplashImage;
        }

        /// <summary>
        /// A second call does nothing, because the controller reference is cleared after Kill.
        /// </summary>
        public void FinalizeSplashScreen()
        {
            if (SplashController != null)
            {
                SplashController.Kill();
                m_splashController = null;
            }
        }

        protected void InitializeUI()
        {
            View.MainToolBar.Visible = true;
            View.FolderPane.Visible = true;
            View.NavigationPane.Visible = true;
            View.DocumentEditor.Visible = true;
            View.DocumentEditor.TimeLineVisible = false;
        }

        /// <summary>
        /// RestituteUIFromConfiguration is shared with SoftwareConfigurationChanged; the
        /// all-folders flag is applied only here.
        /// </summary>
        protected void RestituteUserUIState()
        {
            RestituteUIFromConfiguration();
            View.ViewAllFolders = Pen.Configuration.Organizer.ViewAllFolders;
        }

        protected void RestituteUIFromConfiguration()
        {
            DocumentGroupingView.AskMeWhereToGroup = Pen.Configuration.Organizer.AskMeWhereToGroup;
        }

        /// <summary>
        /// Plug-in buttons are inserted after the given separator of the tool bar.
        /// </summary>
        private void InitializeToolBar(ToolBar toolBar, string toolBarPath, int startSeparatorIndex)
        {
            // Counting starts at -1, so a startSeparatorIndex of 0 stops just after the first
            // separator. Example with buttons A, separator, B, separator, C and index 1: the loop
            // ends at 4, right after the second separator. The loop has no bound of its own, so
            // the tool bar must hold at least startSeparatorIndex + 1 separators.
            int separatorIndex = -1;
            int index = 0;
            while (separatorIndex < startSeparatorIndex)
            {
                if (toolBar.Buttons[index].Style == ToolBarButtonStyle.Separator)
                {
                    separatorIndex++;
                }

                index++;
            }

            Platform.Instance.SetToolBarInsertionMinIndex(toolBarPath, index);
        }

        /// <summary>
        /// Plug-in menu items are inserted after the given separator of the menu.
        /// </summary>
        private void InitializeMenu(Menu menu, string menuPath, int startSeparatorIndex)
        {
            // Same counting as InitializeToolBar, with the text "-" marking a separator. The loop
            // also stops at the end of the menu, so a menu with too few separators yields its item
            // count.
            int separatorIndex = -1;
            int index = 0;
            for (; separatorIndex < startSeparatorIndex && index < menu.MenuItems.Count; index++)
            {
                if (menu.MenuItems[index].Text == "-")
                {
                    separatorIndex++;
                }
            }

            Platform.Instance.SetMenuInsertionMinIndex(menuPath, index);
        }

        #endregion User interface initialization

        #region Repository loading

        /// <summary>
        /// The order matters. Presence is checked, asking the user if needed, then the model is
        /// loaded, the view and folder pane are rebuilt, and a new cache sized from configuration
        /// is created. The watcher's filter is set before the repository is watched, and the path
        /// is recorded for later change detection.
        /// </summary>
        public void LoadRepository()
        {
            CheckRepositoryPresence();
            Repository = Persistence.LoadRepository(FilteringCriterion, Ink.HandwrittenData.Startup.DocumentsDir);
            Log.Info("Repository loaded: {0}", Repository.FullName);
            View.Repository = Repository;
            ClearUI();
            DocumentCache = new DocumentCache(Pen.Configuration.Organizer.DocumentCacheSize);
            Pen.Configuration.Organizer.DocumentCacheSize = Pen.Configuration.Organizer.DocumentCacheSize;
            FileAccessManagerClient.FileExtensionFilter = ".pen";
            FileAccessManagerClient.AddRepository(Repository.FullName);
            PreviousRepository = Repository.FullName;
        }

        /// <summary>
        /// If the configured directory is missing, the user chooses Retry, which runs
        /// LoadRepository again from the top, or Cancel, which throws
        /// RepositoryUnavailableException for Start or Refresh to catch.
        /// </summary>
        private void CheckRepositoryPresence()
        {
            if (!Persistence.DirectoryExists(Pen.Configuration.DocumentsDir))
            {
                DialogResult result = MessageBox.Show(
                    Form.ActiveForm,
                    string.Format(Resources.Manager.GetString("ErrorRepositoryUnreachableMessage"), Pen.Configuration.DocumentsDir),
                    Resources.Manager.GetString("ErrorRepositoryUnreachableWindowTitle"),
                    MessageBoxButtons.RetryCancel);

                switch (result)
                {
                    case DialogResult.Retry:
                        LoadRepository();
                        break;

                    case DialogResult.Cancel:
                        throw new RepositoryUnavailableException(Pen.Configuration.DocumentsDir);
                }
            }
        }

        /// <summary>
        /// Every document passes, and a new criterion object is created on each read.
        /// </summary>
        public ICriterion FilteringCriterion
        {
            get
            {
                return new AnyDocumentCriterion();
            }
        }

        /// <summary>
        /// Marks the current container and document faulty so the panes reread them from disk.
        /// </summary>
        protected void InvalidateSelectedDocumentContainerAndDocument()
        {
            if (SelectedDocumentContainer != null)
            {
                SelectedDocumentContainer.Fault = true;
            }

            if (SelectedDocument != null)
            {
                SelectedDocument.Fault = true;
            }
        }

        #endregion Repository loading

        #region Folder views selection

        /// <summary>
        /// In main-folders mode, only the special views and first-level user folders can be shown,
        /// and a deeper folder maps to the repository root. Example: with all folders hidden,
        /// Repository/Work/Old is shown as the repository while Repository/Work is shown as itself.
        /// Null stays null.
        /// </summary>
        protected IDocumentContainer ActualDocumentContainerToSelect(IDocumentContainer documentContainer)
        {
            if (documentContainer == null)
            {
                return null;
            }

            if (View.ViewAllFolders || Repository.IsFolderView(documentContainer) || IsFirstLevelUserFolder(documentContainer))
            {
                return documentContainer;
            }

            return Repository;
        }

        protected bool IsFirstLevelUserFolder(IDocumentContainer documentContainer)
        {
            return Repository.IsUserFolder(documentContainer) && documentContainer.Parent == Repository;
        }

        protected void ReSelect()
        {
            ReSelect(true);
        }

        /// <summary>
        /// Every model change funnels through here: the current all-folders mode is reapplied,
        /// which rebuilds the folder pane and reselects.
        /// </summary>
        protected void ReSelect(bool notifyPlugIns)
        {
            SelectAllFoldersMode(View.ViewAllFolders, notifyPlugIns);
        }

        protected void SelectAllFoldersMode(bool allFolders)
        {
            SelectAllFoldersMode(allFolders, true);
        }

        protected void SelectAllFoldersMode(bool allFolders, bool notifyPlugIns)
        {
            View.ViewAllFolders = allFolders;
            ClearUI();
            SelectFolderAndDocument(notifyPlugIns);
        }

        protected void SelectFolderAndDocument()
        {
            SelectFolderAndDocument(true);
        }

        protected void SelectFolderAndDocument(bool notifyPlugIns)
        {
            DoSelectFolderAndDocument(notifyPlugIns);
        }

        /// <summary>
        /// The document is captured before SelectFolder, which unselects it, and reselected
        /// afterwards. Without that capture, every ReSelect would drop the open document.
        /// </summary>
        internal void DoSelectFolderAndDocument(bool notifyPlugIns)
        {
            IDocument document = SelectedDocument;
            SelectFolder(ActualDocumentContainerToSelect(SelectedDocumentContainer), notifyPlugIns);
            SelectDocumentForDisplay(document, notifyPlugIns);
        }

        /// <summary>
        /// Shows the Inbox and prepares the Unfiled list in the same pane. A pane already in the
        /// Unfilled style stays in it, and the last selected container follows the style. Errors
        /// are logged, and view updates always resume.
        /// </summary>
        protected void SelectInboxFolderView()
        {
            try
            {
                View.BeginUpdate();
                NavigationPaneStyle previousStyle = View.NavigationPane.Style;
                View.NavigationPane.Style = NavigationPaneStyle.Inbox;
                View.NavigationPane.Clear();
                RefreshDocumentContainer(Repository.Inbox);
                View.FolderPane.DocumentContainer = Repository.Inbox;
                View.NavigationPane.DocumentContainer = Repository.Inbox;
                RefreshDocumentContainer(Repository.Unfiled);
                View.NavigationPane.UnfiledDocumentContainer = Repository.Unfiled;
                if (previousStyle == NavigationPaneStyle.Unfilled)
                {
                    View.NavigationPane.Style = NavigationPaneStyle.Unfilled;
                    LastSelectedDocumentContainer = Repository.Unfiled;
                }
                else
                {
                    LastSelectedDocumentContainer = Repository.Inbox;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        /// <summary>
        /// The Unfiled view is the Inbox view forced into the Unfilled style.
        /// </summary>
        protected void SelectUnfiledFolderView()
        {
            SelectInboxFolderView();
            View.NavigationPane.Style = NavigationPaneStyle.Unfilled;
            LastSelectedDocumentContainer = Repository.Unfiled;
        }

        protected void SelectAllFolderView()
        {
            try
            {
                View.BeginUpdate();
                View.NavigationPane.Style = NavigationPaneStyle.All;
                View.NavigationPane.Clear();
                RefreshDocumentContainer(Repository.All);
                View.FolderPane.DocumentContainer = Repository.All;
                View.NavigationPane.DocumentContainer = Repository.All;
                LastSelectedDocumentContainer = Repository.All;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        /// <summary>
        /// The Forms view reuses the All style.
        /// </summary>
        protected void SelectFormsFolderView()
        {
            try
            {
                View.BeginUpdate();
                View.NavigationPane.Style = NavigationPaneStyle.All;
                View.NavigationPane.Clear();
                RefreshDocumentContainer(Repository.Forms);
                View.FolderPane.DocumentContainer = Repository.Forms;
                View.NavigationPane.DocumentContainer = Repository.Forms;
                LastSelectedDocumentContainer = Repository.Forms;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        protected void SelectTrashFolder()
        {
            try
            {
                View.BeginUpdate();
                View.NavigationPane.Style = NavigationPaneStyle.Trash;
                View.NavigationPane.Clear();
                RefreshDocumentContainer(Repository.TrashFolder);
                View.FolderPane.DocumentContainer = Repository.TrashFolder;
                View.NavigationPane.DocumentContainer = Repository.TrashFolder;
                LastSelectedDocumentContainer = Repository.TrashFolder;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        /// <summary>
        /// Also restores the highlighted words of the last search in the editor, after SelectFolder
        /// cleared them.
        /// </summary>
        protected void SelectSearchFolderView()
        {
            try
            {
                View.BeginUpdate();
                View.NavigationPane.Style = NavigationPaneStyle.Search;
                View.NavigationPane.Clear();
                View.DocumentEditor.Controller.HighlightedWords = m_searchedWords;
                RefreshDocumentContainer(Repository.Search);
                View.FolderPane.DocumentContainer = Repository.Search;
                View.NavigationPane.DocumentContainer = Repository.Search;
                LastSelectedDocumentContainer = Repository.Search;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        /// <summary>
        /// User folders and physical repository folders go through here with the User style.
        /// </summary>
        protected void SelectCustomFolder(IFolder folder)
        {
            try
            {
                View.BeginUpdate();
                View.NavigationPane.Style = NavigationPaneStyle.User;
                View.NavigationPane.Clear();
                RefreshDocumentContainer(folder);
                View.FolderPane.DocumentContainer = folder;
                View.NavigationPane.DocumentContainer = folder;
                LastSelectedDocumentContainer = folder;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                View.EndUpdate();
            }
        }

        /// <summary>
        /// Reloads the faulty documents of a faulty container; unreadable documents are removed.
        /// </summary>
        protected void RefreshDocumentContainer(IDocumentContainer documentContainer)
        {
            // A clean container is skipped. Otherwise only the properties of each faulty document
            // are reread; a document whose read fails is logged, evicted from the cache and
            // dropped from the container. The container is marked clean at the end.
            if (!documentContainer.Fault)
            {
                return;
            }

            IDocumentSerialization serializer = DocumentSerializerFactory.Create();
            foreach (IDocument document in documentContainer.Documents)
            {
                if (document.Fault)
                {
                    try
                    {
                        serializer.Load(document, ModelType.Properties);
                    }
                    catch (Exception e)
                    {
                        Log.Error(e);
                        this.DocumentCache.RemoveDocument(document);
                        documentContainer.RemoveDocument(document);
                    }
                }
            }

            documentContainer.Fault = false;
        }

        #endregion Folder views selection

        #region Session handling

        #endregion Session handling

        #region Standalone DocumentEditor Indicator

        #endregion Standalone DocumentEditor Indicator

        #region Common services private methods
        /// <summary>
        /// The arguments are the quoted path and the page number: notes.pen on page 2 gives
        /// "notes.pen" /page=2.
        /// </summary>
        protected void LaunchEditorAsAutonomousProcess(string documentName, int selectedPage)
        {
            StartProcess(
                Pen.Configuration.EditorPath,
                string.Format("\"{0}\" /page={1}", documentName, selectedPage));
        }

        /// <summary>
        /// A null name starts the forms application with no argument.
        /// </summary>
        protected void LaunchLfpaAsAutonomousProcess(string documentName)
        {
            string path = Pen.Configuration.LfpaPath;

			if (documentName != null)
			{
				StartProcess(path, string.Format("\"{0}\"", documentName));
			}
			else
			{
				StartProcess(path);
			}
        }

        protected void StartProcess(string processPath)
        {
            StartProcess(processPath, "");
        }

        /// <summary>
        /// Empty parameters use the path-only overload. Any start failure is logged with the path,
        /// plus the parameters in brackets when there are any, and is never rethrown.
        /// </summary>
        protected void StartProcess(string processPath, string parameters)
        {
            try
            {
                if (parameters.Length > 0)
                {
                    Process.Start(processPath, parameters);
                }
                else
                {
                    Process.Start(processPath);
                }
            }
            catch (Exception e)
            {
                if (parameters.Length > 0)
                {
                    Log.ErrorId(string.Format("{0}[{1}]", processPath, parameters), e);
                }
                else
                {
                    Log.ErrorId(processPath, e);
                }
            }
        }
        #endregion Services private methods
        #endregion Folder handling
        #endregion UserInterface Handling

        /// <summary>
        /// Three-way writability check. If the access manager refuses modification, the result is
        /// DontCare, leaving the in-use report to a later CanModifyFile check, as in
        /// CanMoveDocumentToFolder. DontCare checks writability directly; True checks it while the
        /// file is locked and treats an exception as not writable.
        /// </summary>
        protected Bool DocumentIsWritable(IDocument document)
        {
            Bool writable;

            Bool lockable = FileAccessManagerClient.CanModifyFile(document.FullName);
            if (lockable == Bool.False)
            {
                writable = Bool.DontCare;
            }
            else if (lockable == Bool.DontCare)
            {
                writable = (Bool)Persistence.IsWritable(document.FullName);
            }
            else
            {
                FileAccessManagerClient.LockFile(document.FullName);
                try
                {
                    writable = (Bool)Persistence.IsWritable(document.FullName);
                }
                catch (System.Exception e)
                {
                    Log.Error(e);
                    writable = Bool.False;
                }
                finally
                {
                    FileAccessManagerClient.UnlockFile(document.FullName);
                }
            }

            return writable;
        }

        /// <summary>
        /// Folder counterpart of DocumentIsWritable. A refusal gives DontCare; otherwise the folder
        /// is locked while its writability is read, and an exception counts as not writable.
        /// </summary>
        protected Bool FolderIsWritable(IFolder folder)
        {
            Bool writable;
            Bool lockable = FileAccessManagerClient.CanModifyFolder(folder.FullName);
            if (lockable == Bool.False)
            {
                writable = Bool.DontCare;
                return writable;
            }

            if (lockable == Bool.DontCare)
            {
                writable = (Bool)Persistence.IsWritable(folder.FullName);
            }

            FileAccessManagerClient.LockFolder(folder.FullName);
            try
            {
                writable = (Bool)Persistence.IsWritable(folder.FullName);
            }
            catch (System.Exception e)
            {
                Log.Error(e);
                writable = Bool.False;
            }
            finally
            {
                FileAccessManagerClient.UnlockFolder(folder.FullName);
            }

            return writable;
        }

        /// <summary>
        /// if a pen document is dropped on the organizer icon (running) - will be opened in document editor
        /// </summary>
        protected bool OpenDroppedFile()
        {
            // If document name (with path) is here, open it
            string filePath = m_args[0];

            // Only the first argument is used, and Start calls this only when there is at least
            // one. A missing file returns false, so Start shows the Inbox instead.
            if (!File.Exists(filePath))
            {
                return false;
            }

            // The dropped file is shown in the embedded editor at its first page.
            SelectDocumentForDisplay(Factory.CreateDocument(filePath));
            SelectPage(FirstPage);

            return true;
        }

        /// <summary>
        /// Loads the full ink of each document; the grouping paths call this before reading pages.
        /// </summary>
        protected void LoadDocuments(IDocument[] documents)
        {
            foreach (IDocument document in documents)
            {
                Persistence.LoadDocument(document, ModelType.Ink);
            }
        }

        /// <summary>
        /// Saves and selects document. If the document cannot be saved, restores the previous selection and returns false.
        /// </summary>
        protected bool SaveAndSelectDocument(IDocument document)
        {
            // A null document means there is nothing to save, which is reported as a failure.
            if (document == null)
            {
                return false;
            }

            IDocument currentDocument = View.ActiveDocument;
            // The editor saves whatever document it holds, so the target is handed to it first.
            View.DocumentEditor.Controller.Document = document;
            if (View.DocumentEditor.Controller.SaveDocument())
            {
                // Change recipient only if needed.
                this.SelectedDocument = document;
                ReSelect();
                return true;
            }

            // Restores back the current document selection.
            this.SelectedDocument = currentDocument;
            // On a failed save, the previously active document and the last container are put back
            // before the panes are rebuilt.
            this.SelectedDocumentContainer = LastSelectedDocumentContainer;
            ReSelect();
            return false;
        }

        /// <summary>
        /// Saves each piece according to the access manager: DontCare saves directly, True saves
        /// under a lock that is released even on failure, and False skips the piece without a
        /// message.
        /// </summary>
        protected void SaveUngroupedDocuments(IDocument[] documents)
        {
            foreach (IDocument document in documents)
            {
                Bool writable = FileAccessManagerClient.CanModifyFile(document.FullName);

                if (writable == Bool.DontCare)
                {
                    Persistence.SaveDocument(document);
                }
                else if (writable == Bool.True)
                {
                    FileAccessManagerClient.LockFile(document.FullName);
                    try
                    {
                        Persistence.SaveDocument(document);
                    }
                    finally
                    {
                        FileAccessManagerClient.UnlockFile(document.FullName);
                    }
                }
            }
        }
    }

}
