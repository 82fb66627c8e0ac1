namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Interface for recieving file events sent by AccessManager.<br/> <br/>
	/// </summary>
	public interface IFileListener:IFileSystemFileListener, IAccessManagerListener
	{
		/// <summary>
		/// This event is sent when a file is being deleting
		/// </summary>
		void FileDeleting(IFile file);
		
		/// <summary>
		/// This event is sent when a file is moving
		/// </summary>
		void FileMoving(IFile file, string newPath);
		
		/// <summary>
		/// This event is sent when a file has be moved
		/// </summary>
		void FileMoved(IFile file, string newPath);
			
		/// <summary>
		/// This event is sent when a file has been locked
		/// </summary>
		void FileLocked(IFile file);
		
		/// <summary>
		/// This event is sent when a file has been unlocked
		/// </summary>
		void FileUnlocked(IFile file);
	}
}
