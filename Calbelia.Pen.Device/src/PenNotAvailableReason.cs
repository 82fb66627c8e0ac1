/*
 * Names why a pen cannot be used: it is not connected, or it is locked.
 */
using Calbelia.Pen.Device;

namespace Calbelia.Pen.Device
{
  public enum PenNotAvailableReason
  {
    PenNotConnected,
    PenLocked,
  }
}
