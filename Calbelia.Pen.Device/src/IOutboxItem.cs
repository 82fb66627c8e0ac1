/*
 * Describes an outbox transaction: its message, pidget id, target service, URL and error code,
 * linked into a tree through Parent and Children.
 */
using Calbelia.Pen.Device;
using Calbelia.Pen.Lpls;
using Calbelia.Runtime.Remoting.Forms;

namespace Calbelia.Pen.Device
{
  public interface IOutboxItem
    : ITransaction
  {
    string Message { get; }
    int PidgetId { get; }
    string ServiceName { get; }
    string Url { get; }
    ErrorCode Error { get; }
    bool IsPageBased { get; }
    IOutboxItem[] Children { get; }
    IOutboxItem Parent { get; }
  }
}
