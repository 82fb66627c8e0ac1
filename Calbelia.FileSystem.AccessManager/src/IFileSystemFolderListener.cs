namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Interface for recieving folder event specific to the system by AccessManager.<br/>
	/// </summary>
	public interface IFileSystemFolderListener:IAccessManagerListener
	{
		/// <summary>
		/// <p>This event is sent when a folder is added in the system.</p>
		/// <p>Note: This event is not related to AccessManager but is sent to any client that have registered for notification.</p>
		/// </summary>
		void FolderAdded(IFolder folder);

		/// <summary>
		/// <p>This event is sent when a folder is created in the system.</p>
		/// <p>Note: This event is not related to AccessManager but is sent to any client that have registered for notification.</p>
		/// </summary>
		void FolderCreated(IFolder folder);
	
		/// <summary>
		/// <p>This event is sent when a folder is changed in the system.</p>
		/// <p>Note: This event is not related to AccessManager but is sent to any client that have registered for notification.</p>
		/// </summary>
		void FolderChanged(IFolder folder);
		
		/// <summary>
		/// <p>This event is sent when a folder is renamed in the system.</p>
		/// <p>Note: This event is not related to AccessManager but is sent to any client that have registered for notification.</p>
		/// </summary>
		void FolderRenamed(IFolder folder, string oldPath);

		/// <summary>
		/// <p>This event is sent when a folder is deleted in the system.</p>
		/// <p>Note: This event is not related to AccessManager but is sent to any client that have registered for notification.</p>
		/// </summary>
		void FolderDeleted(IFolder folder);
	}
}
