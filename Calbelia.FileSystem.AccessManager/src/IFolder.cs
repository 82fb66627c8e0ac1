using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Interface that represents a Folder withing the File System managed by AccessManager
	/// </summary>
	public interface IFolder : IRemoteObject, IItem
	{
		#region Methods

		/// <summary>
		/// Fill the folder, get info from system without registering to AccessManager (so without acquiring lock)
		/// </summary>
		void Fill();

		/// <summary>
		/// Fill the folder, get info from system without registering to AccessManager (so without acquiring lock)
		/// </summary>
		/// <param name="senderId">the client identifier</param>
		void Fill(SenderId senderId);
		
		/// <summary>
		/// Fill the folder, get info from system without registering to AccessManager (so without acquiring lock)
		/// </summary>
		/// <param name="recursive">filling mode</param>
		void Fill(bool recursive);
		
		/// <summary>
		/// Fill the folder, get info from system without registering to AccessManager (so without acquiring lock)
		/// </summary>
		/// <param name="senderId">the client identifier</param>
		/// <param name="recursive">filling mode</param>
		void Fill(SenderId senderId, bool recursive);
		
		/// <summary>
		/// Fill the folder, get info from system without registering to AccessManager (so without acquiring lock)
		/// </summary>
		/// <param name="filePattern">the file filter</param>
		/// <param name="recursive">filling mode</param>
		void Fill(string filePattern, bool recursive);
		
		/// <summary>
		/// Fill the folder, get info from system without registering to AccessManager (so without acquiring lock)
		/// </summary>
		/// <param name="senderId">the client identifier</param>
		/// <param name="filePattern">the file filter</param>
		/// <param name="recursive">filling mode</param>
		void Fill(SenderId senderId, string filePattern, bool recursive);
		
		
		/// <summary>
		/// Returns the Folder object of the directory specified
		/// This call registers the folder in AccessManager and acquires a lock on the folder (unefficient)
		/// Use AddFolder instead if you know that the folder doesn't exist yet
		/// </summary>
		IFolder GetFolder(string relativePath);
		
		/// <summary>
		/// Gets the Folder objects of the sub directories of the Folder
		/// </summary>
		IFolder[] Folders{get;}
		
		/// <summary>
		/// Register a new sub folder of this folder.<br/>AccessManager tracks modifications related to this folder and any folders and files under its root. 
		/// </summary>
		IFolder AddFolder(string relativePath);
		
		/// <summary>
		/// Register a new sub folder of this folder.<br/>AccessManager tracks modifications related to this folder and any folders and files under its root. 
		/// </summary>
		IFolder AddFolder(SenderId senderId, string relativePath);
		
		/// <summary>
		/// Returns the File object in the directory specified.<br/>
		/// This call registers the file in AccessManager and acquires a lock on the file (unefficient).<br/>
		/// Use AddFile instead if you know that the folder doesn't exist yet
		/// </summary>
		IFile GetFile(string relativePath);
		
		/// <summary>
		/// Gets the File objects of the file located in the Folder.
		/// </summary>
		IFile[] Files{get;}
		
		/// <summary>
		/// Register a new file in this folder.<br/>
		/// AccessManager tracks modifications related to this file. 
		/// </summary>
		IFile AddFile(string relativePath);
		
		/// <summary>
		/// Register a new file in this folder.<br/>
		/// AccessManager tracks modifications related to this file. 
		/// </summary>
		IFile AddFile(SenderId senderId, string relativePath);

		#endregion
	}
}
