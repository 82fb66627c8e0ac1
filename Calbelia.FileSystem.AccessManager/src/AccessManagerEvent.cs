namespace Calbelia.FileSystem.AccessManager
{
    #region Imports
    #endregion Imports

    /// <summary>
    /// Folder and file events form parallel groups in the same order, so each folder member has a
    /// file counterpart with the matching name.
    /// </summary>
    public enum AccessManagerEvent
    {
        FolderAdded,
        FolderCreated,
        FolderDeleting,
        FolderDeleted,
        FolderChanged,
        FolderRenamed,
        FolderMoving,
        FolderMoved,
        FolderLocked,
        FolderUnlocked,

        FileAdded,
        FileCreated,
        FileDeleting,
        FileDeleted,
        FileChanged,
        FileRenamed,
        FileMoving,
        FileMoved,
        FileLocked,
        FileUnlocked,

        /// <summary>
        /// A file saved (through the engine or on disk) reaches clients as changed.
        /// </summary>
        FileSaved = FileChanged
    }
}
