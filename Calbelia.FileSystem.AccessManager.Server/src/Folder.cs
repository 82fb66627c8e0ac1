using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Threading;
using Calbelia.Diagnostics.Log;
using Calbelia.IO;
using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>
	/// The Folder class.
	/// </summary>
	public class Folder : Item, IFolder
	{
		#region Properties
		/// <summary>
		/// Name.
		/// </summary>
		public override string Name
		{
			// Returns the relative path as formatted by PathServices.MakeNiceDirectoryName, not
			// the last segment alone.
			get
			{
				return PathServices.MakeNiceDirectoryName(RelativePath);
			}
		}

		/// <summary>
		/// The hashtable containing all folders.
		/// </summary>
		private Hashtable m_folders;

		/// <summary>
		/// The hashtable containing all files.
		/// </summary>
		private Hashtable m_files;

		#region SyncFolders
		/// <summary>
		/// SyncFolders and SyncFiles both return SyncRoot, so one monitor guards both tables.
		/// Nested locks, as in AddChildFolder calling GetChildFolder, re-enter the same monitor.
		/// </summary>
		private object SyncFolders
		{
			get
			{
				return SyncRoot;
			}
		}
		#endregion

		#region FilesSync
		private object SyncFiles
		{
			get
			{
				return SyncRoot;
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// The log.
		/// </summary>
		[NonSerialized]
		private static Log Log = new Log();

		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		protected Folder() : this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="relativePath">Relative path.</param>
		public Folder(string relativePath) : this(null, relativePath)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent folder.</param>
		/// <param name="relativePath">Relative path.</param>
		public Folder(Folder parent, string relativePath) : base(parent, relativePath)
		{
		}
		#endregion

		#region Lock
		/// <summary>
		/// Locks the folder for exlusive use.
		/// </summary>
		public override void Lock(SenderId senderId)
		{
			// If base.Lock throws, no locked event is raised.
			base.Lock(senderId);
			InternalEngine.OnFolderLocked(senderId, this);
		}
		#endregion

		#region Unlock
		/// <summary>
		/// Unlocks the folder for exlusive use.
		/// </summary>
		public override void Unlock(SenderId senderId)
		{
			base.Unlock(senderId);
			InternalEngine.OnFolderUnlocked(senderId, this);
		}
		#endregion

		#region Move
		/// <summary>
		/// Move the folder to a new location.
		/// </summary>
		/// <param name="path">New path to move to.</param>
		public override void Move(string path)
		{
			// A new SenderId is used when the caller gives none.
			Move(new SenderId(), path);
		}

		/// <summary>
		/// Move the folder to a new location.
		/// </summary>
		/// <param name="path">New path to move to.</param>
		/// <param name="senderId">SenderId.</param>
		public override void Move(SenderId senderId, string path)
		{
			// check if the new path is the same as the old path
			if (PathServices.Compare(path, Path) == 0)
				return;

			// raise event
			InternalEngine.OnFolderMoving(senderId, this);

			// remove from it's current folder
			((Folder) Parent).Delete(this);

			// add it back in the new location
			IFolder folder = InternalEngine.AddFolderRaw(senderId, path);

			// fill files
			folder.Fill(senderId, true);

			// raise event
			InternalEngine.OnFolderMoved(senderId, this);
		}
		#endregion

		#region Delete
		/// <summary>
		/// Deletes the folder from the disk.
		/// </summary>
		public override void Delete()
		{
			Delete(new SenderId());
		}

		/// <summary>
		/// Deletes the folder from the disk.
		/// </summary>
		/// <param name="senderId">SenderId.</param>
		public override void Delete(SenderId senderId)
		{
			// raise event
			InternalEngine.OnFolderDeleting(senderId, this);

			// get from parent
			if (IsRepository)
				InternalEngine.DeleteRepository(this);
			else
				((Folder) Parent).Delete(this);

			// raise event
			InternalEngine.OnFolderDeleted(senderId, this);
		}

		/// <summary>
		/// Deletes the folders from our parent's internal hashtable
		/// without raising any events.
		/// </summary>
		internal void DeleteRaw()
		{
			// get from parent
			if (IsRepository)
				InternalEngine.DeleteRepository(this);
			else
				((Folder) Parent).Delete(this);
		}
		#endregion

		#region GetFolders
		/// <summary>
		/// Gets a specific folder.
		/// </summary>
		/// <param name="relativePath">The path of the folder relative to this folder.</param>
		/// <returns>Null if not found, else the IFolder.</returns>
		public IFolder GetFolder(string relativePath)
		{
			string[] parts = PathServices.SplitDirectory(relativePath);

			// Walks one segment at a time and returns null at the first missing segment. An empty
			// path returns this folder.
			Folder folder = this;
			foreach (string part in parts)
			{
				folder = folder.GetChildFolder(part);
				if (folder == null)
					break;
			}

			return folder;
		}

		/// <summary>
		/// Returns the folders.
		/// </summary>
		/// <returns>List of IFolders.</returns>
		public IFolder[] Folders
		{
			get
			{
				lock (SyncFolders)
				{
					// A null table means no child folder was ever added; callers get an empty
					// array, never null.
					if (m_folders == null)
						return new IFolder[0];

					// Copies into a new array under the lock, so callers can enumerate while other
					// threads change the table.
					IFolder[] folders = new IFolder[m_folders.Count];
					m_folders.Values.CopyTo(folders, 0);
					return folders;
				}
			}
		}
		#endregion

		#region GetFile
		/// <summary>
		/// Gets a specific file.
		/// </summary>
		/// <param name="relativePath">The path of the file relative to this folder.</param>
		/// <returns>Null if not found, else the IFile.</returns>
		public IFile GetFile(string relativePath)
		{
			string drivePath;
			string folderPath;
			string fileName;

			PathServices.Split(relativePath, out drivePath, out folderPath, out fileName);

			// An empty folder part means the file sits directly in this folder.
			Folder folder = (folderPath.Length == 0) ? this : (Folder) GetFolder(folderPath);
			if (folder != null)
				return folder.GetChildFile(fileName);

			return null;
		}
		#endregion

		#region Files
		/// <summary>
		/// Returns the files.
		/// </summary>
		/// <returns>List of IFiles.</returns>
		public IFile[] Files
		{
			get
			{
				lock (SyncFiles)
				{
					if (m_files == null)
						return new IFile[0];

					IFile[] files = new IFile[m_files.Count];
					m_files.Values.CopyTo(files, 0);
					return files;
				}
			}
		}
		#endregion

		#region Fill
		/// <summary>
		/// Fills the folders with the contents of the folder.
		/// </summary>
		public void Fill()
		{
			Fill(new SenderId(), "*", true);
		}

		/// <summary>
		/// Fills the folders with the contents of the folder.
		/// </summary>
		/// <param name="recursive">Recursive.</param>
		public void Fill(bool recursive)
		{
			Fill(new SenderId(), "*", recursive);
		}

		/// <summary>
		/// Fills the folders with the contents of the folder.
		/// </summary>
		/// <param name="pattern">File pattern.</param>
		/// <param name="recursive">Recursive.</param>
		public void Fill(string pattern, bool recursive)
		{
			Fill(new SenderId(), pattern, recursive);
		}

		/// <summary>
		/// Fills the folders with the contents of the folder.
		/// </summary>
		/// <param name="senderId">SenderId.</param>
		public void Fill(SenderId senderId)
		{
			Fill(senderId, "*", true);
		}

		/// <summary>
		/// Fills the folders with the contents of the folder.
		/// </summary>
		/// <param name="senderId">SenderId.</param>
		/// <param name="recursive">Recursive.</param>
		public void Fill(SenderId senderId, bool recursive)
		{
			Fill(senderId, "*", recursive);
		}

		/// <summary>
		/// Fills the folders with the contents of the folder.
		/// </summary>
		/// <param name="pattern">File pattern.</param>
		/// <param name="recursive">Recursive.</param>
		public void Fill(SenderId senderId, string pattern, bool recursive)
		{
			// Every Fill overload ends here and returns as soon as the worker thread starts,
			// before the tree is filled.
			FillAsynchronous(senderId, pattern, recursive);
		}
		#endregion

		#region AddFolder
		/// <summary>
		/// Adds a folder.
		/// </summary>
		/// <param name="relativePath">The path relative to this folder.</param>
		/// <returns>The IFolder.</returns>
		public IFolder AddFolder(string relativePath)
		{
			return AddFolder(new SenderId(), relativePath, false);
		}

		/// <summary>
		/// Adds a folder.
		/// </summary>
		/// <param name="relativePath">The path relative to this folder.</param>
		/// <returns>The IFolder.</returns>
		public IFolder AddFolder(SenderId senderId, string relativePath)
		{
			return AddFolder(senderId, relativePath, false);
		}
		#endregion

		#region AddFile
		/// <summary>
		/// Adds a file.
		/// </summary>
		/// <param name="relativePath">The path relative to this folder.</param>
		/// <returns>The IFile.</returns>
		public IFile AddFile(string relativePath)
		{
			return AddFile(new SenderId(), relativePath, false);
		}

		/// <summary>
		/// Adds a file.
		/// </summary>
		/// <param name="relativePath">The path relative to this folder.</param>
		/// <returns>The IFile.</returns>
		public IFile AddFile(SenderId senderId, string relativePath)
		{
			return AddFile(senderId, relativePath, false);
		}
		#endregion

		#region EnsureFiles
		/// <summary>
		/// Creates the internal files hashtable if it is null.
		/// </summary>
		private void EnsureFiles()
		{
			// Created on first use. Keys compare case-insensitively under the invariant culture,
			// so "Docs" and "DOCS" are the same entry.
			if (m_files == null)
				m_files = new Hashtable(new CaseInsensitiveHashCodeProvider(CultureInfo.InvariantCulture),
					new CaseInsensitiveComparer(CultureInfo.InvariantCulture));
		}
		#endregion

		#region EnsureFolders
		/// <summary>
		/// Creates the internal folders hashtable if it is null.
		/// </summary>
		private void EnsureFolders()
		{
			if (m_folders == null)
				m_folders = new Hashtable(new CaseInsensitiveHashCodeProvider(CultureInfo.InvariantCulture),
					new CaseInsensitiveComparer(CultureInfo.InvariantCulture));
		}
		#endregion
	
		#region FillAsynchronous
		/// <summary>
		/// Fills the folders recursively in another thread.
		/// </summary>
		/// <param name="pattern"></param>
		/// <param name="recursive"></param>
		private void FillAsynchronous(SenderId senderId, string pattern, bool recursive)
		{
			// create event handler instance, which encapsulates method to execute
			Filler filler = new Filler(this, senderId, pattern, recursive);

			// create thread to execute the other thread's method
			Thread thread = new Thread(new ThreadStart(filler.Run));

			// it is a background thread
			thread.IsBackground = true;
			// A background thread does not keep the process alive, so a fill still running at exit
			// is abandoned.
			thread.Name = "FolderFiller";

            // start the thread going
            thread.Start();
		}

		/// <summary>
		/// Holds the arguments for the worker thread, since ThreadStart takes none.
		/// </summary>
		class Filler
		{
			private Folder m_folder;
			private SenderId m_senderId;
			private string  m_pattern;
			private bool m_recursive;

			public Filler(Folder folder, SenderId senderId, string pattern, bool recursive)
			{
				m_folder = folder;
				m_pattern = pattern;
				m_senderId = senderId;
				m_recursive = recursive;
			}

			public void Run()
			{
				m_folder.FillSynchronous(m_senderId, m_pattern, m_recursive);
			}
		}
		#endregion

		#region FillSynchronous
		/// <summary>
		/// Fills the folders recursively
		/// </summary>
		/// <param name="pattern"></param>
		/// <param name="recursive"></param>
		private void FillSynchronous(SenderId senderId, string pattern,  bool recursive)
		{
			// The walk starts at this folder's Path and uses this folder as the first parent.
			Fill(new DirectoryInfo(Path), senderId, pattern, recursive, this);
		}

		/// <summary>
		/// Fills the folders recursively.
		/// </summary>
		/// <param name="directoryInfo"></param>
		private static void Fill(DirectoryInfo directoryInfo, SenderId senderId, string filePattern, bool recursive, Folder lastCreatedFolder)
		{
			Log.MethodEntry(new object[] { directoryInfo.FullName });

			// enumerate all that match our file pattern
			FileInfo[] files = null;
			// Files are listed before the folder is added. If listing fails, the folder is not
			// added here and lastCreatedFolder stays the caller's folder. Subdirectories then
			// attach to it through an intermediate folder created on the way.
			try
			{
				// set the new parent folder
				files = directoryInfo.GetFiles(filePattern);

				// create the folder for this directory info
				lastCreatedFolder = lastCreatedFolder.AddFolder(directoryInfo);

				// enumerate the files in this folder
				foreach (FileInfo fileInfo in files)
				{
					Log.Info(fileInfo.FullName);

					// add the file without raising an event
					lastCreatedFolder.AddChildFileRaw(senderId, fileInfo.Name);
				}
			}
			catch (Exception exc)
			{
				Log.Error(exc);
			}

			// Each level catches its own errors, so one unreadable subdirectory does not stop its
			// siblings. A failure in GetDirectories skips every subdirectory of this level.
			if (recursive)
			{
				DirectoryInfo[] newDirectoryInfos = null;
				try
				{
					// enumerate all the directories of this directory
					newDirectoryInfos = directoryInfo.GetDirectories();

					// enumerate the sub directories of this folder
					foreach (DirectoryInfo newDirectoryInfo in newDirectoryInfos)
					{
						// recurse
						Fill(newDirectoryInfo, senderId, filePattern, recursive, lastCreatedFolder);
					}
				}
				catch (Exception exc)
				{
					Log.Error(exc);
				}
			}
		}
		#endregion
		
		#region AddFolder(SenderId)
		/// <summary>
		/// Creates a new folder and all necessary ancestors.
		/// </summary>
		/// <param name="relativePath">Relative path of folder to add.</param>
		/// <param name="external">External.</param>
		/// <returns>IFolder.</returns>
		internal IFolder AddFolder(SenderId senderId, string relativePath, bool external)
		{
			// Each missing level is created with an event; levels that already exist are returned
			// without one.
			string[] directories = PathServices.SplitDirectory(relativePath);

			Folder folder = this;			
			foreach (string directory in directories)
				folder = folder.AddChildFolder(senderId, directory, external);

			return folder;
		}
		#endregion

		#region AddFolderRaw(SenderId)
		/// <summary>
		/// Creates a new folder and all necessary ancestors without
		/// raising an event.
		/// </summary>
		/// <param name="relativePath">Relative path of folder to add.</param>
		/// <returns>IFolder.</returns>
		internal IFolder AddFolderRaw(SenderId senderId, string relativePath)
		{
			string[] directories = PathServices.SplitDirectory(relativePath);

			Folder folder = this;			
			foreach (string directory in directories)
				folder = folder.AddChildFolderRaw(senderId, directory);

			return folder;
		}
		#endregion

		#region GetChildFolder
		/// <summary>
		/// Keys are the single path segment the child was added with.
		/// </summary>
		private Folder GetChildFolder(string childPath)
		{
			lock (SyncFolders)
			{
				if (m_folders == null)
					return null;
				
				return (Folder) m_folders[childPath];
			}
		}
		#endregion

		#region AddChildFolder
		private Folder AddChildFolder(SenderId senderId, string childPath, bool external)
		{
			Folder folder;

			lock (SyncFolders)
			{
				// Looked up again under the lock so two threads adding the same name never both
				// reach Hashtable.Add, which throws on a duplicate key.
				folder = GetChildFolder(childPath);
				if (folder != null)
					return folder;

				folder = new Folder(this, childPath);
				EnsureFolders();
                m_folders.Add(childPath, folder);
			}

			// Events are raised after the lock is released, so handlers never run while holding
			// SyncRoot. An external add raises created; otherwise it raises added.
			if (external)
				InternalEngine.OnFolderCreated(senderId, folder);
			else
				InternalEngine.OnFolderAdded(senderId, folder);

			return folder;
		}
		#endregion

		#region AddChildFolderRaw
		/// <summary>
		/// Same as AddChildFolder but raises no event. Move and the disk fill rely on it.
		/// </summary>
		private Folder AddChildFolderRaw(SenderId senderId, string childPath)
		{
			Folder folder;

			lock (SyncFolders)
			{
				folder = GetChildFolder(childPath);
				if (folder != null)
					return folder;

				folder = new Folder(this, childPath);
				EnsureFolders();
				m_folders.Add(childPath, folder);
			}

			return folder;
		}
		#endregion

		#region Delete(Folder folder)
		/// <summary>
		/// DeleteChild without raising an event.
		/// </summary>
		/// <param name="folder"></param>
		private void Delete(Folder folder)
		{
			lock (SyncFolders)
			{
				// The key is the child's RelativePath, which matches the childPath it was added
				// under.
				if (m_folders != null)
					m_folders.Remove(folder.RelativePath);
			}
		}
		#endregion		

		#region Add
		/// <summary>
		/// Adds the specified folder and raises an event.
		/// </summary>
		/// <param name="folder"></param>
		private void Add(SenderId senderId, Folder folder)
		{
			lock (SyncFolders)
			{
				EnsureFolders();
				// Unlike AddChildFolder, this does not look first; Hashtable.Add throws
				// ArgumentException if the name is already present.
				m_folders.Add(folder.RelativePath, folder);
			}

			InternalEngine.OnFolderCreated(senderId, folder);
		}
		#endregion

		#region AddFolder(DirectoryInfo)
		/// <summary>
		/// Adds a new folder based on a directory info's full name.
		/// </summary>
		/// <param name="directoryInfo"></param>
		/// <returns></returns>
		private Folder AddFolder(DirectoryInfo directoryInfo)
		{
			// get the full path in directory form
			string fullPath = PathServices.ForceDirectory(directoryInfo.FullName);
			// The directory's full name is expected to begin with this folder's Path, and the
			// remainder is relative to it. For example, a Path of C:\Share\ (length 9) and a full
			// name of C:\Share\Docs\ leave Docs\. An empty remainder means the directory is this
			// folder.
			string relativePath = fullPath.Substring(Path.Length);

			// see if it is not empty 
			if (relativePath.Length != 0)
				return (Folder) AddFolderRaw(new SenderId(), relativePath);

			// return this folder
			return this;
		}
		#endregion
		#region Files
		#region AddFile
		/// <summary>
		/// Creates a new file.
		/// </summary>
		/// <param name="relativePath">Relative path of file to add.</param>
		/// <returns>IFile.</returns>
		internal IFile AddFile(SenderId senderId, string relativePath, bool external)
		{
			string drivePath;
			string folderPath;
			string fileName;

			PathServices.Split(relativePath, out drivePath, out folderPath, out fileName);

			// Missing folders are created through AddFolder, which raises folder events.
			Folder folder = (folderPath.Length == 0) ? this : (Folder) AddFolder(senderId, folderPath);
			return folder.AddChildFile(senderId, fileName, external);
		}
		#endregion

		#region AddFileRaw
		/// <summary>
		/// Creates a new file without raising an event.
		/// </summary>
		/// <param name="relativePath">Relative path of file to add.</param>
		/// <returns>IFile.</returns>
		internal IFile AddFileRaw(SenderId senderId, string relativePath)
		{
			string drivePath;
			string folderPath;
			string fileName;

			PathServices.Split(relativePath, out drivePath, out folderPath, out fileName);

			// Missing folders go through AddFolder, which raises folder events; only the file
			// itself is added without one.
			Folder folder = (folderPath.Length == 0) ? this : (Folder) AddFolder(senderId, folderPath);
			return folder.AddChildFileRaw(senderId, fileName);
		}
		#endregion

		#region GetChildFile
		private File GetChildFile(string childPath)
		{
			lock (SyncFiles)
			{
				if (m_files == null)
					return null;
				
				return (File) m_files[childPath];
			}
		}
		#endregion

		#region AddChildFile
		private File AddChildFile(SenderId senderId, string childPath, bool external)
		{
			File file;

			lock (SyncFiles)
			{
				// Re-checked under the lock for the same reason as AddChildFolder. The lock is
				// re-entered, not taken twice.
				file = GetChildFile(childPath);
				if (file != null)
					return file;

				file = new File(this, childPath);
				EnsureFiles();
                m_files.Add(childPath, file);
			}

			// Raised outside the lock. An external add raises created; otherwise it raises added.
			if (external)
				InternalEngine.OnFileCreated(senderId, file);
			else
				InternalEngine.OnFileAdded(senderId, file);

			return file;
		}
		#endregion

		#region AddChildFileRaw
		private File AddChildFileRaw(SenderId senderId, string childPath)
		{
			File file;

			lock (SyncFiles)
			{
				file = GetChildFile(childPath);
				if (file != null)
					return file;

				file = new File(this, childPath);
				EnsureFiles();
				m_files.Add(childPath, file);
			}

			return file;
		}
		#endregion

		#region Delete(File)
		/// <summary>
		/// DeleteChild without raising an event.
		/// </summary>
		/// <param name="file"></param>
		internal void Delete(File file)
		{
			lock (SyncFiles)
			{
				if (m_files != null)
                    m_files.Remove(file.Name);
			}
		}
		#endregion		
		#endregion
	}
}
