using System;
using Calbelia;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.Settings
{
    /// <summary>
    /// Event class
    /// </summary>
    public class PenSettingsEvent
    {
        /// <summary>
        /// Load pen selection event
        /// </summary>
        public event PenHandler LoadPenSelection;

        /// <summary>
        /// Apply pen selection event
        /// </summary>
        public event PenHandler ApplyPenSelection;

        /// <summary>
        /// Event selection change engine
        /// </summary>
        public event DeviceEngineHandler EngineChanged;

        /// <summary>
        /// Event selection change pen
        /// </summary>
        public event PenHandler PenChanged;

        /// <summary>
        /// Event same address
        /// </summary>
        public event AddressHandler SameAddress;

        /// <summary>
        /// Enable controls event
        /// </summary>
        public event PenHandler EnableControls;

        /// <summary>
        /// Disable controls event
        /// </summary>
        public event PenHandler DisableControls;

        /// <summary>
        /// Dirty data register event
        /// </summary>
        public event Calbelia.Delegates.Void DirtyData;

        /// <summary>
        /// Clear data event. This preprocess a logical clear that consist of an UI clear
        /// and a license clear. How it will clear date internaly is a private implementation
        /// </summary>
        public event Calbelia.Delegates.Void ClearSelection;

        /// <summary>
        /// Download process started, must prepare UI
        /// </summary>
        public event SynchronizationHandler DownloadStarted;

        /// <summary>
        /// Download process done, must update UI
        /// </summary>
        public event SynchronizationHandler DownloadDone;

        /// <summary>
        /// Is activation data dirty
        /// </summary>
        public bool IsPenDataDirty
        {
            // Setting this directly does not raise DirtyData. Only OnDirtyData notifies
            // subscribers.
            get { return m_penDataDirty; }
            set { m_penDataDirty = value; }
        }

        /// <summary>
        /// Is settings data dirty
        /// </summary>
        public bool IsGlobalDataDirty
        {
            get { return m_globalDataDirty; }
            set { m_globalDataDirty = value; }
        }

        /// <summary>
        /// Is data != clean
        /// </summary>
        public bool IsDataDirty
        {
            // True when either pen or global data has unsaved changes. Both flags start false.
            get { return m_penDataDirty || m_globalDataDirty; }
        }

        /// <summary>
        /// On Load pen selection event
        /// </summary>
        /// <param name="pen"></param>
        public void OnLoadPenSelection(IPen pen)
        {
            // The null check and the call read the field twice, so a handler removed from another
            // thread between them could leave a null delegate to invoke. The other raisers share
            // this pattern.
            if (LoadPenSelection != null)
            {
                // Only PasswordCanceledException is swallowed, and the handlers after the throwing
                // one are skipped. Any other exception reaches the caller.
                try
                {
                    LoadPenSelection(pen);
                }
                // The password has been canceled in the password dialog, so there is nothing to do,
                // the pen selection is removed in the ClearSelection method.
                catch (PasswordCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// On Apply pen selection event
        /// </summary>
        /// <param name="pen"></param>
        public void OnApplyPenSelection(IPen pen)
        {
            // Exceptions from subscribers are not caught here, unlike OnLoadPenSelection.
            if (ApplyPenSelection != null)
                ApplyPenSelection(pen);
        }

        /// <summary>
        /// On DirtyData event
        /// </summary>
        /// <param name="penDataDirty"></param>
        public void OnDirtyData(bool penDataDirty)
        {
            // The flag is set only when someone subscribes to DirtyData, so with no subscriber
            // neither dirty flag changes and IsDataDirty stays false.
            if (DirtyData != null)
            {
                // True marks pen activation data and false marks global settings data. Flags are
                // only ever set here, never cleared, so callers reset them through the setters
                // after saving.
                if (penDataDirty)
                    m_penDataDirty = true;
                else
                    m_globalDataDirty = true;

                DirtyData();	// Raise the event
            }
        }

        /// <summary>
        /// On SameAddress event
        /// </summary>
        /// <param name="streetLine1"></param>
        /// <param name="streetLine2"></param>
        /// <param name="postalCode"></param>
        /// <param name="city"></param>
        /// <param name="state"></param>
        /// <param name="country"></param>
        public void OnSameAddress(string streetLine1, string streetLine2, string postalCode, string city, string state, string country)
        {
            // The six address parts are passed through in this order, and nothing here checks them
            // for null or empty.
            if (SameAddress != null)
                SameAddress(streetLine1, streetLine2, postalCode, city, state, country);
        }

        /// <summary>
        /// On EngineChanged event
        /// </summary>
        /// <param name="engine"></param>
        public void OnEngineChanged(IEngine engine)
        {
            if (EngineChanged != null)
                EngineChanged(engine);
        }

        /// <summary>
        /// On PenChanged event
        /// </summary>
        /// <param name="pen"></param>
        public void OnPenChanged(IPen pen)
        {
            if (PenChanged != null)
                PenChanged(pen);
        }

        /// <summary>
        /// On EnableControls event
        /// </summary>
        /// <param name="pen"></param>
        public void OnEnableControls(IPen pen)
        {
            if (EnableControls != null)
                EnableControls(pen);
        }

        /// <summary>
        /// On DisableControls event
        /// </summary>
        /// <param name="pen"></param>
        public void OnDisableControls(IPen pen)
        {
            if (DisableControls != null)
                DisableControls(pen);
        }

        /// <summary>
        /// On ClearSelection event
        /// </summary>
        public void OnClearSelection()
        {
            // This only raises the event. Any UI or license clearing is left to the subscribers.
            if (ClearSelection != null)
                ClearSelection();
        }

        /// <summary>
        /// Start Download
        /// </summary>
        /// <param name="synch"></param>
        public void OnDownloadStarted(ISynchronization synch)
        {
            // DownloadStarted and DownloadDone are raised separately, so a subscriber that
            // prepares the UI here must expect DownloadDone to be the one that restores it.
            if (DownloadStarted != null)
                DownloadStarted(synch);
        }

        /// <summary>
        /// Download Done
        /// </summary>
        /// <param name="synch"></param>
        public void OnDownloadDone(ISynchronization synch)
        {
            if (DownloadDone != null)
                DownloadDone(synch);
        }

        /// <summary>
        /// Both flags are per instance, so separate PenSettingsEvent objects track dirtiness
        /// independently.
        /// </summary>
        private bool m_penDataDirty = false;
        private bool m_globalDataDirty = false;
    }
}
