/*
 * Starts synchronizations either for one item or from one or many PGC files with explicit modes,
 * exposes the current run and can cancel it.
 */
using System.Collections;
using Calbelia.Pen;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device
{
  public interface ISynchronizer
    : IEventSender, IEnumerable
  {
    IEngine Engine { get; }

    void Start(ISynchronizable item);
    void Start(string pgcPath, SynchronizeWhen synchronizeWhen, TransferMode transferMode);
    void Start(string[] pgcPaths, SynchronizeWhen synchronizeWhen, TransferMode transferMode);
    void Cancel();
    ISynchronization Current { get; }
  }
}
