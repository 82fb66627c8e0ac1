namespace Calbelia.Pen.Device
{
  /// <summary>
  /// A PGC file (pen data saved to a file) synchronized like a pen.
  /// </summary>
  public interface IPgcFile
    : ISynchronizable
  {
  }
}
