/*
 * Names why a transaction cannot be used: the pen is not connected, the pen is locked, or it was
 * destroyed.
 */
using Calbelia.Pen.Device;

namespace Calbelia.Pen.Device
{
  public enum TransactionNotAvailableReason
  {
    PenNotConnected,
    PenLocked,
    Destroyed,
  }
}
