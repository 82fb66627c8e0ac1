/*
 * Declares one pen device as a synchronizable item. It covers identity and versions, connection
 * and docking state, stroke and template memory, and battery, power-off and pressure ranges. It
 * also covers owner info, password locking, synchronization, the outbox and page list, EPLS
 * activation, MMI flags and Bluetooth settings.
 */
using System;
using Calbelia.Runtime.Remoting.Forms;
using Calbelia.Pen;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;
using Calbelia.Pen.Device.Phal;

namespace Calbelia.Pen.Device
{
  public interface IPen
    : ISynchronizable
  {
    IPenManager PenManager { get; }
    PenType Type { get; }
    PenHeader Header { get; }
    string DeviceName { get; }
    int MemorySize { get; }
    string FwVersion { get; }
    string HwVersion { get; }
    bool HasLogicalPageList { get; }
    bool HasTransactionLogSupport { get; }

    bool IsConnected { get; }
    bool IsDocked { get; }

    bool IsUndocked { get; }
    DateTime LastUndockedTime { get; }

    /// <summary>
    /// Stroke and template memory each have used, free and level readings, alongside a flag saying
    /// whether memory information is available.
    /// </summary>
    bool MemoryInfoAvailable { get; }
    int UsedStrokeMemory { get; }
    int FreeStrokeMemory { get; }
    int FreeStrokeMemoryLevel { get; }
    int UsedTemplateMemory { get; }
    int FreeTemplateMemory { get; }
    int FreeTemplateMemoryLevel { get; }
    /// <summary>
    /// The Local variants are separate operations from the plain ones, in line with the separate
    /// Local values in PenEvent.
    /// </summary>
    void DeleteAllStrokes();
    void DeleteAllLocalStrokes();
    void ClearMemory();
    void ClearLocalMemory();

    bool BatteryInfoAvailable { get; }
    int BatteryMin { get; }
    int BatteryMax { get; }
    int RemainingBatteryCapacity { get; }

    int AutoPowerOff { get; set; }

    int PressureMin { get; }
    int PressureMax { get; }

    string OwnerInfo { get; set; }

    /// <summary>
    /// Password and lock members; PasswordMode names the modes a dialog uses for these operations.
    /// </summary>
    bool Authenticating { get; }
    bool IsLocked { get; }
    bool IsUnlocked { get; }
    bool IsPasswordSet { get; }
    bool IsPasswordRegistered { get; }
    bool IsPasswordValid(string password);
    void SetPassword(string password);
    void RemovePassword(string password);
    void ChangePassword(string password, string newPassword);
    void Authenticate(string password, bool registerPassword);
    void RegisterPassword(string password, bool registerPassword);
    void UnregisterPassword();
    IRemoteFormLink PasswordDialog { get; }

    bool IsSynchronizable { get; }
    bool AlreadySynchronized { get; }
    void Synchronize();

    bool DataReady { get; }
    bool HasRecentData { get; }

    IOutbox Outbox { get; }
    IPageList PageList { get; }
    IRemoteFormLink TransactionLog { get; }
    ITransaction[] Transactions { get; }

    // EPLS API
    bool EplsActivationSupported(string url, out bool connectionSucceeded);
    IEplsInfo GetEplsInfo(string url);
    bool EplsActivationNeeded { get; }
    /// <summary>
    /// Returns a bool and is paired with the CompleteEplsActivation overloads, which take either no
    /// credentials or a user name and password.
    /// </summary>
    bool StartEplsActivation();
    void CompleteEplsActivation();
    void CompleteEplsActivation(string userName, string password);
    IUserData UserData { get; set; }

    // MMI API
    bool MmiDownloading { set; }
    bool MmiSuccess { set; }
    bool GarbageCollection { get; set; }

    // BT API
    bool HasBluetoothSupport { get; }
    IPairedDevices BtPairedDevices { get; }
    string BtPinCode { get; set; }
    bool BtEnableDiscoverableMode { get; set; }
    DateTime UtcClock { get; set; }
  }
}
