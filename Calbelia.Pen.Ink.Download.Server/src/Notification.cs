using System;

using Calbelia.Pen.Device;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.StorageApi;

using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.Ink.IoTags;
using Calbelia.Pen.Ink.Download.Services;
using Calbelia.Pen.Ink.Download.StrokeStorage;
using IPen = Calbelia.Pen.Lpls.StorageApi.IPen;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IPageList = Calbelia.Pen.Ink.HandwrittenData.IPageList;

namespace Calbelia.Pen.Ink.Download.Server
{
    /// <summary>
    /// Wraps one data notification from a synchronization, giving access to the pen in the stroke
    /// storage of the synchronizee's platform.
    /// </summary>
    public class Notification
	{
		private NotifyDataApplicationArgs m_notifyArgs;
		private IPen m_pen;

        [NonSerialized]
        private static Log Log = new Log();

		public Notification(ISynchronization synch, NotifyDataApplicationArgs notifyArgs)
		{
            Log.MethodEntry();

            m_notifyArgs = notifyArgs;

            ISynchronizable synchronizable = synch.Synchronizee;
            PlatformId platformId = synchronizable.PlatformId;
            IStrokeStorage m_strokeStorage = Platform.Instance[platformId].StrokeStorage;

			m_pen = m_strokeStorage.GetPen(synchronizable.AssociatedPen.Id);
        }

        public override string ToString()
        {
            return string.Format("(Id = {0}, SyncId = {1}, Category = {2}, page Count = {3})", PenId, SyncId, Category, SafePageCount);
        }

        public IPen Pen
        {
            get { return m_pen; }
        }

        public string PenId
        {
            get { return m_pen.PenId; }
        }

        public int SyncId
        {
            get { return m_notifyArgs.SyncId; }
        }
        public string Category
        {
            get { return m_notifyArgs.Category; }
        }
        public object Addresses // an array of IAddress objects
        {
            get { return m_notifyArgs.Addresses; }
        }

        /// <summary>
        /// Used only by ToString. When Addresses is null or not an array, the cast gives null and
        /// the count is 0 rather than an exception.
        /// </summary>
        private int SafePageCount
        {
            get
            {
                try { return (Addresses as Array).Length; }
                catch
                {
                    return 0;
                }
            }
       }
    }

    /// <summary>
    /// Carries one pen page through merge, recognition, tag detection, rules, saving and plug-ins
    /// for every document it belongs to. It can be cancelled between steps.
    /// </summary>
    public class PageNotification : CancelableObject
    {
        // We can't serialize this because the internals of Lpls change with 
        // every release and we don't want a remoting dependency.  We also can't
        // reference the stack page defininition because we might want it to change in size
        // 
        private Notification m_notification;

        // The device engine doesn't know about lines, so we can't hand these off
        private string m_pageAddress;

        // This is to override the copy number of the page I'm processing
        private int m_copyNumber;

        // document objects that this page has been merged into
        // after merging and ICR, each of these documents will be checked to see if it should be stored
        // usually, this will be a single document (unless the page has been preSynched)
        // the pageIndex is the index of the page in that document (0 for unsync'ed pages)
        private System.Collections.ArrayList m_updatedDocuments;

        // Did the pad already provide a serialization
        private bool m_padFileProvided;

        // keeps track of the instanceIndex from the current document
        private int m_instanceIndex;

        private PageMerger.MergeMode m_mergeMode;

        private bool m_hasRecentStrokes;
        private bool m_hasPgcStrokes;

        [NonSerialized]
        private static Log Log = new Log();

        // don't let the client call this
        private PageNotification()
        {
        }

        /// <summary>
        /// A convenience overload for the usual case of a page that belongs to a single document.
        /// </summary>
        public PageNotification(
            Notification notification,
            IStackPage stackPage,
            IDocument updatedDocument,
            PageMerger.MergeMode mergeMode,
            int instanceIndex)  // The line of the current document that this pagenote belongs to
            : this(notification, stackPage, new System.Collections.ArrayList(new IDocument[] { updatedDocument }), mergeMode, instanceIndex)
        {
            
        }

        public PageNotification(
            Notification notification,
            IStackPage stackPage,
            System.Collections.ArrayList updatedDocuments,
            PageMerger.MergeMode mergeMode,
            int instanceIndex)

        {
            m_notification = notification;
            m_pageAddress = stackPage.PageAddress;
            m_copyNumber = stackPage.CopyNumber;
            m_padFileProvided = stackPage.PadFileProvided;

            // Takes a shallow copy, so later changes to the caller's list do not affect this
            // page's updates. The documents themselves are shared.
            m_updatedDocuments = (System.Collections.ArrayList)updatedDocuments.Clone();

            m_mergeMode = mergeMode;
            m_instanceIndex = instanceIndex;

            // Stays true until GetPage reads the real value from the stack page, so tag detection
            // is allowed by default.
            m_hasRecentStrokes = true;
            m_hasPgcStrokes = false;
        }

        public System.Collections.ArrayList UpdatedDocuments
        {
            get { return m_updatedDocuments; }
        }

        public string LogicalPageAddress
        {
            get { return PageId.ToLogicalAddress(m_pageAddress, m_copyNumber); }
        }

        public string PageAddress
        {
            get { return m_pageAddress; }
        }

        public int InstanceIndex
        {
            get { return m_instanceIndex; }
        }

        public bool HasRecentStrokes
        {
            get { return m_hasRecentStrokes; }
        }

        public bool HasAttachment
        {
            get { return m_hasPgcStrokes; }
        }

        /// <summary>
        /// The order is fixed: get the page, check for cancel, update the documents, then delete.
        /// The stroke storage copy is deleted only after every document update succeeds. A failed
        /// update throws from RescuePage, so the page stays in storage.
        /// </summary>
        public IPage Process(DocumentSet documentSet)
        {
            string logicalPageAddress = LogicalPageAddress;
            Log.MethodEntry(logicalPageAddress);

            // if it fails, an exception is thrown here
            IPage page = GetPage(logicalPageAddress, SyncId);
            CheckCancel();

            // merge to the original documents and do ICR  
            // this will log an error for the page or document
            UpdateOriginalDocuments(page, documentSet);

            // The page is removed from stroke storage only when the pad provided its own
            // serialization.
            if (m_padFileProvided)
                DeletePageFromStrokeStorage(logicalPageAddress);

            return page;
        }

#region Accessors

        private IPen Pen
        {
            get { return m_notification.Pen; }
        }

        private string PenId
        {
            get { return m_notification.Pen.PenId; }
        }

        /// <summary>
        /// In TC merge mode the page is read with sync id 0 rather than this notification's id.
        /// </summary>
        private int SyncId
        {
            get { return m_mergeMode != PageMerger.MergeMode.TC ? m_notification.SyncId : 0; }
        }
#endregion

        // Stores the pages in the document model and the temporary document database
        private IPage GetPage(string pageAddress, int synchId)
        {
            Log.MethodEntry(pageAddress, synchId);

            IStackPage lplsPage = GetLplsPage(pageAddress, synchId);

            PageBuilder builder = new PageBuilder(lplsPage, m_notification.PenId);

            IPage page = builder.GetPage();

            // Get the attachment info we need
            m_hasRecentStrokes = lplsPage.HasRecentStrokes;

            m_hasPgcStrokes = lplsPage.LastAttachment != null;

            return page;
        }

        /// <summary>
        /// Takes the first page of the first stack. This assumes the address and sync id select at
        /// least one stack with at least one page, and an index error is thrown otherwise.
        /// </summary>
        private IStackPage GetLplsPage(string pageAddress, int synchId)
        {
            IPen pen = m_notification.Pen;
            IStacks stacks = pen.GetStacks(pageAddress, synchId);
            IStack stack = stacks[0];
            return stack[0];
        }

        /// <summary>
        /// A failed delete is logged and otherwise ignored. The page has already been merged, so it
        /// is only left behind in storage.
        /// </summary>
        private void DeletePageFromStrokeStorage(string pageAddress)
        {
            Log.MethodEntryId(pageAddress);

            try
            {
                m_notification.Pen.DeletePages(pageAddress);
            }
            catch (Exception e)
            {
                Log.ErrorId(pageAddress, e);
            }
        }

        // Adds the page to the original Document object at the given doc/page index location
        // this will do merging and ICR before updating the document
        // if there are multiple updated Documents, each is updated.
        private void UpdateOriginalDocuments(IPage page, DocumentSet documentSet)
        {
            // Both arguments may be null in the log text. Only the entry log guards them.
            Log.MethodEntry(page != null ? page.Address : "null",
                            documentSet != null ? string.Format("DocumentSet length = {0}", documentSet.UpdatedDocuments.Length + documentSet.NewDocuments.Length) : "DocumentSet = null");

            // Preferences or rules that fail to load come back as null. Errors from null rules are
            // later caught in ApplyDownloadRules and only logged.
            ExportPreferences exportPreferences = InitializeExportPreferences();

            IDownloadRules downloadRules = InitializeDownloadRules(exportPreferences);

            IoTagsManager ioTagsManager = new IoTagsManager(TagConfiguration.Get(), exportPreferences);

            IDocumentSerialization serializer = DocumentSerializerFactory.Create();
            bool result = true;

            // Every document is tried even after one fails. Cancelling between documents leaves
            // the remaining ones untouched.
            foreach (IDocument updatedDocument in m_updatedDocuments)
            {
                CheckCancel();
                if (!UpdateOriginalDocument(page, documentSet, updatedDocument, downloadRules, ioTagsManager, serializer))
                    result = false;
            }

            // RescuePage always throws, so Process does not go on to delete the page.
            if (!result)
                // one of the document updates failed
                // copy the original page to a backup document in the failover folder
                // and throw an exception
                RescuePage(page, documentSet);
        }

        private bool UpdateOriginalDocument(IPage page, 
                                            DocumentSet documentSet,
                                            IDocument document, 
                                            IDownloadRules downloadRules,
                                            IoTagsManager ioTagsManager,
                                            IDocumentSerialization serializer)

        {
            string documentName = document.FullName;

            try
            {

                // Documents held without strokes are loaded in full first, because merging and
                // recognition need the stroke data.
                if (!document.IncludesStrokes) // prepare the document for recognition
                {
                    serializer.Load(document);
                }
                bool properlyAdded = true;

                // Builds the id that the incoming page would have, so it can be matched against
                // the document's pages. Only synchronizable pages with that id are merged.
                string originalPageId = HandwrittenData.Factory.CreatePage(PenId, m_pageAddress, m_copyNumber, Calbelia.Pen.Configuration.IOLocalGUID).Id;

                bool icrFieldsChanged = false;

                IPageList pageList = document.Pages;

                foreach (IPage originalPage in pageList)
                {
                    if (originalPage.Id == originalPageId &&
                        originalPage.Synchronizable)
                    {

                        // User may cancel in the middle of processing
                        CheckCancel();
                        if (!UpdateOriginalDocumentPage(originalPage, page, documentSet, document, ioTagsManager, ref icrFieldsChanged))
                            properlyAdded = false;
                    }
                }

                // Page-level properties are copied into the document, and rules are applied, only
                // for single-page documents whose merge fully succeeded. Multi-page documents skip
                // both steps.
                if (pageList.Count == 1)
                {
                    IPage originalPage = pageList[0];

                    // set the HandwritingProperties
                    if (properlyAdded)
                    {
                        // Using the page means we can guarantee everything is reset, whether the document had strokes in it or not
                        if (icrFieldsChanged)
                        {
                            document.Properties.Edit(originalPage.Properties);
                        }

                        document.Properties.Activity = originalPage.Properties.Activity;
                        document.Properties.Lss.Reminder = originalPage.Properties.Lss.Reminder;
                        // When AlwaysApplyRules is set, the document is marked done no matter what
                        // the page says.
                        document.Properties.Lss.IsDone = originalPage.Properties.Lss.IsDone || Configuration.AlwaysApplyRules;
                        document.Properties.IsoLanguage = originalPage.Properties.IsoLanguage;

                        ApplyDownloadRules(downloadRules, document);
                    }
                }

                // Saving and plug-ins run even when a page merge failed. The false return is what
                // later triggers the rescue.
                document.History.LastDownloaded = DateTime.Now;

                DownloadPersistence.SaveDocument(document);

                // run the plugins
                ProcessDownloadPlugins(document);

                // If the documentSet has been newly assigned
                // (this can happen if the download receives a new document notification
                // while the page is being processed.)

                if (document.FullName != documentName)
                    documentSet.DocumentUpdateFailed(documentName);

                documentSet.TryUpdateDocument(document);

                return properlyAdded;

            }
            catch (CancelException c)
            {
                throw c;
            }
            catch (Exception e)
            {
                Log.ErrorId(documentName, e);

                // after updating documents, mark the DocmentSet with the Document that failed
                if (documentSet != null)
                    documentSet.DocumentUpdateFailed(documentName);
            }

            return false;
        }

        private bool UpdateOriginalDocumentPage(IPage originalPage, 
                                                IPage page, 
                                                DocumentSet documentSet, 
                                                IDocument document, 
                                                IoTagsManager ioTagsManager, 
                                                ref bool icrFieldsChanged)
        {
            try
            {

            // The merge comes before the settings check, so settings pages are merged but skip tag
            // detection and recognition.
            PageMerger pm = new PageMerger(originalPage);
            pm.Merge(page, m_mergeMode);

            // if the page is just about settings, done
            if (originalPage.Properties.Activity == ActivityType.Settings)
                return true;

            IStroke[] fundamentals = new IStroke[0];

            // Tags are searched only when the page has recent strokes. Their foundation strokes
            // have to be handed to recognition so they can be left out of the handwriting.
            if (Settings.Download.SearchForIoTags && HasRecentStrokes)
            {
                CheckCancel();
                TagInfo[] tags = ProcessIoTags(originalPage, ioTagsManager);
                if (tags.Length > 0)
                {
                    // pass these through - they must be removed before handwriting
                    System.Collections.ArrayList foundationStrokes = new System.Collections.ArrayList();
                    foreach (TagInfo info in tags)
                        foundationStrokes.AddRange(info.FundationStrokes);

                    fundamentals = foundationStrokes.ToArray(typeof(IStroke)) as IStroke[];
                }
            }

            // Uses a non-short-circuit OR so that recognition always runs. The flag, once true for
            // any page, stays true across the pages of the document.
            icrFieldsChanged = icrFieldsChanged | pm.DoRecognition(fundamentals);

            return true;

            }
            catch (CancelException c)
            {
                throw c;
            }
            catch (Exception e)
            {
                Log.ErrorId(document.FullName + "!" + PageId.ToLogicalAddress(originalPage.Address, originalPage.CopyNumber), e);
            }

            finally
            {
                // tell the documentSet that this page has been updated
                documentSet.OnePageUpdated(document);               
            }

            return false;
        }

        /// <summary>
        /// Tag detection failures are logged and treated as no tags, so recognition still runs.
        /// </summary>
        private TagInfo[] ProcessIoTags(IPage page, IoTagsManager ioTagsManager)
        {
            // FQuery improperly encapsulates errors, so we have to do another try/catch
            try
            {
                return ioTagsManager.Process(page, true);
            }
            catch (Exception e)
            {
                Log.Error(e);

            }
            return new TagInfo[0];
        }

        // When document pages fail, this method is invoked to copy the original
        // Lpls page to a special document.   This assures that maining data is not lost.
        private void RescuePage(IPage page, DocumentSet documentSet)
        {
            string rescuedDocumentName = string.Empty;

            try
            {
                // copy the original page over for rescue
                IDocument doc = DownloadPersistence.RescuePageDownload(page);

                if (doc != null)
                {
                    rescuedDocumentName = doc.FullName;

                    // tell the UI that the rescue doc was created
                    documentSet.TryUpdateDocument(doc);
                }

            }
            catch (CancelException c)
            {
                throw c;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            throw new DocumentUpdateFailureException("Failed to update at least one document containing page " +
                                                    page.Address, rescuedDocumentName);
        }

        /// <summary>
        /// Runs every enabled automation point in the "Download" category against this document.
        /// Each plug-in's failure is logged on its own, so the others still run.
        /// </summary>
        private void ProcessDownloadPlugins(IDocument document)
        {
            try
            {
                Calbelia.PlugIns.Core.Runtime.Selection selection = null;

                Calbelia.Pen.Ink.Sdk.IExportContext exportContext = new Calbelia.Pen.Ink.PlugIns.Utilities.ExportContext(Calbelia.Pen.Configuration.Export.ExportAsText, null);

                System.Collections.IEnumerable allAutomationPoints = Calbelia.PlugIns.Core.Runtime.Platform.Instance.PlugInRepository.EnabledAutomationPoints(true);

                foreach (Calbelia.PlugIns.Core.Runtime.AutomationPoint point in allAutomationPoints)
                {
                    if (point.Action.Category == "Download")
                    {
                        // The selection is built lazily, only when at least one download plug-in
                        // exists, and then reused for the rest.
                        if (selection == null)
                            selection = GetSelection(document);

                        try
                        {
                            Calbelia.PlugIns.Core.Runtime.Platform.Instance.Run(point.PlugInId, new Calbelia.PlugIns.Core.Runtime.Action(point.ActionId), selection, new object[] { exportContext });
                        }
                        catch (Exception e)
                        {
                            Log.Error(e);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }


        /// <summary>
        /// If the adapter cannot be created, the empty selection is returned and plug-ins still
        /// run.
        /// </summary>
        private Calbelia.PlugIns.Core.Runtime.Selection GetSelection(IDocument document)
        {
            try
            {
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                Calbelia.Pen.Ink.Sdk.IDocument docAdapter = (Calbelia.Pen.Ink.Sdk.IDocument)document.GetAdapter(typeof(Calbelia.Pen.Ink.Sdk.IDocument));
                list.Add(new Calbelia.PlugIns.Core.Runtime.SelectedItem(docAdapter));
                return new Calbelia.PlugIns.Core.Runtime.Selection((Calbelia.PlugIns.Core.Runtime.SelectedItem[])list.ToArray(typeof(Calbelia.PlugIns.Core.Runtime.SelectedItem)));
            }
            catch (Exception e)
            {
                Log.Error(e);
                return Calbelia.PlugIns.Core.Runtime.Selection.Empty as Calbelia.PlugIns.Core.Runtime.Selection;
            }
        }

        private ExportPreferences InitializeExportPreferences()
        {
            Log.MethodEntry();

            ExportPreferences exportPreferences = null;

            try
            {
                ExportPreferencesManager manager = new ExportPreferencesManager();

                exportPreferences = manager.GetExportPreferences(new MarketingExportPreferences(),
                                                                 manager.GetMachineConfiguration(),
                                                                 new ExportConfiguration(),
                                                                 Calbelia.PlugIns.Core.Runtime.Platform.Instance.PlugInRepository);

            }
            catch (Exception e)
            {
                Log.Error(string.Format("Could not initialize export preferences: reason: '{0}'", e.Message));
            }
            return exportPreferences;
        }

        private IDownloadRules InitializeDownloadRules(ExportPreferences exportPreferences)
        {
            Log.MethodEntry();

            IDownloadRules downloadRules = null;

            try
            {
                downloadRules = DownloadRulesComponent.Create(new ExportConfiguration().RulesFilePath,
                                                              exportPreferences,
                                                              Calbelia.PlugIns.Core.Runtime.Platform.Instance.PlugInRepository);
            }
            catch (Exception e)
            {
                Log.Error(string.Format("Could not initialize downloadRules: reason: '{0}'", e.Message));
            }
            return downloadRules;
        }

        private void ApplyDownloadRules(IDownloadRules downloadRules, IDocument document)
        {
            try
            {
                Log.MethodEntry(document.FullName);

                // Sets LastDownloaded again just before the rules run, since the rules may depend
                // on it.
                document.History.LastDownloaded = DateTime.Now;

                // Shortcuts are applied before the general rules.
                downloadRules.ApplyShortCuts(document);

                downloadRules.ApplyRules(document);
            }
            catch (DocumentNotDoneException)
            {
                Log.Warning(string.Format("Could not apply download rules to document: '{0}', reason: Document is not Done", document.FullName));
            }
            catch (DocumentNotSinglePageException)
            {
                Log.Warning(string.Format("Could not apply download rules to document: '{0}', reason: Document has more than 1 page", document.FullName));
            }
            catch (DownloadRuleException downloadRuleException)
            {
                Log.Error(string.Format("Could not apply download rules to document: '{0}', reason: '{1}'", document.FullName, downloadRuleException.Message));
            }
            catch (Exception e)
            {
                Log.Error(string.Format("Could not apply download rules to document: '{0}', reason: '{1}'", document.FullName, e.Message));
            }
        }
    }
}
