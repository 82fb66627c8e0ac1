/*
 * Declares one transaction owned by pen data: its id, name, timestamp and page address, its place
 * in a root/child or multi-page structure, and a set of status flags. It raises events and can be
 * disposed.
 */
using System;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen;

namespace Calbelia.Pen.Device
{
  public interface ITransaction
    : IEventSender, IDisposable
  {
    IEngine Engine { get; }

    IPenData Owner { get; }

    ITransactionId Id { get; }
    string Name { get; }
    DateTime TimeStamp { get; }

    string PageAddress { get; }
    bool IsNetworkBased { get; }
    bool IsRoot { get; }
    bool IsChild { get; }

    bool IsPartOfMultiPageForm { get; }
    bool IsLastPage { get; }

    // Status
    bool HasRecentData { get; }

    // Recent
    bool RecentlyCompleted { get; }

    // hint
    bool Disabled { get; }
    bool PadMissing { get; }

    // internal processing status
    bool ToBeProcessed { get; }
    bool ToBeVisited { get; }
    bool Processing { get; }
    bool Processed { get; }
    bool Queued { get; }
    bool Committed { get; }
    /// <summary>
    /// Completed is the only settable status; every other flag on this interface is read-only.
    /// </summary>
    bool Completed { get; set; }
    bool Failed { get; }
    bool HasProblem { get; }

    bool Deleted { get; }

    bool PenAvailable { get; }
  }
}
