/*
 * Implements IPersistence over System.IO and Calbelia.IO.FileServices without holding any state,
 * so one instance can be shared. Each method first checks its arguments with Require.
 * Preconditions such as "source exists" sit outside the try, so they are not rewrapped. Every
 * failure inside a mutating operation is rethrown as IOException, which names the paths and keeps
 * the original as its inner exception. Overwrite is done by deleting the destination through this
 * class's own DeleteFile or DeleteDirectory. FileServices.EnableDeletion is called on whatever is
 * about to be removed or moved.
 */
using Calbelia.IO;

using System;
using System.IO;
using Calbelia.Diagnostics.DesignByContract;
using Require = Calbelia.Diagnostics.DesignByContract.Require;


namespace Calbelia.FileSystem.Persistence
{
    public class Persistence : IPersistence
    {
        #region IPersistence Members

        public bool IsReadOnly(string path)
        {
            Require.IsNotNull(path, "path");
            return FileServices.IsReadOnly(path);
        }

        public bool IsWritable(string path)
        {
            Require.IsNotNull(path, "path");
            // A folder not created yet is as writable as its nearest existing folder.
            while (!File.Exists(path) && !Directory.Exists(path) && !string.IsNullOrEmpty(Path.GetDirectoryName(path)))
                path = Path.GetDirectoryName(path);
            // Take C:\a\b\c where only C:\a exists: the loop tries C:\a\b, then C:\a, and
            // FileServices judges C:\a. The walk stops at a root, where GetDirectoryName gives
            // null. It also stops at a bare relative name like "foo", where GetDirectoryName gives
            // an empty string, so FileServices gets that name unchanged.
            return FileServices.IsWritable(path);
        }

        public void SetReadOnly(string path)
        {
            Require.IsNotNull(path, "path");
            FileServices.AddFileAttribute(path, FileAttributes.ReadOnly);
        }

        public void RemoveReadOnly(string path)
        {
            Require.IsNotNull(path, "path");
            FileServices.RemoveFileAttribute(path, FileAttributes.ReadOnly);
        }

        public bool FileExists(string path)
        {
            Require.IsNotNull(path, "path");
            return File.Exists(path);
        }

        public bool DirectoryExists(string path)
        {
            Require.IsNotNull(path, "path");
            return Directory.Exists(path);
        }

        public void DeleteFile(string filePath)
        {
            Require.IsNotNull(filePath, "filePath");
            // A missing file fails here, before the try, so it surfaces as the requested
            // ArgumentException type rather than IOException.
            Require.IsTrue(File.Exists(filePath), string.Format("File '{0}' does not exist", filePath), typeof(System.ArgumentException));

            try
            {
                FileServices.EnableDeletion(filePath);
                // Errors from EnableDeletion and File.Delete alike are caught below.
                File.Delete(filePath);
            }
            catch ( Exception e )
            {
                throw new IOException(string.Format("Could not delete file '{0}', reason: '{1}'", filePath, e.Message), e);
            }
        }

        public void MoveFile(string sourceFilePath, string destinationFilePath, bool overwrite)
        {
            Require.IsNotNull(sourceFilePath, "sourceFilePath");
            Require.IsNotNull(destinationFilePath, "destinationFilePath");
            Require.IsTrue(File.Exists(sourceFilePath), string.Format("File '{0}' does not exist", sourceFilePath), typeof(System.ArgumentException));

            try
            {
                // File.Move will not replace an existing file, so overwrite removes the
                // destination first. Without overwrite, an existing destination makes the move
                // fail with IOException. An IOException from DeleteFile gets wrapped a second time
                // by the catch below.
                if ( overwrite && File.Exists(destinationFilePath) )
                {
                    DeleteFile(destinationFilePath);
                }
                // The source file is the one leaving its location, so it is prepared for removal
                // rather than the destination.
                FileServices.EnableDeletion(sourceFilePath);
                File.Move(sourceFilePath, destinationFilePath);
            }
            catch ( Exception e )
            {
                throw new IOException(string.Format("Could not move file '{0}'\n to '{1}',\n reason: '{2}'", sourceFilePath, destinationFilePath, e.Message), e);
            }
        }

        public void CopyFile(string sourceFilePath, string destinationFilePath, bool overwrite)
        {
            Require.IsNotNull(sourceFilePath, "sourceFilePath");
            Require.IsNotNull(destinationFilePath, "destinationFilePath");
            Require.IsTrue(File.Exists(sourceFilePath), string.Format("File '{0}' does not exist", sourceFilePath), typeof(System.ArgumentException));

            try
            {
                // The destination is deleted before File.Copy, so the copy lands on a free path
                // even though overwrite is also passed through.
                if ( overwrite && File.Exists(destinationFilePath) )
                {
                    DeleteFile(destinationFilePath);
                }
                File.Copy(sourceFilePath, destinationFilePath, overwrite);
                // EnableDeletion is applied to the new copy, after it exists, and not to the
                // source.
                FileServices.EnableDeletion(destinationFilePath);
            }
            catch ( Exception e )
            {
                throw new IOException(string.Format("Could not copy file '{0}'\n to '{1}',\n reason: '{2}'", sourceFilePath, destinationFilePath, e.Message), e);
            }
        }

        public void CreateDirectory(string directoryPath)
        {
            Require.IsNotNull(directoryPath, "directoryPath");
            // An existing directory is a precondition failure, which is why FolderHelper only
            // calls this for missing paths. Directory.CreateDirectory also creates any missing
            // parent folders.
            Require.IsTrue(!Directory.Exists(directoryPath), string.Format("Directory '{0}' already exists", directoryPath), typeof(System.ArgumentException));

            try
            {
                Directory.CreateDirectory(directoryPath);
            }
            catch ( Exception e )
            {
                throw new IOException(string.Format("Could not create directory '{0}', reason '{1}'", directoryPath, e.Message), e);
            }
        }

        public void DeleteDirectory(string directoryPath, bool recursive)
        {
            Require.IsNotNull(directoryPath, "directoryPath");
            Require.IsTrue(Directory.Exists(directoryPath), string.Format("Directory '{0}' does not exist", directoryPath), typeof(System.ArgumentException));

            try
            {
                FileServices.EnableDeletion(directoryPath);
                // With recursive false, a non-empty directory makes Directory.Delete fail, and
                // that failure is rethrown as IOException.
                Directory.Delete(directoryPath, recursive);
            }
            catch ( Exception e )
            {
                throw new IOException(string.Format("Could not delete directory '{0}', reason '{1}'", directoryPath, e.Message), e);
            }
        }

        public void MoveDirectory(string sourceDirectoryPath, string destinationDirectoryPath, bool overwrite)
        {
            Require.IsNotNull(sourceDirectoryPath, "sourceDirectoryPath");
            Require.IsNotNull(destinationDirectoryPath, "destinationDirectoryPath");
            Require.IsTrue(Directory.Exists(sourceDirectoryPath), string.Format("Directory '{0}' does not exist", sourceDirectoryPath), typeof(System.ArgumentException));

            try
            {
                if ( overwrite && Directory.Exists(destinationDirectoryPath) )
                {
                    // An existing destination is removed together with all its contents.
                    DeleteDirectory(destinationDirectoryPath, true);
                }
                FileServices.EnableDeletion(sourceDirectoryPath);

                // The move goes through a GUID-named sibling in the destination's parent. For
                // example, D:\src to E:\out\dst goes first to E:\out\{guid}, then to E:\out\dst.
                // If the destination is a root, GetDirectoryName gives null, Path.Combine throws,
                // and that is rethrown as IOException.
                string tempDirMoveDestinationPath = Path.Combine(Path.GetDirectoryName(destinationDirectoryPath), System.Guid.NewGuid().ToString());
                Directory.Move(sourceDirectoryPath, tempDirMoveDestinationPath);
                // If this second move fails, the directory stays under the GUID name.
                Directory.Move(tempDirMoveDestinationPath, destinationDirectoryPath);
            }
            catch ( Exception e )
            {
                throw new IOException(string.Format("Could not move directory '{0}'\n to '{1}',\n reason: '{2}'", sourceDirectoryPath, destinationDirectoryPath, e.Message), e);
            }
        }

        #endregion
    }
}
