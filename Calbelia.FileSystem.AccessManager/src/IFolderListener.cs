namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Interface for recieving folder events sent by AccessManager.<br/> <br/>
	/// </summary>
	public interface IFolderListener:IFileSystemFolderListener, IAccessManagerListener
	{
		/// <summary>
		/// This event is sent when a folder is being deleting
		/// </summary>
		void FolderDeleting(IFolder folder);
		
		/// <summary>
		/// This event is sent when a folder is moving.<br/>
		/// Some changes can be made to the folder object, but it must not be altered.<br/>
		/// During this operation, the folder must'nt be saved by any listener.<br/>
		/// </summary>
		void FolderMoving(IFolder folder);
		
		/// <summary>
		/// This event is sent when a folder has be moved
		/// </summary>
		void FolderMoved(IFolder folder);
		
		/// <summary>
		/// This event is sent when a folder has been locked
		/// </summary>
		void FolderLocked(IFolder folder);
		
		/// <summary>
		/// This event is sent when a folder has been unlocked
		/// </summary>
		void FolderUnlocked(IFolder folder);
	}
}
