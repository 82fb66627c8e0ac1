/*
 * Declares the contracts for working with docked pens. An IPenManager owns the pen collection,
 * looks up an IPen by its Id, and raises events when a pen docks, undocks, unlocks or reports
 * local-copy progress. Each IPen exposes its pages, paired devices, battery, memory, revisions,
 * user data and device settings, mostly through Get/Set method pairs. The collection interfaces
 * pair Count with an int indexer and IEnumerable. Several times are split into whole seconds plus
 * a separate millisecond part, and the enums set explicit numbers that often differ from their
 * declaration order.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.Lpls.DockingEngine
{
    /// <summary>
    /// Also an ITransactions. Count and the int indexer give positional access, while IEnumerable
    /// gives foreach. IPairedDevices and IPens repeat the same shape.
    /// </summary>
    public interface IPageList : ITransactions, IEnumerable
    {
        int Count { get; }
        IPenPage this[int index] { get; }
    }

    /// <summary>
    /// Pair and use times each arrive as a whole-second value plus a separate millisecond value, so
    /// a full time needs both properties read together.
    /// </summary>
    public interface IPairedDevice
    {
        string Name { get; }
        int Capabilities { get; }
        int PairTimeSeconds { get; }
        int PairTimeMilliSeconds { get; }
        int UseTimeSeconds { get; }
        int UseTimeMilliSeconds { get; }
        void SetIspSettings(IIspSettings pVal);
        IIspSettings GetIspSettings();
    }

    public interface IPairedDevices : IEnumerable
    {
        int Count { get; }
        IPairedDevice this[int index] { get; }
    }

    /// <summary>
    /// LastDownloadTimeStamp and UtcClock are the only settable properties. Every other setting is
    /// changed through a Get/Set method pair.
    /// </summary>
    public interface IPen
    {
        PlatformId PlatformId { get; }
        PenType Type { get; }
        string Id { get; }
        string Brand { get; }
        bool Docked { get; }
        ITestCommands TestCommands { get; }
        BearerEnum Bearer { get; }
        bool HasGlobalTemplateSupport { get; }
        bool HasBluetoothSupport { get; }
        bool IsLocalStrokesRemovalSelective { get; }
        bool HasLogicalPageList { get; }
        string LastDownloadTimeStamp { get; set; }
        DateTime UtcClock { get; set; }
        IUserData GetUserData();
        void SetUserData(IUserData pVal);
        IOutbox GetOutbox();
        IPageList GetPageList();
        IDataHandler LocalCopy();
        IAddressShortcuts GetAddressShortcuts();
        void SetAddressShortcuts(IAddressShortcuts pVal);
        IBatteryStatus GetBatteryStatus();
        IMemoryStatus GetMemoryStatus();
        IRevisions GetRevisions();
        IPairedDevices GetPairedDevices();
        /// <summary>
        /// Returns the time through two out parameters, whole seconds and a millisecond part, the
        /// same split OutboxItemAddedHandler uses.
        /// </summary>
        void GetTime(out int timeSecond, out int timeMilliSecond);
        bool AllowAccess();
        /// <summary>
        /// The access and password members report their outcome as bool, so each result has to be
        /// checked by the caller.
        /// </summary>
        bool AllowAccessWithPassword(string password, bool savePin);
        bool TemplateUpdateNeeded();
        void GlobalTemplateUpdate();
        bool LocalTemplateUpdateAvailable();
        void LocalTemplateUpdate();
        bool RegisterPassword(string password);
        void UnregisterPassword();
        bool IsPasswordSet();
        bool IsPasswordRegistered();
        bool IsPasswordValid(string password);
        bool SetPassword(string newPassword);
        bool ChangePassword(string oldPassword, string newPassword);
        bool RemovePassword(string password);
        void SetPasswordHint(string passwordHint);
        string GetPasswordHint();
        bool IsLocked();
        void RemoveAllStrokes();
        void RemoveAllLocalStrokes();
        int GetPressureMin();
        int GetPressureMax();
        bool GetGarbageCollection();
        void SetGarbageCollection(bool val);
        int GetAutoPowerOff();
        void SetAutoPowerOff(int val);
        bool NeedsEplsActivation();
        bool StartEplsActivation();
        void CompleteEplsActivation();
        void CompleteEplsActivationWithAuthentication(string user, string psw);
        void SetAllowPenDisconnectBt(bool value);
        bool GetAllowPenDisconnectBt();
        void DisconnectBt();
        void SetAllowWrite(bool value);
        bool GetAllowWrite();
        void SetMmiState(MmiState newState);
        /// <summary>
        /// Returns a DateTime and also reports a separate clockSet flag through an out parameter.
        /// </summary>
        DateTime InitClock(out bool clockSet);
        string GetBtPin();
        void SetBtPin(string pVal);
        object GetManufacturerData();
        void SetDiscoverableAllowed(bool newVal);
        bool GetDiscoverableAllowed();
        void SetBtEnabled(bool newVal);
        bool GetBtEnabled();
    }

    /// <summary>
    /// Implements IDisposable, so the owner disposes it when done. Each of the six events passes
    /// this manager as its first argument, so one handler can serve several managers.
    /// </summary>
    public interface IPenManager : IDisposable
    {
        PlatformId PlatformId { get; }
        IPens Pens { get; }
        IPen GetPen(string Id);
        string LplsVersion { get; }
        bool HasNetworkServiceSupport { get; }
        string EplsHost { get; set; }
        bool EnableRedirection { get; set; }
        IEplsInfo EplsInfo { get; set; }
        IEplsInfo GetEplsInfo(string host);
        bool UseEpls1xActivation { get; set; }
        bool PadFilterEnabled { get; set; }
        void RegisterTemplateServicePack(string filename);
        event LocalCopyProgressHandler LocalCopyProgress;
        event OutboxItemAddedHandler OutboxItemAdded;
        event PenDockedHandler PenDocked;
        event UnsupportedPenDockedHandler UnsupportedPenDocked;
        event PenUndockedHandler PenUndocked;
        event PenUnlockedHandler PenUnlocked;
    }

    public interface IPenPage
    {
        string PageAddress { get; }
        int CopyNumber { get; }
        DateTime MinTime { get; }
        DateTime MaxTime { get; }
        int StrokeCount { get; }
        int DirtyStrokeCount { get; }
        int PageSize { get; }
        bool HasPad { get; }
    }

    public interface IPens : IEnumerable
    {
        int Count { get; }
        IPen this[int index] { get; }
    }

    public interface IPgcHandler
    {
        IDataHandler HandlePgc(object inData);
    }

    public interface IPostalAddress
    {
        string Street { get; set; }
        string Street2 { get; set; }
        string City { get; set; }
        string PostalCode { get; set; }
        string StateProvince { get; set; }
        string Country { get; set; }
    }

    public interface IRevisions
    {
        string Hardware { get; }
        string ApplicationSoftware { get; }
        string BootSoftware { get; }
        string ParameterSoftware { get; }
        string ProductionTestSoftware { get; }
        string CustomizationSoftware { get; }
        string FirmwareBuildNumber { get; }
        string PenSoftware { get; }
        string Psp { get; }
        string TemplateUpdateCounter { get; }
        string TemplateFamily { get; }
    }

    /// <summary>
    /// PageAddresses is a string array, but PageAddressesForNotification is typed object, so it
    /// needs a cast and its element type is not fixed here.
    /// </summary>
    public interface ISubscriber
    {
        string ProgId { get; }
        string PaperCategory { get; }
        string[] PageAddresses { get; }
        bool DefaultApplication { get; }
        ApplicationTypes ApplicationType { get; }
        object PageAddressesForNotification { get; }
        void Notify();
    }

    public interface ISubscribers : IEnumerable
    {
        ISubscriber this[int index] { get; }
        int Count { get; }
    }

    public interface ITestCommands
    {
        bool PspPortsConnected { get; set; }
        bool Slumber { get; set; }
        void WritePidget(string PageAddress, short PidgetId, int StrokeCount);
        void RemoveTimeStamp();
        void MasterReset();
        void AddOutboxItem(int Count, string PageAddress, short Magic, int Status, string Address, string Message, string Url, string ServiceName);
        void DfuDetach();
        int GetSegmentAttributes(int segment);
        /// <summary>
        /// Overloaded: one form returns nothing, and the other reports size, used and available
        /// through out parameters.
        /// </summary>
        void KHeapGetSizes();
        void KHeapGetSizes(out int pSize, out int pUsed, out int pAvail);
        void PageFillTest(string startPageAddress, int toPercent);
        void ProcDump();
        void SoftDisconnect();
        void WriteStroke(string PageAddress, string strokeData);
        void FsRead(string penPath, string pcPath);
        void FsWrite(string penPath, string pcPath);
        void GetTimeVerbose(out int pSystemTimeSecond, out int pLastStrokeTimeSecond, out int pLastKnownTimeSecond, out int pNbosDiffSecond, out int pDasDiffSecond);
        void SoftDisconnect2(int millis);
        void FillPagesAdvanced(string startPageAddress, int level, bool increnemtPage, bool logicalPage, bool eraseStrokes, bool percent, int eraseStrokeLevel, string inputString);
        int SendPidgetEvent(string PageAddress, short PidgetId);
    }

    /// <summary>
    /// Each of the twelve data items has a matching ...Locked flag, but the flags are not declared
    /// next to their items (for example, CellPhoneLocked sits before Name), so pair them by name.
    /// The two addresses are get-only and are changed through the returned IPostalAddress setters.
    /// </summary>
    public interface IUserData
    {
        IPostalAddress DeliveryAddress { get; }
        IPostalAddress InvoiceAddress { get; }
        bool CellPhoneLocked { get; }
        string Name { set; get; }
        bool NameLocked { get; }
        string Email { get; set; }
        bool EmailLocked { get; }
        string CellPhone { set; get; }
        bool PagerLocked { get; }
        string HomePhone { get; set; }
        bool HomeFaxLocked { get; }
        string HomeFax { get; set; }
        bool HomePhoneLocked { get; }
        string Pager { set; get; }
        bool BusinessFaxLocked { get; }
        string BusinessPhone { get; set; }
        bool BusinessPhoneLocked { get; }
        string BusinessFax { set; get; }
        bool DeliveryAddressLocked { get; }
        bool InvoiceAddressLocked { get; }
        bool TimezoneLocked { get; }
        bool FeedbackLanguageLocked { get; }
        short Timezone { get; set; }
        string FeedbackLanguage { set; get; }
    }

    /// <summary>
    /// NONE is explicitly 2, so default(IspSettingsAuthentication), which is 0, reads as NORMAL
    /// rather than NONE.
    /// </summary>
    public enum IspSettingsAuthentication
    {
        NONE = 2,
        NORMAL = 0,
        SECURE = 1
    }

    public enum IspSettingsPriority
    {
        PRIMARY,
        SECONDARY
    }

    /// <summary>
    /// Progress arrives as receivedStrokes out of totalStrokes. For example, 50 and 200 give 25
    /// percent, and a totalStrokes of 0 must be handled before dividing.
    /// </summary>
    public delegate void LocalCopyProgressHandler(IPenManager penManager, IPen pen, int receivedStrokes, int totalStrokes);

    /// <summary>
    /// The four MMI_ members take the values 0 to 3 in order. The aliases share these numbers, so
    /// Idle == MMI_PEN_CONTROLLED, and ToString on such a value may return either name.
    /// </summary>
    public enum MmiState
    {
        MMI_PEN_CONTROLLED,
        MMI_SENDING,
        MMI_SUCCEEDED,
        MMI_FAILED,

        // The names the device engine uses.
        Idle = MMI_PEN_CONTROLLED,
        Downloading = MMI_SENDING,
        Success = MMI_SUCCEEDED,
        Failure = MMI_FAILED
    }

    /// <summary>
    /// The handler gets a time stamp split into whole seconds and a millisecond part, not an outbox
    /// object.
    /// </summary>
    public delegate void OutboxItemAddedHandler(IPenManager penManager, IPen pen, int timeStampSeconds, int timeStampMilliSeconds);

    /// <summary>
    /// The values do not follow declaration order: FAILED is -1, QUEUED 0, COMMITTED 1, PROCESSING
    /// 2 and DELETED 3. Sorting by value therefore puts DELETED last even though it is listed
    /// second.
    /// </summary>
    public enum OutboxItemStatus
    {
        COMMITTED = 1,
        DELETED = 3,
        FAILED = -1,
        PROCESSING = 2,
        QUEUED = 0
    }

    /// <summary>
    /// MAGIC_BOX has no initializer and, as the first member, gets 0. The PAGE_ members are
    /// explicit: UNKNOWN is 1, ROOT 2 and CHILD 3.
    /// </summary>
    public enum OutboxItemType
    {
        MAGIC_BOX,
        PAGE_CHILD = 3,
        PAGE_ROOT = 2,
        PAGE_UNKNOWN = 1
    }

    public delegate void PenDockedHandler(IPenManager penManager, IPen pen);

    public delegate void PenUndockedHandler(IPenManager penManager, IPen pen);

    public delegate void PenUnlockedHandler(IPenManager penManager, IPen pen);

    /// <summary>
    /// Unlike the other pen events, this handler gets no IPen, only a brand string and a string of
    /// supported Psp versions.
    /// </summary>
    public delegate void UnsupportedPenDockedHandler(IPenManager penManager, string penBrand, string supportedPspVersions);
}
