/*
 * Names when the transaction log is shown; the profile stores these explicit values as ints.
 */
using Calbelia.Pen.Device;

namespace Calbelia.Pen.Device.TransactionLog
{
  public enum DisplayMode
  {
    IfRequired    = 0,
    Always        = 1,
    Never         = 2,
  }
}
