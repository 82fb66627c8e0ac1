namespace Calbelia.Resources.Core {
	using System.Collections;
	using System.Globalization;
	using System.IO;
	using System.Resources;


	/// <summary>
	/// Reads the .resx files "baseName.resx" (invariant) and "baseName.culture.resx" of a folder;
	/// a culture without its file falls back to its parent's. The sets are kept here, not in the
	/// base class, which this constructor leaves without its own.
	/// </summary>
	public class ResXResourceManager : ResourceManager {

		public ResXResourceManager( string baseName, string resourceDir ) {
			BaseNameField = baseName;
			m_resourceDir = resourceDir;
		}

		protected override ResourceSet InternalGetResourceSet( CultureInfo culture, bool createIfNotExists, bool tryParents ) {
			lock( m_sets ) {
				ResourceSet rs = (ResourceSet)m_sets[culture.Name];
				if( rs != null ) {
					return rs;
				}
				string fileName = ( culture.Name.Length == 0 ) ? BaseNameField + ".resx" : BaseNameField + "." + culture.Name + ".resx";
				string path = Path.Combine( m_resourceDir, fileName );
				if( File.Exists( path ) ) {
					rs = new ResXResourceSet( path );
				}
				else if( tryParents && !culture.Equals( CultureInfo.InvariantCulture ) ) {
					rs = InternalGetResourceSet( culture.Parent, createIfNotExists, tryParents );
				}
				if( rs != null ) {
					m_sets[culture.Name] = rs;
				}
				return rs;
			}
		}

		public override void ReleaseAllResources() {
			lock( m_sets ) {
				foreach( ResourceSet rs in new ArrayList( m_sets.Values ) ) {
					rs.Close();
				}
				m_sets.Clear();
			}
		}

		private readonly string m_resourceDir;
		private readonly Hashtable m_sets = new Hashtable();

	} // class ResXResourceManager
}
