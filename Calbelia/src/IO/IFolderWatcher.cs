using System;
using System.IO;

namespace Calbelia.IO
{
    /// <summary>
    /// Represents a IFolderWatcher object.
    /// </summary>
    public interface IFolderWatcher : IDisposable
    {
        /// <summary>
        /// Watches an additional path for supplied file types.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileTypes"></param>
        void Watch(string path, string[] fileTypes);

        /// <summary>
        /// Stops whatching previously watched files.
        /// </summary>
        void Clear();

        /// <summary>
        /// Gets or sets a value that indicates whether the component is enabled.
        /// </summary>
        bool EnableRaisingEvents { get; set; }

        /// <summary>
        /// Same delegate types as FileSystemWatcher; files matching the types given to Watch arrive
        /// through these events.
        /// </summary>
        event FileSystemEventHandler Changed;
        event FileSystemEventHandler Created;
        event FileSystemEventHandler Deleted;
        event RenamedEventHandler Renamed;
    }
}
