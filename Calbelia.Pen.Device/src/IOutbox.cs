namespace Calbelia.Pen.Device
{
  /// <summary>
  /// The outbox of a pen: its transactions are the outbox items (services the pen asked for).
  /// </summary>
  public interface IOutbox
    : IPenData
  {
  }
}
