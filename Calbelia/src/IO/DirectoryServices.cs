/*
 * Walks the files, and optionally the subfolders, of a folder and reports each entry that passes
 * an optional regular expression to a DirProgressHandler callback; the callback can stop the walk
 * by returning false. The public Dir overloads check their arguments and then hand off to
 * InternalDir. Copy uses the same InternalDir walk with CopyProgress as its callback and the
 * destination root as the callback argument, so each file or folder under the source is rebuilt
 * under the destination at the same relative path.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections;

using System.Security;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Text;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.IO
{
	/// <summary>
	/// Recursivity parser of a existing folder hierachy.
	/// </summary>
	public class DirectoryServices
	{
		public DirectoryServices()
		{
		}

		#region utility func
		/// <summary>
		/// Called once for each file (isFile true) and each folder (isFile false); matchInfo is
		/// null when no regular expression is given, and returning false ends the whole walk.
		/// </summary>
		public delegate bool DirProgressHandler( string rootDir, string path, bool isFile, object arg, Match matchInfo );
		/// <summary>
		/// Compares path with the entries of Directory.GetLogicalDrives using exact string
		/// equality, so the form must match exactly, for example "C:\" and not "C:" or "c:\".
		/// </summary>
		public static bool IsLogicalDriveRoot(string path)
		{
			Require.IsNotNull(path, "path");
			Require.IsNotEmpty(path, "path");

			ArrayList array = new ArrayList(Directory.GetLogicalDrives());
			return array.Contains(path);
		}
		#endregion

		#region Dir

		/// <summary>
		/// The shorter overloads default recursive to false, the regular expression to null (every
		/// entry passes) and arg to null.
		/// </summary>
		public static bool Dir( string rootDir, DirProgressHandler progress )
		{
			return Dir( rootDir, false, null, progress, null );
		}

		public static bool Dir( string rootDir, bool recursive,  DirProgressHandler progress )
		{
			return Dir( rootDir, recursive, null, progress, null );
		}

		public static bool Dir( string rootDir, bool recursive,  DirProgressHandler progress, object arg )
		{
			return Dir( rootDir, recursive, null, progress, arg );
		}

		public static bool Dir( string rootDir, Regex re, DirProgressHandler progress )
		{
			return Dir( rootDir, false, re, progress, null);
		}

		public static bool Dir( string rootDir, bool recursive,  Regex re, DirProgressHandler progress )
		{
			return Dir( rootDir, recursive, re, progress, null );
		}

		public static bool Dir( string rootDir, bool recursive, Regex re, DirProgressHandler progress, object arg )
		{
            // rootDir must end with the separator because InternalDir passes entry paths under it
            // to the callback, and CopyProgress cuts the root's length off those paths to get the
            // relative part.
            Require.IsTrue( rootDir.EndsWith( PathServices.DirectorySeparator ), 
                            "rootDir should end with \\", typeof( ArgumentOutOfRangeException ) );

			string fullPath = Path.GetFullPath( rootDir );

			// throws on no existing dir
            Require.IsTrue( Directory.Exists( rootDir ),
                            "directory does not exist", typeof( System.IO.IOException ) );

            // Listing folder contents requires path-discovery rights on the root, so this is
            // demanded before any callback runs.
            new FileIOPermission(FileIOPermissionAccess.PathDiscovery, fullPath).Demand();

			return InternalDir( rootDir, rootDir, recursive, re, progress, arg );
		}


		/// <summary>
		/// Lists all files of dir first and then, only when recursive, its subfolders, going
		/// depth-first into each one; a false result from the callback or from a nested call
		/// returns false at every level, and true means the walk finished.
		/// </summary>
		private static bool InternalDir( 
                            string rootDir, 
                            string dir, 
                            bool recursive,
                            Regex re, 
							DirProgressHandler progress, 
                            object arg )
		{
			// iterate files
			string[] files = Directory.GetFiles( dir );
			foreach( string path in files )
			{				
				// The expression is matched against the full path, so it must allow for the folder
				// part, not just the file name.
				Match match = re==null? null: re.Match(path);
				if( match==null || match.Success )
				{
					bool bRet = progress( rootDir, path, true, arg, match );
					if( !bRet ) return false;
				}
			}

			if( recursive )
			{
				// iterate directories
				string[] dirs = Directory.GetDirectories( dir );
				foreach( string path in dirs )
				{
					// The callback and the nested call both get the subfolder path with its
					// separator added, which keeps the trailing-separator rule for the next level.
					string frawPath = PathServices.ForceDirectory( path );

					Match match = re==null? null: re.Match(path);
					// A subfolder that fails the expression is skipped together with everything
					// below it; one that passes is reported before it is walked, so its files
					// arrive after it.
					if( match==null || match.Success )
					{
						// notify 'new dir'
						bool bRet = progress( rootDir, frawPath, false, arg, match );
						if( !bRet ) return false;
						// recursive
						bRet = InternalDir( rootDir, frawPath, recursive, re, progress, arg );
						if( !bRet ) return false;
					}
				}
			}
			return true;
		}

		#endregion

		#region Copy

		public static void Copy( string sourceDirName, string destDirName )
		{
			Copy( sourceDirName, destDirName, false, null );
		}

		public static void Copy( string sourceDirName, string destDirName, bool recursive )
		{
			Copy( sourceDirName, destDirName, recursive, null );
		}

		public static void Copy( string sourceDirName, string destDirName, Regex re )
		{
			Copy( sourceDirName, destDirName, false, re );
		}

		public static void Copy( string sourceDirName, string destDirName, bool recursive, Regex re )
		{
            Require.IsTrue(	sourceDirName.EndsWith( PathServices.DirectorySeparator ), 
                            "sourceDirName should end with \\", typeof( ArgumentOutOfRangeException ) );

            Require.IsTrue( destDirName.EndsWith( PathServices.DirectorySeparator ), 
                            "destDirName should end with \\", typeof( ArgumentOutOfRangeException ) );


			string sourcePath = Path.GetFullPath( sourceDirName );

			// throws if source doesn't exists
            Require.IsTrue( Directory.Exists( sourcePath ),
                            "directory does not exist", typeof( System.IO.IOException ) );
			new FileIOPermission ( FileIOPermissionAccess.Read , sourcePath).Demand ();

			string destPath = Path.GetFullPath( destDirName );
            // The destination may not start with the source path (compared case-insensitively);
            // for example, source C:\src\ and destination C:\src\out\ are rejected, so the walk
            // never reads back what it is writing.
            Require.IsFalse(    CultureInfo.InvariantCulture.CompareInfo.IndexOf( 
				                    destPath, 
				                    sourcePath, 
				                    CompareOptions.IgnoreCase ) == 0,
                                "destDirName is embedded in sourceDirName", typeof( ArgumentOutOfRangeException ) );

			// create target dir if not exists
			if( !Directory.Exists( destPath ) )
			{
				Directory.CreateDirectory( destPath );
			}

			// can write on target dir
			new FileIOPermission( FileIOPermissionAccess.Write, destPath ).Demand();

			// Passing destPath as arg gives CopyProgress the destination root; a folder is always
			// reported before its contents, so it exists by the time its files are copied.
			InternalDir(
				sourcePath,
				sourcePath,
				recursive,
                re,
				new DirProgressHandler( CopyProgress ),
				destPath );
		}

		// callback
		static private bool CopyProgress( string sourceRootDir, string sourcePath, bool isFile, 
            object arg, Match match )
		{
			string destRootDir = (string)arg;
			// Example: with source root "C:\src\" and entry "C:\src\sub\a.txt", the relative part
			// is "sub\a.txt", and with a destination root of "D:\dst\" the target becomes
			// "D:\dst\sub\a.txt".
			string localPath = sourcePath.Substring( sourceRootDir.Length );

			StringBuilder sb = new StringBuilder( destRootDir );
			sb.Append( localPath );

            string destPath = sb.ToString();
            // File.Copy is called without overwrite, so an existing target file throws and stops
            // the copy.
            if( isFile )
			    File.Copy( sourcePath, destPath );
            else
                Directory.CreateDirectory( destPath );

			// Always true, so the copy stops early only when an exception is thrown.
			return true;
		}
		#endregion
	}
}
