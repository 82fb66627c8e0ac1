/*
 * Maps each existing file from a list of relative paths to a dotted, case-insensitive name. Only a
 * placeholder holding the full path is stored at first. On the first lookup of a name, the file is
 * loaded by extension into a bitmap, cursor, icon, metafile or image, or left as its path string.
 * The loaded value replaces the placeholder in the table. Disposing the set disposes every loaded
 * value that is IDisposable.
 */
namespace Calbelia.Resources.Core {
	using System;
	using System.IO;
	using System.Drawing;
	using System.Resources;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing.Imaging;
	using System.Globalization;


	public class FilesResourceSet : ResourceSet {

		public FilesResourceSet( string rootDir, string[] relPaths, string overloadSuffix ) {
			// The table is filled completely here, so ReadResources has nothing left to do.
			Table = CreateCaseInsensitiveResourceTable( rootDir, relPaths, overloadSuffix );
		}

		/// <summary>
		/// Placeholders are not IDisposable and are passed over. Only values loaded by GetObject
		/// are disposed.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( Table != null ) {
					foreach( object obj in Table.Values ) {
						if( obj != null ) {
							if( obj is IDisposable ) {
								((IDisposable)obj).Dispose();
							}
						}
					}
					Table.Clear();
				}
			}
			base.Dispose( disposing );
		}

		protected override void ReadResources() {
		}

		public override string GetString( string resourceId ) {
			return GetString( resourceId, true );
		}

		public override string GetString( string resourceId, bool ignoreCase ) {
			// The cast throws InvalidCastException when the name maps to a loaded image, cursor,
			// icon or metafile. Only entries with unrecognised extensions come back as strings.
			return (string)GetObject( resourceId, ignoreCase );
		}

		public override object GetObject( string resourceId ) {
			return GetObject( resourceId, true );
		}

		/// <summary>
		/// The table's comparer already makes every lookup case-insensitive, whatever ignoreCase
		/// says. The first call for a name stores the loaded value in place of the placeholder, so
		/// later calls return that same instance.
		/// </summary>
		public override object GetObject( string name, bool ignoreCase ) {
			Hashtable table = Table;
			object objRes = table[name];
			if( objRes != null ) {
				if( objRes is PathName ) {
					table[name] =
					objRes = LoadResource( objRes as PathName );
				}
			}
			return objRes;
		}

		internal int Count { get { return Table.Count; } }

		private Hashtable CreateCaseInsensitiveResourceTable( string rootDir, string[] relPaths, string overloadSuffix ) {
			// The invariant culture keeps key matching the same under any current culture.
			Hashtable table = new Hashtable( new CaseInsensitiveHashCodeProvider( CultureInfo.InvariantCulture ), new CaseInsensitiveComparer( CultureInfo.InvariantCulture ) );
			foreach( string relPath in relPaths ) {
				// The file is looked up under its suffixed path from GetOverloadedRelPath, but the
				// key is built from the plain relPath. A suffixed file is therefore found under
				// the same name as the unsuffixed one. Backslashes and slashes both become dots.
				string path = Path.Combine( rootDir, RealContentResources.GetOverloadedRelPath( relPath, overloadSuffix ) );
				if( File.Exists( path ) ) {
					string name = relPath.Replace( '\\', '.' ).Replace( '/', '.' );
					table[name] = new PathName( path );
				}
			}
			return table;
		}

		private object LoadResource( PathName pathName ) {
			string path = pathName.Path;
			// Lower-casing with the invariant culture lets ".PNG" or ".Bmp" match the cases below.
			string ext = Path.GetExtension( path ).ToLower( CultureInfo.InvariantCulture );
			switch( ext ) {
				case ".bmp": {
					return new Bitmap( path );
				}
				case ".cur": {
					return new Cursor( path );
				}
				case ".ico": {
					return new Icon( path );
				}
				case ".emf": {
					return new Metafile( path );
				}
				case ".jpg":
				case ".png":
				case ".gif": {
					return Image.FromFile( path );
				}
			}
			// Any other extension yields the full path string. This is what lets GetString succeed
			// for such entries.
			return path;
		}

		/// <summary>
		/// Marks a table entry whose file has not been loaded yet. A separate type is needed
		/// because a loaded entry may itself be a plain path string.
		/// </summary>
		private class PathName {

			public PathName( string path ) {
				m_path = path;
			}

			public string Path { get { return m_path; } }

			private string m_path;

		} // class PathName

	} // class FilesResourceSet
}
