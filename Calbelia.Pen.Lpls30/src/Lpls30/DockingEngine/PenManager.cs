/*
 * Adapts a wrapped docking-engine object to the IPenManager interface by forwarding property
 * reads, writes and method calls to it. Pens and Epls info that come back are wrapped in new
 * Lpls30 adapter objects on every call. The private callbacks take a pen id, look the pen up
 * through the wrapped engine, wrap it, and raise the matching public event with this manager as
 * sender. Both Dispose and the finalizer route through Dispose(bool).
 */
using System;

namespace Calbelia.Pen.Lpls30.DockingEngine
{
    public partial class PenManager : Calbelia.Pen.Lpls.DockingEngine.IPenManager, IDisposable
    {
        /// <summary>
        /// Every member below dereferences this field.
        /// </summary>
        private Evmetix.Lpls30.DockingEngine.PenManager m_lplsObject;

        #region Events
        public event Calbelia.Pen.Lpls.DockingEngine.LocalCopyProgressHandler LocalCopyProgress;
        public event Calbelia.Pen.Lpls.DockingEngine.OutboxItemAddedHandler OutboxItemAdded;
        public event Calbelia.Pen.Lpls.DockingEngine.PenDockedHandler PenDocked;
        /// <summary>
        /// The accessors are empty, so added handlers are dropped and this event is never raised.
        /// </summary>
        public event Calbelia.Pen.Lpls.DockingEngine.UnsupportedPenDockedHandler UnsupportedPenDocked
        {
            add { }
            remove { }
        }
        public event Calbelia.Pen.Lpls.DockingEngine.PenUndockedHandler PenUndocked;
        public event Calbelia.Pen.Lpls.DockingEngine.PenUnlockedHandler PenUnlocked;
        #endregion

        #region Implements IPenManager
        public Calbelia.Pen.Lpls.PlatformId PlatformId { get { return Lpls.PlatformId.LPLS30; } }
        /// <summary>
        /// Each read builds a new Pens wrapper, so two reads return different wrapper objects.
        /// </summary>
        public Calbelia.Pen.Lpls.DockingEngine.IPens Pens { get { return new Calbelia.Pen.Lpls30.DockingEngine.Pens(m_lplsObject.Pens); } }
        public bool HasNetworkServiceSupport { get { return true; } }
        public string LplsVersion
        {
            get
            {
                // The version comes from the file registered as the COM server for
                // PenManagerClass, and is looked up again on each read.
                string filename = Calbelia.IO.PathServices.GetComServerPath(typeof(Evmetix.Lpls30.DockingEngine.PenManagerClass));
                System.Diagnostics.FileVersionInfo fileversion = System.Diagnostics.FileVersionInfo.GetVersionInfo(filename);
                return fileversion.FileVersion;
            }
        }

        public string EplsHost
        {
            get { return m_lplsObject.EplsHost; }
            set { m_lplsObject.EplsHost = value; }
        }

        public bool EnableRedirection
        {
            get { return m_lplsObject.EnableRedirection; }
            set { m_lplsObject.EnableRedirection = value; }
        }

        public Calbelia.Pen.Lpls.DockingEngine.IEplsInfo EplsInfo
        {
            get { return new Calbelia.Pen.Lpls30.DockingEngine.EplsInfo(m_lplsObject.EplsInfo); }
            // The value must be the concrete Lpls30 EplsInfo, because the engine stores that
            // wrapper's Handle rather than the wrapper itself.
            set { m_lplsObject.EplsInfo = (value as Calbelia.Pen.Lpls30.DockingEngine.EplsInfo).Handle; }
        }

        public bool UseEpls1xActivation
        {
            get { return m_lplsObject.UseEpls1xActivation; }
            set { m_lplsObject.UseEpls1xActivation = value; }
        }

        public bool PadFilterEnabled
        {
            // Pad filtering is not offered here: reads always give false and writes throw
            // NotSupportedException.
            get { return false; }
            set { throw new System.NotSupportedException(); }
        }
        #endregion

        #region Implements IPenManager
        /// <summary>
        /// Each call wraps the engine's pen in a new Pen object.
        /// </summary>
        public Calbelia.Pen.Lpls.DockingEngine.IPen GetPen(string Id) { return new Calbelia.Pen.Lpls30.DockingEngine.Pen(m_lplsObject.GetPen(Id)); }
        public Calbelia.Pen.Lpls.DockingEngine.IEplsInfo GetEplsInfo(string host) { return new Calbelia.Pen.Lpls30.DockingEngine.EplsInfo(m_lplsObject.GetEplsInfo(host)); }
        public void RegisterTemplateServicePack(string filename) { m_lplsObject.RegisterTemplateServicePack(filename); }
        #endregion

        #region Callbacks triggering events
        private void OnLocalCopyProgress(string penId, int receivedStrokes, int totalStrokes)
        {
            // The event is raised only when a handler is attached. Counts pass through unchanged,
            // for example 40 received of 100 total.
            if (LocalCopyProgress != null) LocalCopyProgress(this, new Calbelia.Pen.Lpls30.DockingEngine.Pen(m_lplsObject.GetPen(penId)), receivedStrokes, totalStrokes);
        }

        private void OnOutboxItemAdded(string penId, int timeStampSeconds, int timeStampMilliSeconds)
        {
            // The timestamp arrives as whole seconds plus a separate milliseconds part, and both
            // are forwarded as given.
            if (OutboxItemAdded != null) OutboxItemAdded(this, new Calbelia.Pen.Lpls30.DockingEngine.Pen(m_lplsObject.GetPen(penId)), timeStampSeconds, timeStampMilliSeconds);
        }

        private void OnPenDocked(string penId)
        {
            if (PenDocked != null) PenDocked(this, new Calbelia.Pen.Lpls30.DockingEngine.Pen(m_lplsObject.GetPen(penId)));
        }

        private void OnPenUnlocked(string penId)
        {
            if (PenUnlocked != null) PenUnlocked(this, new Calbelia.Pen.Lpls30.DockingEngine.Pen(m_lplsObject.GetPen(penId)));
        }

        private void OnPenUndocked(string penId)
        {
            // The pen is looked up by id at the time the undock is reported.
            if (PenUndocked != null) PenUndocked(this, new Calbelia.Pen.Lpls30.DockingEngine.Pen(m_lplsObject.GetPen(penId)));
        }
        #endregion

        #region Constructor and Destructor
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed after explicit disposal so that Dispose(false) does not
            // run again later.
            GC.SuppressFinalize(this);
        }

        ~PenManager()
        {
            // Passing false marks a call that comes from finalization rather than from Dispose.
            Dispose(false);
        }
        #endregion
    } // class
} // namespace
