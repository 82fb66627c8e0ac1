/*
 * Implements every IResourceTable overload on top of four abstract hooks. The short overloads fill
 * their missing arguments with null and end in GetObject or GetString, which call DoGetObject or
 * DoGetString. GetObject checks the Cache first when UseCache is on and stores non-null results
 * after a miss, while GetString bypasses the cache. The typed getters cast GetObject's result with
 * as, so a resource of another type reads as null. Setting IgnoreCase or ManageTypedResources
 * records the value and then passes it to the subclass hook.
 */
namespace Calbelia.Resources.Core {
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;


	/// <summary>
	/// Base of the resource tables: every lookup of IResourceTable comes down to DoGetObject or
	/// DoGetString with a namespace suffix (null for all), a name and a culture (null for the
	/// current UI culture). Objects found are kept in the table's Cache while UseCache is set.
	/// </summary>
	public abstract class AbstractResources : IResourceTable {

		/// <summary>
		/// The flags are only stored here; the DoSet hooks are not called, so a subclass learns the
		/// starting values only through the properties. Caching starts switched on.
		/// </summary>
		protected AbstractResources( bool manageTypedResources, bool ignoreCase ) {
			m_manageTypedResources = manageTypedResources;
			m_ignoreCase = ignoreCase;
			m_useCache = true;
		}

		public abstract string Name { get; }

		/// <summary>The cache of this table; null when it keeps none.</summary>
		internal virtual ResourceCache Cache { get { return null; } }

		/// <summary>
		/// Called after the field is updated, every time the property is set, even to an unchanged
		/// value.
		/// </summary>
		protected abstract void DoSetIgnoreCase( bool ignoreCase );
		protected abstract void DoSetManageTypedResources( bool manageTypedResources );
		/// <summary>
		/// The ignoreCase argument is the value of m_ignoreCase at the moment of the call.
		/// </summary>
		protected abstract object DoGetObject( string namespaceSuffix, string name, CultureInfo culture, bool ignoreCase );
		protected abstract string DoGetString( string namespaceSuffix, string name, CultureInfo culture );

		public abstract ICollection GetKeys();
		public abstract ICollection GetKeys( bool fullName );
		public abstract ICollection GetKeys( string namespaceSuffix );
		public abstract ICollection GetKeys( string namespaceSuffix, bool fullName );

		/// <summary>
		/// Standard dispose pattern. This class declares no finalizer, so SuppressFinalize matters
		/// only to a subclass that adds one.
		/// </summary>
		public void Dispose() {
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		protected virtual void Dispose( bool disposing ) {
		}

		/// <summary>
		/// Turning this off bypasses the cache for both reads and writes but keeps the cached
		/// entries, so they are served again once it is switched back on.
		/// </summary>
		public bool UseCache {
			get { return m_useCache; }
			set { m_useCache = value; }
		}

		public bool IgnoreCase {
			get { return m_ignoreCase; }
			set {
				m_ignoreCase = value;
				DoSetIgnoreCase( value );
			}
		}

		public bool ManageTypedResources {
			get { return m_manageTypedResources; }
			set {
				m_manageTypedResources = value;
				DoSetManageTypedResources( value );
			}
		}

		public object GetObject( string namespaceSuffix, string name, CultureInfo culture ) {
			// With UseCache off, or with no Cache (the default), the lookup goes straight to
			// DoGetObject.
			ResourceCache cache = m_useCache ? Cache : null;
			object obj;
			if( cache != null && cache.TryGet( namespaceSuffix, name, culture, out obj ) ) {
				return obj;
			}
			obj = DoGetObject( namespaceSuffix, name, culture, m_ignoreCase );
			// Null results are not cached, so a missing resource is looked up again on every call.
			if( cache != null && obj != null ) {
				cache.Set( namespaceSuffix, name, culture, obj );
			}
			return obj;
		}
		/// <summary>
		/// GetObject("Logo") becomes GetObject(null, "Logo", null).
		/// </summary>
		public object GetObject( string name ) { return GetObject( null, name, null ); }
		public object GetObject( string name, CultureInfo culture ) { return GetObject( null, name, culture ); }
		public object GetObject( string namespaceSuffix, string name ) { return GetObject( namespaceSuffix, name, null ); }

		/// <summary>
		/// Strings never pass through the cache, even when UseCache is set.
		/// </summary>
		public string GetString( string namespaceSuffix, string name, CultureInfo culture ) { return DoGetString( namespaceSuffix, name, culture ); }
		public string GetString( string name ) { return GetString( null, name, null ); }
		public string GetString( string name, CultureInfo culture ) { return GetString( null, name, culture ); }
		public string GetString( string namespaceSuffix, string name ) { return GetString( namespaceSuffix, name, null ); }

		/// <summary>
		/// An object of another type gives null, just as a missing one does. A Bitmap is also
		/// returned by GetImage, since Bitmap derives from Image.
		/// </summary>
		public Bitmap GetBitmap( string namespaceSuffix, string name, CultureInfo culture ) { return GetObject( namespaceSuffix, name, culture ) as Bitmap; }
		public Bitmap GetBitmap( string name ) { return GetBitmap( null, name, null ); }
		public Bitmap GetBitmap( string name, CultureInfo culture ) { return GetBitmap( null, name, culture ); }
		public Bitmap GetBitmap( string namespaceSuffix, string name ) { return GetBitmap( namespaceSuffix, name, null ); }

		public Image GetImage( string namespaceSuffix, string name, CultureInfo culture ) { return GetObject( namespaceSuffix, name, culture ) as Image; }
		public Image GetImage( string name ) { return GetImage( null, name, null ); }
		public Image GetImage( string name, CultureInfo culture ) { return GetImage( null, name, culture ); }
		public Image GetImage( string namespaceSuffix, string name ) { return GetImage( namespaceSuffix, name, null ); }

		public Icon GetIcon( string namespaceSuffix, string name, CultureInfo culture ) { return GetObject( namespaceSuffix, name, culture ) as Icon; }
		public Icon GetIcon( string name ) { return GetIcon( null, name, null ); }
		public Icon GetIcon( string name, CultureInfo culture ) { return GetIcon( null, name, culture ); }
		public Icon GetIcon( string namespaceSuffix, string name ) { return GetIcon( namespaceSuffix, name, null ); }

		public Cursor GetCursor( string namespaceSuffix, string name, CultureInfo culture ) { return GetObject( namespaceSuffix, name, culture ) as Cursor; }
		public Cursor GetCursor( string name ) { return GetCursor( null, name, null ); }
		public Cursor GetCursor( string name, CultureInfo culture ) { return GetCursor( null, name, culture ); }
		public Cursor GetCursor( string namespaceSuffix, string name ) { return GetCursor( namespaceSuffix, name, null ); }

		/// <summary>
		/// These fields hold the values last passed to the DoSet hooks, or the constructor's values
		/// if no setter has run.
		/// </summary>
		private bool m_useCache;
		private bool m_ignoreCase;
		private bool m_manageTypedResources;

	} // class AbstractResources
}
