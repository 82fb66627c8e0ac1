/*
 * Lists the file and folder queries and changes that FolderHelper relies on. Persistence
 * implements them over System.IO, and PersistenceFactory hands out a shared instance of it.
 */
using Calbelia.Diagnostics.DesignByContract;



namespace Calbelia.FileSystem.Persistence
{
    public interface IPersistence
    {
        bool IsReadOnly(string path);
        bool IsWritable(string path);
        void SetReadOnly(string path);
        void RemoveReadOnly(string path);
        bool DirectoryExists(string path);
        bool FileExists(string path);
        void CreateDirectory(string path);
        void DeleteFile(string filePath);
        void MoveFile(string sourceFilePath, string destinationFilePath, bool overwrite);
        void CopyFile(string sourceFilePath, string destinationFilePath, bool overwrite);
        void DeleteDirectory(string directoryPath, bool recursive);
        /// <summary>
        /// In Persistence, overwrite deletes an existing destination before the move.
        /// </summary>
        void MoveDirectory(string sourceDirectoryPath, string destinationDirectoryPath, bool overwrite);
    }
}
