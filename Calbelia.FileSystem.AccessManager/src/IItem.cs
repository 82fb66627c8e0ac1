using System;
using System.Diagnostics;
using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Interface that represents a Item withing the File System managed by AccessManager
	/// </summary>
	public interface IItem : IRemoteObject
	{
		#region Properties

		/// <summary>
        /// The engine object managing this folder
		/// </summary>
		IEngine Engine{get;}
		
		/// <summary>
		/// The Repository containing this Item
		/// </summary>
		IFolder Repository{get;}
		
		/// <summary>
		/// The Folder containing this Item
		/// </summary>
		IFolder Parent{get;}
					
		/// <summary>
		/// Is the item a repository
		/// </summary>
		bool IsRepository{get;}
		
		/// <summary>
		/// <p>Is the item locked by a process.</p>
		/// <p>Note: Items are always lock when AccessManager is doing an update of the system state.</p>
		/// </summary>
		bool IsLocked{get;}
		
		/// <summary>
		/// <p>Name of the item</p>
		/// <p>Note: Name of the drive if the item is a reppository with a drive root.</p>
		/// </summary>
		string Name{get;}
		
		/// <summary>
		/// Absolute path of the item.
		/// </summary>
		string Path{get;}
		
		/// <summary>
		/// Path relative to the repository containing the item.
		/// </summary>
		string RelativePath{get;}
		
		#endregion	
		
		
		#region Methods
		
		/// <summary>
		/// Locks an item.
		/// </summary>
		void Lock();
		
		/// <summary>
		/// Locks an item.
		/// </summary>
		/// <param name="senderId">the client identifier</param>
		void Lock(SenderId senderId);

		/// <summary>
		/// Unlocks an item.
		/// </summary>
		void Unlock();
		
		/// <summary>
		/// Unlocks an item.
		/// </summary>
		/// <param name="senderId">the client identifier</param>
		void Unlock(SenderId senderId);

		/// <summary>
		/// Moves an item from the directory specified to its new relative path
		/// </summary>
		/// <param name="dstPath">the new path of the item</param>
		void Move(string dstPath);
		
		/// <summary>
		/// Moves an item from the directory specified to its new relative path
		/// </summary>
		/// <param name="senderId">the client identifier</param>
		/// <param name="dstPath">the new path of the item</param>
		void Move(SenderId senderId, string dstPath);

		/// <summary>
		/// Deletes an item.
		/// </summary>
		void Delete();
		
		/// <summary>
		/// Deletes an item.
		/// </summary>
		/// <param name="senderId">the client identifier</param>
		void Delete(SenderId senderId);
		
		/// <summary>
		/// Sets a marshal by ref object as a running process tag on this file.
		/// </summary>
		/// <param name="process">running process</param>
		/// <param name="tag">marshal-by-ref tag object</param>
		void SetTag(Process process, MarshalByRefObject tag);
		
		/// <summary>
		/// Returns the marshal by ref object set as a tag for the running process.
		/// </summary>
		/// <param name="process">running process</param>
		/// <returns>the tag object</returns>
		MarshalByRefObject GetTag(Process process);		

		#endregion
	}
}
