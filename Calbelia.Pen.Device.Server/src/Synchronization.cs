/*
 * Runs one pen synchronization on a background thread and reports each stage as a remoting event.
 * Start runs Synchronize, which waits on a mutex and calls the synchronizee's Download with this
 * object. Download and its helpers call back the On* methods here, which set the current activity,
 * check for cancellation and raise paired Started/Done events or single Work events. Each Started
 * event raises a work counter and each Done event lowers it, so Complete, called from the
 * activation queue, can wait until every open stage has closed. At download end the remaining
 * pages are completed and the synchronizee commits or rolls back.
 */
using System;
using System.Collections;

using PenDevice = Calbelia.Pen.Device;
using PenLpls = Calbelia.Pen.Lpls;
using WinPower = Calbelia.Win32.PowerEvents;

namespace Calbelia.Pen.Device.Server
{
    // Inside the namespace, so that it is not hidden by the namespace Calbelia.Pen.Lpls.
    using Lpls = Calbelia;

    /// <summary>
    /// Subclasses supply DoRun, which receives whether the AllowStartSynch query was accepted. The
    /// synchronizing thread, the thread started by Run and callers of Cancel all use these fields.
    /// The activity and cancel flags are guarded by m_activitySync, the activation status is
    /// written with Interlocked, and other fields are used without a lock.
    /// </summary>
    internal abstract class Synchronization : Runtime.Remoting.ShortLivingEventSender, ISynchronization, Lpls.Threading.IActivationItem
    {
        /// <summary>
        /// A counter, not a flag: each SetVerbose call adds one, and IsVerbose reports true once it
        /// is above zero.
        /// </summary>
        private int m_verbose = 0;

        [System.NonSerialized]
        protected static Diagnostics.Log.Log Log = new Diagnostics.Log.Log();

        /// <summary>
        /// The object being synchronized. Its Download, Commit, Rollback and Complete are called
        /// with this instance, and its Id tags the log entries.
        /// </summary>
        private Synchronizable m_synchronizee = null;
        /// <summary>
        /// Set by OnDownloadStarted. While it is null, the page-completion helpers return without
        /// doing anything and NotifySubscribers works with an empty transaction list.
        /// </summary>
        private PageList m_pageList = null;
        /// <summary>
        /// Set by OnLocalCopyDone. DownloadPads, NotifySubscribers and MarkPagesForDeletion read it
        /// without a null check, so local copy has to finish before any of them runs.
        /// </summary>
        private PenLpls.DockingEngine.IDataHandler m_dataHandler = null;
        /// <summary>
        /// Subscriber that SaveFailedPage files failed pages under. NotifySubscriber and
        /// FailUncompletedPages set it before pages are completed; null files them as unknown.
        /// </summary>
        private PenLpls.DockingEngine.ISubscriber m_currentlyNotifiedSubscriber = null;
        /// <summary>
        /// Created on the first failed page. Holds addresses grouped by subscriber, is exposed
        /// through FailedPages and is consulted by MarkPagesForDeletion.
        /// </summary>
        private SubscriberPageAddresses m_failedPages = null;
        /// <summary>
        /// Starts as Success and is overwritten by undock, cancel and exception handling. Its value
        /// decides between Commit and Rollback, and whether the synchronizer is told to cancel.
        /// </summary>
        private SynchCompletionStatus m_completionStatus = SynchCompletionStatus.Success;
        /// <summary>
        /// Addresses reported through OnPadMissingPage, kept apart from failed pages. Created
        /// lazily, so PadMissingPages is null until the first one arrives.
        /// </summary>
        private ArrayList m_padMissingPages = null;

        /// <summary>
        /// Stage of the run, set by the On*Started handlers. The *InProgress properties and the
        /// user-cancel rule are derived from it.
        /// </summary>
        private enum Activity
        {
            Idle,
            Outbox,
            UpdateTemplate,
            LocalCopy,
            DownloadPads,
            NotifySubscribers,
            DeleteStrokes
        }
        /// <summary>
        /// Int backing for Status, so that Interlocked.Exchange can be used on it.
        /// </summary>
        private int m_activationStatus = 0;
        private Activity m_activity = Activity.Idle;
        private object m_activitySync = new object();

        private bool m_userAskToCancel = false;
        /// <summary>
        /// True only while the activity is Idle or Outbox; the CurrentActivity setter recomputes
        /// it.
        /// </summary>
        private bool m_userCancelable = true;
        /// <summary>
        /// Read by OnPenUndocked; this class never changes it after initialization.
        /// </summary>
        private bool m_undockShouldCancel = true;
        /// <summary>
        /// Number of stages opened by Started events and not yet closed by Done events, plus any
        /// Work events being raised at that moment.
        /// </summary>
        private int m_workCount = 0;
        /// <summary>
        /// Signaled whenever m_workCount is zero. It starts signaled, so Complete does not wait
        /// when no stage was ever opened.
        /// </summary>
        private System.Threading.ManualResetEvent m_workDone = new System.Threading.ManualResetEvent(true);

        /// <summary>
        /// Only a Synchronizable is kept. The as cast leaves the field null for any other
        /// ISynchronizable.
        /// </summary>
        internal Synchronization(ISynchronizable subject)
        {
            m_synchronizee = subject as Synchronizable;
        }

        /// <summary>
        /// Implemented by subclasses. Run passes true when a receiver accepted the AllowStartSynch
        /// query.
        /// </summary>
        protected abstract void DoRun(bool download);

        /// <summary>
        /// Maps an event id back to its SynchronizationEvent name for logging.
        /// </summary>
        protected override string DoFormatEvent(int eventId)
        {
            return ((SynchronizationEvent)eventId).ToString();
        }

        /// <summary>
        /// Signaling m_workDone releases a Complete that is blocked waiting for open stages. After
        /// the references are dropped, GC.GetTotalMemory(true) waits for a garbage collection
        /// before returning.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_workDone.Set();
                m_pageList = null;
                m_dataHandler = null;
                m_currentlyNotifiedSubscriber = null;
                GC.GetTotalMemory(true);
            }
            base.Dispose(disposing);
        }

        #region ISynchronization

        public IEngine Engine
        {
            get
            {
                // Served by the server engine singleton; the result is null if that instance is
                // not an IEngine.
                return Device.Server.Engine.Instance as IEngine;
            }
        }

        public ISynchronizer Synchronizer
        {
            get
            {
                return this.Engine.Synchronizer;
            }
        }

        public ISynchronizable Synchronizee
        {
            get
            {
                return m_synchronizee;
            }
        }

        /// <summary>
        /// True from the first stage that sets an activity until OnDownloadDone resets it to Idle.
        /// OnDownloadStarted alone leaves it false.
        /// </summary>
        public bool DownloadInProgress
        {
            get
            {
                lock (m_activitySync)
                {
                    return m_activity != Activity.Idle;
                }
            }
        }

        public bool OutboxInProgress
        {
            get
            {
                lock (m_activitySync)
                {
                    return m_activity == Activity.Outbox;
                }
            }
        }

        public bool PageListInProgress
        {
            get
            {
                lock (m_activitySync)
                {
                    // True for every stage after the outbox: template update, local copy, pad
                    // download, subscriber notification and stroke deletion.
                    return (m_activity != Activity.Idle) && (m_activity != Activity.Outbox);
                }
            }
        }

        public bool NotifyInProgress
        {
            get
            {
                lock (m_activitySync)
                {
                    return m_activity == Activity.NotifySubscribers;
                }
            }
        }

        public bool DeleteStrokesInProgress
        {
            get
            {
                lock (m_activitySync)
                {
                    return m_activity == Activity.DeleteStrokes;
                }
            }
        }

        public string[] FailedPages
        {
            get
            {
                // Null when no page has failed; otherwise lists the addresses per subscriber first
                // and the unknown ones last.
                return (m_failedPages== null) ? null : m_failedPages.Addresses;
            }
        }

        public string[] PadMissingPages
        {
            get
            {
                // ArrayList.ToArray with a type argument yields a string array, which the as cast
                // accepts.
                return (m_padMissingPages== null) ? null : m_padMissingPages.ToArray(typeof(string)) as string[];
            }
        }

        public void SetVerbose()
        {
            m_verbose ++;
        }

        public bool IsVerbose()
        {
            return m_verbose > 0;
        }

        #endregion ISynchronization

        #region ISynchronization

        public void Start()
        {
            // Returns at once; the work runs on the thread started by BeginSynchronize.
            Log.MethodEntryId(m_synchronizee.Id);
            this.BeginSynchronize();
        }

        public void Cancel()
        {
            // Sets the request flag, then checks it on another thread without throwing. If the
            // current activity allows a user cancel, the status becomes UserCanceled and the
            // synchronizer is told. Otherwise the flag stays set, and the next CheckCancel made
            // during an Idle or Outbox activity throws.
            UserAskToCancel = true;
            Lpls.Delegates.AsyncInvoke(new Lpls.Delegates.Boolean(this.CheckUserCancel), false);
        }

        public bool Release()
        {
            // Refuses while any activity other than Idle is set. Otherwise it requests a cancel
            // and reports the release as accepted.
            if (this.DownloadInProgress)
            {
                return false;
            }
            this.Cancel();
            return true;
        }

        public void CompletePage(string zeroBasedAddress, int strokesCount, bool success, string errorMessage)
        {
            // strokesCount is not used. The bool becomes an error code, and the page is completed
            // through the page list.
            this.CompleteLogicalPage(zeroBasedAddress, PenLpls.Error.ToErrorCode(success), errorMessage);
        }

        #endregion ISynchronization

        #region Lpls.Threading.IActivationItem

        public void Run(Lpls.Threading.ActivationQueue queue)
        {
            // The queue argument is not used. The private Run goes to a new thread, and this
            // method returns at once.
            new System.Threading.Thread(new System.Threading.ThreadStart(this.Run)).Start();
        }

        public virtual void Completed(object context)
        {
            // The context must be a SynchCompletionStatus; any other object makes the cast throw.
            this.Complete((SynchCompletionStatus)context, true);
        }

        public virtual void Canceled(object context, bool isCurrent)
        {
            // isCurrent is passed on to the synchronizee's Complete.
            this.Complete((SynchCompletionStatus)context, isCurrent);
        }

        public void Removed(Calbelia.Threading.ActivationQueue queue)
        {
            // Nothing to do, but activation items need it.
        }

        public object Key
        {
            get
            {
                // Key for the activation queue: the synchronizee Id.
                return this.Synchronizee.Id;
            }
        }

        public Lpls.Threading.ActivationItemStatus Status
        {
            get
            {
                return (Lpls.Threading.ActivationItemStatus)m_activationStatus;
            }
            set
            {
                // Written with Interlocked.Exchange. The getter is a plain int read converted back
                // to the enum.
                System.Threading.Interlocked.Exchange(ref m_activationStatus, (int)value);
            }
        }

        #endregion Lpls.Threading.IActivationItem

        #region Internal access

        internal SynchCompletionStatus CompletionStatus
        {
            get
            {
                return m_completionStatus;
            }
        }

        internal bool Success
        {
            get
            {
                // Success makes SafeCommit commit; every other status makes it roll back.
                return m_completionStatus == SynchCompletionStatus.Success;
            }
        }

        internal bool UserCanceled
        {
            get
            {
                return m_completionStatus == SynchCompletionStatus.UserCanceled;
            }
        }

        internal bool HasFailedPages
        {
            get
            {
                // False both when nothing was recorded and when the collection is empty.
                return (m_failedPages == null) ? false : m_failedPages.HasAddresses();
            }
        }

        internal void LplsOnLocalCopyProgress(int strokesReceived)
        {
            Log.MethodEntryId(m_synchronizee.Id, strokesReceived);
            // Raised as a Work event, so it counts as open work only while receivers are handling
            // it.
            RaiseWorkEvent(Events.LocalCopyProgress, this, new LocalCopyProgressArgs(strokesReceived));
        }

        public void LplsOnNotifyDataApplication(string category, object relocatedAddresses, int syncId)
        {
            // Only logs. The NotifyDataApplication event comes from LocalNotify instead.
            Log.MethodEntryId(m_synchronizee.Id, category, relocatedAddresses, syncId);
        }

        public void LplsOnNotifyDataReceiver(string category, object data)
        {
            Log.MethodEntryId(m_synchronizee.Id, category, data);
            RaiseWorkEvent(Events.NotifyDataReceiver, this, new NotifyDataReceiverArgs(category, data));
        }

        #endregion Internal access

        #region Device/synchronization event handlers

        protected void OnPenUndocked(Device.IPen pen)
        {
            // Records PenUndocked and asks the synchronizer to cancel. The running thread stops at
            // its next CheckCancel, which throws PenCancelException for that status.
            if (this.UndockShouldCancel)
            {
                this.UpdateStatus(SynchCompletionStatus.PenUndocked);
                this.RealSynchronizer.Cancel((ISynchronizable)pen, m_completionStatus);
            }
        }

        internal void OnDownloadStarted(PageList pageList)
        {
            Log.MethodEntryId(m_synchronizee.Id);
            // Denies system suspend for the length of the download; OnDownloadDone removes the
            // handler. This method sets no activity, so DownloadInProgress stays false until the
            // next stage sets one.
            WinPower.QuerySuspend += new System.EventHandler(this.OnDenyPowerSuspend);
            m_pageList = pageList;
            // The check comes before the Started event in every stage handler, so a cancel throw
            // never raises the work counter without a matching Done.
            this.CheckCancel();
            this.RaiseStartedEvent(Events.DownloadStarted, this);
        }

        internal void OnDownloadDone()
        {
            Log.MethodEntryId(m_synchronizee.Id);
            try
            {
                // Done is raised even when completion throws (a PGC file's pen read again), or
                // Complete would wait for it for ever.
                try
                {
                    this.SafeCompleteDownload();
                }
                finally
                {
                    this.RaiseDoneEvent(Events.DownloadDone, this, new SynchCompletionStatusArgs(m_completionStatus));
                }
            }
            finally
            {
                // Returning to Idle makes a pending user cancel allowed again.
                this.CurrentActivity = Activity.Idle;
                // Removing with a new delegate instance works because delegates compare equal by
                // target and method.
                WinPower.QuerySuspend -= new System.EventHandler(this.OnDenyPowerSuspend);
            }
        }

        private void OnDenyPowerSuspend(object sender, System.EventArgs args)
        {
            (args as WinPower.QuerySuspendArgs).Deny();
        }

        internal void OnOutboxStarted(ITransaction[] items)
        {
            Log.MethodEntryId(m_synchronizee.Id);
            // Outbox keeps user cancel allowed, as Idle does.
            this.CurrentActivity = Activity.Outbox;
            this.CheckCancel();
            this.RaiseStartedEvent(Events.OutboxStarted, this, new TransactionsArgs(items));
        }

        internal void OnOutboxItemStarted(ITransaction item)
        {
            Log.MethodEntryId(m_synchronizee.Id);
            this.CheckCancel();
            this.RaiseStartedEvent(Events.OutboxItemStarted, this, new TransactionArgs(item));
        }

        internal void OnOutboxItemDone(ITransaction item)
        {
            Log.MethodEntryId(m_synchronizee.Id);
            this.RaiseDoneEvent(Events.OutboxItemDone, this, new TransactionArgs(item));
        }

        internal void OnOutboxProgress(ITransaction[] items, ITransaction item, int progress)
        {
            // Logged as processed count over total, for example 3/10.
            Log.MethodEntryId(m_synchronizee.Id, string.Format("{0}/{1}", progress, items.Length));
            this.CheckCancel();
            this.RaiseWorkEvent(Events.OutboxProgress, this, new TransactionsProgressArgs(items, item, progress));
        }

        internal void OnOutboxDone()
        {
            Log.MethodEntryId(m_synchronizee.Id);
            this.RaiseDoneEvent(Events.OutboxDone, this, new SynchCompletionStatusArgs(m_completionStatus));
        }

        internal void OnPageListStarted(ITransaction[] items)
        {
            Log.MethodEntryId(m_synchronizee.Id);
            this.CheckCancel();
            this.RaiseStartedEvent(Events.PageListStarted, this, new TransactionsArgs(items));
        }

        internal void OnPageListDone()
        {
            Log.MethodEntryId(m_synchronizee.Id);
            this.RaiseDoneEvent(Events.PageListDone, this, new SynchCompletionStatusArgs(m_completionStatus));
        }

        internal bool OnAllowTemplateUpdate()
        {
            Log.MethodEntryId(m_synchronizee.Id);
            this.CheckCancel();
            // Receivers get the query through the event args. Its Accepted value after the raise
            // is the answer, and the return value decides whether the update goes ahead.
            Runtime.Remoting.IQuery query = new Runtime.Remoting.DenyQuery();
            this.RaiseWorkEvent(Events.AllowTemplateUpdate, this, new AllowTemplateUpdateArgs(query));
            return query.Accepted;
        }

        internal void OnTemplateUpdateStarted(bool localUpdate)
        {
            Log.MethodEntryId(m_synchronizee.Id, localUpdate);
            // From here on a user cancel stays pending until the activity returns to Idle or
            // Outbox.
            this.CurrentActivity = Activity.UpdateTemplate;
            this.CheckCancel();
            this.RaiseStartedEvent(Events.TemplateUpdateStarted, this, new TemplateUpdateStartedArgs(localUpdate));
        }

        internal void OnTemplateUpdateDone(PenLpls.ErrorCode status)
        {
            Log.MethodEntryId(m_synchronizee.Id, status);
            this.RaiseDoneEvent(Events.TemplateUpdateDone, this, new TemplateUpdateDoneArgs(status));
        }

        internal void OnLocalCopyStarted(int strokeCount)
        {
            Log.MethodEntryId(m_synchronizee.Id, strokeCount);
            // strokeCount goes into the Started args. Local copy is not user-cancelable.
            this.CurrentActivity = Activity.LocalCopy;
            this.CheckCancel();
            this.RaiseStartedEvent(Events.LocalCopyStarted, this, new LocalCopyStartedArgs(strokeCount));
        }

        internal void OnLocalCopyDone(PenLpls.DockingEngine.IDataHandler dataHandler, PenLpls.ErrorCode status)
        {
            Log.MethodEntryId(m_synchronizee.Id, status);
            // The handler is stored before the Done event is raised. Pad download, subscriber
            // notification and page deletion read it later.
            m_dataHandler = dataHandler;
            this.RaiseDoneEvent(Events.LocalCopyDone, this, new LocalCopyDoneArgs(status));
        }

        internal void OnStrokesDeleting()
        {
            Log.MethodEntryId(m_synchronizee.Id);
            // Stroke deletion is not user-cancelable either.
            this.CurrentActivity = Activity.DeleteStrokes;
            this.CheckCancel();
            this.RaiseStartedEvent(Events.StrokesDeleting, this);
        }

        internal void OnStrokesDeleted()
        {
            Log.MethodEntryId(m_synchronizee.Id);
            this.RaiseDoneEvent(Events.StrokesDeleted, this);
        }

        #endregion Device/synchronization event handlers

        #region Synchronization steps

        protected void UpdateStatus(SynchCompletionStatus status)
        {
            // No lock is taken; the last writer wins.
            m_completionStatus = status;
        }

        protected void BeginSynchronize()
        {
            // Each call starts a separate thread; Synchronize waits on its mutex before doing any
            // work.
            new System.Threading.Thread(new System.Threading.ThreadStart(this.Synchronize)).Start();
        }

        internal void DownloadPads()
        {
            Log.MethodEntry();
            // Runs only if the data handler reports missing pads and a receiver accepts
            // AllowPadDownload. Cancel exceptions from those checks and from OnPadDownloadStarted
            // come before the try and propagate.
            if (this.HasMissingPadsSafe() && this.OnAllowPadDownload())
            {
                System.Exception error = null;
                this.OnPadDownloadStarted();
                try
                {
                    m_dataHandler.DownloadPads();
                }
                catch (System.Exception e)
                {
                    // Download errors are logged and turned into an error code for PadDownloadDone
                    // instead of propagating.
                    error = e;
                    Log.LogWarning(e);
                }
                finally
                {
                    // error stays null when the download succeeded; either way it is converted
                    // into the code carried by the Done args.
                    this.OnPadDownloadDone(Pen.LplsErrorFromException(error));
                }
            }
        }

        internal void NotifySubscribers()
        {
            // Needs the data handler from local copy. Progress counts 1, 2 and so on up to the
            // subscriber count, so three subscribers give 1/3, 2/3 and 3/3.
            PenLpls.DockingEngine.ISubscribers subscribers = m_dataHandler.Subscribers;
            ITransaction[] transactions = (m_pageList == null) ? new ITransaction[0] : m_pageList.ToBeProcessed;
            Log.MethodEntry(string.Format("subscribers:{0}, transactions:{1}", subscribers.Count, transactions.Length));
            this.OnNotifySubscribersStarted(subscribers, transactions);
            try
            {
                // With no subscribers, only pages without a pad should be left. For 5 pages to
                // process and 2 pad-missing, 5 > 2 logs an error; 2 and 2 does not.
                if (subscribers.Count == 0 && m_pageList != null)
                {
                    ITransaction[] padMissingTransactions = m_pageList.PadMissing;
                    if (transactions.Length > padMissingTransactions.Length)
                    {
                        Log.Error("No subscriber detected!!!");
                    }
                }
                int progress = 0;
                // A non-COM exception from a subscriber step, including a cancel, leaves the loop,
                // but the finally still closes the stage.
                foreach (PenLpls.DockingEngine.ISubscriber subscriber in subscribers)
                {
                    PenLpls.ErrorCode errorCode = this.NotifySubscriber(subscriber);
                    this.OnNotifySubscribersProgress(subscribers, subscriber, errorCode, ++progress);
                }
            }
            finally
            {
                this.OnNotifySubscribersDone();
            }
        }

        protected void CompleteLogicalPage(string zeroBasedAddress, PenLpls.ErrorCode errorCode, string errorMessage)
        {
            // Ignored before the download has started. The page list calls OnPageCompleted for
            // each page it completes.
            if (m_pageList == null)
            {
                return;
            }
            m_pageList.CompleteLogicalPage(zeroBasedAddress, errorCode, errorMessage, new Page.CompletionHandler(this.OnPageCompleted));
        }

        internal bool MarkPagesForDeletion()
        {
            // Returns true if any subscriber was marked. A data-application subscriber is notified
            // only when no failed page is filed under it. Any other subscriber counts as marked
            // without a call. With no subscribers the result is false.
            bool marked = false;
            foreach (PenLpls.DockingEngine.ISubscriber subscriber in m_dataHandler.Subscribers)
            {
                if (Calbelia.Pen.Configuration.MatchLplsDataApplicationProgId(subscriber.ProgId))
                {
                    if (m_failedPages == null || !m_failedPages.HasAddresses(subscriber))
                    {
                        subscriber.Notify();
                        marked = true;
                    }
                }
                else
                {
                    marked = true;
                }
            }
            return marked;
        }

        #endregion Synchronization steps

        #region Helpers

        private Synchronizer RealSynchronizer
        {
            get
            {
                // The engine's synchronizer, cast to the concrete class to reach Cancel and
                // StartNext.
                return this.Engine.Synchronizer as Synchronizer;
            }
        }

        private bool UserCancelAllowed
        {
            get
            {
                lock (m_activitySync)
                {
                    // A request counts only while the activity is Idle or Outbox; during other
                    // stages it stays pending.
                    return m_userAskToCancel && m_userCancelable;
                }
            }
        }

        private bool UndockShouldCancel
        {
            get
            {
                lock (m_activitySync)
                {
                    return m_undockShouldCancel;
                }
            }
        }

        private bool HasMissingPadsSafe()
        {
            try
            {
                // A COM failure while asking is treated as no missing pads.
                return m_dataHandler.MissingPads();
            }
            
            catch (System.Runtime.InteropServices.COMException)
            {
                return false;
            }
        }

        private bool UserAskToCancel
        {
            get
            {
                lock (m_activitySync)
                {
                    return m_userAskToCancel;
                }
            }
            set
            {
                lock (m_activitySync)
                {
                    m_userAskToCancel = true;
                }
            }
        }

        private Activity CurrentActivity
        {
            get
            {
                lock (m_activitySync)
                {
                    return m_activity;
                }
            }
            set
            {
                lock (m_activitySync)
                {
                    // Setting the same activity returns early, so m_userCancelable changes only
                    // when the activity really changes.
                    if (m_activity == value)
                    {
                        return;
                    }
                    m_activity = value;
                    // For example, Outbox to LocalCopy clears it, and LocalCopy back to Idle sets
                    // it again.
                    m_userCancelable = value == Activity.Idle ||
                                       value == Activity.Outbox;
                }
            }
        }

        private void RaiseStartedEvent(int id, object sender)
        {
            RaiseStartedEvent(id, sender, System.EventArgs.Empty);
        }

        private void RaiseStartedEvent(int id, object sender, System.EventArgs args)
        {
            // Opens a stage. The first open stage, with the count going from 0 to 1, resets
            // m_workDone. Each call must be matched by one RaiseDoneEvent.
            if (m_workCount ++ == 0)
            {
                m_workDone.Reset();
            }
            Log.LogMethodEntry(FormatEvent(id), string.Format("workCount:{0}", m_workCount));
            base.RaiseEvent(id, sender, args);
        }

        private void RaiseWorkEvent(int id, object sender)
        {
            RaiseWorkEvent(id, sender, System.EventArgs.Empty);
        }

        private void RaiseWorkEvent(int id, object sender, System.EventArgs args)
        {
            // Counts as open work only during the raise. The finally restores the count even when
            // a receiver throws. For example, with one stage open the count goes 1, 2, 1 and
            // m_workDone stays reset.
            if (m_workCount ++ == 0)
            {
                m_workDone.Reset();
            }
            Log.LogMethodEntry(FormatEvent(id));
            try 
            {
                base.RaiseEvent(id, sender, args);
            }
            finally
            {
                if (-- m_workCount == 0)
                {
                    m_workDone.Set();
                }
            }
        }

        private void RaiseDoneEvent(int id, object sender)
        {
            RaiseDoneEvent(id, sender, System.EventArgs.Empty);
        }

        private void RaiseDoneEvent(int id, object sender, System.EventArgs args)
        {
            // Closes a stage opened by RaiseStartedEvent; reaching zero signals m_workDone and
            // lets Complete go on. For example, DownloadStarted and OutboxStarted give 2,
            // OutboxDone gives 1 and DownloadDone gives 0.
            try 
            {
                base.RaiseEvent(id, sender, args);
            }
            finally
            {
                if (-- m_workCount == 0)
                {
                    m_workDone.Set();
                }
                Log.LogMethodEntry(FormatEvent(id), string.Format("workCount:{0}", m_workCount));
            }
        }

        private bool OnAllowPadDownload()
        {
            Log.MethodEntryId(m_synchronizee.Id);
            this.CheckCancel();
            // Uses the same query pattern as OnAllowTemplateUpdate, raised as a Work event.
            Runtime.Remoting.IQuery query = new Runtime.Remoting.DenyQuery();
            this.RaiseWorkEvent(Events.AllowPadDownload, this, new AllowPadDownloadArgs(query));
            return query.Accepted;
        }

        private void OnPadDownloadStarted()
        {
            Log.MethodEntryId(m_synchronizee.Id);
            // Pad download is not user-cancelable.
            this.CurrentActivity = Activity.DownloadPads;
            this.CheckCancel();
            this.RaiseStartedEvent(Events.PadDownloadStarted, this);
        }

        private void OnPadDownloadDone(PenLpls.ErrorCode errorCode)
        {
            Log.MethodEntryId(m_synchronizee.Id, errorCode);
            this.RaiseDoneEvent(Events.PadDownloadDone, this, new PadDownloadDoneArgs(errorCode));
        }

        private void OnNotifySubscribersStarted(PenLpls.DockingEngine.ISubscribers subscribers, ITransaction[] transactions)
        {
            Log.MethodEntryId(m_synchronizee.Id, transactions.Length);
            // Notification is not user-cancelable.
            this.CurrentActivity = Activity.NotifySubscribers;
            this.CheckCancel();
            this.RaiseStartedEvent(Events.NotifySubscribersStarted, this, new SubscribersStartedArgs(subscribers, transactions));
        }

        private void OnNotifySubscriberStarted(PenLpls.DockingEngine.ISubscriber subscriber)
        {
            Log.MethodEntryId(m_synchronizee.Id, subscriber.ProgId);
            this.CheckCancel();
            this.RaiseStartedEvent(Events.NotifySubscriberStarted, this, new SubscriberArgs(subscriber));
        }

        private void OnLimitedApplication(PenLpls.DockingEngine.ISubscriber subscriber)
        {
            // Raised for subscribers flagged as the default application, before their regular
            // notification.
            Log.MethodEntryId(m_synchronizee.Id, subscriber.ProgId);
            this.CheckCancel();
            this.RaiseWorkEvent(Events.LimitedApplication, this, new SubscriberArgs(subscriber));
        }

        private void OnNotifyDataApplication(string category, object addresses, int syncId)
        {
            Log.MethodEntryId(m_synchronizee.Id, category, addresses, syncId);
            this.RaiseWorkEvent(Events.NotifyDataApplication, this, new NotifyDataApplicationArgs(category, addresses, syncId));
        }

        private void OnNotifySubscriberDone(PenLpls.DockingEngine.ISubscriber subscriber)
        {
            Log.MethodEntryId(m_synchronizee.Id, subscriber.ProgId);
            this.RaiseDoneEvent(Events.NotifySubscriberDone, this, new SubscriberArgs(subscriber));
        }

        private void OnNotifySubscribersProgress(PenLpls.DockingEngine.ISubscribers subscribers, PenLpls.DockingEngine.ISubscriber subscriber, PenLpls.ErrorCode errorCode, int progress)
        {
            Log.MethodEntryId(m_synchronizee.Id, string.Format("{0}/{1}", progress, subscribers.Count));
            this.CheckCancel();
            this.RaiseWorkEvent(Events.NotifySubscribersNextProgress, this, new SubscribersProgressArgs(subscribers, subscriber, errorCode, progress));
        }

        private void OnNotifySubscribersDone()
        {
            Log.MethodEntryId(m_synchronizee.Id);
            this.RaiseDoneEvent(Events.NotifySubscribersDone, this, new SynchCompletionStatusArgs(m_completionStatus));
        }

        private void OnPageCompleted(Page page, PenLpls.ErrorCode errorCode, string errorMessage)
        {
            // Adapts the page-list callback signature; the string form of the page Id serves as
            // the address.
            this.OnPageCompleted(page.Id.ToString(), errorCode, errorMessage);
        }

        private void OnPageCompleted(string zeroBasedAddress, PenLpls.ErrorCode errorCode, string errorMessage)
        {
            Log.MethodEntryId(m_synchronizee.Id, zeroBasedAddress, errorCode, errorMessage);
            // Any code other than SynchOk files the address under the current subscriber. The
            // event is raised for successes and failures alike.
            if (errorCode != PenLpls.ErrorCode.SynchOk)
            {
                this.SaveFailedPage(zeroBasedAddress);
            };
            this.RaiseWorkEvent(Events.PageCompleted, this, new PageStatusArgs(zeroBasedAddress, errorCode));
        }

        private void OnPadMissingPage(Page page, PenLpls.ErrorCode errorCode, string errorMessage)
        {
            // Pad-missing pages go to their own list, not to failed pages, so MarkPagesForDeletion
            // does not count them.
            string address = page.Id.ToString();
            Log.MethodEntryId(m_synchronizee.Id, address);
            this.SavePadMissingPage(address);
            this.RaiseWorkEvent(Events.PadMissingPageCompleted, this, new PageStatusArgs(address, errorCode));
        }

        #endregion Helpers

        #region Workers

        /// <summary>
        /// The base type lets ProcessSynchronizationException handle cancels apart from real
        /// errors.
        /// </summary>
        private class CancelException : System.ApplicationException
        {
            public CancelException(string message) : base(message)
            {
            }
        }

        private class UserCancelException : CancelException
        {
            public UserCancelException() : base("Pen synchronization has been canceled by user")
            {
                // Nothing to do.
            }
        }

        private class PenCancelException : CancelException
        {
            public PenCancelException() : base("Pen has been undocked during synchronization")
            {
                // Nothing to do.
            }
        }

        private delegate void RunHandler();

        // Beginning of asynchronous synchronization.
        private void Run()
        {
            Log.MethodEntryId(m_synchronizee.Id);
            // The accept answer from AllowStartSynch receivers becomes the flag given to DoRun.
            // DoRun runs even when the flag is false.
            Runtime.Remoting.IQuery query = new Runtime.Remoting.DenyQuery();
            this.RaiseWorkEvent(Events.AllowStartSynch, this, new AllowStartSynchArgs(query));
            this.DoRun(query.Accepted);
            Log.MethodExitId(m_synchronizee.Id);
        }

        /// <summary>
        /// Failed addresses per subscriber. Addresses with no known subscriber go to a separate
        /// list created on first use.
        /// </summary>
        private class SubscriberPageAddresses 
        {
            private Hashtable m_subscribers = new Hashtable();
            private ArrayList m_unknown = null;

            public bool HasAddresses()
            {
                return m_subscribers.Count > 0 || m_unknown != null;
            }

            public bool HasAddresses(PenLpls.DockingEngine.ISubscriber subscriber)
            {
                // A null subscriber asks about the unknown list.
                if (subscriber != null)
                {
                    return m_subscribers.ContainsKey(subscriber);
                }
                return m_unknown != null;
            }

            public string[] Addresses 
            {
                get
                {
                    // Null when empty; otherwise the per-subscriber lists in Hashtable order,
                    // followed by the unknown ones.
                    if (!HasAddresses())
                    {
                        return null;
                    }
                    ArrayList addresses = new ArrayList();
                    foreach (ArrayList subsAddresses in m_subscribers.Values)
                    {
                        addresses.AddRange(subsAddresses);
                    }
                    if (m_unknown != null)
                    {
                        addresses.AddRange(m_unknown);
                    }
                    return addresses.ToArray(typeof(string)) as string[];
                }
            }

            public void AddPageAddress(PenLpls.DockingEngine.ISubscriber subscriber, string address)
            {
                EnsurePageAddresses(subscriber).Add(address);
            }

            private ArrayList EnsurePageAddresses(PenLpls.DockingEngine.ISubscriber subscriber)
            {
                if (subscriber == null)
                {
                    if (m_unknown == null)
                    {
                        m_unknown = new System.Collections.ArrayList();
                    }
                    return m_unknown;
                }
                else
                {
                    // The Hashtable is keyed by the subscriber object, so the same subscriber
                    // reuses its list.
                    ArrayList pageAddresses = m_subscribers[subscriber] as ArrayList;
                    if (pageAddresses == null)
                    {
                        pageAddresses = new System.Collections.ArrayList();
                        m_subscribers[subscriber] = pageAddresses;
                    }
                    return pageAddresses;
                }
            }
        }

        private void CheckUserCancel()
        {
            CheckUserCancel(true);
        }

        /// <summary>
        /// Cancel's asynchronous check passes false, so it only updates the status. CheckCancel
        /// throws, so the download unwinds up to Synchronize.
        /// </summary>
        private void CheckUserCancel(bool throwException)
        {
            if (this.UserCancelAllowed)
            {
                this.UpdateStatus(SynchCompletionStatus.UserCanceled);
                this.RealSynchronizer.Cancel(m_synchronizee, m_completionStatus);
                if (throwException)
                {
                    throw new UserCancelException();
                }
            }
        }

        private void CheckPenCancel()
        {
            // Set by OnPenUndocked, and by the exception mapping for PenNotAvailableException and
            // a not-connected COM error.
            if (CompletionStatus == SynchCompletionStatus.PenUndocked)
            {
                throw new PenCancelException();
            }
        }

        private void CheckCancel()
        {
            CheckUserCancel();
            CheckPenCancel();
        }

        private void Synchronize()
        {
            // On Windows NT a mutex named in the Global namespace is used, otherwise one with no
            // name; waiting on it and releasing it bracket the whole run.
            Lpls.Threading.Mutex mutex = Lpls.Core.Environment.WinNT ?
                new Lpls.Threading.Mutex(@"Global\{00C0C4E6-ECC6-4fd9-956D-7EFDEB763DD7}", false, true) :
                new Lpls.Threading.Mutex((string)null, false, false);
            mutex.WaitOne();
            try
            {
                // Outside an active session no download is tried, and the run ends as
                // UserCanceled.
                if (Engine.IsActiveSession())
                {
                    try
                    {
                        // Download calls back into the On* handlers on this thread. A
                        // CancelException thrown from one of them lands in the catch below.
                        m_synchronizee.Download(this);
                        Runtime.Remoting.IQuery query = new Runtime.Remoting.DenyQuery();
                        this.RaiseWorkEvent(Events.AllowCompleteSynch, this, new AllowCompleteSynchArgs(query));
                        // Only an accepted AllowCompleteSynch makes the synchronizer start the
                        // next item.
                        if (query.Accepted)
                        {
                            this.RealSynchronizer.StartNext(this, m_completionStatus);
                        }
                    }
                    catch (System.Exception exception)
                    {
                        ProcessSynchronizationException(exception);
                    }
                }
                else
                {
                    m_completionStatus = SynchCompletionStatus.UserCanceled;
                }
                // Any status other than Success cancels this item in the synchronizer, whether it
                // came from an exception or from the session check.
                if (!this.Success)
                {
                    this.RealSynchronizer.Cancel(m_synchronizee, m_completionStatus);
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        private PenLpls.ErrorCode NotifySubscriber(PenLpls.DockingEngine.ISubscriber subscriber)
        {
            // Returns SynchOk unless a COM error occurs. In that case the subscriber's pages are
            // completed with the error, and its code is returned. Done is raised in the finally.
            string progId = subscriber.ProgId;
            Log.MethodEntryId(progId);
            // Set before any page is completed, so failures are filed under this subscriber. The
            // field keeps this value after the method returns.
            m_currentlyNotifiedSubscriber = subscriber;
            this.OnNotifySubscriberStarted(subscriber);
            try
            {
                if (subscriber.DefaultApplication)
                {
                    this.OnLimitedApplication(subscriber);
                }
                if (Calbelia.Pen.Configuration.MatchLplsDataApplicationProgId(progId))
                {
                    this.LocalNotify(subscriber, m_dataHandler.SyncNumber);
                }
                else if (Calbelia.Pen.Configuration.MatchLplsDataReceiverProgId(progId))
                {
                    ; // No action to undertake -- data are presented later in LocalCopyDone.
                }
                else
                {
                    // External subscribers are notified directly, then their relocated pages are
                    // completed as SynchOk.
                    subscriber.Notify();
                    this.CompleteRelocatedPages(subscriber.PageAddresses);
                }
                return PenLpls.ErrorCode.SynchOk;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Log.Error(e);
                return ProcessSubscriberNotificationException(e, subscriber);
            }
            finally
            {
                this.OnNotifySubscriberDone(subscriber);
            }
        }

        private void LocalNotify(PenLpls.DockingEngine.ISubscriber subscriber, int syncId)
        {
            this.OnNotifyDataApplication(subscriber.PaperCategory, subscriber.PageAddressesForNotification, syncId);
        }

        private void CompleteRelocatedPages(string[] relocatedAddresses)
        {
            if (m_pageList == null)
            {
                return;
            }
            m_pageList.CompleteRelocatedPages(relocatedAddresses, PenLpls.ErrorCode.SynchOk, string.Empty, new Page.CompletionHandler(this.OnPageCompleted));
        }

        /// <summary>
        /// Used on notification errors to complete the pages with the given code and message.
        /// </summary>
        private void CompleteRelocatedPages(
            string[] relocatedAddresses, PenLpls.ErrorCode errorCode, string errorMessage)
        {
            if (m_pageList == null)
            {
                return;
            }
            m_pageList.CompleteRelocatedPages(relocatedAddresses, errorCode, errorMessage, new Page.CompletionHandler(this.OnPageCompleted));
        }

        private void CompleteDuplicatedPidgets()
        {
            if (m_pageList == null)
            {
                return;
            }
            // Completes the pages that share a physical address with pages already processed; each
            // is reported through OnPageCompleted.
            m_pageList.CompletePagesHavingSamePhysicalAddressAsProcessedPages(new Page.CompletionHandler(this.OnPageCompleted));
        }

        private void FailPadMissingPages()
        {
            // Returns early when there is no page list, no pad-missing page, or the feature is
            // disabled. Only with the pad filter enabled are the pages completed, with
            // PlPlsSyncUserNoBook, through OnPadMissingPage.
            if (m_pageList == null)
            {
                return;
            }

            ITransaction[] padMissingTransactions = m_pageList.PadMissing;
            if (padMissingTransactions.Length == 0)
            {
                return;
            }
            Log.MethodEntry(string.Format("padMissing:{0}", padMissingTransactions.Length));
            
            if (m_pageList.PadMissingPagesDisabled)
            {
                return;
            }
            if (m_pageList.PadFilterEnabled)
            {
                PenLpls.ErrorCode errorCode = PenLpls.ErrorCode.PlPlsSyncUserNoBook;
                string errorMessage = PenLpls.Error.GetDescription(errorCode);
                Page.CompletionHandler completionHandler = new Page.CompletionHandler(this.OnPadMissingPage);
                string[] addresses = PageList.GetLogicalAddresses(padMissingTransactions);
                m_pageList.CompleteLogicalPages(addresses, errorCode, errorMessage, completionHandler);
            }
        }

        private void FailUncompletedPages()
        {
            // Fails every page still to be processed with the generic failure code and a resource
            // message. Runs last in SafeComplete, after the duplicate and pad-missing steps.
            if (m_pageList == null)
            {
                return;
            }
            ITransaction[] unprocessedPages = m_pageList.ToBeProcessed;
            if (unprocessedPages.Length == 0)
            {
                return;
            }

            Log.MethodEntry(string.Format("unprocessed:{0}", unprocessedPages.Length));
            
            PenLpls.ErrorCode errorCode = PenLpls.Error.ToErrorCode(false);
            string errorMessage = PenDevice.Resources.Manager.GetString("ErrorPageFailed");
            Page.CompletionHandler completionHandler = new Page.CompletionHandler(this.OnPageCompleted);
            // Without a data handler, subscribers stays null and every failure is filed as
            // unknown.
            PenLpls.DockingEngine.ISubscribers subscribers = (m_dataHandler == null) ? null : m_dataHandler.Subscribers;
            string[] addresses = PageList.GetLogicalAddresses(unprocessedPages);
            foreach (string address in addresses)
            {
                // Set for each address, so SaveFailedPage files each failure under the subscriber
                // that owns the page.
                m_currentlyNotifiedSubscriber = FindSubscriber(subscribers, address);
                m_pageList.CompleteLogicalPage(address, errorCode, errorMessage, completionHandler);
            }
        }

        private PenLpls.DockingEngine.ISubscriber FindSubscriber(
            PenLpls.DockingEngine.ISubscribers subscribers, string zeroBasedAddress)
        {
            // Matches on the physical part of the address; the first subscriber holding any page
            // with that physical address wins. When nothing matches, it logs a warning listing
            // each subscriber's addresses and returns null.
            if (subscribers == null)
            {
                return null;
            }
            string physicalAddress = PageId.GetPhysicalAddress(zeroBasedAddress);
            foreach (PenLpls.DockingEngine.ISubscriber subscriber in subscribers)
            {
                if (HasPhysicalAddress(subscriber, physicalAddress))
                {
                    return subscriber;
                }
            }
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder(256);
            messageBuilder.AppendFormat("No subscriber with physical address [{0}]", physicalAddress);
            foreach (PenLpls.DockingEngine.ISubscriber subscriber in subscribers)
            {
                messageBuilder.AppendFormat("\n   {0}: {1}", subscriber.ToString(), String.Join(",", subscriber.PageAddresses));
            }
            Log.Warning(new System.ApplicationException(messageBuilder.ToString()));
            return null;
        }

        private bool HasPhysicalAddress(PenLpls.DockingEngine.ISubscriber subscriber, string physicalAddress)
        {
            foreach (string pageAddress in subscriber.PageAddresses)
            {
                if (PageId.GetPhysicalAddress(pageAddress) == physicalAddress)
                {
                    return true;
                }
            }
            return false;
        }

        private void SavePadMissingPage(string zeroBasedAddress)
        {
            this.EnsurePadMissingPages().Add(zeroBasedAddress);
        }

        private ArrayList EnsurePadMissingPages()
        {
            if (m_padMissingPages == null)
            {
                m_padMissingPages = new ArrayList();
            }
            return m_padMissingPages;
        }

        private void SaveFailedPage(string zeroBasedAddress)
        {
            EnsureFailedPages().AddPageAddress(m_currentlyNotifiedSubscriber, zeroBasedAddress);
        }

        private SubscriberPageAddresses EnsureFailedPages()
        {
            if (m_failedPages == null)
            {
                m_failedPages = new SubscriberPageAddresses();
            }
            return m_failedPages;
        }

        private PenLpls.ErrorCode ProcessSubscriberNotificationException(System.Runtime.InteropServices.COMException e, PenLpls.DockingEngine.ISubscriber subscriber)
        {
           // The message is the localized notification-failed text with the ProgId, a newline and
           // the code's description. All of the subscriber's pages are completed with it.
           PenLpls.ErrorCode errorCode = PenLpls.Error.FromException(e);
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder(256);
            messageBuilder.AppendFormat(PenDevice.Resources.Manager.GetString("DetailErrorNotificationFailed"), subscriber.ProgId);
            messageBuilder.Append(System.Environment.NewLine);
            messageBuilder.Append(PenLpls.Error.GetDescription(errorCode));
            CompleteRelocatedPages(subscriber.PageAddresses, errorCode, messageBuilder.ToString());
            return errorCode;
        }

        private void ProcessSynchronizationException(System.Exception exception)
        {
            // Maps an exception to a completion status. PenCancelException keeps the PenUndocked
            // status that OnPenUndocked already set. A COM error counts as an undock only for
            // EVMETIX_E_PEN_NOT_CONNECTED, and any other exception means SynchError.
            if (exception is PenNotAvailableException)
            {
                Log.Warning(exception);
                this.UpdateStatus(SynchCompletionStatus.PenUndocked);
            }
            else if (exception is UserCancelException)
            {
                Log.Warning(exception);
                this.UpdateStatus(SynchCompletionStatus.UserCanceled);
            }
            else if (exception is PenCancelException)
            {
                Log.Warning(exception);
            }
            else if (exception is System.Runtime.InteropServices.COMException)
            {
                // Possible exception NoPenException(PCL_E_LPL_NO_PEN_PRESENT) thrown from LPLS.
                if ((exception as System.Runtime.InteropServices.COMException).ErrorCode == (int)PenLpls.ErrorCode.EVMETIX_E_PEN_NOT_CONNECTED)
                {
                Log.Warning(exception);
                this.UpdateStatus(SynchCompletionStatus.PenUndocked);
                }
                else
                {
                Log.Error(exception);
                this.UpdateStatus(SynchCompletionStatus.SynchError);
            }
            }
            else
            {
                Log.Error(exception);
                this.UpdateStatus(SynchCompletionStatus.SynchError);
            }
        }

        private void SafeCompleteDownload()
        {
            try
            {
                // The last-synchronization time is stamped in UTC whether completion and commit
                // succeed or throw.
                this.SafeComplete();
                this.SafeCommit();
            }
            finally
            {
                m_synchronizee.LastSynchronizationTime = System.DateTime.UtcNow;
            }
        }

        private void SafeComplete()
        {
            try
            {
                // The steps run in this order: duplicates, then pad-missing pages, then whatever
                // is still unprocessed. An exception here changes the status, which turns the
                // following commit into a rollback.
                this.CompleteDuplicatedPidgets();
                this.FailPadMissingPages();
                this.FailUncompletedPages();
            }
            catch (System.Exception e)
            {
                this.ProcessSynchronizationException(e);
            }
        }

        private void SafeCommit()
        {
            try
            {
                // Any exception from Commit or Rollback is mapped to a status, and a rollback is
                // then attempted; errors from that rollback are only logged.
                if (this.Success)
                {
                    m_synchronizee.Commit(this);
                }
                else
                {
                    m_synchronizee.Rollback(this);
                }
            }
            catch (System.Exception e)
            {
                this.ProcessSynchronizationException(e);
                this.SafeRollback();
            }
        }

        private void SafeRollback()
        {
            try
            {
                m_synchronizee.Rollback(this);
            }
            catch (System.Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Each step runs in its own try block, so a failing handler still lets the later steps
        /// run. SynchCompleting is raised and open work drained first, then Complete is raised, then
        /// the synchronizee completes. Receivers are closed last.
        /// </summary>
        private void Complete(SynchCompletionStatus status, bool isCurrent)
        {
            Log.MethodEntryId(m_synchronizee.Id);
            SynchCompletionStatusArgs args = new SynchCompletionStatusArgs(status);
            try
            {
                base.RaiseEvent(Events.SynchCompleting, this, args);
                // Blocks until every Started stage has had its Done, with no timeout. Dispose also
                // signals the event.
                this.m_workDone.WaitOne();
            }
            catch (System.Exception e)
            {
                Log.Error(e);
            }
            try
            {
                base.RaiseEvent(Events.Complete, this, args);
            }
            catch (System.Exception e)
            {
                Log.Error(e);
            }
            try
            {
                m_synchronizee.Complete(this, isCurrent);
            }
            catch (System.Exception e)
            {
                Log.Error(e);
            }
            // Receivers are closed after the synchronizee completes, so they still get the
            // Complete event.
            Runtime.Remoting.EventReceiver.Close(this);
            Log.MethodExitId(m_synchronizee.Id);
        }

        #endregion Workers
    }
}
