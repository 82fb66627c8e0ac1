/*
 * Key pairing a path with a file type; callers get instances through KeyFor, which checks both
 * arguments and uses "*" when no type is given. Equality compares both strings, and the hash comes
 * from the ToString text.
 */
using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.IO
{
    public class WatcherKey
    {
        /// <summary>
        /// Fields are public, so changing one after the key is stored in a hash table changes its
        /// hash.
        /// </summary>
        public String Path;
        public String FileType;

        #region Factory

        private WatcherKey(String path, String fileType)
        {
            this.Path = path;
            this.FileType = fileType;
        }

        public static WatcherKey KeyFor(String path)
        {
            return WatcherKey.KeyFor(path, WatcherKey.AnyFileType);
        }

        public static WatcherKey KeyFor(String path, String fileType)
        {
            Require.IsNotEmpty(path, "path");
            Require.IsNotEmpty(fileType, "fileType");
            return new WatcherKey(path, fileType);
        }

        #endregion

        #region Equality members

        public override bool Equals(object obj)
        {
            return this.Equals(obj as WatcherKey);
        }

        public bool Equals(WatcherKey key)
        {
            if (Object.ReferenceEquals(key, null))
                return false;
            // String.Equals is ordinal and case-sensitive, so "Dir" and "dir" make distinct keys.
            return this.Path.Equals(key.Path) && this.FileType.Equals(key.FileType);
        }

        public override int GetHashCode()
        {
            // A key with path "logs" and type "*" hashes the text "(logs,*)".
            return this.ToString().GetHashCode();
        }

        #endregion

        public override String ToString()
        {
            return String.Format("({0},{1})", Path, FileType);
        }

        private static readonly String AnyFileType = "*";
    }
}
