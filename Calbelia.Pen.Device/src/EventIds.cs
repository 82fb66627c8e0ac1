namespace Calbelia.Pen.Device
{
  // The first event id of each group of the device engine's event enums. The groups lie apart so
  // that the ids of one sender's enums never meet.

  public class PenEvents
  {
    public const int CommState = 1000;
    public const int PenDataTransition = 1100;
    public const int PenManager = 1200;
  }

  public class PenDataEvents
  {
    public const int Transactions = 2000;
    public const int RecentData = 2100;
    public const int DataReady = 2200;
  }

  public class TransactionEvents
  {
    public const int Pen = 3000;
    public const int Process = 3100;
    public const int State = 3200;
  }

  public class SynchronizerEvents
  {
    public const int Synchronizer = 4000;
  }

  public class SynchronizationEvents
  {
    public const int Process = 5000;
  }
}
