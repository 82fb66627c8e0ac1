/*
 * Makes sure a folder exists, and is writable when asked, by going through the injected
 * IPersistence rather than System.IO directly. Drive roots are never created: a missing root
 * throws, and an existing one is only checked. A missing non-root folder is created once
 * writability allows it. An existing non-root folder is only checked. A final Require confirms
 * that the folder exists and, if requested, is writable.
 */
using System.IO;

using Calbelia.Diagnostics.DesignByContract;
using Require = Calbelia.Diagnostics.DesignByContract.Require;


namespace Calbelia.FileSystem.Persistence
{
    public class FolderHelper : IFolderHelper
    {
        /// <summary>
        /// Every existence, writability and creation check in this class goes through this
        /// instance.
        /// </summary>
        private IPersistence persistence_;

        public FolderHelper(IPersistence persistence)
        {
            persistence_ = persistence;
        }

        public void CreateFolderIfNeeded(string path, bool mustBeWritable)
        {
            Require.IsNotEmpty(path, "path");
            // A drive root cannot be created, so a missing root is reported as an absent drive
            // instead.
            if ( IO.DirectoryServices.IsLogicalDriveRoot(path) && !persistence_.DirectoryExists(path) )
                throw new InexistentDriveException(path);
            else if ( IO.DirectoryServices.IsLogicalDriveRoot(path) && persistence_.DirectoryExists(path) )
            {
                if ( mustBeWritable && !persistence_.IsWritable(path) )
                    throw new NonWritableMediumException(path);
            }
            else if ( !IO.DirectoryServices.IsLogicalDriveRoot(path) && !persistence_.DirectoryExists(path) )
            {
                if ( mustBeWritable && !persistence_.IsWritable(path) )
                    throw new NonWritableMediumException(path);
            }

            // With mustBeWritable false, creation is tried even when IsWritable would say no.
            if ( !IO.DirectoryServices.IsLogicalDriveRoot(path) && !persistence_.DirectoryExists(path) && (!mustBeWritable || persistence_.IsWritable(path)) )
            {
                persistence_.CreateDirectory(path);
                return;
            }
            else if ( !IO.DirectoryServices.IsLogicalDriveRoot(path) && !persistence_.DirectoryExists(path) )
            {
                if ( mustBeWritable && !persistence_.IsWritable(path) )
                    throw new NonWritableMediumException(path);
            }
            else if ( !IO.DirectoryServices.IsLogicalDriveRoot(path) && persistence_.DirectoryExists(path) )
            {
                if ( mustBeWritable && !persistence_.IsWritable(path) )
                    throw new NonWritableMediumException(path);
            }

            // This is the postcondition both branches must reach.
            Require.IsTrue(persistence_.DirectoryExists(path) && (!mustBeWritable || persistence_.IsWritable(path)));
        }
    }
}
