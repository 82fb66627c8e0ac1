/*
 * Static helpers for files and folders that do two jobs. The first finds culture-specific variants
 * of a file by walking a culture and its parents down to the invariant culture, checking at each
 * step a localized folder or a localized name for one that exists. The second reads, sets and
 * clears file attributes and probes whether a path can be read or written. The attribute helpers
 * first require that the path is not null and exists, and throw ArgumentNullException or
 * ArgumentException if it is null or does not exist.
 */
using System;
using System.Globalization;
using System.IO;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Win32;
using System.Collections;


namespace Calbelia.IO
{
	/// <summary>
	/// This managed files utilities class.
	/// </summary>
	public class FileServices
	{
		#region Culture fallback related methods

		/// <summary>
		/// Acts as both the sequence and its own enumerator, so each instance supports one pass;
		/// each lookup method creates a new instance. Current is null until the first MoveNext.
		/// </summary>
		protected class CultureFallBack : IEnumerable, IEnumerator
		{
			private CultureInfo m_initialCultureInfo = null;
			private CultureInfo m_cultureInfo = null;

			public CultureFallBack( CultureInfo cultureInfo )
			{
				m_initialCultureInfo = cultureInfo;
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
				return this;
			}

			public void Reset()
			{
				m_cultureInfo = null;
			}

			public object Current
			{
				get
				{
					return m_cultureInfo;
				}
			}

			/// <summary>
			/// Yields the starting culture, then each parent in turn, then the invariant culture,
			/// and then ends; the explicit invariant check is needed because the invariant
			/// culture's Parent is the invariant culture itself, so without it the walk would never
			/// end.
			/// </summary>
			public bool MoveNext()
			{
				if( m_cultureInfo == null )
                {
					m_cultureInfo = m_initialCultureInfo;
				}
				else if( !m_cultureInfo.Equals( CultureInfo.InvariantCulture ) )
				{
					// For example, starting from fr-FR the sequence is fr-FR, fr, and then the
					// invariant culture.
					m_cultureInfo = m_cultureInfo.Parent;
				}
				else
				{
					m_cultureInfo = null;
				}

				return m_cultureInfo != null;
			}
		}

		/// <summary>
		/// Looks for the file in culture subfolders, with directoryPath used by direct
		/// concatenation, so it must end with a separator. Example: with "C:\res\", "a.txt" and
		/// fr-FR, it tries "C:\res\fr\fr-FR\a.txt", then "C:\res\fr\a.txt", then "C:\res\a.txt",
		/// and returns the first one that exists.
		/// </summary>
		public static string GetFilePathWithFallBack( string directoryPath, string fileName, CultureInfo fromCultureInfo )
		{
			CultureFallBack cfb = new CultureFallBack( fromCultureInfo );
			string ret = null;
			foreach( CultureInfo cultureInfo in cfb )
			{
				string localizedDir = null;

				if( cultureInfo == CultureInfo.InvariantCulture )
				{
					localizedDir = string.Empty;
				}
				else if( cultureInfo.IsNeutralCulture )
				{
					localizedDir = cultureInfo.Name + Path.DirectorySeparatorChar;
				}
				else
                {
					localizedDir = cultureInfo.Parent.Name + Path.DirectorySeparatorChar + 
						cultureInfo.Name + Path.DirectorySeparatorChar;
				}

				// check if the file exists
				string localizedFilePath = directoryPath + localizedDir + fileName;
				if( File.Exists( localizedFilePath ) )
				{
					return localizedFilePath;
				}
			}

			// Reached only when none of the candidates exist, so the result is null.
			return ret;
		}

		/// <summary>
		/// Does the same walk, but puts the culture into the file name (see GetLocalizedFilePath)
		/// instead of into a subfolder.
		/// </summary>
		public static string GetFilePathWithFallBack( string filePath, CultureInfo fromCultureInfo )
		{
			CultureFallBack cfb = new CultureFallBack( fromCultureInfo );
			string ret = null;
			foreach( CultureInfo cultureInfo in cfb )
			{
				// check if the file exists
				string localizedFilePath = GetLocalizedFilePath( filePath, cultureInfo );
				if( File.Exists( localizedFilePath ) )
				{
					return localizedFilePath;
				}
			}

			return ret;
		}

		#endregion

		private static string FileNameWithoutExtension( FileInfo fileInfo )
		{
			// Removes the extension from the name; "a.b.txt" gives "a.b", and a name with no
			// extension comes back unchanged.
			return fileInfo.Name.Substring( 0, fileInfo.Name.Length - fileInfo.Extension.Length );
		}
		
		#region Localization tools

        /// <summary>
        /// Retrieves the path of a resource for a given culture info.
        /// </summary>
        /// <param name="filePath">Full original path to the resource.</param>
        /// <param name="cultureInfo">User culture info.</param>
        /// <returns>Path of the culture specific resource.</returns>
		public static string GetLocalizedFilePath( 
            string filePath, 
            CultureInfo cultureInfo )
		{
			FileInfo fileInfo = new FileInfo( filePath );
			string name = FileNameWithoutExtension( fileInfo );

            // The invariant culture has an empty Name, so it keeps the plain name; otherwise the
            // culture goes before the extension, for example "a.txt" with fr-FR becomes
            // "a.fr-FR.txt".
            string localizedExtension = ( cultureInfo.Name == string.Empty ) ?
                string.Format( "{0}{1}", name, fileInfo.Extension ) :
                string.Format( "{0}.{1}{2}", name, cultureInfo.Name, fileInfo.Extension );

            string localizedPath = PathServices.ForceDirectory(fileInfo.DirectoryName) + localizedExtension;

			return localizedPath;
            
        }
#endregion

		#region Folder & File attributes
        /// <summary>
        /// Enables removal of a file or directory.
        /// </summary>
        /// <param name="path">Path to the file or directory.</param>
        public static void EnableDeletion( string path )
        {
            Require.IsTrue( path != null, "path", typeof( ArgumentNullException ) );
            Require.IsTrue( 
                File.Exists( path ) || Directory.Exists( path ),
                string.Format( "Path '{0}' does not exist", path ),
                typeof( ArgumentException ) );

            // Replaces every attribute with Archive alone, so ReadOnly, Hidden and System are
            // cleared on a file or a folder.
            File.SetAttributes( path, FileAttributes.Archive );
        }

        /// <summary>
        /// Enables removal of a folder and of its whole content.
        /// </summary>
        /// <param name="folderPath">Path to the folder.</param>
        public static void EnableFolderDeletion( string folderPath )
        {
            Require.IsTrue( folderPath != null, "folderPath", typeof( ArgumentNullException ) );
            Require.IsTrue( 
                Directory.Exists( folderPath ),
                string.Format( "Folder '{0}' does not exist", folderPath ),
                typeof( ArgumentException ) );

            // The folder itself is cleared first, then each subfolder is handled recursively, and
            // finally the files at this level.
            EnableDeletion( folderPath );

            DirectoryInfo dir = new DirectoryInfo( folderPath );
            DirectoryInfo[] dirs = dir.GetDirectories();

            foreach( DirectoryInfo d in dirs )
            {
                EnableFolderDeletion( d.FullName );
            }

            FileInfo[] files = dir.GetFiles();
            foreach( FileInfo file in files )
            {
                EnableDeletion( file.FullName );
            }
        }

        public static void RemoveFileAttribute( string path, FileAttributes attribute )
        {
            Require.IsTrue( path != null, "path", typeof( ArgumentNullException ) );
            Require.IsTrue( 
                File.Exists( path ) || Directory.Exists( path ),
                string.Format( "Path '{0}' does not exist", path ),
                typeof( ArgumentException ) );

            // Setting the flag first guarantees it is present, so subtracting its value clears
            // only that flag; for example, Archive (32) with ReadOnly (1) removed gives 32 | 1 =
            // 33, then 33 - 1 = 32.
            int attributeValue = Convert.ToInt32( attribute );

            File.SetAttributes( path, File.GetAttributes( path ) | attribute );
            File.SetAttributes( path, (FileAttributes) ( Convert.ToInt32( File.GetAttributes( path ) ) - attributeValue ) );
        }

        public static void SetReadOnly( string path )
        {
            FileServices.AddFileAttribute( path, FileAttributes.ReadOnly );
        }

        public static void AddFileAttribute( string path, FileAttributes attribute )
        {
            Require.IsTrue( path != null, "path", typeof( ArgumentNullException ) );
            Require.IsTrue( 
                File.Exists( path ) || Directory.Exists( path ),
                string.Format( "Path '{0}' does not exist", path ),
                typeof( ArgumentException ) );

            // ORs the flag into the existing attributes, so flags already set are kept.
            File.SetAttributes( path, File.GetAttributes( path ) | attribute );
        }

        public static bool IsReadOnly( string path )
        {
            return FileServices.ContainsFileAttribute( path, FileAttributes.ReadOnly );
        }

        /// <summary>
        /// A path that does not exist throws here, through ContainsFileAttribute's preconditions,
        /// before either probe runs.
        /// </summary>
        public static bool IsAccessRefused( string path )
        {
            // check if the System attribute is detected or if we are really 
            // denied access to this folder/file ( folder/file protected by bios)
            return (
                FileServices.ContainsFileAttribute( path, FileAttributes.System ) ||
                FileServices.IsFolderProtected( path ) || 
                FileServices.IsFileProtected( path ) );
        }

        public static bool IsFolderProtected( string path )
        {
            try
            {   
                // only one call
                if( !Directory.Exists( path ) )
                {
                    return false;
                }

                // Listing the files is the probe: UnauthorizedAccessException means true, any
                // other exception goes to the caller, and a path that is not a folder gives false.
                string[] subDirs = Directory.GetFiles( path );
            }
            catch( UnauthorizedAccessException )
            {
                return true;
            }

            return false;
        }

        public static bool IsFileProtected( string path )
        {
            FileStream stream = null;

            try
            {
                if( !File.Exists( path ) )
                {
                    return false;
                }

                // Opening for read is the probe; only UnauthorizedAccessException is turned into
                // true, and other failures, such as a file locked by another process, go to the
                // caller.
                stream = File.OpenRead( path );
            }
            catch( UnauthorizedAccessException )
            {
                return true;
            }

            stream.Close();
            return false;
        }

        public static bool ContainsFileAttribute( string path, FileAttributes attribute )
        {
            Require.IsTrue( path != null, "path", typeof( ArgumentNullException ) );
            Require.IsTrue( 
                File.Exists( path ) || Directory.Exists( path ),
                string.Format( "Path '{0}' does not exist", path ),
                typeof( ArgumentException ) );

            // True when any bit of attribute is set on the path, so a value with several flags
            // combined matches if any one of them is present.
            return Convert.ToBoolean( File.GetAttributes( path ) & attribute );
        }

        public static bool IsWritable( string path )
        {
            Require.IsTrue( 
                path != null, 
                "path", 
                typeof( ArgumentNullException ) );

            Require.IsTrue( 
                File.Exists( path ) || Directory.Exists( path ),
                string.Format( "Path '{0}' does not exist", path ),
                typeof( ArgumentException ) );

            try
            {
                // A file is tested by writing its attributes and then putting back the original
                // set; a folder is tested by creating, marking and deleting a file with a GUID
                // name inside it.
                if( File.Exists( path ) )
                {
                    FileAttributes attributes = File.GetAttributes( path );
                    FileServices.AddFileAttribute( 
                        path, 
                        FileAttributes.Archive );
                    File.SetAttributes( path, attributes );
                }
                else
                {
                    // The GUID name keeps the probe file from colliding with an existing file.
                    string fileName =  Guid.NewGuid().ToString() + ".txt";
                    string fullpath = Path.Combine( PathServices.ForceDirectory( path ), fileName );

                    File.Create( fullpath ).Close();
                    FileServices.AddFileAttribute( 
                        fullpath, 
                        FileAttributes.Hidden );
                    File.Delete( fullpath );
                }
            }
            catch( System.IO.PathTooLongException )
            {
                // A path that is too long is reported as writable, while any other exception from
                // the probe means false.
                return true;
            }
            catch
            {
                return false;
            }

            return true;
        }
#endregion
	}
}
