/*
 * Declares the contract for managing repository paths and the files and folders under them: modify
 * checks, adding, locking, unlocking, deleting, moving and saving. Implementations are disposable
 * through IDisposable.
 */
namespace Calbelia.FileSystem.AccessManager
{
    #region Imports
    using System;
    using Calbelia.Logic;
    #endregion Imports

    public interface IAccessManager : IDisposable
    {
        //<generated_code mark="Ignore">
        #region <abstract.properties>
        SenderFilterList SenderFilters { get; }
        /// <summary>
        /// Write-only: callers can set the extension filter but cannot read it back through this
        /// interface.
        /// </summary>
        string FileExtensionFilter { set; }
        #endregion </abstract.properties>

        #region <abstract.functions>
        void AddRepository(string path);
        void RemoveRepository(string path);
        /// <summary>
        /// Returns the Calbelia.Logic Bool type rather than System.Boolean, as CanModifyFolder
        /// does.
        /// </summary>
        Bool CanModifyFile(string path);
        void AddFile(string path);
        void LockFile(string path);
        void UnlockFile(string path);
        void DeleteFile(string path);
        void MoveFile(string path, string newPath);
        void SaveFile(string path);
        Bool CanModifyFolder(string path);
        void AddFolder(string path);
        void LockFolder(string path);
        void UnlockFolder(string path);
        void DeleteFolder(string path);
        void MoveFolder(string path, string newPath);
        void NewFolder(string path);
        #endregion </abstract.functions>
        //</generated_code>
    }
}
