using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

namespace Calbelia.IO
{
    /// <summary>
    /// Provides the ability to monitor changes to files and folders.  These changes include:
    /// the renaming of files or directories; and changes to the size, attributes, last write time, or security permissions of files or directories.
    /// </summary>
    public class Watcher : Disposable, IWatcher, IDisposable
    {
        [NonSerialized]
        private static Log Log = new Log();
        private Hashtable m_fileWatchers;
        private Hashtable m_folderWatchers;
        private bool m_enableRaisingEvents;

        public Watcher()
        {
            m_fileWatchers = new Hashtable();
            m_folderWatchers = new Hashtable();
            // Every watcher starts with raising disabled until the caller enables it through the
            // property.
            EnableRaisingEvents = false;
        }

        protected override void Dispose(bool disposing)
        {
            Log.Info(string.Format("{0}.Dispose({1})", GetType().FullName, disposing));
            if (disposing)
            {
                // Handlers are detached before each inner watcher is disposed, so no event is
                // relayed to subscribers during or after disposal.
                foreach (IFileWatcher fileWatcher in m_fileWatchers.Values)
                {
                    fileWatcher.Changed -= OnChanged;
                    fileWatcher.Created -= OnCreated;
                    fileWatcher.Deleted -= OnDeleted;
                    fileWatcher.Renamed -= OnRenamed;

                    fileWatcher.Dispose();
                }
                foreach (IFolderWatcher folderWatcher in m_folderWatchers.Values)
                {
                    folderWatcher.Changed -= OnChanged;
                    folderWatcher.Created -= OnCreated;
                    folderWatcher.Deleted -= OnDeleted;
                    folderWatcher.Renamed -= OnRenamed;

                    folderWatcher.Dispose();
                }
            }
        }

        /// <summary>
        /// Watches a folder.
        /// </summary>
        /// <param name="path">The watched folder path.</param>
        /// <param name="fileTypes">The file types that should be included in the watch.</param>
        /// <exception cref="ArgumentNullException"><paramref name="path"/> is <see langword="null"/>
        /// or <c><see langword="string.Empty">String.Empty</see></c>.<br/>
        ///  - or -<br/>
        /// <paramref name="fileTypes"/> is <see langword="null"/>.</exception>
        public void AddFolder(string path, string[] fileTypes)
        {
            Require.IsNotEmpty(path, "path");
            Require.IsNotNull(fileTypes, "fileTypes");
        
            WatchFolder(path, fileTypes);
            // Assigning the property to itself pushes the current on/off state to the newly added
            // watcher, which starts disabled.
            EnableRaisingEvents = EnableRaisingEvents;
        }

        /// <summary>
        /// Watches a file.
        /// </summary>
        /// <param name="path">The watched file path.</param>
        /// <exception cref="ArgumentNullException"><paramref name="path"/> is <see langword="null"/>
        /// or <c><see langword="string.Empty">String.Empty</see></c>.</exception>
        public void AddFile(string path)
        {
            Require.IsNotEmpty(path, "path");

            WatchFile(path);
            // Reapplies the current flag so the new file watcher matches every other watcher.
            EnableRaisingEvents = EnableRaisingEvents;
        }

        public void Clear()
        {
            // Each inner watcher is cleared, detached from the relay handlers and disposed before
            // the tables are emptied.
            lock (m_fileWatchers.SyncRoot)
            {
                foreach (IFileWatcher fileWatcher in m_fileWatchers.Values)
                {
                    fileWatcher.Clear();
                    fileWatcher.Changed -= OnChanged;
                    fileWatcher.Created -= OnCreated;
                    fileWatcher.Deleted -= OnDeleted;
                    fileWatcher.Renamed -= OnRenamed;
                    fileWatcher.Dispose();
                }
                m_fileWatchers.Clear();
            }
            lock (m_folderWatchers.SyncRoot)
            {
                foreach (IFolderWatcher folderWatcher in m_folderWatchers.Values)
                {
                    folderWatcher.Clear();
                    folderWatcher.Changed -= OnChanged;
                    folderWatcher.Created -= OnCreated;
                    folderWatcher.Deleted -= OnDeleted;
                    folderWatcher.Renamed -= OnRenamed;
                    folderWatcher.Dispose();
                }
                m_folderWatchers.Clear();
            }
        }
        /// <summary>
        /// Stops watching a folder.
        /// </summary>
        /// <param name="path">The watched folder path.</param>
        /// <exception cref="ArgumentNullException"><paramref name="path"/> is <see langword="null"/>
        /// or <c><see langword="string.Empty">String.Empty</see></c>.</exception>
        public void RemoveFolder(string path)
        {
            Require.IsNotEmpty(path, "path");
            StopWatchingFolder(path);
        }
        /// <summary>
        /// Stops watching a file.
        /// </summary>
        /// <param name="path">The watched file path.</param>
        /// <exception cref="ArgumentNullException"><paramref name="path"/> is <see langword="null"/>
        /// or <c><see langword="string.Empty">String.Empty</see></c>.</exception>
        public void RemoveFile(string path)
        {
            Require.IsNotEmpty(path, "path");
            StopWatchingFile(path);
        }

        public bool EnableRaisingEvents
        {
            get
            {
                return m_enableRaisingEvents;
            }
            set
            {
                m_enableRaisingEvents = value;
                // This setter iterates both tables without taking their locks, unlike the add and
                // remove paths.
                foreach (IFileWatcher folderWatcher in m_fileWatchers.Values)
                {
                    folderWatcher.EnableRaisingEvents = value;
                }
                foreach (IFolderWatcher folderWatcher in m_folderWatchers.Values)
                {
                    folderWatcher.EnableRaisingEvents = value;
                }
            }
        }

        /// <summary>
        /// Occurs when a file or directory in the specified path is changed.
        /// </summary>
        public event FileSystemEventHandler Changed
        {
            // Synchronized accessors lock the instance, so concurrent subscribe and unsubscribe
            // calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_changedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_changedHandler -= value;
            }
        }
        /// <summary>
        /// Occurs when a file or directory in the specified path is created.
        /// </summary>
        public event FileSystemEventHandler Created
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_createdHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_createdHandler -= value;
            }
        }
        /// <summary>
        /// Occurs when a file or directory in the specified path is deleted.
        /// </summary>
        public event FileSystemEventHandler Deleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_deletedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_deletedHandler -= value;
            }
        }
        /// <summary>
        /// Occurs when a file or directory in the specified path is renamed.
        /// </summary>
        public event RenamedEventHandler Renamed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_renamedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_renamedHandler -= value;
            }
        }

        #region Private methods

        private void WatchFile(string filePath)
        {
            lock (m_fileWatchers.SyncRoot)
            {
                // A duplicate file is rejected before any new watcher is created.
                Require.IsFalse(m_fileWatchers.ContainsKey(filePath), string.Format("File '{0}' already watched", filePath));

                IFileWatcher fileWatcher = new FileWatcher();
                fileWatcher.Watch(filePath);
                
                fileWatcher.Changed += OnChanged;
                fileWatcher.Created += OnCreated;
                fileWatcher.Deleted += OnDeleted;
                fileWatcher.Renamed += OnRenamed;

                m_fileWatchers.Add(filePath, fileWatcher);
            }
        }

        private void StopWatchingFile(string filePath)
        {
            lock (m_fileWatchers.SyncRoot)
            {
                // For a path that is not watched the lookup yields null, and the Dispose call that
                // follows throws NullReferenceException.
                IFileWatcher fileWatcher = m_fileWatchers[filePath] as IFileWatcher;
                fileWatcher.Dispose();
                m_fileWatchers.Remove(filePath);
            }
        }

        private void WatchFolder(string folderPath, string[] fileTypes)
        {
            lock (m_folderWatchers.SyncRoot)
            {
                string key = folderPath;
                // A duplicate folder is rejected before any new watcher is created.
                Require.IsFalse(m_folderWatchers.ContainsKey(key), string.Format("Folder '{0}' already watched", key));

                IFolderWatcher folderWatcher = new FolderWatcher();
                folderWatcher.Watch(folderPath, fileTypes);

                folderWatcher.Changed += OnChanged;
                folderWatcher.Created += OnCreated;
                folderWatcher.Deleted += OnDeleted;
                folderWatcher.Renamed += OnRenamed;

                m_folderWatchers.Add(key, folderWatcher);
            }
        }

        private void StopWatchingFolder(string folderPath)
        {
            lock (m_folderWatchers.SyncRoot)
            {
                string key = folderPath;
                // Removing a folder that is not watched fails at this check instead of at the
                // Dispose call.
                Require.IsTrue(m_folderWatchers.ContainsKey(key), string.Format("Folder '{0}' not watched", key));
                IFolderWatcher folderWatcher = m_folderWatchers[key] as IFolderWatcher;
                folderWatcher.Dispose();
                m_folderWatchers.Remove(key);
            }
        }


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
            // Handlers are invoked on whatever thread the inner watcher raises them from, with the
            // original sender passed through.
            if (m_changedHandler == null) return;
            m_changedHandler(sender, e);
        }

        private void RaiseCreated(object sender, FileSystemEventArgs e)
        {
            if (m_createdHandler == null) return;
            m_createdHandler(sender, e);
        }

        private void RaiseDeleted(object sender, FileSystemEventArgs e)
        {
            if (m_deletedHandler == null) return;
            m_deletedHandler(sender, e);
        }

        private void RaiseRenamed(object sender, RenamedEventArgs e)
        {
            if (m_renamedHandler == null) return;
            m_renamedHandler(sender, e);
        }

        #endregion

        #region Private Data
        private FileSystemEventHandler m_changedHandler;
        private FileSystemEventHandler m_createdHandler;
        private FileSystemEventHandler m_deletedHandler;
        private RenamedEventHandler m_renamedHandler;
        #endregion
    }
}
