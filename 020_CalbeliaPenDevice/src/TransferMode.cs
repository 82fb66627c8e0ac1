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
  }
}
