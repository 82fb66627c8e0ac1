using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using RemoteEvent = Calbelia.Delegates.RemoteEvent;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Device;
using Calbelia.FileSystem.AccessManager;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Download.Services;
using IEngine = Calbelia.Pen.Device.IEngine;
using EngineEvent = Calbelia.Pen.Device.EngineEvent;
using IPen = Calbelia.Pen.Device.IPen;
using IPenManager = Calbelia.Pen.Device.IPenManager;

namespace Calbelia.Pen.Ink.Download.Server
{
    /// <summary>
    /// This class is used for all of the Pen Synchronization objects.
    /// </summary>
    public class Engine : PublishedObject, ISynchronizer
    {
        /// <summary>
        /// Holds the single Engine created by Start. Instance stays null until Start has run.
        /// </summary>
        [NonSerialized]
        private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

        // Holds a reference to our singleton
        [NonSerialized] private static Engine m_engine;
        private DocumentSet m_lastDocumentSet;
        // The device engine whose pens this service downloads.
        private IEngine m_deviceEngine;

        public static Engine Instance { get { return m_engine; } }

        /// <summary>
        /// Initializes the Lpls platform before the published object is created, because the
        /// constructor reads the last document set.
        /// </summary>
        static public void Start()
        {
            Log.MethodEntry();

            Calbelia.Pen.Lpls.Platform.Initialize();

            m_engine = (Engine)PublishedObject.Create(Synchronizer.ServiceType, typeof(Engine));
        }

        /// <summary>
        /// Every read and write of m_lastDocumentSet locks on the engine itself. Other code that
        /// locks the Engine instance therefore contends with these accesses.
        /// </summary>
        private object SyncLastDocumentSet
        {
            get { return this; }
        }

        // default constructor for the object when automatically constructed remotely
        public Engine(Calbelia.Runtime.Remoting.Configuration.IServiceType serviceType)
            : base(serviceType)
        {
            // Goes through the property setter, so the value is stored via SafeSetLastDocumentSet
            // and a NewDocumentSet event is raised.
            LastDocumentSet = DocumentSet.GetLast();
        }

        /// <summary>
        /// The order matters. The device engine comes first, then the file manager that the
        /// download services use, and plug-ins last so they start with persistence already set up.
        /// </summary>
        public void Init()
        {
            //Manages its own domains for the sub objects.
            StartDeviceEngine();
            StartFileManager();

            DownloadController.InitializePlugIns();
        }

        //
        // Override the Dispose method in order to kill off our services when we close
        //
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup happens only when disposing. Closing recognition can fail on
            // shutdown, so that failure is only a warning and the file manager still gets
            // released.
            if (disposing)
            {
                try
                {
                    Calbelia.Pen.HandwritingRecognition.Controller.Close();
                }
                catch (Exception e)
                {
                    Log.Warning(e);
                }

                // Do manual disposal of the file access manager so the locks held by it can be released
                IAccessManager asAccessManager =
                    Calbelia.Pen.Ink.Download.Services.DownloadPersistence.FileManager;

                if (asAccessManager != null)
                    ((IDisposable)asAccessManager).Dispose();

                // m_lastDocumentSet is dereferenced without a null check here, so it must have
                // been set by this point.
                m_lastDocumentSet.Dispose();
            }
            EventReceiver.Close(this);

            base.Dispose(disposing);
        }

        protected override string DoFormatEvent(int eventId)
        {
            SynchronizerEvent e = (SynchronizerEvent)eventId;
            return (e.ToString());
        }

        /// <summary>
        /// A new NewDocumentSet subscriber immediately gets the current set, sent under the same
        /// lock the setter uses. It cannot miss a set that changes while it subscribes.
        /// </summary>
        public override void SubscribeEvent(int id, RemoteEvent handler)
        {
            base.SubscribeEvent(id, handler);

            SynchronizerEvent e = (SynchronizerEvent)id;

            if (e == SynchronizerEvent.NewDocumentSet)
                lock (SyncLastDocumentSet)
                {
                    Invoke(SubscriptionQueue,
                           handler,
                           id,
                           this,
                           new NewDocumentSetArgs(m_lastDocumentSet));
                }
        }

        /// <summary>
        /// Gets or sets the last document
        /// </summary>
        public IDocumentSet LastDocumentSet
        {
            get
            {
                IDocumentSet result;
                lock (SyncLastDocumentSet)
                {
                    result = m_lastDocumentSet;
                }
                return result;
            }
            // The setter does not assign directly. The value goes through RaiseEvent, and
            // SafeSetLastDocumentSet stores it before subscribers are notified.
            set
            {
                RaiseEvent((int)SynchronizerEvent.NewDocumentSet, this,
                           new RemotePreInvokeCallback(SafeSetLastDocumentSet), value);
            }
        }

        /// <summary>
        /// Closes the component
        /// </summary>
        public void Exit()
        {
            Application.Exit();
        }

        // Initialize the Document cache and access manager
        private void StartFileManager()
        {
            // The sender id pairs "Download" with the process id, so locks held by this process
            // can be told apart from those of other processes.
            SenderId senderId = new SenderId("Download", System.Diagnostics.Process.GetCurrentProcess().Id);
            Calbelia.Pen.Ink.Download.Services.DownloadPersistence.FileManager = new Calbelia.FileSystem.AccessManager.AccessManager(senderId);
        }

        // Setup the pen hardware
        private void StartDeviceEngine()
        {
            DeviceEngine.Create(new EventHandler(OnDeviceEngine));
        }

        /// <summary>
        /// Stores the new set under the lock. Event args are built only when there are subscribers
        /// to receive them. Returning true lets the event go ahead.
        /// </summary>
        private bool SafeSetLastDocumentSet(IRemoteInvokeContext context)
        {
            DocumentSet documentSet = (DocumentSet)context.Data;

            lock (SyncLastDocumentSet)
            {
                m_lastDocumentSet = documentSet;
            }

            // With zero targets, no args object is allocated.
            if (context.Targets > 0)
                context.Args = new NewDocumentSetArgs(documentSet);

            return true;
        }

        /// <summary>
        /// Once the device engine exists, the service exits when it is disposed, listens for its
        /// synchronizer to become available and follows its pens.
        /// </summary>
        private void OnDeviceEngine(object sender, EventArgs args)
        {
            IEngine engine = (IEngine)sender;
            EventReceiver receiver = EventReceiver.Get(engine);
            receiver.AddEvent((int)EventSenderEvent.Disposing, new EventHandler(OnEngineDisposing));

            EventReceiver receiver1 = EventReceiver.Get(engine.Synchronizer);
            receiver1.Subscribe(new EventHandler(OnSynchronizerSubscribe));

            m_deviceEngine = engine;
            EventReceiver.Get(engine.PenManager).Subscribe(new EventHandler(OnPenManagerSubscribe));
        }

        /// <summary>
        /// Every pen the device engine knows, and every new one, is followed so that its docking
        /// can start its download.
        /// </summary>
        private void OnPenManagerSubscribe(object sender, EventArgs args)
        {
            IPenManager penManager = (IPenManager)sender;
            EventReceiver.Get(penManager).AddEvent((int)PenManagerEvent.NewPen, new EventHandler(OnNewPen));

            foreach (IPen pen in penManager)
                EventReceiver.Get(pen).Subscribe(new EventHandler(OnPenSubscribe));
        }

        private void OnNewPen(object sender, EventArgs args)
        {
            EventReceiver.Get(((NewPenArgs)args).Pen).Subscribe(new EventHandler(OnPenSubscribe));
        }

        private void OnPenSubscribe(object sender, EventArgs args)
        {
            EventReceiver.Get((IPen)sender).AddEvent((int)PenEvent.Docked, new EventHandler(OnPenDocked));
        }

        /// <summary>
        /// A docked pen is downloaded as the device engine's SynchronizeWhen says: at once
        /// (silently or verbosely), after the user agrees (Ask), or not until a download is
        /// started by hand (Later). The question is asked on its own thread, so the pen's events
        /// go on meanwhile.
        /// </summary>
        private void OnPenDocked(object sender, EventArgs args)
        {
            IPen pen = (IPen)sender;
            Log.MethodEntry(pen.Id);

            switch (m_deviceEngine.SynchronizeWhen)
            {
                case SynchronizeWhen.ImmediateSilent:
                case SynchronizeWhen.ImmediateVerbose:
                    pen.Synchronize();
                    break;
                case SynchronizeWhen.Ask:
                    if (Settings.Download.BlockingWindowsAllowed)
                        new AskDownload(pen).Start();
                    break;
            }
        }

        private class AskDownload
        {
            private IPen m_pen;

            public AskDownload(IPen pen)
            {
                m_pen = pen;
                ClientSponsor.AddRef(m_pen);
            }

            public void Start()
            {
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(Run));
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
            }

            private void Run()
            {
                try
                {
                    if (MessageBox.Show(string.Format(Resources.Manager.GetString("AskDownloadText"), m_pen.FriendlyName),
                                        Resources.Manager.GetString("AskDownloadCaption"),
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                        && m_pen.IsDocked)
                        m_pen.Synchronize();
                }
                catch (Exception e)
                {
                    Log.Warning(e);
                }
                finally
                {
                    ClientSponsor.Release(m_pen);
                }
            }
        }

        private void OnEngineDisposing(object sender, EventArgs args)
        {
            Application.Exit();
        }

        private void OnSynchronizerSubscribe(object sender, EventArgs args)
        {
            Calbelia.Pen.Device.ISynchronizer synchronizer = (Calbelia.Pen.Device.ISynchronizer)sender;
            EventReceiver receiver = EventReceiver.Get(synchronizer);

            receiver.SubscribeEvent((int)Calbelia.Pen.Device.SynchronizerEvent.NewSynchronization,
                  new EventHandler(OnNewSynchronization));
        }

        /// <summary>
        /// Each new pen synchronization gets its own Synchronization object. The reference is not
        /// kept here.
        /// </summary>
        private void OnNewSynchronization(object sender, EventArgs args)
        {
            ISynchronization synchronization = ((NewSynchronizationArgs)args).Synchronization;

            Log.MethodEntry(synchronization.Synchronizee.Id);

            if (m_deviceEngine != null && m_deviceEngine.SynchronizeWhen == SynchronizeWhen.ImmediateVerbose)
                synchronization.SetVerbose();

            new Synchronization(synchronization);
        }
    }
}
