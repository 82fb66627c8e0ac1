namespace Calbelia.Pen.Ink.HandwrittenData
{
    using System;
    using System.Collections;
    using Calbelia.Diagnostics.Log;
    using Calbelia.Diagnostics.DesignByContract;

    /// <summary>
    /// The Repository is the root FolderItem. It is the sum of all documents in the ink files
    /// in a given path
    /// </summary>
    internal class Repository : Folder, IRepository
    {
        /// <summary>
        /// Repository logger
        /// </summary>
        [NonSerialized]
        private static Log Log = new Log();

        /// <summary>
        /// Collection of FolderViews
        /// </summary>
        private Hashtable m_views;

        /// <summary>
        /// Names of all predefined FolderViews
        /// </summary>
        public static readonly ArrayList PredefinedViewNames = new ArrayList(new string[] 
		{
			FolderViews.AllName, 
			FolderViews.FormsName, 
			FolderViews.InboxName, 
			FolderViews.SearchName,
			FolderViews.UnfiledName});
        /// <summary>
        /// Names of all predefined Folders, root is not a folder
        /// </summary>
        public static readonly ArrayList PredefinedFolderNames = new ArrayList(new string[] { Folders.TrashName });

        /// <summary>
        /// Names of all predefined user Folders, root is not a folder
        /// </summary>
        public static readonly ArrayList PredefinedUserFolderNames = new ArrayList(new string[] { Folders.SamplesName });

        /// <summary>
        /// Private constructor to avoid inconsistent objects
        /// </summary>
        protected Repository()
            : this("Unknown")
        {
        }

        /// <summary>
        /// Constructor to use to specify the path of the repository, that must exist
        /// </summary>
        public Repository(string path)
            : base(path)
        {
			// Folders are keyed here, so the table must exist before any folder lookup such as
			// TrashFolder or SamplesFolder runs.
			m_folders = new Hashtable();
			
			// Views live in their own table, apart from m_folders; ContainsFolderView relies on
			// the two name sets never overlapping.
			m_views = new Hashtable();
			// A null Parent marks this object as the root of the tree.
			Parent = null;	// root element

			// The repository is its own Repository, so the code that walks Repository.Inbox or
			// Repository.All works the same from the root as from any child.
			Repository = this;
			FullName = path;

			// Every view must be added before the first document arrives, because DoAddDocument
			// puts each new document into Unfiled and the download methods read All, Inbox and
			// Search.
			AddFolderView(new FolderView(FolderViews.AllName));
			AddFolderView(new FolderView(FolderViews.FormsName));
			AddFolderView(new FolderView(FolderViews.InboxName));
			AddFolderView(new FolderView(FolderViews.UnfiledName));
			AddFolderView(new FolderView(FolderViews.SearchName));
        }

        /// <summary>
        /// Name for hashtable calculation
        /// </summary>
        protected override String NameForGetFolderItem
        {
            get
            {
                // The root is looked up by its full path rather than its short name, so two
                // repositories at different paths get different keys.
                return FullName;
            }
        }

        #region IRepository methods and properties
        /// <summary>
        /// Says if the given container is the Inbox.
        /// The Inbox is the list of new documents or updated documents after a download.
        /// </summary>
        public bool IsInboxFolderView(IDocumentContainer documentContainer)
        {
            Require.IsNotNull(documentContainer);
            return(documentContainer.Name == FolderViews.InboxName);
        }

        /// <summary>
        /// Says if the given container is the All.
        /// The All is the list of all the documents in the repository.
        /// </summary>
        public bool IsAllFolderView(IDocumentContainer documentContainer)
        {
            Require.IsNotNull(documentContainer);
            return(documentContainer.Name == FolderViews.AllName);
        }

        /// <summary>
        /// Says if the given container is the Forms.
        /// </summary>
        public bool IsFormsFolderView(IDocumentContainer documentContainer)
        {
            Require.IsNotNull(documentContainer);
            return(documentContainer.Name == FolderViews.FormsName);
        }

        /// <summary>
        /// Says if the given container is the Search.
        /// The Search is a contain view.
        /// </summary>
        public bool IsSearchFolderView(IDocumentContainer documentContainer)
        {
            Require.IsNotNull(documentContainer);
            return(documentContainer.Name == FolderViews.SearchName);
        }

        /// <summary>
        /// Says if the given container is the Unfiled.
        /// The Unfiled is the list of new documents in the repository who did not exist the first time the
        /// program looked at the repository. After a new download they are moved to the Inbox.
        /// </summary>
        public bool IsUnfiledFolderView(IDocumentContainer documentContainer)
        {
            Require.IsNotNull(documentContainer);
            return(documentContainer.Name == FolderViews.UnfiledName);
        }

        /// <summary>
        /// Collection of all the folder views in the Repository(All, Forms, Inbox, Search, Unfiled)
        /// </summary>
        IFolderView[] IRepository.FolderViews
        {
            get
            {
                // The array follows the Hashtable's order, which is not the order the views were
                // added in.
                IFolderView[] views = new FolderView[m_views.Values.Count];
                m_views.Values.CopyTo(views, 0);
                return views;
            }
        }

        /// <summary>
        /// Says if the repository contains a folder view.
        /// </summary>
        public bool ContainsFolderView(string viewName)
        {
            // Don't have to test ele im m_folders, Folders and Views are disjoint
            Require.IsTrue(viewName != null, "No name", typeof(System.ArgumentException));
            Require.IsTrue(viewName != string.Empty, "Empty name", typeof(System.ArgumentException));

            // Views are stored under FolderItem.KeyFor(name), so lookups must go through the same
            // function or they will miss.
            return m_views.Contains(FolderItem.KeyFor(viewName));
        }

        /// <summary>
        /// Gives the folder by its name.
        /// </summary>
        public IFolderView GetFolderView(string viewName)
        {
            // An unknown name throws ArgumentException rather than returning null; use
            // ContainsFolderView first when a miss is expected.
            Require.IsTrue(ContainsFolderView(viewName),
                "Inexistent FolderView:" + viewName, typeof(System.ArgumentException));

            return (IFolderView)m_views[FolderItem.KeyFor(viewName)];
        }

        /// <summary>
        /// Gives the predefined view 'All'. That contains all the documents in the repository.
        /// This is a virtual view, it has no disk counterpart.
        /// </summary>
        public IFolderView All
        {
            get
            {
                if (!ContainsFolderView(FolderViews.AllName))
                {
                    // Returns null only when the view is absent, which the constructor never
                    // allows; callers such as DoLastDownload do not check for null.
                    return null;	// for test 
                }
                return GetFolderView(FolderViews.AllName);
            }
        }

        /// <summary>
        /// Gives the predefined view 'Forms'. That contains all the document forms in the repository.
        /// This is a virtual view, it has no disk counterpart.
        /// </summary>
        public IFolderView Forms
        {
            get
            {
                if (!ContainsFolderView(FolderViews.FormsName))
                {
                    return null;	// for test 
                }
                return GetFolderView(FolderViews.FormsName);
            }
        }		

        /// <summary>
        /// Gives the predefined view 'Inbox'/'Inbox'. That contains all new or
        /// updated documents in the repository during the last download.
        /// This is a virtual view, it has no disk counterpart.
        /// </summary>
        public IFolderView Inbox
        {
            get
            {
                if (!ContainsFolderView(FolderViews.InboxName))
                {
                    return null;	// for test 
                }
                return GetFolderView(FolderViews.InboxName);
            }
        }

        /// <summary>
        /// Gives the predefined view 'Unfiled'. That contains all the new documents
        /// since the first run of the program.
        /// This is a virtual view, it has no disk counterpart.
        /// </summary>
        public IFolderView Unfiled
        {
            get
            {
                if (!ContainsFolderView(FolderViews.UnfiledName))
                {
                    return null;	// for test 
                }
                return GetFolderView(FolderViews.UnfiledName);
            }
        }

        /// <summary>
        /// Gives the predefined view 'Search'. That contains all the documents that match
        /// a search request in the repository.
        /// This is a virtual view, it has no disk counterpart.
        /// </summary>
        public IFolderView Search
        {
            get
            {
                if (!ContainsFolderView(FolderViews.SearchName))
                {
                    return null;	// for test 
                }
                return GetFolderView(FolderViews.SearchName);
            }
        }

        /// <summary>
        /// Gives the predefined user folder 'Trash'. That contains all the deleted documents
        /// in the repository since the repository has been created.
        /// </summary>
        public IFolder TrashFolder
        {
            get
            {
                if (!ContainsFolder(Folders.TrashName))
                {
                    return null;	// for test 
                }
                return GetFolder(Folders.TrashName);
            }
        }

        /// <summary>
        /// Gives the predefined user folder 'Samples'. That contains all
        /// the documents considered as sample documents
        /// in the repository since the repository has been created.
        /// </summary>
        public IFolder SamplesFolder
        {
            get
            {
                if (!ContainsFolder(Folders.SamplesName))
                {
                    return null;	// for test 
                }
                return GetFolder(Folders.SamplesName);
            }
        }

        /// <summary>
        /// Says if the folder is one of the Calbelia predefined folder views(All, Inbox, Unfiled, etc.)
        /// </summary>
        public bool IsFolderView(IDocumentContainer documentContainer)
        {
            // Matching is by name only, so any container named like a predefined view counts as a
            // view; there is no null check here, unlike the IsXxxFolderView methods.
            return PredefinedViewNames.Contains(documentContainer.Name);
        }

        /// <summary>
        /// Says if the folder is one of the Calbelia predefined folders(Trash)
        /// </summary>
        public bool IsPredefinedFolder(IDocumentContainer documentContainer)
        {
            return PredefinedFolderNames.Contains(documentContainer.Name);
        }

        /// <summary>
        /// Says if the folder is the predefined trash folder
        /// </summary>
        public bool IsTrashFolder(IDocumentContainer documentContainer)
        {
            Require.IsNotNull(documentContainer);
            // This throws if there is no Trash folder, because TrashFolder then returns null.
            return documentContainer.Name == TrashFolder.Name;
        }

        /// <summary>
        /// Says if the folder is the predefined samples folder
        /// </summary>
        public bool IsSamplesFolder(IDocumentContainer documentContainer)
        {
            // There is no null check, and it throws if there is no Samples folder.
            return documentContainer.Name == SamplesFolder.Name;
        }

        /// <summary>
        /// Says if a Folder is a user defined folder, neither a folder view nor a predefined folder
        /// </summary>
        public bool IsUserFolder(IDocumentContainer documentContainer)
        {
            // An empty name is never counted as a user folder, whatever it matches in the
            // predefined lists.
            return documentContainer.Name.Length != 0
                && !IsFolderView(documentContainer) 
                && !IsPredefinedFolder(documentContainer);
        }

        /// <summary>
        /// Add a FolderView to the repository.
        /// </summary>
        public virtual void AddFolderView(IFolderView view)
        {
            // The checks throw before anything changes, so a failed add leaves the repository
            // untouched.
            CanAddFolderView(view);
            DoAddFolderView(view);
        }

        /// <summary>
        /// Do the actual work of AddFolderView. Conditions have already been met.
        /// </summary>
        public virtual void DoAddFolderView(IFolderView view)
        {
            // Marks the repository as changed so that observers refresh.
            Fault = true;
            m_views.Add(FolderItem.KeyFor(view.Name), view);
            view.Repository = this;
            // The view's Parent and Repository point back to the root so it can reach the other
            // views.
            view.Parent = this;
        }

        /// <summary>
        /// Remove a FolderView from the repository.
        /// </summary>
        public virtual void RemoveFolderView(IFolderView view)
        {
            CanRemoveFolderView(view);
            DoRemoveFolderView(view);
        }

        /// <summary>
        /// Remove a FolderView from the repository.
        /// </summary>
        public virtual void DoRemoveFolderView(IFolderView view)
        {
            Fault = true;
            // The view is unlinked after it is removed, so a removed view cannot still reach the
            // repository.
            m_views.Remove(FolderItem.KeyFor(view.Name));
            view.Repository = null;
            view.Parent = null;
        }

        /// <summary>
        /// Overrides Folder.DoAddDocument.
        /// </summary>
        public override void DoAddDocument(IDocument document)
        {
            base.DoAddDocument(document);
            // Every document added to the repository also starts out in Unfiled; a later download
            // moves it to Inbox.
            Unfiled.AddDocument(document);
        }

        /// <summary>
        /// Process the new download and update the Inbox.
        /// The Inbox folder is the list of new documents in the repository during the last download.
        /// The unfiled folder is the list of new documents in the repository since the first run of the program.
        /// Preconditions
        /// * newDocumentPaths != null
        /// * updatedDocumentPaths != null
        /// * failedDocumentPaths != null
        /// </summary>
        /// <param name="newDocumentPaths"></param>
        /// <param name="updatedDocumentPaths"></param>
        /// <param name="failedDocumentPaths"></param>
        public void LastDownload(string[] newDocumentPaths, string[] updatedDocumentPaths, string[] failedDocumentPaths)
        {
            CanLastDownload(newDocumentPaths, updatedDocumentPaths, failedDocumentPaths);
            DoLastDownload(newDocumentPaths, updatedDocumentPaths, failedDocumentPaths);
        }

        /// <summary>
        /// Do the actual work of LastDownload. Conditions have already been met.
        /// </summary>
        public void DoLastDownload(string[] newDocumentPaths, string[] updatedDocumentPaths, string[] failedDocumentPaths)
        {
            // Clear the Inbox folder, preparing it for the following operations
            Repository.Inbox.Clear();
            // Converted to an ArrayList so Contains can be used; each lookup is a linear scan.
            ArrayList failedDocumentPathsArray = new ArrayList(failedDocumentPaths);

            // Store the new documents in the Inbox folder and the unfiled
            foreach (string documentPath in newDocumentPaths)
            {
                if (failedDocumentPathsArray.Contains(documentPath))
                {
                    // A path listed both as new and as failed is recorded as CreationFailed but
                    // still goes into Inbox.
                    DoLastDownload(documentPath, DownloadStatusType.CreationFailed);
                }
                else
                {
                    DoLastDownload(documentPath, DownloadStatusType.New);
                }
            }

            // Store the updated documents
            foreach (string documentPath in updatedDocumentPaths)
            {
                if (failedDocumentPathsArray.Contains(documentPath))
                {
                    DoLastDownload(documentPath, DownloadStatusType.UpdateFailed);
                }
                else
                {
                    DoLastDownload(documentPath, DownloadStatusType.Updated);
                }
            }
        }

        /// <summary>
        /// Update the document, the inbox and the unfiled with
        /// the new download status.
        /// </summary>
        private void DoLastDownload(string documentPath, DownloadStatusType downloadStatus)
        {
            // A path the repository does not know is skipped without any error.
            if (!Repository.All.ContainsDocument(documentPath)) return;
			
            IDocument document = Repository.All.GetDocument(documentPath);
            document.DownloadStatus = downloadStatus;
            // Clearing Inbox at the start of DoLastDownload means Inbox ends up holding only this
            // download; Unfiled and Inbox never share a document afterwards.
            Repository.Inbox.AddDocument(document);
            if (Repository.Unfiled.ContainsDocument(documentPath))
            {
                Repository.Unfiled.RemoveDocument(document);
            }
        }

        /// <summary>
        /// Update the inbox and the unfiled with documents which are not new since the last download.
        /// </summary>
        public void NewDownload()
        {
            // Documents are removed from Inbox while it is being enumerated; this only works if
            // Documents returns a copy.
            foreach (Document document in Repository.Inbox.Documents)
            {
                // Only documents that sit directly in the repository go back to Unfiled; documents
                // in user folders just leave the Inbox.
                if (Repository.ContainsDocument(document.Name))
                {
                    // Exist since first run
                    Repository.Unfiled.AddDocument(document);
                }
                Repository.Inbox.RemoveDocument(document);
            }
        }

        /// <summary>
        /// Tell the container that the document has been created or not.
        /// </summary>
        public void EndAddNewDocument(IDocument document, bool success)
        {
            CanEndAddNewDocument(document);
            DoEndAddNewDocument(document, success); 
        }

        /// <summary>
        /// Do the actual work of EndAddNewDocument. Conditions have already been met.
        /// </summary>
        public void DoEndAddNewDocument(IDocument document, bool success)
        {
            document.DownloadStatus = success ? DownloadStatusType.CreationSucceeded : DownloadStatusType.CreationFailed;

            // The document, the repository, All and Inbox are all marked changed so every listing
            // showing the document refreshes.
            document.Fault = Fault = All.Fault = Inbox.Fault = true;
            // Search is marked changed only when it holds this document, so other searches keep
            // their results.
            Search.Fault = Search.ContainsDocument(document.FullName);
        }
		
        /// <summary>
        /// Tell the container that the document addition has been aborted for any reason.
        /// </summary>
        public void AbortAddNewDocument(IDocument document)
        {
            CanAbortAddNewDocument(document);
            DoAbortAddNewDocument(document);
        }

        /// <summary>
        /// Do the actual work of AbortAddNewDocument. Conditions have already been met.
        /// </summary>
        public void DoAbortAddNewDocument(IDocument document)
        {
            // Removes the half-created document from the repository.
            RemoveDocument(document);
        }

        /// <summary>
        /// Tell the container that the document is going to be updated.
        /// </summary>
        public void BeginUpdateDocument(IDocument document)
        {
            CanBeginUpdateDocument(document);
            DoBeginUpdateDocument(document);
        }

        /// <summary>
        /// Do the actual work of BeginUpdateDocument. Conditions have already been met.
        /// </summary>
        public void DoBeginUpdateDocument(IDocument document)
        {
            document.Fault = Fault = All.Fault = true;
            // Checked first so that a document is never added to Inbox twice.
            if (!Inbox.ContainsDocument(document.FullName))
            {
                Inbox.AddDocument(document);
            }
            Inbox.Fault = true;
            // A document being updated leaves Unfiled; it now counts as part of this download.
            if (Unfiled.ContainsDocument(document.FullName))
            {
                Unfiled.RemoveDocument(document);
                Unfiled.Fault = true;
            }
            Search.Fault = Search.ContainsDocument(document.FullName);

            // The status is set last; EndUpdateDocument requires it to be Updating.
            document.DownloadStatus = DownloadStatusType.Updating;
        }

        /// <summary>
        /// Tell the container that the document has been updated or not.
        /// </summary>
        public void EndUpdateDocument(IDocument document, bool success)
        {
            CanEndUpdateDocument(document);
            DoEndUpdateDocument(document, success);
        }

        /// <summary>
        /// Do the actual work of EndUpdateDocument. Conditions have already been met.
        /// </summary>
        public void DoEndUpdateDocument(IDocument document, bool success)
        {
            document.DownloadStatus = success ? DownloadStatusType.UpdateSucceeded : DownloadStatusType.UpdateFailed;

            document.Fault = Fault = All.Fault = Inbox.Fault = true;
            // Unfiled is marked changed only when it still holds the document.
            Unfiled.Fault = Unfiled.ContainsDocument(document.FullName);
            Search.Fault = Search.ContainsDocument(document.FullName);
        }

        /// <summary>
        /// Tell the container that the document update has been aborted for any reason.
        /// </summary>
        public void AbortUpdateDocument(IDocument document)
        {
            CanAbortUpdateDocument(document);
            DoAbortUpdateDocument(document);
        }

        /// <summary>
        /// Do the actual work of AbortUpdateDocument. Conditions have already been met.
        /// </summary>
        public void DoAbortUpdateDocument(IDocument document)
        {
            // The order matters: the document leaves Inbox before it can be put back into
            // Unfiled.
            Repository.Inbox.RemoveDocument(document);
            Repository.All.Fault = true;
            // Only documents sitting directly in the root return to Unfiled, marked Old.
            if(document.Parent == Repository)
            {
                Repository.Unfiled.AddDocument(document);
                document.DownloadStatus = DownloadStatusType.Old;
            }
        }

        #endregion

        /// <summary>
        /// Preconditions for AddFolderView. 
        /// </summary>
        public virtual void CanAddFolderView(IFolderView view)
        {
            Require.IsNotNull(view, "view");
            Require.IsNotEmpty(view.Name, "view.Name");
            // View names must be unique; an existing name raises BusinessRuleException.
            Require.IsTrue(!ContainsFolderView(view.Name), "Add existing view:" + view.Name, typeof(BusinessRuleException));
            // A view may not take a predefined folder name, which keeps folder and view names
            // disjoint.
            Require.IsTrue(!PredefinedFolderNames.Contains(view.Name),
                "Add FolderView with a predefined folder name:" + view.Name,
                typeof(BusinessRuleException));
        }

        /// <summary>
        /// Preconditions for RemoveFolderView. 
        /// </summary>
        public virtual void CanRemoveFolderView(IFolderView view)
        {
            Require.IsNotNull(view, "view");
            Require.IsNotEmpty(view.Name, "view.Name");
            Require.IsTrue(ContainsFolderView(view.Name), string.Format("Add existing view {0}",view.Name), typeof(BusinessRuleException));
        }

        /// <summary>
        /// Preconditions for RemoveFolder. 
        /// </summary>
        public override void CanRemoveFolder(IFolder folder)
        {
            base.CanRemoveFolder(folder);
            // Trash can never be removed; Samples is not protected here.
            Require.IsFalse(Folders.TrashName == folder.Name, string.Format("Remove trash folder {0}",folder.FullName), typeof(BusinessRuleException));
        }

        /// <summary>
        /// Preconditions for LastDownload. 
        /// </summary>
        public void CanLastDownload(string[] newDocumentPaths, string[] updatedDocumentPaths, string[] failedDocumentPaths)
        {
            Require.IsNotNull(newDocumentPaths, "newDocumentPaths");
            Require.IsNotNull(updatedDocumentPaths, "updatedDocumentPaths");
            Require.IsNotNull(failedDocumentPaths, "failedDocumentPaths");
        }

        /// <summary>
        /// Preconditions for EndAddNewDocument. 
        /// </summary>
        public virtual void CanEndAddNewDocument(IDocument document)
        {
            Require.IsNotNull(document, "document");
            Require.IsNotEmpty(document.Name, "document.Name");
            Require.IsTrue(All.ContainsDocument(document.FullName), string.Format("Adding nonexisting document {0}",document.FullName), typeof(BusinessRuleException));
            // End must follow a begin that set Creating, otherwise BusinessRuleException is
            // raised.
            Require.IsTrue(document.DownloadStatus == DownloadStatusType.Creating, string.Format("Document unexpexted download status {0}",document.DownloadStatus), typeof(BusinessRuleException));
        }

        /// <summary>
        /// Preconditions for AbortAddNewDocument. 
        /// </summary>
        public virtual void CanAbortAddNewDocument(IDocument document)
        {
            Require.IsNotNull(document, "document");
            Require.IsNotEmpty(document.Name, "document.Name");
            Require.IsTrue(All.ContainsDocument(document.FullName), string.Format("Aborting new document addition for nonexisting document {0}",document.FullName), typeof(BusinessRuleException));
        }

        /// <summary>
        /// Preconditions for BeginUpdateDocument. 
        /// </summary>
        public virtual void CanBeginUpdateDocument(IDocument document)
        {
            Require.IsNotNull(document, "document");
            Require.IsNotEmpty(document.Name, "document.Name");
            Require.IsTrue(All.ContainsDocument(document.FullName), string.Format("Updating non existing document {0}",document.FullName), typeof(BusinessRuleException));
        }

        /// <summary>
        /// Preconditions for EndUpdateDocument. 
        /// </summary>
        public virtual void CanEndUpdateDocument(IDocument document)
        {
            Require.IsNotNull(document, "document");
            Require.IsNotEmpty(document.Name, "document.Name");
            Require.IsTrue(All.ContainsDocument(document.FullName), string.Format("Updating non existing document {0}",document.FullName), typeof(BusinessRuleException));
            // End must follow BeginUpdateDocument, which sets Updating.
            Require.IsTrue(document.DownloadStatus == DownloadStatusType.Updating,string.Format("Document unexpexted download status {0}",document.DownloadStatus), typeof(BusinessRuleException));
        }

        /// <summary>
        /// Preconditions for AbortUpdateDocument. 
        /// </summary>
        public virtual void CanAbortUpdateDocument(IDocument document)
        {
            Require.IsNotNull(document, "document");
            Require.IsNotEmpty(document.Name, "document.Name");
            Require.IsTrue(Repository.All.ContainsDocument(document.FullName), string.Format("Aborting document update for nonexisting document {0}",document.FullName), typeof(BusinessRuleException));
        }

        #region Visitable helper methods

        void IVisitable.Accept(IRepositoryItemVisitor visitor)
        {

            // Folders are visited first and the repository last, so a visitor sees the children
            // before the root.
            foreach (IFolder folder in ((IFolder)this).Folders)
            {
                // The stop flag is checked before each folder, so a stop set inside one folder
                // skips all the rest.
                if (visitor.StopIsRequested)
                    break;
                folder.Accept(visitor);
            }

            // Don't do the following if visitor wants to stop.
            if (!visitor.StopIsRequested)
            {
                visitor.VisitRepository(this);
            }

        }
		
		#endregion
    }
}
