namespace Calbelia.Resources.Core {
	using System.Collections;
	using System.Globalization;


	/// <summary>
	/// Objects already loaded by the tables of one name (an assembly or a content set), shared
	/// by every table of that name, keyed by namespace suffix, name and culture.
	/// </summary>
	internal class ResourceCache {

		internal static ResourceCache Get( AbstractResources resources ) {
			lock( s_caches ) {
				ResourceCache cache = (ResourceCache)s_caches[resources.Name];
				if( cache == null ) {
					cache = new ResourceCache();
					s_caches[resources.Name] = cache;
				}
				return cache;
			}
		}

		internal bool TryGet( string namespaceSuffix, string name, CultureInfo culture, out object obj ) {
			lock( m_objects ) {
				obj = m_objects[GetKey( namespaceSuffix, name, culture )];
			}
			return obj != null;
		}

		internal void Set( string namespaceSuffix, string name, CultureInfo culture, object obj ) {
			lock( m_objects ) {
				m_objects[GetKey( namespaceSuffix, name, culture )] = obj;
			}
		}

		/// <summary>Example: "Forms.Main|Open.ico|fr-FR"; a null culture stands for the current UI culture.</summary>
		private static string GetKey( string namespaceSuffix, string name, CultureInfo culture ) {
			if( culture == null ) {
				culture = CultureInfo.CurrentUICulture;
			}
			return namespaceSuffix + "|" + name + "|" + culture.Name;
		}

		private readonly Hashtable m_objects = new Hashtable();
		private static readonly Hashtable s_caches = new Hashtable();

	} // class ResourceCache
}
