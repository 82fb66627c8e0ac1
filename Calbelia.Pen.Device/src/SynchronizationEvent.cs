/*
 * Names the events of one synchronization, numbered upward in declaration order from the Process
 * base of SynchronizationEvents. DataReady is the base plus 1 and Completed the base plus 35, so
 * inserting a member shifts every later value.
 */
using Calbelia.Pen.Device;
using Calbelia.Runtime.Remoting;


namespace Calbelia.Pen.Device
{
  public enum SynchronizationEvent
  {
    // Lifetime of a synchronization
    AllowStart = SynchronizationEvents.Process,
    DataReady,

    DownloadStarted,

    OutboxStarted,
    OutboxItemStarted,
    OutboxItemDone,
    OutboxProgress,
    OutboxDone,

    PageListStarted,

    AllowTemplateUpdate,
    TemplateUpdateStarted,
    TemplateUpdateDone,

    LocalCopyStarted,
    LocalCopyProgress,
    LocalCopyDone,

    AllowPadDownload,
    PadDownloadStarted,
    PadDownloadDone,

    SubscribersStarted,
    SubscriberStarted,
    LimitedApplication,
    NotifyDataApplication,
    NotifyDataReceiver,
    PageCompleted,
    PadMissingPage,
    PageListProgress,
    SubscriberDone,
    SubscribersProgress,
    SubscribersDone,
    PageListDone,

    DeletingStrokes,
    StrokesDeleted,

    DownloadDone,

    AllowComplete,
    Completing,
    Completed,
  }
}
