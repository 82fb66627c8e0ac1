/*
 * Keeps a table of repository root folders keyed by path, plus a table of FileSystemWatcher
 * instances keyed the same way, and publishes AccessManagerEvent notifications about folders and
 * files to remote subscribers. Start creates the engine through PublishedObject.Create and stores
 * it for Instance. Path-based calls resolve an absolute path to its containing repository and a
 * relative path, then hand the work to that Folder. Watcher callbacks turn disk notifications into
 * model additions, deletions, renames or change events tagged with the file-watcher sender id.
 * Repository table access is serialized on m_repositories.SyncRoot.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

using RemoteEvent = Calbelia.Delegates.RemoteEvent;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.FileSystem.AccessManager;
using Calbelia.IO;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.FileSystem.AccessManager.Server
{
	public class Engine : ShortLivingPublishedObject, IEngine
	{
		/// <summary>
		/// Set by Start; Instance returns null until Start has run.
		/// </summary>
		static private Engine	m_engine;
		/// <summary>
		/// Maps a repository root path to its Folder; guarded by its SyncRoot wherever it is
		/// enumerated or changed.
		/// </summary>
		protected Hashtable		m_repositories;
		/// <summary>
		/// Maps a watched root path to the FileSystemWatcher created for it by AttachFileWatcher.
		/// </summary>
		protected Hashtable		m_fileWatchers;

		[NonSerialized]
		static private Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		public static void Start()
		{
			Calbelia.Diagnostics.Log.Log.ErrorFeedback=false;

			// The cast throws InvalidCastException if Create returns an object that is not an
			// Engine.
			m_engine = (Engine)Calbelia.Runtime.Remoting.PublishedObject.Create(ServiceTypes.AccessManagerEngine, typeof(Calbelia.FileSystem.AccessManager.Server.Engine));
		}

		static public Engine Instance { get { return m_engine; } }

		protected Engine() : this(null) {}

		/// <summary>
		/// Built from the current process id, this id tags every event that originates in the
		/// watcher callbacks, as opposed to the SenderId a caller passes in.
		/// </summary>
		readonly SenderId FileWatcherSenderId = new SenderId(SenderType.FileWatcher, Process.GetCurrentProcess().Id);

		public Engine(IServiceType serviceType) : base(serviceType)
		{
			// Both tables hash and compare keys case-insensitively under the invariant culture, so
			// "C:\Repo" and "c:\repo" are the same key.
			m_repositories	= new Hashtable(new CaseInsensitiveHashCodeProvider(CultureInfo.InvariantCulture), new CaseInsensitiveComparer(CultureInfo.InvariantCulture));
			m_fileWatchers	= new Hashtable(new CaseInsensitiveHashCodeProvider(CultureInfo.InvariantCulture), new CaseInsensitiveComparer(CultureInfo.InvariantCulture));
		}

		protected override string DoFormatEvent(int eventId)
		{
			// An id with no matching enum member formats as its number, as enum ToString does for
			// undefined values.
			return ((AccessManagerEvent)eventId).ToString();
		}

		public override void SubscribeEvent(int id, RemoteEvent handler)
		{
			// The handler is registered first, and then replayed events are queued for it.
			base.SubscribeEvent(id, handler);

			// A new FolderCreated or FileCreated subscriber gets one event per existing folder or
			// file, so it sees the current tree as if each item had just been created; other ids
			// only register.
			switch ((AccessManagerEvent)id)
			{
				case AccessManagerEvent.FolderCreated:
				{
					// Holding the lock for the whole replay stops repositories being added or
					// removed mid-walk; the Repositories getter takes the same SyncRoot again,
					// which Monitor allows on the same thread.
					lock(m_repositories.SyncRoot)
					{
						foreach (IFolder folder in Repositories)
						{
							FolderTreeInvoke(handler, id, folder);
						}
					}
					break;
				}

				case AccessManagerEvent.FileCreated:
				{
					lock(m_repositories.SyncRoot)
					{
						foreach (IFolder folder in Repositories)
						{
							FileTreeInvoke(handler, id, folder);
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Walks pre-order: a folder is reported before its subfolders, e.g. root R containing A
		/// containing B gives R, A, B.
		/// </summary>
		void FolderTreeInvoke(RemoteEvent handler, int id, IFolder folder)
		{
			base.Invoke(this.SubscriptionQueue, handler, id, folder, EventArgs.Empty);
			foreach (IFolder subFolder in folder.Folders)
			{
				FolderTreeInvoke(handler, id, subFolder);
			}
		}

		/// <summary>
		/// Reports each folder's own files before recursing, so files of R come before files of R's
		/// subfolders; folders themselves are not reported.
		/// </summary>
		void FileTreeInvoke(RemoteEvent handler, int id, IFolder folder)
		{
			foreach (IFile file in folder.Files)
				base.Invoke(this.SubscriptionQueue, handler, id, file, EventArgs.Empty);
			foreach (IFolder subFolder in folder.Folders)
			{
				FileTreeInvoke(handler, id, subFolder);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Base disposal runs first, then every watcher is stopped and dropped from the table.
			base.Dispose(disposing);

			//	Detach all file watchers
			DetachAllFileWatchers();
		}

		/// <summary>
		/// Matches only a repository root itself, not a path inside one; the Hashtable indexer
		/// yields null for an unknown key.
		/// </summary>
		public IFolder GetRepository(string path)
		{
			return (IFolder) m_repositories[path];
		}

		public IFolder[] Repositories
		{
			get
			{
				// Copies the values into a new array under the lock, so callers can iterate the
				// snapshot without holding it.
				lock(m_repositories.SyncRoot)
				{
					IFolder[] result = new IFolder[m_repositories.Count];
					m_repositories.Values.CopyTo(result, 0);

					return result;
				}
			}
		}

		public IFolder AddRepository(string path)
		{
			return AddRepository(new SenderId(), path);
		}
		/// <summary>
		/// Idempotent: a path already registered returns the existing repository instead of adding
		/// a second one.
		/// </summary>
		public IFolder AddRepository(SenderId senderId, string path)
		{
			lock(m_repositories.SyncRoot)
			{
				IFolder repository = GetRepository(path);

				if (repository != null)
					return repository;

				repository = new Folder(path);

				m_repositories.Add(path, repository);
				// AttachFileWatcher requires the directory to exist; if it throws, the table entry
				// is removed again so no repository stays registered after a failed attach.
				try
				{
					AttachFileWatcher(path);
				}
				catch
				{
					m_repositories.Remove(path);
					throw;
				}

				return repository;

			}
		}

		public void RemoveRepository(string path)
		{
			RemoveRepository(new SenderId(), path);
		}
		/// <summary>
		/// An unknown path is ignored; otherwise the entry is removed and its watcher stopped while
		/// the lock is held.
		/// </summary>
		public void RemoveRepository(SenderId senderId, string path)
		{
			lock(m_repositories.SyncRoot)
			{
				IFolder repository = GetRepository(path);

				if (repository==null)
					return;

				m_repositories.Remove(path);
				DetachFileWatcher(path);
			}
		}

		public IFolder GetFolder(string path)
		{
			string	relativePath = null;
			IFolder	repository = FindContainingRepository(path, out relativePath);

			// When the relative part is empty the path names the root itself, which is returned;
			// null comes back when no repository contains the path.
			if (repository!=null  &&  relativePath!=null  &&  relativePath!=String.Empty)
				return repository.GetFolder(relativePath);

			return repository;
		}
		public IFolder AddFolder(string path)
		{
			return AddFolder(new SenderId(), path, false);
		}
		public IFolder AddFolder(SenderId senderId, string path)
		{
			return AddFolder(senderId, path, false);
		}

		public IFile GetFile(string path)
		{
			string	relativePath = null;
			IFolder	repository = FindContainingRepository(path, out relativePath);

			// Unlike GetFolder, the relative path is passed on even when it is empty.
			if (repository!=null)
				return repository.GetFile(relativePath);

			return null;
		}

		public IFile AddFile(string path)
		{
			return AddFile(new SenderId(), path, false);
		}
		public IFile AddFile(SenderId senderId, string path)
		{
			return AddFile(senderId, path, false);
		}

		public void Exit()
		{
			// Application.Exit tells the Windows Forms message loops of the hosting process to
			// close.
			Application.Exit();
		}
	
		public void OnFolderAdded(SenderId senderId, IFolder folder)
		{
			// Each On* method wraps the sender id in SenderEventArgs and raises the matching event
			// id with the folder or file as source.
			BeginRaiseEvent((int)AccessManagerEvent.FolderAdded, folder, new SenderEventArgs(senderId));
		}
		public void OnFolderChanged(SenderId senderId, IFolder folder)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FolderChanged, folder, new SenderEventArgs(senderId));
		}
		public void OnFolderCreated(SenderId senderId, IFolder folder)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FolderCreated, folder, new SenderEventArgs(senderId));
		}
		public void OnFolderDeleted(SenderId senderId, IFolder folder)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FolderDeleted, folder, new SenderEventArgs(senderId));
		}
		public void OnFolderDeleting(SenderId senderId, IFolder folder)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FolderDeleting, folder, new SenderEventArgs(senderId));
		}
		public void OnFolderMoved(SenderId senderId, IFolder folder)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FolderMoved, folder, new SenderEventArgs(senderId));
		}
		public void OnFolderMoving(SenderId senderId, IFolder folder)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FolderMoving, folder, new SenderEventArgs(senderId));
		}
		public void OnFolderLocked(SenderId senderId, IFolder folder)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FolderLocked, folder, new SenderEventArgs(senderId));
		}
		public void OnFolderUnlocked(SenderId senderId, IFolder folder)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FolderUnlocked, folder, new SenderEventArgs(senderId));
		}

		public void OnFileAdded(SenderId senderId, IFile file)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FileAdded, file, new SenderEventArgs(senderId));
		}
		public void OnFileCreated(SenderId senderId, IFile file)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FileCreated, file, new SenderEventArgs(senderId));
		}
		public void OnFileDeleted(SenderId senderId, IFile file)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FileDeleted, file, new SenderEventArgs(senderId));
		}
		public void OnFileDeleting(SenderId senderId, IFile file)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FileDeleting, file, new SenderEventArgs(senderId));
		}
		public void OnFileMoved(SenderId senderId, IFile file, string newPath)
		{
			// The destination path travels in SenderEventArgs next to the sender id.
			BeginRaiseEvent((int)AccessManagerEvent.FileMoved, file, new SenderEventArgs(senderId, newPath));
		}
		public void OnFileMoving(SenderId senderId, IFile file, string newPath)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FileMoving, file, new SenderEventArgs(senderId, newPath));
		}
		public void OnFileSaved(SenderId senderId, IFile file)
		{
			BeginRaiseEvent((int)AccessManagerEvent.FileSaved, file, new SenderEventArgs(senderId));
		}
		public void OnFileLocked(SenderId senderId, IFile file)
		{
			// Lock and unlock use RaiseEvent, whereas every other On* method here uses
			// BeginRaiseEvent.
			RaiseEvent((int)AccessManagerEvent.FileLocked, file, new SenderEventArgs(senderId));
		}
		public void OnFileUnlocked(SenderId senderId, IFile file)
		{
			RaiseEvent((int)AccessManagerEvent.FileUnlocked, file, new SenderEventArgs(senderId));
		}

		void OnCreated(object sender, FileSystemEventArgs e)
		{
			// The created path is probed on disk, file first and then directory; external is
			// passed as true. If the item is already gone, neither test passes and only a console
			// message is written.
			if (System.IO.File.Exists(e.FullPath) == true)
			{
				AddFile(FileWatcherSenderId, e.FullPath, true);
				return;
			}

			if (Directory.Exists(e.FullPath) == true)
			{
				AddFolder(FileWatcherSenderId, PathServices.ForceDirectory(e.FullPath), true);
				return;
			}

            Console.WriteLine(string.Format("Did not know how to manage notification for {0}", e.FullPath));
		}

		void OnChanged(object sender, FileSystemEventArgs e)
		{
			// A change is resolved against the model rather than the disk: a known file raises
			// FileSaved, otherwise a known folder raises FolderChanged, and the model is not
			// modified.
			IFile file = GetFile(e.FullPath);
			if (file != null)
			{
				BeginRaiseEvent((int)AccessManagerEvent.FileSaved, file, new SenderEventArgs(FileWatcherSenderId));
				return;
			}

			IFolder folder = GetFolder(PathServices.ForceDirectory(e.FullPath));
			if (folder != null)
			{
				BeginRaiseEvent((int)AccessManagerEvent.FolderChanged, folder, new SenderEventArgs(FileWatcherSenderId));
				return;
			}

            Console.WriteLine(string.Format("Did not know how to manage notification for {0}", e.FullPath));
		}
		void OnDeleted(object sender, FileSystemEventArgs e)
		{
			// The item no longer exists on disk, so only the model lookup can tell a file from a
			// folder.
			IFile file = GetFile(e.FullPath);
			if (file != null)
			{
				file.Delete(FileWatcherSenderId);
				return;
			}

			IFolder folder = GetFolder(PathServices.ForceDirectory(e.FullPath));
			if (folder != null)
			{
				folder.Delete(FileWatcherSenderId);
				return;
			}

            Console.WriteLine(string.Format("Did not know how to manage notification for {0}", e.FullPath));
		}
		void OnRenamed(object sender, RenamedEventArgs e)
		{
			// The new path is checked on disk; the old model entry goes through DeleteRaw, the new
			// one is added with AddFileRaw, and a single FileRenamed event carries the old path in
			// its args.
			if (System.IO.File.Exists(e.FullPath) == true)
			{
				IFile file = GetFile(e.OldFullPath);
				if (file != null)
					(file as File).DeleteRaw();

				IFile addedFile = AddFileRaw(FileWatcherSenderId, e.FullPath);
				BeginRaiseEvent((int)AccessManagerEvent.FileRenamed, addedFile, new SenderEventArgs(FileWatcherSenderId, e.OldFullPath));
				return;
			}

			if (Directory.Exists(e.FullPath) == true)
			{
				IFolder folder = GetFolder(PathServices.ForceDirectory(e.OldFullPath));
				if (folder != null)
					(folder as Folder).DeleteRaw();

				IFolder addedFolder = AddFolderRaw(FileWatcherSenderId, PathServices.ForceDirectory(e.FullPath));
				// The new folder entry is filled with FileWatcherSenderId before FolderRenamed is
				// raised, so the event fires only after that call returns.
				addedFolder.Fill(FileWatcherSenderId, true);

				BeginRaiseEvent((int)AccessManagerEvent.FolderRenamed, addedFolder, new SenderEventArgs(FileWatcherSenderId, e.OldFullPath));
				return;
			}

            Console.WriteLine(string.Format("Did not know how to manage notification for {0}", e.FullPath));
		}

		/// <summary>
		/// Each of these helpers resolves the containing repository, throws
		/// NoBaseRepositoryException naming the path when none contains it, and delegates with the
		/// relative path.
		/// </summary>
		internal IFolder AddFolderRaw(SenderId senderId, string path)
		{
			string	relativePath = null;
			Folder	repository = FindContainingRepository(path, out relativePath);
			Require.IsNotNull(repository, "repository", string.Format("Base repository not found : {0}", path), typeof(NoBaseRepositoryException));

			return repository.AddFolderRaw(senderId, relativePath);
		}

		/// <summary>
		/// Watcher callbacks pass external as true; the public overloads pass false.
		/// </summary>
		internal IFolder AddFolder(SenderId senderId, string path, bool external)
		{
			string	relativePath = null;
			Folder	repository = FindContainingRepository(path, out relativePath);
			Require.IsNotNull(repository, "repository", string.Format("Base repository not found : {0}", path), typeof(NoBaseRepositoryException));

			return repository.AddFolder(senderId, relativePath, external);
		}

		internal IFile AddFile(SenderId senderId, string path, bool external)
		{
			string	relativePath = null;
			Folder	repository = FindContainingRepository(path, out relativePath);
			Require.IsNotNull(repository, "repository", string.Format("Base repository not found : {0}", path), typeof(NoBaseRepositoryException));

			return repository.AddFile(senderId, relativePath, external);
		}

		internal IFile AddFileRaw(SenderId senderId, string path)
		{
			string	relativePath = null;
			Folder	repository = FindContainingRepository(path, out relativePath);
			Require.IsNotNull(repository, "repository", string.Format("Base repository not found : {0}", path), typeof(NoBaseRepositoryException));

			return repository.AddFileRaw(senderId, relativePath);
		}

		/// <summary>
		/// Scans repositories in table order and returns the first whose Diff against the path is
		/// non-null. If several roots contain the path, the first in enumeration order wins. With
		/// no match, relativePath ends as null.
		/// </summary>
		internal Folder FindContainingRepository(string path, out string relativePath)
		{
			relativePath = null;

			lock(m_repositories.SyncRoot)
			{
				foreach (Folder repository in m_repositories.Values)
				{
					relativePath = PathServices.Diff(path, repository.Path);

					if (relativePath!=null)
						return repository;
				}
			}

			return null;
		}

		/// <summary>
		/// Only drops the table entry; the path's watcher, if any, stays attached.
		/// </summary>
		internal void DeleteRepository(Folder folder)
		{
			string path = folder.Path;

			lock(m_repositories.SyncRoot)
			{
				m_repositories.Remove(path);
			}
		}

		/// <summary>
		/// Adds without attaching a watcher; Hashtable.Add throws ArgumentException if the path is
		/// already a key.
		/// </summary>
		internal void AddRepository(Folder folder)
		{
			string path = folder.Path;

			lock(m_repositories.SyncRoot)
			{
				m_repositories.Add(path, folder);
			}
		}

		internal void AttachFileWatcher(string path)
		{
			// The path must be non-empty and an existing directory; an already watched path
			// returns without creating a second watcher.
			Require.IsNotEmpty(path, "path");
			Require.IsTrue(Directory.Exists(path), string.Format("Repository {0} does not exist", path));

			Log.MethodEntry(path);

			if (m_fileWatchers.ContainsKey(path)==true)
				return;

			FileSystemWatcher fileWatcher = new FileSystemWatcher();

			lock(m_fileWatchers.SyncRoot)
			{
				m_fileWatchers.Add(path, fileWatcher);

				// An empty filter watches all files, and IncludeSubdirectories covers the whole
				// tree below the root. NotifyFilter limits reports to name, size, last-write and
				// creation-time changes.
				fileWatcher.Filter					= string.Empty;
				fileWatcher.NotifyFilter			= NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.CreationTime;
				fileWatcher.Path					= path;
				fileWatcher.IncludeSubdirectories	= true;

				fileWatcher.Changed	+= new FileSystemEventHandler(OnChanged);
				fileWatcher.Created	+= new FileSystemEventHandler(OnCreated);
				fileWatcher.Deleted	+= new FileSystemEventHandler(OnDeleted);
				fileWatcher.Renamed	+= new RenamedEventHandler(OnRenamed);

				// Raising is enabled only after Path and all four handlers are set, so no
				// notification arrives before the handlers are attached.
				fileWatcher.EnableRaisingEvents = true;
			}

			Log.MethodExit();
		}

		/// <summary>
		/// Pauses or resumes an existing watcher without removing it; an unwatched path is ignored,
		/// but the directory must still exist.
		/// </summary>
		internal void SetFileWatcherEnableRaisingEvents(string path, bool enabled)
		{
			Require.IsNotEmpty(path, "path");
			Require.IsTrue(Directory.Exists(path), string.Format("Repository {0} does not exist", path));

			Log.MethodEntry(path, enabled);

			FileSystemWatcher fileWatcher = (FileSystemWatcher)m_fileWatchers[path];
			if (fileWatcher!=null)
				fileWatcher.EnableRaisingEvents = enabled;

			Log.MethodExit();
		}

		internal void DetachFileWatcher(string path)
		{
			Require.IsNotEmpty(path, "path");

			Log.MethodEntry(path);

			// An unwatched path is ignored.
			if (m_fileWatchers.ContainsKey(path)==false)
                return;

			FileSystemWatcher fileWatcher = (FileSystemWatcher)m_fileWatchers[path];
			
			lock(m_fileWatchers.SyncRoot)
			{
				m_fileWatchers.Remove(path);
				// The watcher is removed from the table and stops raising events.
				fileWatcher.EnableRaisingEvents = false;
			}

			Log.MethodExit();
		}

		internal void DetachAllFileWatchers()
		{
			// The keys are copied first because DetachFileWatcher removes entries, and changing a
			// Hashtable while enumerating its Keys throws InvalidOperationException.
			Array watchedPaths = Array.CreateInstance(typeof(object), m_fileWatchers.Keys.Count);
			m_fileWatchers.Keys.CopyTo(watchedPaths, 0);

            foreach (string key in watchedPaths)
				DetachFileWatcher(key);
		}
	}
}
