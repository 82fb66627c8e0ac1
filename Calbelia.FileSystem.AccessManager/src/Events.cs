using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// The folder events a client subscribes to, with the ids the engine raises them under.
	/// </summary>
	public enum FolderEvent
	{
		Added		= (int)AccessManagerEvent.FolderAdded,
		Created		= (int)AccessManagerEvent.FolderCreated,
		Deleting	= (int)AccessManagerEvent.FolderDeleting,
		Deleted		= (int)AccessManagerEvent.FolderDeleted,
		Changed		= (int)AccessManagerEvent.FolderChanged,
		Renamed		= (int)AccessManagerEvent.FolderRenamed,
		Moving		= (int)AccessManagerEvent.FolderMoving,
		Moved		= (int)AccessManagerEvent.FolderMoved,
		Locked		= (int)AccessManagerEvent.FolderLocked,
		Unlocked	= (int)AccessManagerEvent.FolderUnlocked,
	}

	/// <summary>
	/// The file events a client subscribes to, with the ids the engine raises them under.
	/// </summary>
	public enum FileEvent
	{
		Added		= (int)AccessManagerEvent.FileAdded,
		Created		= (int)AccessManagerEvent.FileCreated,
		Deleting	= (int)AccessManagerEvent.FileDeleting,
		Deleted		= (int)AccessManagerEvent.FileDeleted,
		Changed		= (int)AccessManagerEvent.FileChanged,
		Renamed		= (int)AccessManagerEvent.FileRenamed,
		Moving		= (int)AccessManagerEvent.FileMoving,
		Moved		= (int)AccessManagerEvent.FileMoved,
		Locked		= (int)AccessManagerEvent.FileLocked,
		Unlocked	= (int)AccessManagerEvent.FileUnlocked,
	}

	/// <summary>
	/// The engine's own lifetime events.
	/// </summary>
	public enum EngineEvent
	{
		Disposing	= (int)EventSenderEvent.Disposing,
		Disposed	= (int)EventSenderEvent.Disposed,
	}
}
