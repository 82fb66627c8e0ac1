using System;

namespace Calbelia.Threading {
  /// <summary>
  /// Determines status of an activation item.
  /// </summary>
  [Serializable]
  public enum ActivationItemStatus {
    /// <summary>
    /// Values are ordered roughly along the item's life cycle, with Completing and Canceling as the
    /// in-progress states before Completed and Canceled.
    /// </summary>
    Idle          = 0x0,
    Waiting       = 0x1,
    Running       = 0x2,
    Completing    = 0x3,
    Completed     = 0x4,
    Canceling     = 0x5,
    Canceled      = 0x6,
  }

}
