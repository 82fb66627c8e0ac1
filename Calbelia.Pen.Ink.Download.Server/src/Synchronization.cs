/*
 * Runs one pen download session. It subscribes to the device synchronization's events, and most
 * handlers are executed one at a time on a dedicated dispatcher thread. Each downloaded page is
 * sorted by its page address and PAD file status into a page notification aimed at new or existing
 * .pen documents; once all subscribers are done, the notifications are merged and each page's
 * result is reported back to the device. The shared state is the document set, page index,
 * notification list and rescued paths. That state is created by the first notification and reset
 * when a download starts, and cancellation works through CancelException and the Cancel calls.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Calbelia;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.Ink.Download.Services;
using Calbelia.Pen.Ink.Download.StrokeStorage;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.Lpls.StorageApi;
using Calbelia.Runtime.Remoting;
using Calbelia.Threading;
using Calbelia.Windows.Forms;
using Application=Calbelia.PlugIns.Core.Runtime.Metadata.Application;
using Action=Calbelia.PlugIns.Core.Runtime.Action;
using IDocument=Calbelia.Pen.Ink.HandwrittenData.IDocument;
using IPage=Calbelia.Pen.Ink.HandwrittenData.IPage;

namespace Calbelia.Pen.Ink.Download.Server
{
	/// <summary>
	/// Lives from construction until OnSynchCompleted, which disposes it and releases the device
	/// sponsor reference taken in the constructor.
	/// </summary>
	public class Synchronization : CancelableObject, IDisposable
	{
		#region Members
		
		[NonSerialized]
		private static Log Log = new Log();
		/// <summary>
		/// Holds message boxes and dialogs keyed by the synchronizee id, so that Cancel(id) can
		/// drop or close the ones belonging to a failed session.
		/// </summary>
		private ActivationQueue m_uiQueue = new ActivationQueue();

        /// <summary>
        /// Stays null until the first page notification arrives, so every later step checks for
        /// null to cope with a download that carried no pages.
        /// </summary>
        private DocumentSet m_documentSet = null;
		/// <summary>
		/// Full paths of backup documents made by RescuePageDownload; DoSubscribersDone completes
		/// each of them in the document set after Update.
		/// </summary>
		private ArrayList m_rescuedDocuments;
		/// <summary>
		/// Page notifications collected while pages arrive and merged later, in order, by
		/// CompletePenFileCreation.
		/// </summary>
		private ArrayList m_notifications;
		/// <summary>
		/// Built by EnsureDocumentSet, which ProcessNotification calls before any PreparePage
		/// lookup uses this index.
		/// </summary>
		private PageIndex m_pageIndex;

		/// <summary>
		/// Created on first use by the Dispatcher property; creating it starts its worker thread.
		/// </summary>
		private DownloadDispatcher m_downloadDispatcher;

		#endregion

		#region Construction

		/// <summary>
		/// Leaves the lists null, so only the public constructor yields an object whose handlers
		/// can run.
		/// </summary>
		protected Synchronization()
		{}

		/// <summary>
		/// AddRef keeps the remote synchronization object alive until OnSynchCompleted releases it;
		/// the real event handlers are registered only once the subscribe callback fires.
		/// </summary>
		public Synchronization(Device.ISynchronization synch)
		{
			ClientSponsor.AddRef(synch);

			m_notifications = new ArrayList();
			m_rescuedDocuments = new ArrayList();
			EventReceiver.Get(synch).Subscribe(new EventHandler(OnSynchSubscribe));
		}

		~Synchronization()
		{
			Dispose(false);
		}
		
		#endregion

		#region Methods

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Both the Dispose and finalizer paths do the same thing: they close the event receiver
		/// tied to this object.
		/// </summary>
		private void Dispose(bool disposing)
		{
			EventReceiver.Close(this);
		}

		private static Engine Engine
		{
			get { return Engine.Instance; }
		}

		/// <summary>
		/// Lazy creation means only a session that actually dispatches something gets a worker
		/// thread; Flush and Cancel read the field directly so that they never create one.
		/// </summary>
		private DownloadDispatcher Dispatcher
		{
			get 
			{ 
				if (m_downloadDispatcher == null)
					m_downloadDispatcher = new DownloadDispatcher();

				return m_downloadDispatcher;
			}
		}

		/// <summary>
		/// Four events are dispatched to the worker thread, while SynchCompleting and
		/// SynchCompleted are handled straight away on the raising thread rather than being queued
		/// behind page work.
		/// </summary>
		private void OnSynchSubscribe(object sender, EventArgs args)
		{
			Device.ISynchronization synch = sender as Device.ISynchronization;
			EventReceiver receiver = EventReceiver.Get(synch);
			receiver.AddEvent(Event.DownloadStarted, new EventHandler(OnDownloadStarted));
			receiver.AddEvent(Event.SubscribersStarted, new EventHandler(OnSubscribersStarted));
			receiver.AddEvent(Event.NotifyDataApplication, new EventHandler(OnNotifyDataApplication));
			receiver.AddEvent(Event.SubscribersDone, new EventHandler(OnSubscribersDone));
			receiver.AddEvent(Event.SynchCompleting, new EventHandler(OnSynchCompleting));
			receiver.AddEvent(Event.SynchCompleted, new EventHandler(OnSynchCompleted));
		}

		/// <summary>
		/// Dispatch blocks the raising thread until the queue's DoneEvent is signalled, so the
		/// device sees this event handled before it moves on.
		/// </summary>
		private void OnDownloadStarted(object sender, EventArgs args)
		{
			Dispatcher.Dispatch(new EventHandler(DoDownloadStarted), sender, args);
		}

		private void OnSubscribersStarted(object sender, EventArgs args)
		{
			Dispatcher.Dispatch(new EventHandler(DoSubscribersStarted), sender, args);
		}

		private void OnNotifyDataApplication(object sender, EventArgs args)
		{
			Dispatcher.Dispatch(new EventHandler(DoNotifyDataApplication), sender, args);
		}

		private void OnSubscribersDone(object sender, EventArgs args)
		{
			Dispatcher.Dispatch(new EventHandler(DoSubscribersDone), sender, args);
		}

		/// <summary>
		/// Any status other than Success cancels the whole session for this synchronizee before the
		/// completed event arrives.
		/// </summary>
		private void OnSynchCompleting(object sender, EventArgs args)
		{
			Device.ISynchronization deviceSynch = sender as Device.ISynchronization;
 			Device.SynchCompletionStatus completionStatus = (args as Device.SynchCompletionStatusArgs).Status;
			string id = deviceSynch.Synchronizee.Id;

			Log.MethodEntry(id, completionStatus);

			if (completionStatus != Device.SynchCompletionStatus.Success)
				Cancel(id);
		}

		/// <summary>
		/// On success the advertisement is queued only when a document set exists, meaning at least
		/// one notification was processed, and it is queued before Flush so that it is in the queue
		/// when the dispatcher is told to flush.
		/// </summary>
		private void OnSynchCompleted(object sender, EventArgs args)
		{
			Device.ISynchronization deviceSynch = sender as Device.ISynchronization;
			Device.SynchCompletionStatus status = (args as Device.SynchCompletionStatusArgs).Status;
			string id = deviceSynch.Synchronizee.Id;

			Log.MethodEntry(id, status);

			if (status == Device.SynchCompletionStatus.Success)
			{
				if (m_documentSet != null && Settings.Download.BlockingWindowsAllowed && Configuration.ShowDownloadAdvertisement)
					Dispatcher.BeginDispatch(new Delegates.Void(ShowDownloadAdvertisement));

				Flush();
			}

			// Event subscriptions are closed before the sponsor is released, so no handler runs on
			// this object after the device reference is gone.
			Dispose();

			ClientSponsor.Release(deviceSynch);
		}

		#endregion
		
		#region Dispatched EventHandler

		/// <summary>
		/// Clears the per-session lists so results from an earlier session are not reused;
		/// CheckDocumentsDir may cancel the device synchronization if the documents folder is
		/// missing.
		/// </summary>
		private void DoDownloadStarted(object sender, EventArgs args)
		{
			try
			{
				Device.ISynchronization deviceSynch = sender as Device.ISynchronization;
				Log.MethodEntry(deviceSynch.Synchronizee.Id);

				m_notifications.Clear();
				m_rescuedDocuments.Clear();

				CheckDocumentsDir(deviceSynch);
			}
			catch(CancelException e)
			{
				// A cancellation ends this handler with a warning and is not passed on to the
				// dispatcher thread.
				Log.LogWarning(e);
			}
		}

		private void DoSubscribersStarted(object sender, EventArgs args)
		{
			try
			{
				Device.ISynchronization deviceSynch = sender as Device.ISynchronization;
				Log.MethodEntry(deviceSynch.Synchronizee.Id);

				ProcessPreDownloadPlugins();
			}
			catch(CancelException e)
			{
				Log.LogWarning(e);
			}
		}

		private void DoNotifyDataApplication(object sender, EventArgs args)
		{
			try
			{
				Device.ISynchronization deviceSynch = sender as Device.ISynchronization;
				Log.MethodEntry(deviceSynch.Synchronizee.Id);

				// Each NotifyDataApplication event carries one batch of page addresses, which
				// ProcessNotification turns into page notifications.
				ProcessNotification(deviceSynch, new Notification(deviceSynch, args as Device.NotifyDataApplicationArgs));
			}
			catch(CancelException e)
			{
				Log.LogWarning(e);
			}
		}

		/// <summary>
		/// The order matters here: the set is refreshed and rescued documents completed, then
		/// notifications are merged and pages reported, then the set is completed with the success
		/// flag, and only then do after-download plugins see the result.
		/// </summary>
		private void DoSubscribersDone(object sender, EventArgs args)
		{
			try
			{
				Device.ISynchronization deviceSynch = sender as Device.ISynchronization;
				Device.SynchCompletionStatus status = (args as Device.SynchCompletionStatusArgs).Status;
				Log.MethodEntry(deviceSynch.Synchronizee.Id, status);

				if (m_documentSet != null)
				{
					m_documentSet.Update();

					foreach (string document in m_rescuedDocuments)
						m_documentSet.CompleteDocument(document);
				}

				// Runs even without a document set; the notification list is then empty, so it
				// only stops the recognition engine.
				CompletePenFileCreation(deviceSynch);

				if (m_documentSet != null)
				{
					m_documentSet.Complete(status == Device.SynchCompletionStatus.Success);
                    ProcessPostDownloadPlugins(m_documentSet);
					
					// Checked after the plugins, so a session cancelled meanwhile does not launch
					// the organizer.
					CheckCancel();

					if(deviceSynch.IsVerbose() && Pen.Configuration.OrganizerPresent && Settings.Download.LaunchOrganizerAfterDownload)
					{
						try
						{
							// A failed launch is only logged; the download itself has already
							// finished.
							Process.Start(Pen.Configuration.OrganizerPath);
						}
						catch(Exception e)
						{
							Log.Error(e);
						}
					}
				}
			}
			catch(CancelException e)
			{
				Log.LogWarning(e);
			}
		}

		#endregion

		#region Synchronization

		/// <summary>
		/// Does nothing if no event was ever dispatched, because no dispatcher exists then.
		/// </summary>
		private void Flush()
		{
			if(m_downloadDispatcher != null)
				m_downloadDispatcher.Flush();
		}

		/// <summary>
		/// Marks this object cancelled first, then drops queued UI items for the id, stops the
		/// dispatcher loop and cancels the document set and every pending page notification.
		/// </summary>
		private void Cancel(string id)
		{
			Cancel();

			m_uiQueue.Cancel(id);

			if(m_downloadDispatcher != null)
				m_downloadDispatcher.Cancel();

			if(m_documentSet != null)
				m_documentSet.Cancel();

			foreach(PageNotification notification in m_notifications)
				notification.Cancel();
		}

		#endregion

		#region Pre download plugin processing

		/// <summary>
		/// Runs every enabled automation point whose action category is "BeforeDownload", passing
		/// an empty selection and an export context. A failing plugin is logged and the remaining
		/// plugins still run.
		/// </summary>
		private void ProcessPreDownloadPlugins()
		{
			try
			{
				Selection selection = (Selection)Selection.Empty;
				IExportContext exportContext = new ExportContext(Pen.Configuration.Export.ExportAsText, null);

                foreach (AutomationPoint ap in Platform.Instance.PlugInRepository.EnabledAutomationPoints(true))
                {
                    if (ap.Action.Category == "BeforeDownload")
                    {
                        try
                        {
                            Platform.Instance.Run(ap.PlugInId, new Action(ap.ActionId), selection, new object[] { exportContext });
                        }
                        catch (Exception ex)
                        {
                            Log.Error(ex);
                        }
                    }
                }

			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
		}

		#endregion
		
		#region Notification processing

		/// <summary>
		/// Each stack from the pen is walked page by page. A page that is only a "new logical page"
		/// mark, or uses the newbook service, is reported as successful without merging. A training
		/// page is reported, then deleted from the pen, and every other page goes to PreparePage.
		/// </summary>
		private void ProcessNotification(Device.ISynchronization synch, Notification notification)
		{
			Log.MethodEntry(notification);

			EnsureDocumentSet(synch.Synchronizee);

			IStacks stacks = notification.Pen			   
										 .GetStacks(notification.Addresses, notification.SyncId);

			foreach(IStack stack in stacks)
			{
				// Starts at -1 and is incremented first, so the pages of a stack get instance
				// indexes 0, 1, 2 and so on; this index becomes part of the logical address
				// reported back to the device.
				int instanceIndex = -1;

				foreach(IStackPage stackPage in stack)
				{
					instanceIndex++;
					
					IPenStrokes pageStrokes = stackPage.GetPenStrokes();					
					if (stackPage.HasPageArea("new logical page"))
					{
						IPageArea area = stackPage.GetPageArea("new logical page");

						// The area holding every stroke of the page, say 12 of 12, means the page
						// carries nothing but the new-page mark; 11 of 12 would go on to normal
						// processing.
						if (area.GetPenStrokes().Count == pageStrokes.Count)
						{							
							CheckCancel();
							SafeCompletePage(synch, PageId.ToLogicalAddress(stackPage.PageAddress,instanceIndex), pageStrokes.Count, true, string.Empty);
							continue;
						}
					}

					// Lowercased so the service match ignores case; the case labels therefore have
					// to be written in lowercase.
					switch(stackPage.Service.ToLower())
					{
						case "evmetix::newbook":
							CheckCancel();
							SafeCompletePage(synch, PageId.ToLogicalAddress(stackPage.PageAddress,instanceIndex), pageStrokes.Count, true, string.Empty);
							continue;
						// This service is not supported anymore
						// We are looking for this service to complete the page using SafeCompletePage
						// and remove the packet from the pen.
						case "calbelia::training":
							// Each training page queues its own message box before the page is
							// reported.
							CalbeliaTrainingNotSupported(synch);
							CheckCancel();
							SafeCompletePage(synch, PageId.ToLogicalAddress(stackPage.PageAddress,instanceIndex), pageStrokes.Count, true, string.Empty);
							// Deletion addresses the page by its copy number, not by the instance
							// index used for the completion report.
							notification.Pen.DeletePages(PageId.ToLogicalAddress(stackPage.PageAddress, stackPage.CopyNumber));
							continue;
					}

					PreparePage(synch, notification, stackPage, instanceIndex);
				}
			}
		}

		/// <summary>
		/// Picks a merge mode from two facts: whether any indexed document holds a page with this
		/// page's Id, and whether such a page or the downloaded page provides a PAD file. Any
		/// non-cancel failure rescues the strokes into a backup document and reports the page as
		/// failed.
		/// </summary>
		private void PreparePage(Device.ISynchronization synch, Notification notification, IStackPage stackPage, int instanceIndex)
		{
			Log.MethodEntry(notification, PageId.ToLogicalAddress(stackPage.PageAddress, stackPage.CopyNumber));

			try
			{
				// The page is built here only so that its Id can be looked up in the index and
				// compared with stored pages.
				IPage downloadedPage = Calbelia.Pen.Ink.HandwrittenData.Factory.CreatePage(notification.PenId, stackPage.PageAddress, stackPage.CopyNumber, Pen.Configuration.IOLocalGUID);

				// Retrieve documents containing this page
				IDocument[] documentsContainingdownloadedPage = m_pageIndex.GetDocuments(downloadedPage);

				// Determine if there is one page among the matching documents whose pad file is activated
				bool oneMatchingPageProvidesPadFile = AtLeastOneMatchingPageProvidesPADFile(documentsContainingdownloadedPage, downloadedPage);

				// Prepare the page merging operation
				if (documentsContainingdownloadedPage.Length == 0)
				{
					// Merging mode: Use the downloaded page strokes and create a new document with this page
					PrepareMergeInNewDocument(notification, stackPage, instanceIndex);
				}
				else if (!oneMatchingPageProvidesPadFile)
				{
					// Merging mode: Modify all documents containing a page with the same logical address by adding the downloaded page strokes
					PrepareTreatUnknownPage(notification, stackPage, documentsContainingdownloadedPage, instanceIndex);
				}
				else if (stackPage.PadFileProvided)
				{
					// Merging mode: Use the downloaded strokes to update all existing pages whose logical address is identical 
					PrepareMergeWithKnownPages(notification, stackPage, documentsContainingdownloadedPage, downloadedPage, instanceIndex);
				}
				else
				{
					// Merging mode: Use the stored page strokes (their pad file is deactivated) to build a new document 
					PrepareMergeInNewDocument(notification, stackPage, instanceIndex);
				}
			}
			catch (CancelException)
			{
				// Rethrown so that the dispatched handler's CancelException catch ends the whole
				// notification instead of rescuing this page.
				throw;
			}
			catch (Exception e)
			{
				Log.ErrorId(stackPage.PageAddress, e);

				string rescuedPath = RescuePageDownload(stackPage, notification);

				string errorDescription = GetErrorDescription(e);
				// An empty path means the rescue failed, so the description then omits the backup
				// sentence.
				if(rescuedPath != string.Empty)
					errorDescription += ". " + string.Format(Resources.Manager.GetString("BackupCreated"), rescuedPath);

				CheckCancel();
				SafeCompletePage(synch, PageId.ToLogicalAddress(stackPage.PageAddress,instanceIndex), stackPage.GetPenStrokes().Count, false, errorDescription);
				return;
			}
		}

		/// <summary>
		/// Builds the page from the pen strokes, saves it as a standalone backup document and
		/// registers it in the set, recording its path for completion. It returns that path, or an
		/// empty string if anything but a cancellation fails.
		/// </summary>
		private string RescuePageDownload(IStackPage stackPage, Notification notification)
		{
			try
			{
				Log.MethodEntry();

				PageBuilder builder = new PageBuilder(stackPage, notification.PenId);
				IPage page = builder.GetPage();

				IDocument document = DownloadPersistence.RescuePageDownload(page);

				if (document != null && m_documentSet != null)
				{
					m_documentSet.Add(document, true);
					m_rescuedDocuments.Add(((IFolderItem)document).FullName);
				}

				return ((IFolderItem)document).FullName;
			}
			catch (CancelException)
			{
				throw;
			}
			catch (Exception e)
			{
				Log.Error("Failed to rescue Download : "+e.Message);
				return string.Empty;
			}
		}

		/// <summary>
		/// The new document is written to disk here, before merging, and is then added to the set
		/// with the true flag, whereas existing documents are added with false; its notification
		/// merges in Modify mode.
		/// </summary>
		private void PrepareMergeInNewDocument(Notification notification, IStackPage stackPage, int instanceIndex)
		{
			Log.MethodEntry(notification, PageId.ToLogicalAddress(stackPage.PageAddress,stackPage.CopyNumber));

			IDocument document = CreateNewDocument(stackPage, notification.PenId);

			m_documentSet.IncrementImpactedPageCount(document);
			m_documentSet.Add(document, true);
			AddPageNotification(new PageNotification(notification, stackPage, document, PageMerger.MergeMode.Modify, instanceIndex));
		}

		/// <summary>
		/// Keeps only documents holding a page with the same Id that both provides a PAD file and
		/// is synchronizable. The impacted count rises once per such page, so a document with two
		/// matching pages counts 2, and the notification uses Synchronize mode.
		/// </summary>
		private void PrepareMergeWithKnownPages(Notification notification, IStackPage stackPage, IDocument[] documentsContainingdownloadedPage, IPage downloadedPage, int instanceIndex)
		{
			Log.MethodEntry(notification, PageId.ToLogicalAddress(stackPage.PageAddress,stackPage.CopyNumber));

			ArrayList documents = new ArrayList();

			foreach (IDocument document in documentsContainingdownloadedPage)
			{
				bool add = false;

				foreach (IPage page in document.Pages)
				{
					if (page.Id == downloadedPage.Id && page.PadFileProvided && page.Synchronizable)
					{
						add = true;
						m_documentSet.IncrementImpactedPageCount(document);
					}
				}

				if (add)
					documents.Add(document);
			}

			m_documentSet.Add(documents, false);
			AddPageNotification(new PageNotification(notification, stackPage, documents, PageMerger.MergeMode.Synchronize, instanceIndex));
		}

		/// <summary>
		/// Every matching document is impacted once. If the downloaded page carries a PAD file, its
		/// strokes are relocated into all of them; otherwise they are merged in Modify mode.
		/// </summary>
		private void PrepareTreatUnknownPage(Notification notification, IStackPage stackPage, IDocument[] documentsContainingDownloadedPage, int instanceIndex)
		{
			Log.MethodEntry(notification, PageId.ToLogicalAddress(stackPage.PageAddress,stackPage.CopyNumber));

			// We add every matching documents
			ArrayList documents = new ArrayList();

			foreach (IDocument document in documentsContainingDownloadedPage)
			{
				documents.Add(document);
				m_documentSet.IncrementImpactedPageCount(document);
			}

			m_documentSet.Add(documents, false);

			if (stackPage.PadFileProvided)
				AddPageNotification(new PageNotification(notification, stackPage, documents, PageMerger.MergeMode.RelocateAll, instanceIndex));
			else
				AddPageNotification(new PageNotification(notification, stackPage, documents, PageMerger.MergeMode.Modify, instanceIndex));
		}

		/// <summary>
		/// Stops at the first page with the same Id that provides a PAD file and ignores the
		/// synchronizable flag; an empty document array gives false.
		/// </summary>
		private bool AtLeastOneMatchingPageProvidesPADFile(IDocument[] matchingDocuments, IPage searchedPage)
		{
			foreach (IDocument document in matchingDocuments)
				foreach (IPage page in document.Pages)
					if (page.Id == searchedPage.Id && page.PadFileProvided)
						return true;

			return false;
		}

		/// <summary>
		/// The file name is chosen before the page is added, and the document is saved right away
		/// so that a real file exists for the later merge step.
		/// </summary>
		private IDocument CreateNewDocument(IStackPage stackPage, string penId)
		{
			Log.MethodEntry(penId, PageId.ToLogicalAddress(stackPage.PageAddress,stackPage.CopyNumber));

			PageBuilder builder = new PageBuilder(stackPage, penId);

			string path = GetNewFileName(builder);

			IPage page = builder.GetPage(false);
			IDocument document = Factory.CreateDocument(path);

			document.Pages.Add(page);

			DownloadPersistence.SaveDocument(document);

			Log.MethodEnd(document.FullName);
			return document;
		}

		/// <summary>
		/// Note pages and forms always get a fixed name in Subject mode with no page number. Other
		/// pages start as untitled. In the three subject modes the "subject" area is recognised
		/// with patterns only, and an empty result or a failed recognition keeps the untitled name.
		/// </summary>
		private string GetNewFileName(PageBuilder builder)
		{
			Log.MethodEntry();

			// Checked before the file naming setting, so these pages never go through subject
			// recognition.
			if(builder.Service.ToLower() == "3m::notes")
				return FileNameBuilder.BuildDownloadFilePath(Startup.DocumentsDir, "", System.DateTime.Now, Pen.Resources.PostItFileName, FileNamingMode.Subject);

			if(builder.Category.ToLower() == "calbelia::form")
				return FileNameBuilder.BuildDownloadFilePath(Startup.DocumentsDir, "", System.DateTime.Now, Pen.Resources.FormFileName, FileNamingMode.Subject);

			IPage page = builder.GetPage(false);

			string fileName = Resources.Manager.GetString("UntitledDocumentName");

			switch (Settings.Download.FileNaming)
			{
				case FileNamingMode.SubjectAndDate:
				case FileNamingMode.SubjectAndPageNumber:
				case FileNamingMode.Subject:
				{
                    // Recognition runs only if the builder found strokes in the "subject" area; a
                    // recognition error is logged and the untitled name is kept.
                    if (builder.AddStrokesFromArea("subject", ref page))
                    {
                        try
                        {
                            Controller.Process(page, Controller.RecognitionType.IsolatedCharacters);
                            string name = page.Areas["subject"].CustomAttributes["calbelia_recognition_result"].ToString();
                            if (name.Length != 0)
                                fileName = name;
                        }
                        catch (Exception exception)
                        {
                            Log.ErrorId(fileName, exception);
                        }
                    }
					break;
				}
			}

			// Without a "page_num" attribute an empty page number is passed, and the naming mode
			// setting decides how number, date and name are combined.
			string pageNum = "";
			if (page.CustomAttributes.Contains("page_num"))
			{
				pageNum = page.CustomAttributes["page_num"];
			}

			string filePath = FileNameBuilder.BuildDownloadFilePath(Startup.DocumentsDir, pageNum, System.DateTime.Now, fileName, Settings.Download.FileNaming);

			Log.MethodEnd(filePath);
			return filePath;
		}
 
		/// <summary>
		/// Does its setup only on the first notification of a session. It stamps the download time,
		/// indexes the documents folder (subfolders as set), starts recognition and registers the
		/// .pen repository. If CheckCancel throws, the set stays null and the next call redoes this
		/// setup.
		/// </summary>
		private void EnsureDocumentSet(ISynchronizable synchronizee)
		{
			if (m_documentSet == null)
			{
				synchronizee.LastDownloadedDocumentTime = System.DateTime.Now;

				m_pageIndex = new PageIndex(Startup.DocumentsDir,Settings.Download.UpdatePenFilesInSubfolders);

				// Recognition start failures are only logged; later recognition calls in
				// GetNewFileName catch their own errors.
				StartHwrRecognition();
				InitializeDocumentPersistence();
				
				CheckCancel();

				m_documentSet = new DocumentSet();
				Engine.LastDocumentSet = m_documentSet;
			}
		}

		private void StartHwrRecognition()
		{
			try
			{
				Controller.StartEngine();
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}

		private void InitializeDocumentPersistence()
		{
			try
			{
				DownloadPersistence.FileManager.FileExtensionFilter = ".pen";
				DownloadPersistence.FileManager.AddRepository(Startup.DocumentsDir);
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}

		private void AddPageNotification(PageNotification pageNotification)
		{
			// A cancelled session queues no further notifications, which keeps Cancel's loop over
			// the list complete.
			CheckCancel();

			m_notifications.Add(pageNotification);
		}
		
		/// <summary>
		/// Merges each notification into the document set in the order it was added and reports its
		/// stroke count to the device; a failed merge reports 0 strokes with an error description.
		/// A cancellation propagates and skips stopping the engine.
		/// </summary>
		private void CompletePenFileCreation(Device.ISynchronization synch)
		{
			Log.MethodEntry();

			bool attachmentPageAtLeast = false;
			
			foreach(PageNotification notification in m_notifications)
			{
				int strokesCount = 0;
				bool downloadOk = true;
				string errorDesc = "";

				try
				{
					IPage page = notification.Process(m_documentSet);
					strokesCount = page.Strokes.Count;

					if (notification.HasAttachment)
						attachmentPageAtLeast = true;
				}
				catch (CancelException)
				{
					throw;
				}
				catch (Exception e)
				{
					Log.Error("Failed to complete download for the page " + notification.LogicalPageAddress + " : " + e.Message);

					downloadOk = false;
					errorDesc = GetErrorDescription(e);
				}

				CheckCancel();
				SafeCompletePage(synch, PageId.ToLogicalAddress(notification.PageAddress,notification.InstanceIndex), strokesCount, downloadOk, errorDesc);
			}

			StopHwrEngine();

			// The advice is shown once per session, however many pages had attachments.
			if (attachmentPageAtLeast)
				AdviseUserAboutioTagsDoubleProcessing(synch);
		}

		/// <summary>
		/// Maps an exception to a localized message. For example, a document update failure with a
		/// backup path gives the update failure text, then ". ", then the backup sentence with that
		/// path; with an empty path only the failure text is returned.
		/// </summary>
		private string GetErrorDescription(Exception e)
		{
			if (e is PageCreationFailureException)
				return Resources.Manager.GetString("ErrorPageCreationFailure");
			if (e is DocumentUpdateFailureException)
			{
				StringBuilder builder = new StringBuilder(Resources.Manager.GetString("ErrorDocumentUpdateFailure"), 256);
				if ((e as DocumentUpdateFailureException).BackupPath.Length > 0)
				{
					builder.Append(". ");
					builder.AppendFormat(Resources.Manager.GetString("BackupCreated"), (e as DocumentUpdateFailureException).BackupPath);
				}
				return builder.ToString();
			}
			return Resources.Manager.GetString("ErrorNotificationUnexpectedError");
		}
		
		#endregion

		#region Post download plugin processing

		/// <summary>
		/// The selection is built once, on the first "AfterDownload" automation point, so a session
		/// with no such plugins loads no documents. Plugin errors are logged one by one, and
		/// cancellation is rethrown.
		/// </summary>
		private void ProcessPostDownloadPlugins(DocumentSet documentSet)
		{
			try
			{
				Selection selection = null;
				IExportContext exportContext = new ExportContext(Pen.Configuration.Export.ExportAsText, null);

				foreach (AutomationPoint ap in Platform.Instance.PlugInRepository.EnabledAutomationPoints(true))
				{
                    if (ap.Action.Category == "AfterDownload")
					{
						if (selection == null)
							selection = GetSelection(documentSet);

						try
						{
							Platform.Instance.Run(ap.PlugInId, new Action(ap.ActionId), selection, new object[] { exportContext });
						}
						catch (Exception ex)
						{
							Log.Error(ex);
						}
					}
				}

			}
			catch (CancelException)
			{
				throw;
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}

		/// <summary>
		/// Loads updated documents first and then new ones, adapting each to the SDK document type.
		/// Any failure other than cancellation replaces the whole selection with the empty one.
		/// </summary>
		private Selection GetSelection(DocumentSet documentSet)
		{
			try
			{
				ArrayList selectedItems = new ArrayList();

				IDocumentSerialization serializer = DocumentSerializerFactory.Create();
			
				foreach (string document in documentSet.UpdatedDocuments)
				{
					IDocument handwrittenData = serializer.Load(document);
					Ink.Sdk.IDocument pluginDocument = (Ink.Sdk.IDocument) ((Calbelia.ExtensionInterface.IAdaptable) handwrittenData).GetAdapter(typeof(Ink.Sdk.IDocument));
					selectedItems.Add(new SelectedItem(pluginDocument));
				}

				foreach (string document in documentSet.NewDocuments)
				{
					IDocument handwrittenData = serializer.Load(document);
					Ink.Sdk.IDocument pluginDocument = (Ink.Sdk.IDocument) ((Calbelia.ExtensionInterface.IAdaptable) handwrittenData).GetAdapter(typeof(Ink.Sdk.IDocument));
					selectedItems.Add(new SelectedItem(pluginDocument));
				}
				
				return new Selection((SelectedItem[])selectedItems.ToArray(typeof(SelectedItem)));			
			}
			catch (CancelException)
			{
				throw;
			}
			catch (Exception e)
			{
				Log.Error(e);

				return (Selection)Selection.Empty;
			}
		}
		#endregion 

		#region SafePageCompletion

		/// <summary>
		/// A failure to report to the device is only a warning, so one page cannot stop the
		/// reporting loop in CompletePenFileCreation; callers pass the logical address built from
		/// the page address and instance index.
		/// </summary>
		private void SafeCompletePage(Device.ISynchronization synch, string zeroBasedAddress, int strokesCount, bool success, string errorMessage)
		{
			try
			{
				synch.CompletePage(zeroBasedAddress, strokesCount, success, errorMessage);
			}
			catch (Exception e)
			{
				Log.LogWarning(e);
			}
		}

		#endregion 

		#region stop tasks

		/// <summary>
		/// Called after every notification has been merged, since merging and file naming may still
		/// need recognition.
		/// </summary>
		private void StopHwrEngine()
		{
			try
			{
				Controller.StopEngine();
			}
			catch (Exception e)
			{
				Log.LogWarning(e);
			}
		}

		#endregion

		#region ShowDownloadAdvertisement
		/// <summary>
		/// Runs on the dispatcher thread through BeginDispatch. The flag is cleared before the
		/// dialog opens, so Yes, which opens the help file at the overview topic, and Cancel both
		/// leave it off; any other result stores the dialog's ShowNextTime choice.
		/// </summary>
		private void ShowDownloadAdvertisement()
		{
			using (FirstDownloadDialog dialog = new FirstDownloadDialog())
			{
				Configuration.ShowDownloadAdvertisement = false;

				dialog.ShowInTaskbar = true;
				ControlServices.SetForeground(dialog);
				DialogResult result = dialog.ShowDialog(ControlServices.CurrentProcessMainForm);

				if (result == DialogResult.Yes)
				{
					try
					{
						Process.Start("hh.exe", String.Format("{0}::{1}", Pen.Configuration.HelpFilePath, "/html/iotags_overview.htm"));
					}
					catch (Exception e)
					{
						Log.Warning(e);
					}
				}
				else if (result != DialogResult.Cancel)
				{
					Configuration.ShowDownloadAdvertisement = dialog.ShowNextTime;
				}

			}
		}
		#endregion

		#region AdviseUserAboutioTagsDoubleProcessing
		/// <summary>
		/// Queued under the synchronizee id so that a later Cancel(id) can close the dialog.
		/// </summary>
		private void AdviseUserAboutioTagsDoubleProcessing(Device.ISynchronization deviceSynch)
		{
			if (Settings.Download.BlockingWindowsAllowed && Configuration.ShowIoTagsDoubleProcessingAdvertisement)
			{
				IoTagsDoubleProcessingItem item = new IoTagsDoubleProcessingItem(deviceSynch.Synchronizee.Id);
				m_uiQueue.Start(item);
			}
		}

		/// <summary>
		/// A queue item that shows the double-processing advice modally and stores the user's
		/// ShowNextTime choice.
		/// </summary>
		private class IoTagsDoubleProcessingItem : ActivationItem
		{
			private string m_id;
			private IoTagsDoubleProcessingDialog m_dialog;

			public IoTagsDoubleProcessingItem(string id)
			{
				m_id = id;
			}
			public override void Run(ActivationQueue queue)
			{
                // The dialog is also kept in the field, which is non-null only while it is
                // showing, so that Canceled can close it.
                using (IoTagsDoubleProcessingDialog dialog = m_dialog = new IoTagsDoubleProcessingDialog())
                {
                    m_dialog.ShowInTaskbar = true;
                    ControlServices.SetForeground(m_dialog);
                    m_dialog.ShowDialog();
                    Configuration.ShowIoTagsDoubleProcessingAdvertisement = m_dialog.ShowNextTime;
                }
				m_dialog = null;

				// Handing the item back to the queue lets the next queued item start after this
				// dialog closes.
				queue.StartNext(this);
			}
			public override void Canceled(object context, bool isCurrent)
			{
				if (m_dialog != null)
					m_dialog.Close();
			}
			public override object Key
			{
				get { return m_id; }
			}
		}

		#endregion

		#region CheckDocumentsDir
		/// <summary>
		/// A missing documents folder queues an error message and cancels the device
		/// synchronization instead of throwing, so DoDownloadStarted returns normally.
		/// </summary>
		private void CheckDocumentsDir(Device.ISynchronization deviceSynch)
		{
			string dir = Startup.DocumentsDir;
			if (!Directory.Exists(dir))
			{
				Log.Error(dir + " doesn't exists");

				MessageBoxActivationItem item = new MessageBoxActivationItem(deviceSynch.Synchronizee.Id,
					String.Format(Resources.Manager.GetString("ErrorDirectoryNotAccessible"), dir),
					Resources.Manager.GetString("ErrorCaption"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);

				m_uiQueue.Start(item);

				deviceSynch.Cancel();
			}
		}
		#endregion

		#region CalbeliaTraining

		private void CalbeliaTrainingNotSupported(Device.ISynchronization deviceSynch)
		{
			MessageBoxActivationItem item = new MessageBoxActivationItem(deviceSynch.Synchronizee.Id,
				Resources.Manager.GetString("UseMyScriptNotesTraining"),
				Resources.Manager.GetString("ICRTrainingCaption"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);

			m_uiQueue.Start(item);
		}
		#endregion

		#region Dispatcher

        /// <summary>
        /// Runs dispatched handlers one at a time on a single named thread. Flush and Cancel both
        /// signal the kill event to end the loop; Flush then has the queue flush what remains,
        /// while Cancel cancels the queue.
        /// </summary>
        internal class DownloadDispatcher
        {
            private Thread m_thread;
            private DispatchQueue m_queue;
            private bool m_flush;
            private ManualResetEvent m_killedEvent;

            public DownloadDispatcher()
            {
                m_thread = new Thread(new ThreadStart(Run));
                m_thread.Name = "Download Dispatcher";
                // OnDispatchItem is the callback the queue uses to run each item.
                m_queue = new DispatchQueue(new Delegates.ObjectHandler(OnDispatchItem));
                m_killedEvent = new ManualResetEvent(false);
                m_thread.Start();
            }

            public void Flush()
            {
                // Ends the dispatcher thread message loop
                m_killedEvent.Set();

                m_flush = true;
            }

            public void Cancel()
            {
                // Ends the dispatcher thread message loop
                m_killedEvent.Set();

                m_queue.Cancel();
            }

            #region Item dispatch

            #region EventHandler dispatch
            public void BeginDispatch(EventHandler handler, object sender, EventArgs args)
            {
                m_queue.Enqueue(new EventHandlerItem(handler, sender, args));
            }

            private class EventHandlerItem : IDispatchable
            {
                private EventHandler m_handler;
                private object m_sender;
                private EventArgs m_args;
                public EventHandlerItem(EventHandler handler, object sender, EventArgs args)
                {
                    m_handler = handler;
                    m_sender = sender;
                    m_args = args;
                }

                public void Run()
                {
                    this.m_handler(this.m_sender, this.m_args);
                }
            }

            /// <summary>
            /// Same as BeginDispatch, but the caller blocks until the queue's DoneEvent is
            /// signalled.
            /// </summary>
            public void Dispatch(EventHandler handler, object sender, EventArgs args)
            {
                BeginDispatch(handler, sender, args);
                m_queue.DoneEvent.WaitOne();
            }
            #endregion

            #region Void handler dispatch
            public void BeginDispatch(Delegates.Void handler)
            {
                m_queue.Enqueue(new VoidHandlerItem(handler));
            }

            private class VoidHandlerItem : IDispatchable
            {
                private Delegates.Void m_handler;

                public VoidHandlerItem(Delegates.Void handler)
                {
                    m_handler = handler;
                }

                public void Run()
                {
                    m_handler();
                }
            }

            public void Dispatch(Delegates.Void handler)
            {
                BeginDispatch(handler);
                m_queue.DoneEvent.WaitOne();
            }
            #endregion

            private interface IDispatchable
            {
                void Run();
            }
            #endregion

            /// <summary>
            /// Every enqueued item is either an EventHandlerItem or a VoidHandlerItem, and both
            /// implement IDispatchable.
            /// </summary>
            private void OnDispatchItem(object obj)
            {
                (obj as IDispatchable).Run();
            }

            /// <summary>
            /// Sets the UI culture on this thread so that resource strings fetched by handlers are
            /// localized. It then dequeues while data is available, stops once the kill event wins,
            /// and flushes the queue if Flush was requested.
            /// </summary>
            private void Run()
            {
                DispatchQueue queue = m_queue;
                if (queue == null)
                    return;

                Pen.Configuration.SetCurrentUICulture();

                // The data event comes first on purpose, because WaitAny returns the lowest
                // signalled index; pending items are still dequeued after the kill event is set.
                WaitHandle[] wait = new WaitHandle[] { queue.DataAvailableEvent, m_killedEvent };

                while (WaitHandle.WaitAny(wait) == 0)
                    queue.Dequeue();

                if (m_flush)
                    m_queue.Flush();
            }


        }
		#endregion
    }
}
