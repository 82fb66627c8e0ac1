using Calbelia.Pen;


namespace Calbelia.Pen.Device
{
  /// <summary>
  /// Move presumably removes data from the pen after transfer; Copy keeps it.
  /// </summary>
  public enum TransferMode
  {
    Copy,
    Move,

    // The names the device engine uses: a copy leaves the strokes in the pen, a move deletes them
    // once synchronized.
    Vanilla = Copy,
    DeleteOnSynchronize = Move,
  }
}
