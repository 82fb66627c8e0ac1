using Calbelia.Pen.Device;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device
{
  /// <summary>
  /// Values are anchored to PenDataEvents ranges; members without an explicit value continue from
  /// the previous one.
  /// </summary>
  public enum PenDataEvent
  {
    // Content
    NewTransaction = PenDataEvents.Transactions,
    RecentData = PenDataEvents.RecentData,

    // Changes to transaction log
    DataReady = PenDataEvents.DataReady,
    StrokesDeleting,
    StrokesDeleted,

    // The names the pen data raises them under.
    DeletingStrokes = StrokesDeleting,
    DeletedStrokes = StrokesDeleted,
  }
}
