// Stands in for the Evmetix.Lorretro COM type libraries (DockingEngine, StorageAPI, PaperAPI,
// NotificationHandler, PC_infrastructure, Notification): the interfaces the Calbelia.Pen.Lpls30 Lorretro adapters
// and the Calbelia.Pen.LplsHost4 directors call, in the form tlbimp gives them (collections index from 1 through
// Item and enumerate through GetEnumerator). Evmetix.Lorretro.DockingEngine holds the rest of the DockingEngine library. The
// enumerations the adapters hand on unchanged are the ones the bridge (Calbelia.Pen.Lpls) mirrors.
using System;
using System.Collections;

namespace Evmetix.Lorretro.DockingEngine
{
    public delegate void _IPenManagerEvents_PenDockedEventHandler(string penId);
    public delegate void _IPenManagerEvents_PenUndockedEventHandler(string penId);
    public delegate void _IPenManagerEvents_PenUnlockedEventHandler(string penId);
    public delegate void _IPenManagerEvents_LocalCopyProgressEventHandler(string penId, int receivedStrokes, int totalStrokes);
    public delegate void _IPenManagerEvents_UnsupportedPenDockedEventHandler(string penBrand, string supportedPspVersions);

    public interface _IPenManagerEvents
    {
        void UnsupportedPenDocked(string penBrand, string supportedPspVersions);
        void LocalCopyProgress(string penId, int receivedStrokes, int totalStrokes);
        void PenUnlocked(string penId);
        void PenUndocked(string penId);
        void PenDocked(string penId);
    }

    public interface _IPenManagerEvents_Event
    {
        event _IPenManagerEvents_PenDockedEventHandler PenDocked;
        event _IPenManagerEvents_PenUndockedEventHandler PenUndocked;
        event _IPenManagerEvents_PenUnlockedEventHandler PenUnlocked;
        event _IPenManagerEvents_LocalCopyProgressEventHandler LocalCopyProgress;
        event _IPenManagerEvents_UnsupportedPenDockedEventHandler UnsupportedPenDocked;
    }

    public interface IPenManager
    {
        IPens Pens { get; }
        string LplsVersion { get; }
        bool PadFilterEnabled { get; set; }
        IPen GetPen(string penId);
        void RegisterTemplateServicePack(string filename);
    }

    /// <summary>
    /// Unlike the coclass interface tlbimp emits, this PenManager has no ComImport, Guid or CoClass
    /// attribute, so "new PenManager()" does not compile against this stub; an instance can only
    /// come from a class that implements the interface.
    /// </summary>
    public interface PenManager : IPenManager, _IPenManagerEvents_Event
    {
    }

    public interface IPens : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface IClocks
    {
        int DasClockSeconds { get; }
        int DasClockMilliseconds { get; }
    }

    public interface IPen
    {
        int Type { get; }
        string Id { get; }
        string Brand { get; }
        bool Docked { get; }
        ITestCommands TestCommands { get; }
        Calbelia.Pen.Lpls.DockingEngine.BearerEnum Bearer { get; }
        IClocks GetClocks();
        void SetDasClock(int seconds, int milliseconds);
        UserData GetUserData();
        void SetUserData(UserData pVal);
        IPageList GetPageList();
        IDataHandler LocalCopy();
        IBatteryStatus GetBatteryStatus();
        IMemoryStatus GetParameterMemoryStatus();
        IMemoryStatus GetStrokeMemoryStatus();
        IRevisions GetRevisions();
        IPairedDevices GetPairedDevices();
        bool AllowAccess();
        bool AllowAccessWithPassword(string password, bool savePin);
        bool LocalTemplateUpdateAvailable();
        void LocalTemplateUpdate();
        bool RegisterPassword(string password);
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
        int GetAutoPowerOff();
        void SetAutoPowerOff(int val);
        void SetAllowPenDisconnectBt(bool value);
        bool GetAllowPenDisconnectBt();
        void DisconnectBt();
        void SetAllowWrite(bool value);
        bool GetAllowWrite();
        void SetMmiState(Calbelia.Pen.Lpls.DockingEngine.MmiState newState);
        string GetBtPin();
        void SetBtPin(string pVal);
        object GetManufacturerData();
        void SetDiscoverableAllowed(bool newVal);
        bool GetDiscoverableAllowed();
        void SetBtEnabled(bool newVal);
        bool GetBtEnabled();
    }

    public interface IPenPage
    {
        string PageAddress { get; }
        int PageSize { get; }
        bool HasPad { get; }
    }

    public interface IPageList : IEnumerable
    {
        int Count { get; }
        object Item(int index);
    }

    public interface PageList : IPageList
    {
    }

    public interface IPgcHandler
    {
        IDataHandler HandlePgc(object inData);
    }

    public interface IDataHandler
    {
        string penid { get; }
        ISubscribers Subscribers { get; }
        void HandlePgc(object inData);
        object handleRequest(object inData);
        void commitRequest(string penId);
        void abortRequest(string penId);
        object BeginUpload(object inData);
        void CompleteUpload();
        void Notify();
        bool MissingPads();
    }

    public interface ISubscriber
    {
        string ProgId { get; }
        string PaperCategory { get; }
        string[] PageAddresses { get; }
        bool DefaultApplication { get; }
        Calbelia.Pen.Lpls.DockingEngine.ApplicationTypes ApplicationType { get; }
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
        PostalAddress InvoiceAddress { get; }
        PostalAddress DeliveryAddress { get; }
    }

    public interface UserData : IUserData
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
    }

    public interface IPairedDevices
    {
        int Count { get; }
        object Item(int index);
    }

    public interface PairedDevices : IPairedDevices
    {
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
        int Used { get; }
        int Total { get; }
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

namespace Evmetix.Lorretro.StorageAPI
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
        void Initialize(object varData);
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

namespace Evmetix.Lorretro.PaperAPI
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

namespace Evmetix.Lorretro.PC_infrastructure
{
    /// <summary>An application the data handler notifies with the pages of its category.</summary>
    public interface IDataApplication
    {
        string Category { get; }
        void Notify(string penId, string category, object addresses, int syncID);
    }
}

namespace Evmetix.Notification
{
    /// <summary>A receiver the data handler hands the raw data of its category.</summary>
    public interface IDataReceiver
    {
        string Category { get; }
        void Notify(string cat, object inData);
    }
}

namespace Evmetix.Lorretro.DockingEngine
{
    // The members of the test command interface that Evmetix.Lorretro.DockingEngine's fragment does not declare.
    public partial interface ITestCommands
    {
        bool PspPortsConnected { get; set; }
        bool Slumber { get; set; }
    }
}
