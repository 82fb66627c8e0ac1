/*
 * Common base of the content and embedded resource classes. It adds a cache that is fetched once
 * per instance.
 */
namespace Calbelia.Resources.Core {
	using System.Resources;
	using System.Drawing.Imaging;


	internal abstract class RealResources : AbstractResources {
		protected RealResources( bool manageTypedResources, bool ignoreCase ) :
		base( manageTypedResources, ignoreCase ) {
		}

		/// <summary>
		/// ResourceCache.Get runs on first access, and the result is kept for later calls.
		/// </summary>
		internal override ResourceCache Cache { get {
			if( m_cache == null ) {
				m_cache = ResourceCache.Get( this );
			}
			return m_cache;
		} }

		private ResourceCache m_cache;

	} // class RealResources
}
