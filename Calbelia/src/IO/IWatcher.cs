using System;
using System.IO;

namespace Calbelia.IO
{
    /// <summary>
    /// Represents a IWatcher object.
    /// </summary>
    public interface IWatcher : IDisposable
    {
        /// <summary>
        /// Combines the two watcher kinds. AddFolder takes the same arguments as
        /// IFolderWatcher.Watch, and AddFile the same as IFileWatcher.Watch. Each has a matching
        /// Remove method taking a path.
        /// </summary>
        void AddFolder(string path, string[] fileTypes);

        void AddFile(string path);

        /// <summary>
        /// Stops whatching previously watched folders and files.
        /// </summary>
        void Clear();

        /// <summary>
        /// Stops whatching a previously watched folder.
        /// </summary>
        /// <param name="path"></param>
        void RemoveFolder(string path);

        /// <summary>
        /// Stops whatching a previously watched file.
        /// </summary>
        /// <param name="path"></param>
        void RemoveFile(string path);

        /// <summary>
        /// Gets or sets a value that indicates whether the component is enabled.
        /// </summary>
        bool EnableRaisingEvents { get; set; }

        event FileSystemEventHandler Changed;
        event FileSystemEventHandler Created;
        event FileSystemEventHandler Deleted;
        event RenamedEventHandler Renamed;
    }
}
