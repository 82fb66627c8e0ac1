/*
 * Declares what the synchronizer needs from an item: its engine and associated pen, its id,
 * platform and name, service flags, readiness, the modes to use, and its last download and
 * synchronization times. Of these, only the download time is settable.
 */
using System;
using Calbelia.Pen.Lpls;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Forms;

namespace Calbelia.Pen.Device
{
  public interface ISynchronizable
    : IEventSender
  {
    IEngine Engine { get; }
    IPen AssociatedPen { get; }
    string Id { get; }
    PlatformId PlatformId { get; }
    string FriendlyName { get; }
    bool HasNetworkServiceSupport { get; }
    bool LocalServiceEnabled { get; }
    bool NetworkServiceEnabled { get; }

    bool IsReadyToSynchronize { get; }
    bool HasSomethingToSynchronize { get; }

    SynchronizeWhen SynchronizeWhen { get; }
    TransferMode TransferMode { get; }

    DateTime LastDownloadedDocumentTime { get; set; }
    DateTime LastSynchronizationTime { get; }
  }
}
