using System;
using Calbelia.Diagnostics.Log;
using System.IO;

namespace Calbelia.IO
{
	/// <summary>
	/// Helper class that cleans a fileSystem
	/// </summary>
	public class FileSystemCleaner
	{
		[NonSerialized]
		private static Log Log = new Log();

		/// <summary>
		/// Delete empty folders in a hierarchy, begining from path.
		/// </summary>
		/// <param name="path">full path to a folder</param>
		public static void DeleteEmptyFolder(string path)
		{
			// This climbs toward the root, deleting each empty folder. It stops at the first
			// folder holding files or subfolders. A missing folder is skipped and its parent is
			// checked.
			while (path != null)
			{
				// if folder is empty, delete it
				if (Directory.Exists(path))
				{
					// If this folder has files, it is not empty.
					if (Directory.GetFiles(path).Length > 0)
						break;

					// if this folder has subdirs, we must not delete it, beware!
					if (Directory.GetDirectories(path).Length > 0)
						return;
					
					Directory.Delete(path); // Folder is empty, then delete it
				}
				path = ParentOf(path);
			}
		}

        /// <summary>
		/// Delete file at path and empty folders in a hierarchy, begining from path.
        /// </summary>
		/// <param name="path">full path to a file</param>
		public static void DeleteFile( string path )
		{
			if (File.Exists(path))
				File.Delete(path);
			
			// The parent folders are cleaned even when the file did not exist.
			DeleteEmptyFolder( Path.GetDirectoryName(path) );
		}

        /// <summary>
		/// Folder deletion with a DeleteEmptyFolder post-processing, begining from path.
        /// </summary>
		/// <param name="path">full path to a folder</param>
		public static void DeleteFolder( string path )
		{
			DeleteFolder( path, false );
		}

        /// <summary>
        /// Folder deletion with a DeleteEmptyFolder post-processing, begining from path.
        /// </summary>
		/// <param name="path">full path to a folder</param>
        /// <param name="recursive">true is subfolder are inclu</param>
		public static void DeleteFolder( string path, bool recursive )
		{
			if (Directory.Exists(path))
				Directory.Delete(path, recursive);

			// Only the ancestors are cleaned after the folder itself is removed. Directory.Delete
			// without recursive throws on a folder that is not empty.
			DeleteEmptyFolder( ParentOf(path) );
		}

        /// <summary>
        /// Returns the parent folder of path, ending with a backslash.
        /// </summary>
		/// <param name="path">full path</param>
        private static string ParentOf(string path)
        {
			if (path.Length == 0)
				return null; // can't parent an empty string

			string buff = path;
			// Trailing separators are ignored, so "C:\a\b\" gives "C:\a\". "C:\" has no separator
			// left after trimming and gives null, which ends the climb.
			int lastBakSlash = buff.TrimEnd('\\').LastIndexOf('\\');
			if (lastBakSlash >= 0)
				return path.Substring(0, lastBakSlash+1);
				
			return null;
		}
	}
}
