using Calbelia.Pen.Device;
using Calbelia.Runtime.Remoting;


namespace Calbelia.Pen.Device
{
  /// <summary>
  /// Values come from three TransactionEvents bases.
  /// </summary>
  public enum TransactionEvent
  {
    // Pen transitions
    PenAttached = TransactionEvents.Pen,

    // Transaction processing
    Processing = TransactionEvents.Process,
    Processed,

    StrokesDeleting,
    StrokesDeleted,

    // State transitions
    StateChanged = TransactionEvents.State,

    PenDetached,

    // The names the transactions raise them under; Disposed is the event sender's own.
    PenAttach = PenAttached,
    PenDetach = PenDetached,
    ProcessStarted = Processing,
    ProcessCompleted = Processed,
    PreDeleteStrokes = StrokesDeleting,
    PostDeleteStrokes = StrokesDeleted,
    StatusChanged = StateChanged,
    Disposed = Calbelia.Runtime.Remoting.EventSenderEvent.Disposed,
  }
}
