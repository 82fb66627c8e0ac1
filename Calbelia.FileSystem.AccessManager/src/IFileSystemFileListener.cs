namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Interface for recieving file event specific to the system by AccessManager.<br/>
	/// </summary>
	public interface IFileSystemFileListener:IAccessManagerListener
	{
		/// <summary>
		/// <p>This event is sent when a file is added in the system.</p>
		/// <p>Note: This event is not related to AccessManager but is sent to any client that have registered for notification.</p>
		/// </summary>
		void FileAdded(IFile file);
	
		/// <summary>
		/// <p>This event is sent when a file is created in the system.</p>
		/// <p>Note: This event is not related to AccessManager but is sent to any client that have registered for notification.</p>
		/// </summary>
		void FileCreated(IFile file);
		
		/// <summary>
		/// <p>This event is sent when a file is changed in the system.</p>
		/// <p>Note: This event is not related to AccessManager but is sent to any client that have registered for notification.</p>
		/// </summary>
		void FileChanged(IFile file);
		
		/// <summary>
		/// <p>This event is sent when a file is renamed in the system.</p>
		/// <p>Note: This event is not related to AccessManager but is sent to any client that have registered for notification.</p>
		/// </summary>
		void FileRenamed(IFile file, string oldPath);
		
		/// <summary>
		/// <p>This event is sent when a file is deleted in the system.</p>
		/// <p>Note: This event is not related to AccessManager but is sent to any client that have registered for notification.</p>
		/// </summary>
		void FileDeleted(IFile file);
	}
}
