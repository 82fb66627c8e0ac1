using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.Device
{
  /// <summary>
  /// Groups start at PenEvents bases and the following members are numbered sequentially. Inserting
  /// a member shifts every later value.
  /// </summary>
  public enum PenEvent
  {
    // Communication
    Docking = PenEvents.CommState,
    Docked,
    Unlocked,

    // Transaction log changes
    RecentData = PenEvents.PenDataTransition,
    DataReady,

    StrokesDeleting,
    StrokesDeleted,

    LocalStrokesDeleting,
    LocalStrokesDeleted,

    LocalMemoryClearing,
    LocalMemoryCleared,

    MemoryClearing,
    MemoryCleared,

    // Device configuration changes
    BatteryChange,
    MemoryChange,
    ClockSet,
    PasswordChange,
    OwnerInfoChange,
    FriendlyNameChange,

    // Misc
    AuthenticationStarted,
    AuthenticationDone,

    /// <summary>
    /// Undocked sits last, after Misc, so adding members before it changes its value.
    /// </summary>
    Undocked,

    // The name the pen raises it under.
    AuthenticationEnded = AuthenticationDone,
  }
}
