using Calbelia.Pen.Device;

namespace Calbelia.Pen.Ink.Download.Server
{
	/// <summary>
	/// The ids of the device synchronization events the download follows, under the names
	/// Synchronization uses.
	/// </summary>
	internal class Event
	{
		public const int DownloadStarted = (int)SynchronizationEvent.DownloadStarted;
		public const int SubscribersStarted = (int)SynchronizationEvent.SubscribersStarted;
		public const int NotifyDataApplication = (int)SynchronizationEvent.NotifyDataApplication;
		public const int SubscribersDone = (int)SynchronizationEvent.SubscribersDone;
		public const int SynchCompleting = (int)SynchronizationEvent.Completing;
		public const int SynchCompleted = (int)SynchronizationEvent.Completed;
	}
}
