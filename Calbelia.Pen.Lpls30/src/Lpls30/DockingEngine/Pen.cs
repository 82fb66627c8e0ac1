/*
 * Adapts one library pen to the shared IPen interface. Most members forward to the wrapped pen. A
 * few members change the library's behaviour. Selected COM error codes are turned into fallbacks:
 * Type reports Pro, password checks return false, and an MMI state change is ignored. The last
 * download timestamp is kept per pen Id in the current user's registry, not on the pen. The clock
 * members use the host's UTC time. Capability flags are fixed values. Bluetooth PIN,
 * discoverability and manufacturer-data members throw NotSupportedException.
 */
using System;
using Calbelia.Pen.Lpls.DockingEngine;
using Calbelia.Diagnostics.Log;
using System.Runtime.InteropServices;
using Calbelia.Profile;

namespace Calbelia.Pen.Lpls30.DockingEngine {
    public class Pen : IPen {
        /// <summary>
        /// These constants are compared against COMException.ErrorCode to pick out specific
        /// failures from the library.
        /// </summary>
        private const int PenTypeMasterPenNotFound = -2147220660;
        private const int AuthenticationFailed = -2147220694;
        private const int PenMmiStateNotAllowed = -2147220721;

        private Evmetix.Lpls30.DockingEngine.IPen m_lplsObject;

        /// <summary>
        /// Excluded from serialization. AllowAccess and UnregisterPassword use it to log method
        /// entry with the pen Id.
        /// </summary>
        [NonSerialized] private Log Log = new Log();

        public Pen(Evmetix.Lpls30.DockingEngine.IPen lplsObject) { m_lplsObject = lplsObject; }

        public PenType Type {
            get {
                try {
                    // The library's type value is cast to int and used to build the shared
                    // PenType.
                    return new PenType((int)m_lplsObject.Type);
                }
                catch (COMException x) {
                    // When the library fails with this code, the pen is reported as PenType.Pro.
                    // Any other COM failure is rethrown unchanged.
                    if (x.ErrorCode == PenTypeMasterPenNotFound) {
                        return PenType.Pro;
                    }
                    throw;
                }
            }
        }

        public Lpls.PlatformId PlatformId => Lpls.PlatformId.Lpls30;
        public string Id => m_lplsObject.Id;
        public string Brand => m_lplsObject.Brand;
        public bool Docked => m_lplsObject.Docked;
        public ITestCommands TestCommands => new TestCommands(m_lplsObject.TestCommands);
        public BearerEnum Bearer => m_lplsObject.Bearer;
        /// <summary>
        /// These capability flags are constants for this platform and never query the pen.
        /// </summary>
        public bool HasGlobalTemplateSupport => true;
        public bool HasBluetoothSupport => false;
        public bool IsLocalStrokesRemovalSelective => false;
        public bool HasLogicalPageList => true;

        public string LastDownloadTimeStamp {
            get {
                // The timestamp is stored under a value named after the pen Id, so each pen keeps
                // its own entry. An absent entry reads back as an empty string.
                var profile = RegistryProfile.GetCurrentUser(@"Software\Evmetix\3.0\Lpls\Pens");
                return profile.GetValue(Id, "Timestamp", string.Empty);
            }
            set {
                var profile = RegistryProfile.GetCurrentUser(@"Software\Evmetix\3.0\Lpls\Pens");
                // An empty string is written as null. The value must not be null, because Length
                // is read first.
                profile.SetValue(Id, "Timestamp", value.Length == 0 ? null : value);
            }
        }

        public DateTime UtcClock {
            get {
                // Returns the host's current UTC time, not the pen's clock. Setting this property
                // always throws.
                return DateTime.UtcNow;
            }
            set { throw new NotSupportedException(); }
        }

        public IUserData GetUserData() {
            return new UserData(m_lplsObject.GetUserData());
        }

        public void SetUserData(IUserData pVal) {
            // pVal must be the UserData wrapper from this namespace. With any other IUserData, the
            // as-cast gives null and reading Handle throws.
            m_lplsObject.SetUserData((pVal as UserData).Handle);
        }

        public IOutbox GetOutbox() {
            return new Outbox(m_lplsObject.GetOutbox());
        }

        public IPageList GetPageList() {
            return new PageList(m_lplsObject.GetPageList());
        }

        public IDataHandler LocalCopy() {
            return new DataHandler(m_lplsObject.LocalCopy());
        }

        public IAddressShortcuts GetAddressShortcuts() {
            return new AddressShortcuts(m_lplsObject.GetAddressShortcuts());
        }

        public void SetAddressShortcuts(IAddressShortcuts pVal) {
            // Has the same requirement as SetUserData: pVal must be an AddressShortcuts from this
            // namespace.
            m_lplsObject.SetAddressShortcuts((pVal as AddressShortcuts).Handle);
        }

        public IBatteryStatus GetBatteryStatus() {
            return new BatteryStatus(m_lplsObject.GetBatteryStatus());
        }

        public IMemoryStatus GetMemoryStatus() {
            return new MemoryStatus(m_lplsObject.GetMemoryStatus());
        }

        public IRevisions GetRevisions() {
            return new Revisions(m_lplsObject.GetRevisions());
        }

        public IPairedDevices GetPairedDevices() {
            return new PairedDevices(m_lplsObject.GetPairedDevices());
        }

        public void GetTime(out int timeSecond, out int timeMilliSecond) {
            m_lplsObject.GetTime(out timeSecond, out timeMilliSecond);
        }

        public bool AllowAccess() {
            // Logs entry with the pen Id before asking the library whether access is allowed.
            Log.MethodEntryId(Id);
            return m_lplsObject.AllowAccess();
        }

        public bool TemplateUpdateNeeded() {
            return m_lplsObject.TemplateUpdateNeeded();
        }

        public void GlobalTemplateUpdate() {
            m_lplsObject.GlobalTemplateUpdate();
        }

        public bool LocalTemplateUpdateAvailable() {
            return m_lplsObject.LocalTemplateUpdateAvailable();
        }

        public void LocalTemplateUpdate() {
            m_lplsObject.LocalTemplateUpdate();
        }

        public bool RegisterPassword(string password) {
            // Registering is AllowAccessWithPassword with savePin true, so it includes the
            // validity check made there.
            return AllowAccessWithPassword(password, true);
        }

        public void UnregisterPassword() {
            Log.MethodEntryId(Id);
            m_lplsObject.UnregisterPassword();
        }

        public bool IsPasswordSet() {
            return m_lplsObject.IsPasswordSet();
        }

        public bool IsPasswordRegistered() {
            return m_lplsObject.IsPasswordRegistered();
        }

        public bool SetPassword(string newPassword) {
            return m_lplsObject.SetPassword(newPassword);
        }

        public bool ChangePassword(string oldPassword, string newPassword) {
            return m_lplsObject.ChangePassword(oldPassword, newPassword);
        }

        public bool RemovePassword(string pass) {
            return m_lplsObject.RemovePassword(pass);
        }

        public void SetPasswordHint(string passwordHint) {
            m_lplsObject.SetPasswordHint(passwordHint);
        }

        public string GetPasswordHint() {
            return m_lplsObject.GetPasswordHint();
        }

        public bool IsLocked() {
            return m_lplsObject.IsLocked();
        }

        public void RemoveAllStrokes() {
            m_lplsObject.RemoveAllStrokes();
        }

        public void RemoveAllLocalStrokes() {
            m_lplsObject.RemoveAllLocalStrokes();
        }

        public int GetPressureMin() {
            return m_lplsObject.GetPressureMin();
        }

        public int GetPressureMax() {
            return m_lplsObject.GetPressureMax();
        }

        public bool GetGarbageCollection() {
            return m_lplsObject.GetGarbageCollection();
        }

        public void SetGarbageCollection(bool val) {
            m_lplsObject.SetGarbageCollection(val);
        }

        public int GetAutoPowerOff() {
            return m_lplsObject.GetAutoPowerOff();
        }

        public void SetAutoPowerOff(int val) {
            m_lplsObject.SetAutoPowerOff(val);
        }

        public bool NeedsEplsActivation() {
            return m_lplsObject.NeedsEplsActivation();
        }

        public bool StartEplsActivation() {
            return m_lplsObject.StartEplsActivation();
        }

        public void CompleteEplsActivation() {
            m_lplsObject.CompleteEplsActivation();
        }

        public void CompleteEplsActivationWithAuthentication(string user, string psw) {
            m_lplsObject.CompleteEplsActivationWithAuthentication(user, psw);
        }

        public void SetAllowPenDisconnectBt(bool value) {
            m_lplsObject.SetAllowPenDisconnectBt(value);
        }

        public bool GetAllowPenDisconnectBt() {
            return m_lplsObject.GetAllowPenDisconnectBt();
        }

        public void DisconnectBt() {
            m_lplsObject.DisconnectBt();
        }

        public void SetAllowWrite(bool value) {
            m_lplsObject.SetAllowWrite(value);
        }

        public bool GetAllowWrite() {
            return m_lplsObject.GetAllowWrite();
        }

        public DateTime InitClock(out bool clockSet) {
            // Always reports that the clock was not set. It returns the host UTC time from
            // UtcClock, and nothing is sent to the pen.
            clockSet = false;
            return UtcClock;
        }

        /// <summary>
        /// The Bluetooth PIN, manufacturer data, discoverability and Bluetooth enable members all
        /// throw NotSupportedException on this platform.
        /// </summary>
        public string GetBtPin() { throw new NotSupportedException(); }

        public void SetBtPin(string pVal) { throw new NotSupportedException(); }

        public object GetManufacturerData() { throw new NotSupportedException(); }

        public void SetDiscoverableAllowed(bool newVal) { throw new NotSupportedException(); }

        public bool GetDiscoverableAllowed() { throw new NotSupportedException(); }

        public void SetBtEnabled(bool newVal) { throw new NotSupportedException(); }

        public bool GetBtEnabled() { throw new NotSupportedException(); }

        public bool IsPasswordValid(string password) {
            try {
                // Tests the password by changing it to itself. A true result means the library
                // accepted the password as the current one.
                return m_lplsObject.ChangePassword(password, password);
            }
            catch (ArgumentException) {
            }
            catch (COMException x) {
                // An ArgumentException or an authentication failure gives false. Any other COM
                // error is rethrown.
                if (x.ErrorCode != AuthenticationFailed) {
                    throw;
                }
            }
            return false;
        }

        public bool AllowAccessWithPassword(string password, bool savePin) {
            // The local check runs only when the pen is unlocked. For example, if an unlocked pen
            // is given a wrong password, IsPasswordValid returns false and the method returns
            // false without calling the library. A locked pen skips this check and goes straight
            // to the library.
            if (!IsLocked() && !IsPasswordValid(password)) {
                return false;
            }
            if (savePin == false) {
                // When the PIN is not to be saved, any registered password is removed first. This
                // step also logs entry with the pen Id.
                UnregisterPassword();
            }
            return m_lplsObject.AllowAccessWithPassword(password, savePin);
        }

        public void SetMmiState(MmiState newState) {
            try {
                m_lplsObject.SetMmiState(newState);
            }
            catch (COMException x) {
                // A state change that the pen does not allow is silently ignored. Every other COM
                // error is rethrown.
                if (x.ErrorCode != PenMmiStateNotAllowed) {
                    throw;
                }
            }
        }
    }
}
