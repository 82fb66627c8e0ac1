/*
 * Serves resources from loose files under a root directory. Each culture's files are read from a
 * subdirectory named after the culture. Lookups build a FilesResourceSet per culture and cache it.
 * A culture with no files falls back through its parent cultures.
 */
namespace Calbelia.Resources.Core {
	using System;
	using System.Text;
	using System.Reflection;
	using System.Resources;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using System.Globalization;


	public class FilesResourceManager : ResourceManager {

		public FilesResourceManager( string rootDir, string[] relPaths, string overloadSuffix ) {
			// Finds the three-argument base constructor, taking base name, directory and resource
			// set type, by reflection. It is invoked on this already created instance because a
			// derived class cannot chain to that constructor. The base name is left empty, which
			// is why key listing elsewhere skips BaseName when its length is zero.
			ConstructorInfo baseCtor = typeof( ResourceManager ).GetConstructor( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof( string ), typeof( string ), typeof( Type ) }, null );
			baseCtor.Invoke( this, new object[] { string.Empty, rootDir, typeof( FilesResourceSet ) } );
			m_relPaths = relPaths;
			m_rootDir = rootDir;
			m_overloadSuffix = overloadSuffix;
		}

		protected override string GetResourceFileName( CultureInfo culture ) {
			return null;
		}

		/// <summary>
		/// A set is built from the culture's directory and cached only when it found at least one
		/// file. An empty set is dropped so the lookup can fall back to the parent culture.
		/// </summary>
		protected override ResourceSet InternalGetResourceSet( CultureInfo culture, bool createIfNotExists, bool tryParents ) {
			ResourceSet rs = (ResourceSet)ResourceSets[culture];
			if( rs != null ) {
				return rs;
			}
			// Grants file access for the File.Exists checks that FilesResourceSet runs while
			// building its table.
			new FileIOPermission( PermissionState.Unrestricted ).Assert();
			string strDir = GetResourceDirectory( culture );
			rs = new FilesResourceSet( strDir, m_relPaths, m_overloadSuffix );
			if( ( rs as FilesResourceSet ).Count > 0 ) {
				ResourceSets[culture] = rs;
				return rs;
			}
			else {
				rs = null;
			}
			// Recursion walks the parent chain until the invariant culture, whose directory is the
			// root itself. For example, "fr-CA" with no files tries "fr" and then invariant. A set
			// found that way is also cached under "fr-CA", so later lookups skip the walk.
			if( tryParents && culture != CultureInfo.InvariantCulture ) {
				rs = InternalGetResourceSet( culture.Parent, createIfNotExists, tryParents );
				if( rs != null ) {
					ResourceSets[culture] = rs;
				}
			}
			return rs;
		}

		private FilesResourceManager( string baseName, Assembly assembly, Type usingResourceSet ) :
		base( baseName, assembly, usingResourceSet ) {
		}

		private FilesResourceManager( Type resourceSource ) :
			base( resourceSource ) {
		}

		/// <summary>
		/// The culture name and a backslash are appended directly to m_rootDir. The root is
		/// therefore expected to end with a separator: "res\" with "de-DE" gives "res\de-DE\".
		/// </summary>
		private string GetResourceDirectory( CultureInfo culture ) {
			if( culture == CultureInfo.InvariantCulture ) {
				return m_rootDir;
			}
			StringBuilder sb = new StringBuilder( m_rootDir );
			sb.Append( culture.Name );
			sb.Append( '\\' );
			return sb.ToString();
		}

		private string[] m_relPaths;
		private string m_rootDir;
		private string m_overloadSuffix;
	}
}
