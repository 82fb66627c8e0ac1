/*
 * Exposes content files under a root directory as resources, optionally using suffixed variants of
 * each file. Each .resx file gets its own ResXResourceManager, keyed by a namespace built from its
 * relative path. All other files share one FilesResourceManager, keyed by the root namespace.
 * Lookups select managers whose namespace ends in a given dot-separated suffix and return the
 * first non-null value. With no suffix, missing files are reported by an exception only after
 * every manager has been built.
 */
namespace Calbelia.Resources.Core {
	using System;
	using System.IO;
	using System.Text;
	using System.Reflection;
	using System.Resources;
	using System.Collections;
	using System.Globalization;
	using Calbelia.Globalization;
	using Calbelia.Collections;
	using Calbelia.Text;


	internal class RealContentResources : RealResources {
		internal RealContentResources( string rootNameSpace, string name, string rootDir, string[] relPaths, bool ignoreCase )
			: this( rootNameSpace, name, rootDir, relPaths, null, ignoreCase ) {
		}
		internal RealContentResources( string rootNameSpace, string name, string rootDir, string[] relPaths, string overloadSuffix, bool ignoreCase )
			: base( false, ignoreCase ) {
			Initialize( rootNameSpace, name, rootDir, relPaths, overloadSuffix, ignoreCase );
		}

		/// <summary>
		/// For example, name "App" with suffix "big" gives "Content!App.big".
		/// </summary>
		public override string Name { get { return GetName( m_name, m_overloadSuffix ); } }

		private void Initialize( string rootNameSpace, string name, string rootDir, string[] relPaths, string overloadSuffix, bool ignoreCase ) {
			m_managers = new Hashtable();
			m_name = name;
			m_rootDir = rootDir;
			m_overloadSuffix = overloadSuffix;
			m_rootNameSpace = rootNameSpace;

			ArrayList missingFiles = new ArrayList();
			ArrayList fileResourcePaths = new ArrayList();
			// Asserted once before the loop so that every File.Exists check below may run.
			new System.Security.Permissions.FileIOPermission( System.Security.Permissions.PermissionState.Unrestricted ).Assert();
			foreach( string relPath in relPaths ) {
				string overloadRelPath = GetOverloadedRelPath( relPath, overloadSuffix );
				string path = Path.Combine( rootDir, overloadRelPath );

				// With a suffix, a missing variant is skipped silently. Without one, the missing
				// path is recorded and the loop goes on, so the final exception lists every
				// missing file rather than just the first.
				if( File.Exists( path ) == false ) {
					if( overloadSuffix == null || overloadSuffix.Length == 0 ) {
						missingFiles.Add( path );
					}
					continue;
				}

				// adding managers and/or resource files:
				if( string.Compare( ".resx", Path.GetExtension( relPath ), true, CultureInfo.InvariantCulture ) == 0 ) {
					// resx resource managers:
					string nameSpace = GetNameSpace( rootNameSpace, relPath );
					// The manager reads the suffixed file: its name without extension and its
					// directory. It is keyed by the namespace of the plain relPath, so both
					// variants share one key.
					m_managers[nameSpace] = new ResXResourceManager( Path.GetFileNameWithoutExtension( path ), Path.GetDirectoryName( path ) );
				}
				else {
					// file resource manager; it keys the overloaded file by the normal name:
					fileResourcePaths.Add( relPath );
				}
			}
			// Receives the plain relative paths, because FilesResourceManager applies the suffix
			// itself. It is created only when at least one non-.resx file exists.
			if( fileResourcePaths.Count > 0 ) {
				m_managers[rootNameSpace] = new FilesResourceManager( rootDir, (string[])fileResourcePaths.ToArray( typeof( string ) ), overloadSuffix );
			}
			if( missingFiles.Count > 0 ) {
				// The message joins the missing full paths with ", ".
				throw new FileNotFoundException( string.Join( ", ", (string[])missingFiles.ToArray( typeof( string ) ) ) );
			}
		}

		protected override void DoSetIgnoreCase( bool ignoreCase ) {
			foreach( ResourceManager manager in GetResourceManagers() ) {
				manager.IgnoreCase = ignoreCase;
			}
		}
		protected override void DoSetManageTypedResources( bool manageTypedResources ) {
			// nothing to do here
		}

		/// <summary>
		/// The ignoreCase argument is not passed on. Case handling comes from each manager's
		/// IgnoreCase, which DoSetIgnoreCase sets.
		/// </summary>
		protected override object DoGetObject( string namespaceSuffix, string name, CultureInfo culture, bool ignoreCase ) {
			return GetObject( GetResourceManagers( namespaceSuffix ), name, culture );
		}

		protected override string DoGetString( string namespaceSuffix, string name, CultureInfo culture ) {
			return GetString( GetResourceManagers( namespaceSuffix ), name, culture );
		}

		/// <summary>
		/// Releases the sets cached by every manager, then drops the table.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( m_managers != null ) {
					foreach( ResourceManager manager in m_managers.Values ) {
						manager.ReleaseAllResources();
					}
					m_managers = null;
				}
			}
			base.Dispose( disposing );
		}

		public override ICollection GetKeys() {
			return GetKeys( GetResourceManagers(), false );
		}

		public override ICollection GetKeys( bool fullName ) {
			return GetKeys( GetResourceManagers(), fullName );
		}

		public override ICollection GetKeys( string namespaceSuffix ) {
			return GetKeys( GetResourceManagers( namespaceSuffix ), false );
		}

		public override ICollection GetKeys( string namespaceSuffix, bool fullName ) {
			return GetKeys( GetResourceManagers( namespaceSuffix ), fullName );
		}

		internal static string GetName( Assembly assembly ) {
			return GetName( assembly, null );
		}
		internal static string GetName( Assembly assembly, string overloadSuffix ) {
			return GetName( RealEmbeddedResources.GetName( assembly ), overloadSuffix );
		}

		internal static string GetName( string name ) {
			return GetName( name, null );
		}
		/// <summary>
		/// Without a suffix, "App" becomes "Content!App". A null or empty suffix adds nothing.
		/// </summary>
		internal static string GetName( string name, string overloadSuffix ) {
			StringBuilder strBuilder = new StringBuilder( "Content!" );
			strBuilder.Append( name );
			if( overloadSuffix != null && overloadSuffix.Length > 0 ) {
				strBuilder.Append( '.' );
				strBuilder.Append( overloadSuffix );
			}
			return strBuilder.ToString();
		}

		/// <summary>
		/// The key is rootNameSpace, a dot, then SplitLastDotGetHead of relPath, with backslashes
		/// and slashes turned into dots.
		/// </summary>
		private static string GetNameSpace( string rootNameSpace, string relPath ) {
			StringBuilder strBuilder = new StringBuilder( rootNameSpace );
			strBuilder.Append( '.' );
			strBuilder.Append( relPath.SplitLastDotGetHead().Replace( '\\', '.' ).Replace( '/', '.' ) );
			return strBuilder.ToString();
		}

		/// <summary>
		/// The suffix is placed between the head and tail that SplitLastDot returns, each joined
		/// with a dot. A null or empty suffix returns relPath unchanged.
		/// </summary>
		internal static string GetOverloadedRelPath( string relPath, string overloadSuffix ) {
			if(overloadSuffix == null || overloadSuffix.Length == 0) {
				return relPath;
			}
			string head;
			string tail;
			relPath.SplitLastDot( out head, out tail );
			StringBuilder strBuilder = new StringBuilder( head );
			strBuilder.Append( '.' );
			strBuilder.Append( overloadSuffix );
			strBuilder.Append( '.' );
			strBuilder.Append( tail );
			return strBuilder.ToString();
		}

		private ICollection GetResourceManagers() {
			return GetResourceManagers( null );
		}
		/// <summary>
		/// A null or empty suffix selects all managers. Otherwise a namespace is kept only if the
		/// match index from EndsWith is zero or follows a dot. A match must therefore start a
		/// dot-separated segment, not fall in the middle of one.
		/// </summary>
		private ICollection GetResourceManagers( string namespaceSuffix ) {
			if( namespaceSuffix == null || namespaceSuffix.Length == 0 ) {
				return m_managers.Values;
			}
			ArrayList managers = new ArrayList();
			CompareInfo ci = CultureInfo.InvariantCulture.CompareInfo;
			int index = -1;
			foreach( string nameSpace in m_managers.Keys ) {
				if( ci.EndsWith( nameSpace, namespaceSuffix, out index ) ) {
					if( index == 0 || nameSpace[index - 1] == '.' ) {
						managers.Add( m_managers[nameSpace] );
					}
				}
			}
			return managers;
		}

		/// <summary>
		/// Keys from all given managers are gathered into one Set.
		/// </summary>
		private ICollection GetKeys( ICollection managers, bool fullName ) {
			Set set = new Set();
			foreach( ResourceManager manager in managers ) {
				GetKeys( manager, fullName, ref set );
			}
			return set;
		}

		/// <summary>
		/// Reads only the invariant set, creating it if needed and not falling back to parents. A
		/// full name is the root namespace, then BaseName when non-empty, then the key.
		/// FilesResourceManager's empty base name gives "Root.key" for plain files.
		/// </summary>
		private void GetKeys( ResourceManager manager, bool fullName, ref Set keys ) {
			ResourceSet rs = manager.GetResourceSet( CultureInfo.InvariantCulture, true, false );
			IDictionaryEnumerator enumerator = rs.GetEnumerator();
			while( enumerator.MoveNext() ) {
				if( fullName ) {
					StringBuilder strBuilder = new StringBuilder( m_rootNameSpace );
					if( manager.BaseName.Length > 0 ) {
						strBuilder.Append( '.' );
						strBuilder.Append( manager.BaseName );
					}
					strBuilder.Append( '.' );
					strBuilder.Append( enumerator.Key );
					keys.Add( strBuilder.ToString() );
				}
				else {
					keys.Add( enumerator.Key );
				}
			}
		}

		/// <summary>
		/// Managers come in Hashtable enumeration order. When a name exists in more than one
		/// manager, which value is returned is not fixed.
		/// </summary>
		private static object GetObject( ICollection managers, string name, CultureInfo culture ) {
			foreach( ResourceManager manager in managers ) {
				object obj = manager.GetObject( name, culture );
				if( obj != null ) return obj;
			}
			return null;
		}

		private static string GetString( ICollection managers, string name, CultureInfo culture ) {
			foreach( ResourceManager manager in managers ) {
				string sz = manager.GetString( name, culture );
				if( sz != null ) return sz;
			}
			return null;
		}

		private Hashtable m_managers;
		private string m_name;
		private string m_rootDir;
		private string m_overloadSuffix;
		private string m_rootNameSpace;

	} // class RealContentResources
}
