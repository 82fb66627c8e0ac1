// Stands in for the Evmetix.Lpls30 (R3 pen driver) COM type libraries: the interfaces the Calbelia.Pen.Lpls30
// Lpls30 adapters call, in the form tlbimp gives them. The servers are in DockingEngine.cs and
// ../EvmetixLorretro/StorageAndPaper.cs. The enumerations are the ones the bridge (Calbelia.Pen.Lpls) mirrors
// one to one.
using System;
using System.Collections;

namespace Evmetix.Lpls30.DockingEngine
{
    using Calbelia.Pen.Lpls;
    using Calbelia.Pen.Lpls.DockingEngine;

    public delegate void _IPenManagerEvents_PenDockedEventHandler(string penId);
    public delegate void _IPenManagerEvents_PenUndockedEventHandler(string penId);
    public delegate void _IPenManagerEvents_PenUnlockedEventHandler(string penId);
    public delegate void _IPenManagerEvents_LocalCopyProgressEventHandler(string penId, int receivedStrokes, int totalStrokes);
    public delegate void _IPenManagerEvents_OutboxItemAddedEventHandler(string penId, int timeStampSeconds, int timeStampMilliSeconds);

    public interface _IPenManagerEvents_Event
    {
        event _IPenManagerEvents_PenDockedEventHandler PenDocked;
        event _IPenManagerEvents_PenUndockedEventHandler PenUndocked;
        event _IPenManagerEvents_PenUnlockedEventHandler PenUnlocked;
        event _IPenManagerEvents_LocalCopyProgressEventHandler LocalCopyProgress;
        event _IPenManagerEvents_OutboxItemAddedEventHandler OutboxItemAdded;
    }

    /// <summary>
    /// Like every interface in this file, IPenManager has no ComImport or Guid attribute, which
    /// tlbimp always puts on the interfaces it generates, so here it is an ordinary managed
    /// interface; only the PenManager coclass interface below carries those attributes.
    /// </summary>
    public interface IPenManager
    {
        IPens Pens { get; }
        IPen GetPen(string penId);
        string EplsHost { get; set; }
        bool EnableRedirection { get; set; }
        EplsInfo EplsInfo { get; set; }
        EplsInfo GetEplsInfo(string host);
        bool UseEpls1xActivation { get; set; }
        void RegisterTemplateServicePack(string filename);
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("5C2B7B43-2D0C-4F7A-9B0B-7A1E30C30E01")]
    [System.Runtime.InteropServices.CoClass(typeof(PenManagerClass))]
    public interface PenManager : IPenManager, _IPenManagerEvents_Event
    {
    }

    public interface IPens : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface IPen
    {
        int Type { get; }
        string Id { get; }
        string Brand { get; }
        bool Docked { get; }
        ITestCommands TestCommands { get; }
        BearerEnum Bearer { get; }
        UserData GetUserData();
        void SetUserData(UserData pVal);
        IOutbox GetOutbox();
        IPageList GetPageList();
        IDataHandler LocalCopy();
        AddressShortcuts GetAddressShortcuts();
        void SetAddressShortcuts(AddressShortcuts pVal);
        IBatteryStatus GetBatteryStatus();
        IMemoryStatus GetMemoryStatus();
        IRevisions GetRevisions();
        IPairedDevices GetPairedDevices();
        void GetTime(out int timeSecond, out int timeMilliSecond);
        bool AllowAccess();
        bool AllowAccessWithPassword(string password, bool savePin);
        bool TemplateUpdateNeeded();
        void GlobalTemplateUpdate();
        bool LocalTemplateUpdateAvailable();
        void LocalTemplateUpdate();
        void UnregisterPassword();
        bool IsPasswordSet();
        bool IsPasswordRegistered();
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
        void KHeapGetSizes();
        void PageFillTest(string startPageAddress, int toPercent);
        void ProcDump();
        void SoftDisconnect();
        void WriteStroke(string PageAddress, string strokeData);
        void FsRead(string penPath, string pcPath);
        void FsWrite(string penPath, string pcPath);
        void SoftDisconnect2(int millis);
        void FillPagesAdvanced(string startPageAddress, int level, bool increnemtPage, bool logicalPage, bool eraseStrokes, bool percent, int eraseStrokeLevel, string inputString);
        int SendPidgetEvent(string PageAddress, short PidgetId);
    }

    public interface IPenPage
    {
        string PageAddress { get; }
        int CopyNumber { get; }
        int MinTimeSecond { get; }
        int MinTimeMilliSecond { get; }
        int MaxTimeSecond { get; }
        int MaxTimeMilliSecond { get; }
        int StrokeCount { get; }
        int DirtyStrokeCount { get; }
        int PageSize { get; }
        bool HasPad { get; }
    }

    public interface IPageList : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface IOutbox : IEnumerable
    {
        int Count { get; }
        object Item(int index);
        int FreeOutboxItems { get; }
        int TotalOutboxItems { get; }
        IOutboxItem GetItem(int timeStampSeconds, int timeStampMilliSeconds);
        void RemoveAllItems();
    }

    public interface IOutboxItem
    {
        string PageAddress { get; }
        int PidgetId { get; }
        OutboxItemStatus Status { get; }
        string Url { get; }
        string Message { get; }
        ErrorCode Error { get; }
        bool Visited { get; set; }
        int TimestampSecond { get; }
        int TimestampMilliSecond { get; }
        string ServiceName { get; }
        bool IsNetworkService { get; }
        IOutboxItem Parent { get; }
        IOutboxItems Children { get; }
        OutboxItemType Type { get; }
        void Process();
        void Remove();
    }

    public interface IOutboxItems : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface IDataHandler
    {
        int SyncNumber { get; }
        string penId { get; }
        ISubscribers Subscribers { get; }
        void HandlePgc(object inData);
        object handleRequest(object inData);
        void commitRequest(string penId);
        void abortRequest(string penId);
        object BeginUpload(object inData);
        void CompleteUpload();
        void AbortUpload();
        void Notify();
        void DownloadPads();
        bool MissingPads();
    }

    public interface ISubscriber
    {
        string ProgId { get; }
        string PaperCategory { get; }
        string[] PageAddresses { get; }
        bool DefaultApplication { get; }
        ApplicationTypes ApplicationType { get; }
        void Notify();
    }

    public interface ISubscribers : IEnumerable
    {
        int Count { get; }
        ISubscriber Item(int index);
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

    public interface PostalAddress : IPostalAddress
    {
    }

    public interface IUserData
    {
        string Name { get; set; }
        string Email { get; set; }
        string CellPhone { get; set; }
        string HomePhone { get; set; }
        string HomeFax { get; set; }
        string Pager { get; set; }
        string BusinessPhone { get; set; }
        string BusinessFax { get; set; }
        string FeedbackLanguage { get; set; }
        short Timezone { get; set; }
        IPostalAddress InvoiceAddress { get; }
        IPostalAddress DeliveryAddress { get; }
        bool HomePhoneLocked { get; }
        bool BusinessPhoneLocked { get; }
        bool HomeFaxLocked { get; }
        bool BusinessFaxLocked { get; }
        bool TimezoneLocked { get; }
        bool FeedbackLanguageLocked { get; }
        bool CellPhoneLocked { get; }
        bool DeliveryAddressLocked { get; }
        bool PagerLocked { get; }
        bool InvoiceAddressLocked { get; }
        bool EmailLocked { get; }
        bool NameLocked { get; }
    }

    public interface UserData : IUserData
    {
    }

    public interface IAddressShortcut
    {
        string Name { get; set; }
        string Email { get; set; }
        string CellPhone { get; set; }
        string Fax { get; set; }
    }

    public interface IAddressShortcuts : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface AddressShortcuts : IAddressShortcuts
    {
    }

    public interface IIspSettingsAccount
    {
        string UserName { get; set; }
        string Password { get; set; }
        string DnsPrimary { get; set; }
        string DnsSecondary { get; set; }
        string Proxy { get; set; }
        string DefaultIpAddress { get; set; }
        IspSettingsAuthentication Authentication { get; set; }
        string DialString { get; set; }
        string Apn { get; set; }
        bool Isdn { get; set; }
    }

    public interface IIspSettings
    {
        IIspSettingsAccount OpenServicesPrimary { get; }
        IIspSettingsAccount OpenServicesSecondary { get; }
        IIspSettingsAccount StandardizedServicesPrimary { get; }
        IIspSettingsAccount StandardizedServicesSecondary { get; }
        IspSettingsPriority Priority { get; set; }
    }

    public interface IspSettings : IIspSettings
    {
    }

    public interface IEplsInfo
    {
        string Id { get; }
        bool SupportsPnP { get; }
        string HostUrl { get; }
        bool UsesSSL { get; }
        string SoapInterfaceUrl { get; }
        string Name { get; }
        string Version { get; }
    }

    public interface EplsInfo : IEplsInfo
    {
    }

    public interface IPairedDevice
    {
        string Name { get; }
        int Capabilities { get; }
        int PairTimeSeconds { get; }
        int PairTimeMilliSeconds { get; }
        int UseTimeSeconds { get; }
        int UseTimeMilliSeconds { get; }
        IspSettings GetIspSettings();
        void SetIspSettings(IspSettings pVal);
    }

    public interface IPairedDevices
    {
        int Count { get; }
        object Item(int index);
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

    public interface IMemoryStatus
    {
        int ParametersUsed { get; }
        int ParametersTotal { get; }
        int StrokesUsed { get; }
        int StrokesTotal { get; }
    }

    public interface IBatteryStatus
    {
        int RemainingCapacity { get; }
        int RemainingWritingHours { get; }
        int RemainingWritingMinutes { get; }
        int RemainingIdleHours { get; }
        int RemainingIdleMinutes { get; }
        int BatteryMin { get; }
        int BatteryMax { get; }
    }

}

namespace Evmetix.Lpls30.StorageAPI
{
    public interface IBounds
    {
        int Top { get; }
        int Left { get; }
        int Bottom { get; }
        int Right { get; }
        int Height { get; }
        int Width { get; }
    }

    public interface IAttachment
    {
        int Type { get; }
        object Value { get; }
        int StartSecond { get; }
        int StartMillisecond { get; }
    }

    public interface IAttachments : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface IPenStroke
    {
        object X { get; }
        object Y { get; }
        object Force { get; }
        int StartSecond { get; }
        int StartMillisecond { get; }
        int Duration { get; }
        IBounds Bounds { get; }
        object DeltaTime { get; }
        int Color { get; set; }
        byte LineWidth { get; set; }
    }

    public interface IPenStrokes : IEnumerable
    {
        IBounds Bounds { get; }
        object Stream { get; set; }
        int Count { get; }
        object Item(int index);
    }

    public interface IPageArea
    {
        IBounds Bounds { get; }
        string Name { get; }
        string Type { get; }
        bool HasPenStrokes { get; }
        object AttributeList { get; }
        string GetAttribute(string attribute);
        bool HasAttribute(string attribute);
        IPenStrokes GetPenStrokes();
        IPenStrokes GetCroppedPenStrokes();
    }

    public interface IPageAreas : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface IPageBase
    {
        string PageAddress { get; }
        IPageAreas PageAreas { get; }
        IAttachments Attachments { get; }
        bool HasPenStrokes { get; }
        object AttributeList { get; }
        IBounds Bounds { get; }
        bool UsesDefaultPAD { get; }
        IPageArea GetPageArea(string areaName);
        bool HasPageArea(string areaName);
        string GetAttribute(string attribute);
        bool HasAttribute(string attribute);
        IPageArea GetMagicBoxArea();
        IPenStrokes GetPenStrokes();
    }

    public interface IStackPage : IPageBase
    {
        int CopyNumber { get; }
        string Category { get; }
        string Service { get; }
    }

    public interface IBookPage : IPageBase
    {
        string Category { get; }
        string Service { get; }
    }

    public interface IRequestPage : IPageBase
    {
        string GetICRText(Calbelia.Pen.Lpls.StorageApi.IcrField field);
    }

    public interface IStack : IEnumerable
    {
        string PageAddress { get; }
        IStackPage GetPage(int copyNumber);
        int Count { get; }
        object Item(int index);
    }

    public interface IStacks : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface IBook : IEnumerable
    {
        int BookNumber { get; }
        string BookAddress { get; }
        IBookPage GetPage(string address);
        int Count { get; }
        object Item(int index);
    }

    public interface IBooks : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface IRequestPages : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface IPenRequest
    {
        string PenId { get; }
        IRequestPages Pages { get; }
        IPenResponse PenResponse { get; }
        void Initialize(object varData);
    }

    public interface IPenResponse
    {
        void Commit(string message, string url);
        void Abort(string message, string url);
        void SetServiceName(string serviceName);
        object GetResponse();
    }

    public interface IPen
    {
        string PenId { get; }
        IBooks GetBooks(object address, int syncId);
        IStacks GetStacks(object address, int syncId);
        void DeletePages(object address);
    }

    public interface IPens : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface IStrokeStorage
    {
        IPens Pens { get; }
        IPen GetPen(string penid);
    }

    public interface IImageRender
    {
        object PatternDPI { get; }
        bool Antialias { set; }
        object ScaleX { set; }
        object ScaleY { set; }
        bool CreateBMP(object piDispatch, string fileName, int Width, int Height);
        bool CreatePNG(object piDispatch, string fileName, int Width, int Height);
        bool CreateJPG(object piDispatch, string fileName, int Width, int Height);
        bool UpdateBMP(object piDispatch, string fileName, int xoffset, int yoffset);
        bool UpdatePNG(object piDispatch, string fileName, int xoffset, int yoffset);
        bool UpdateJPG(object piDispatch, string fileName, int xoffset, int yoffset);
    }
}

namespace Evmetix.Lpls30.PaperAPI
{
    public interface IPage
    {
        string NotePadName { get; }
        string[] Services { get; }
        string DefaultService { get; }
        string PaperCategory { get; }
        string PatternPageType { get; }
        string PageNumber { get; }
        bool IsVisible { get; }
        int PhysicalPageWidth { get; }
        int PhysicalPageHeight { get; }
        int TotalPageCount { get; }
    }

    public interface IPaperManager
    {
        IPage GetPage(string pageAddress);
    }
}

namespace Evmetix.Lpls30.NotificationHandler
{
    /// <summary>An application the R3 data handler notifies with the pages of its category.</summary>
    public interface IDataApplication
    {
        string Category { get; }
        void Notify(string penId, string category, object addresses, int syncID);
    }
}
