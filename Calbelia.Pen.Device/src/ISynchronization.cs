/*
 * Declares one synchronization run: the synchronizer and the item it serves, a flag for each phase
 * in progress, the pages that failed or lacked a pad, and control through Start, Cancel and
 * Release.
 */
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device
{
  public interface ISynchronization
    : IEventSender
  {
    IEngine Engine { get; }
    ISynchronizer Synchronizer { get; }
    ISynchronizable Synchronizee { get; }
    bool DownloadInProgress { get; }
    bool OutboxInProgress { get; }
    bool PageListInProgress { get; }
    bool NotifyInProgress { get; }
    bool DeleteStrokesInProgress { get; }
    string[] FailedPages { get; }
    string[] PadMissingPages { get; }
    void Start();
    void Cancel();
    bool Release();
    /// <summary>
    /// Identifies the page by a zero-based address string and reports its stroke count, its success
    /// and its error message together.
    /// </summary>
    void CompletePage(string zeroBasedAddress, int strokesCount, bool success, string errorMessage);
    void SetVerbose();
    bool IsVerbose();
  }
}
