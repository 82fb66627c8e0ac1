/*
 * Gives each synchronization event of the SynchronizationEvent enumeration an int constant, so
 * code that works with plain int event ids can name them. Every value is the enum member's
 * underlying number cast to int, so the two always agree, and renumbering a member changes the id
 * here too.
 */
namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// The ids of the events a synchronization raises, under the names Synchronization uses.
	/// SynchCompleting is raised before the last steps are waited for, whatever the completion status.
	/// </summary>
	internal class Events
	{
		public const int AllowCompleteSynch = (int)SynchronizationEvent.AllowComplete;
		public const int AllowPadDownload = (int)SynchronizationEvent.AllowPadDownload;
		public const int AllowStartSynch = (int)SynchronizationEvent.AllowStart;
		public const int AllowTemplateUpdate = (int)SynchronizationEvent.AllowTemplateUpdate;
		/// <summary>
		/// Named Complete while the enum member is Completed. Several constants here differ from
		/// their member's name in this way, so trace where an event is raised by the member name,
		/// not the constant name.
		/// </summary>
		public const int Complete = (int)SynchronizationEvent.Completed;
		public const int DownloadDone = (int)SynchronizationEvent.DownloadDone;
		public const int DownloadStarted = (int)SynchronizationEvent.DownloadStarted;
		public const int LimitedApplication = (int)SynchronizationEvent.LimitedApplication;
		public const int LocalCopyDone = (int)SynchronizationEvent.LocalCopyDone;
		public const int LocalCopyProgress = (int)SynchronizationEvent.LocalCopyProgress;
		public const int LocalCopyStarted = (int)SynchronizationEvent.LocalCopyStarted;
		public const int NotifyDataApplication = (int)SynchronizationEvent.NotifyDataApplication;
		public const int NotifyDataReceiver = (int)SynchronizationEvent.NotifyDataReceiver;
		public const int NotifySubscriberDone = (int)SynchronizationEvent.SubscriberDone;
		public const int NotifySubscriberStarted = (int)SynchronizationEvent.SubscriberStarted;
		public const int NotifySubscribersDone = (int)SynchronizationEvent.SubscribersDone;
		/// <summary>
		/// Takes the value of SubscribersProgress; the NextProgress in the constant's name has no
		/// counterpart in the enum member.
		/// </summary>
		public const int NotifySubscribersNextProgress = (int)SynchronizationEvent.SubscribersProgress;
		public const int NotifySubscribersStarted = (int)SynchronizationEvent.SubscribersStarted;
		public const int OutboxDone = (int)SynchronizationEvent.OutboxDone;
		public const int OutboxItemDone = (int)SynchronizationEvent.OutboxItemDone;
		public const int OutboxItemStarted = (int)SynchronizationEvent.OutboxItemStarted;
		public const int OutboxProgress = (int)SynchronizationEvent.OutboxProgress;
		public const int OutboxStarted = (int)SynchronizationEvent.OutboxStarted;
		public const int PadDownloadDone = (int)SynchronizationEvent.PadDownloadDone;
		public const int PadDownloadStarted = (int)SynchronizationEvent.PadDownloadStarted;
		/// <summary>
		/// Takes the value of PadMissingPage; the Completed in the constant's name has no
		/// counterpart in the enum member.
		/// </summary>
		public const int PadMissingPageCompleted = (int)SynchronizationEvent.PadMissingPage;
		public const int PageCompleted = (int)SynchronizationEvent.PageCompleted;
		public const int PageListDone = (int)SynchronizationEvent.PageListDone;
		public const int PageListStarted = (int)SynchronizationEvent.PageListStarted;
		public const int StrokesDeleted = (int)SynchronizationEvent.StrokesDeleted;
		/// <summary>
		/// Pairs by name with StrokesDeleted below, but its member is DeletingStrokes.
		/// </summary>
		public const int StrokesDeleting = (int)SynchronizationEvent.DeletingStrokes;
		public const int SynchCompleting = (int)SynchronizationEvent.Completing;
		public const int TemplateUpdateDone = (int)SynchronizationEvent.TemplateUpdateDone;
		public const int TemplateUpdateStarted = (int)SynchronizationEvent.TemplateUpdateStarted;
	}
}
