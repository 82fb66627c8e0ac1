using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// The engine level consist of the main AccessManager engine.<br/>
    /// It manage every events coming from file operation (info, deletion, moving, lock, ...) sent by remote component.<br/>
    /// This interface enable you the register and ungregister to the AccessManager engine in order to recieve events about these operations.<br/>
    /// This engine is local to one machine and the client can register to it with a remote synchronous call.
	/// </summary>
	public interface IEngine : IRemoteObject, IEventSender
	{	
		#region Repository

		/// <summary>
		/// Get a repository by its path
		/// </summary>
		/// <param name="path">the full path to the root of the repository</param>
		/// <returns>the Folder object representing the repository at the specified full path</returns>
		IFolder GetRepository(string path);
		
		/// <summary>
		/// Get all the repositories
		/// </summary>
		IFolder[] Repositories{get;}
		
		/// <summary>
		/// Add a repository by its path
		/// </summary>
		/// <param name="path">the full path to the root of the repository</param>
		/// <returns>the Folder object representing the repository at the specified full path</returns>
		IFolder AddRepository(string path);
		
		/// <summary>
		/// Registers a new repository at the specified path.<br/> AccessManager tracks modifications related to this repository and any folders and files under its root.<br/>
		/// </summary>
		IFolder AddRepository(SenderId senderId, string path);
		
		/// <summary>
		/// Unregisters the repository at the specified path.<br/>
		/// No lock is acquired on the specified path but is acquired on sub items.<br/>
		/// </summary>
		void RemoveRepository(string path);
		
		/// <summary>
		/// Unregisters the repository at the specified path.<br/>
		/// No lock is acquired on the specified path but is acquired on sub items.<br/>
		/// </summary>
		void RemoveRepository(SenderId senderId, string path);
		
		#endregion
		
		#region Folder
		
		/// <summary>
		/// Gets the folder at the given full path; unlike AddFolder, it does not add a repository
		/// when the path lies outside every repository.
		/// </summary>
		IFolder GetFolder(string path);

		/// <summary>
		/// <p>Equivalent of AccessManager.AddRepository(path).GetFolder(requestedPath).</p>
		/// <p>If the folder is not under a repository, the first folder of the path is treated as repository.<br/><g>i.e.</g><br/><code>AddFolder("c:\temp\tempFilesWithSomeInfo");</code><p>will add a repository <b>"c:\temp"</b><br/>and then return the folder <b>"c:\temp\tempFilesWithSomeInfo"</b>.</p>
		/// </p>
		/// </summary>
		IFolder AddFolder(string path);
		
		/// <summary>
		/// Same as AddFolder(path), with the calling client given as senderId so that ISenderFilter
		/// implementations can accept or reject its notices.
		/// </summary>
		IFolder AddFolder(SenderId senderId, string path);

		#endregion
		
		#region File

		/// <summary>
		/// Gets the file at the given full path; use AddFile when the file is not yet registered.
		/// </summary>
		IFile GetFile(string path);
		
		/// <summary>
		/// Registers the file at the given full path so that AccessManager tracks its changes,
		/// moves and locks.
		/// </summary>
		IFile AddFile(string path);

		/// <summary>
		/// Same as AddFile(path), with the calling client given as senderId.
		/// </summary>
		IFile AddFile(SenderId senderId, string path);

		#endregion
	
		/// <summary>
		/// Ends this engine on the machine; every client shares it, not just the caller.
		/// </summary>
		void Exit();
	}
}
