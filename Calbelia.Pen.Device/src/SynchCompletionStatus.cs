/*
 * Names how a synchronization ended.
 */
using Calbelia.Pen.Device;


namespace Calbelia.Pen.Device
{
  public enum SynchCompletionStatus
  {
    Success,
    Canceled,
    PenDisconnect,
    EngineDisposed,
    AccessDenied,
    Error,

    // The names the device engine uses.
    Abort = EngineDisposed,
    Cancel = Canceled,
    UserCanceled = Canceled,
    PenUndocked = PenDisconnect,
    SynchError = Error,
  }
}
