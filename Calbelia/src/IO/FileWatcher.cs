/*
 * Watches a single file by running a FileSystemWatcher on its directory and passing on only events
 * whose path matches that file. Watch stores the path, turns raising off and rebinds the private
 * handlers. Events therefore arrive only after a caller sets EnableRaisingEvents to true. Each On
 * handler calls a Raise method, which ignores paths other than the watched one. It then invokes
 * the subscriber delegate.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.IO
{
	public class FileWatcher : Disposable, IFileWatcher
	{
		public FileWatcher()
		{
			m_fileSystemWatcher = new FileSystemWatcher();
			// Raising starts off, so no events arrive until a file is watched and raising is
			// enabled.
			EnableRaisingEvents = false;
		}
		
		protected override void Dispose(bool disposing)
		{
			Log.Info(String.Format("{0}.Dispose({1})", this.GetType().FullName, disposing));

			// The inner watcher is only unhooked and disposed on the explicit Dispose path, never
			// from a finalizer.
			if (disposing)
			{
				m_fileSystemWatcher.Changed -= new FileSystemEventHandler(OnChanged);
				m_fileSystemWatcher.Created -= new FileSystemEventHandler(OnCreated);
				m_fileSystemWatcher.Deleted -= new FileSystemEventHandler(OnDeleted);
				m_fileSystemWatcher.Renamed -= new RenamedEventHandler(OnRenamed);
				m_fileSystemWatcher.Dispose();
			}
		}
			
		#region Fields

		[NonSerialized] static readonly Diagnostics.Log.Log Log = new Diagnostics.Log.Log();

		string m_filePath;					// The path to the file being watched
		FileSystemWatcher m_fileSystemWatcher;	// A systemwide file watcher
		FileSystemEventHandler m_changed;	// The event to fire when the watched file is changed
		FileSystemEventHandler m_created;	// The event to fire when the watched file is created
		FileSystemEventHandler m_deleted;	// The event to fire when the watched file is deleted
		RenamedEventHandler m_renamed;	// The event to fire when the watched file is renamed

		#endregion

		#region Public Interface


		public void Watch(string filePath)
		{
			// An empty path is rejected before any watcher state changes.
			Require.IsNotEmpty(filePath, "filePath");
			m_filePath = filePath;
			
			// Raising is turned off first and is not turned back on here.
			StopWatching();
			WatchFile(filePath);
		}
		public void Clear()
		{
			StopWatching();
		}
		public bool EnableRaisingEvents
		{
			get { return m_fileSystemWatcher.EnableRaisingEvents; }
			set { m_fileSystemWatcher.EnableRaisingEvents = value; }
		}
		public event FileSystemEventHandler Changed
		{
			// Synchronized accessors lock on the instance, so concurrent subscribers cannot lose
			// each other's handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_changed += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_changed -= value; }
		}
		public event FileSystemEventHandler Created
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_created +=value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_created -= value; }
		}
		public event FileSystemEventHandler Deleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_deleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_deleted -= value; }
		}
		public event RenamedEventHandler Renamed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_renamed +=value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_renamed -= value; }
		}

		private void WatchFile(string path)
		{
			//	Setup the file watcher.
			m_fileSystemWatcher.Filter = "*.*";

			//	Setup the filter.
			m_fileSystemWatcher.NotifyFilter = NotifyFilters.FileName
				| NotifyFilters.DirectoryName
				| NotifyFilters.Attributes
				| NotifyFilters.Size
				| NotifyFilters.LastWrite
				| NotifyFilters.CreationTime;

			//	Find the file.
			FileInfo fileInfo = new FileInfo(path);
			// The watcher needs a directory, so it watches the file's folder. For C:\Data\Log.txt
			// the path becomes C:\Data.
			m_fileSystemWatcher.Path = fileInfo.DirectoryName;
		
			m_fileSystemWatcher.IncludeSubdirectories = false;
		
			//	Remove handlers of a previous watch so they are not added twice.
			m_fileSystemWatcher.Changed -= new FileSystemEventHandler(OnChanged);
			m_fileSystemWatcher.Created -= new FileSystemEventHandler(OnCreated);
			m_fileSystemWatcher.Deleted -= new FileSystemEventHandler(OnDeleted);
			m_fileSystemWatcher.Renamed -= new RenamedEventHandler(OnRenamed);

			//	Add the events handlers to the file.
			m_fileSystemWatcher.Changed += new FileSystemEventHandler(OnChanged);
			m_fileSystemWatcher.Created += new FileSystemEventHandler(OnCreated);
			m_fileSystemWatcher.Deleted += new FileSystemEventHandler(OnDeleted);
			m_fileSystemWatcher.Renamed += new RenamedEventHandler(OnRenamed);
		}
		
		private void StopWatching()
		{
			EnableRaisingEvents = false;
		}
			
		// Define the event handlers.
		private void OnChanged(object sender, FileSystemEventArgs e)
		{
			RaiseChanged(sender, e);
		}
		private void OnCreated(object sender, FileSystemEventArgs e)
		{
			RaiseCreated(sender, e);
		}
		private void OnDeleted(object sender, FileSystemEventArgs e)
		{
			RaiseDeleted(sender, e);
		}
		private void OnRenamed(object sender, RenamedEventArgs e)
		{
			RaiseRenamed(sender, e);
		}
		private void RaiseChanged(object sender, FileSystemEventArgs e)
		{
			// The comparison ignores case. With C:\Data\Log.txt watched, c:\data\log.txt passes
			// and C:\Data\Other.txt is dropped.
			if(e.FullPath.ToLower() != m_filePath.ToLower())
				return;

			// The field is copied first so that a concurrent unsubscribe cannot leave it null
			// between the check and the call.
			FileSystemEventHandler handler = m_changed;
			if(handler != null)
				handler(sender, e);
		}
		private void RaiseCreated(object sender, FileSystemEventArgs e)
		{
			if(e.FullPath.ToLower() != m_filePath.ToLower())
				return;

			FileSystemEventHandler handler = m_created;
			if(handler != null)
				handler(sender, e);
		}
		private void RaiseDeleted(object sender, FileSystemEventArgs e)
		{
			if(e.FullPath.ToLower() != m_filePath.ToLower())
				return;

			FileSystemEventHandler handler = m_deleted;
			if(handler != null)
				handler(sender, e);
		}
		private void RaiseRenamed(object sender, RenamedEventArgs e)
		{
			// Only the old name is matched. Renaming the watched file away raises Renamed, while
			// renaming another file to the watched name does not.
			if(e.OldFullPath.ToLower() != m_filePath.ToLower())
				return;

			RenamedEventHandler handler = m_renamed;
			if(handler != null)
				handler(sender, e);
		}

		#endregion
	}
}
