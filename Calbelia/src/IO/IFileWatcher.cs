using System;
using System.IO;

namespace Calbelia.IO
{
    /// <summary>
    /// Represents a IFileWatcher object.
    /// </summary>
    public interface IFileWatcher : IDisposable
    {
        /// <summary>
        /// Watches an additional file.
        /// </summary>
        /// <param name="filePath"></param>
        void Watch(string filePath);

        /// <summary>
        /// Stops whatching previously watched files.
        /// </summary>
        void Clear();

        /// <summary>
        /// Gets or sets a value that indicates whether the component is enabled.
        /// </summary>
        bool EnableRaisingEvents { get; set; }

        /// <summary>
        /// These use the FileSystemWatcher delegate types, so renames carry RenamedEventArgs with
        /// the old and new names.
        /// </summary>
        event FileSystemEventHandler Changed;
        event FileSystemEventHandler Created;
        event FileSystemEventHandler Deleted;
        event RenamedEventHandler Renamed;
    }
}
