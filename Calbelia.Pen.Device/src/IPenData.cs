/*
 * The transactions that belong to one pen, with flags for recent data and readiness.
 */
using Calbelia.Runtime.Remoting.Forms;

namespace Calbelia.Pen.Device
{
  public interface IPenData
    : ITransactions
  {
    IPen Pen { get; }
    bool HasRecentData { get; }
    bool DataReady { get; }
  }
}
