/*
 * Exposes the embedded resources of one assembly. Its manifest resource names are sorted into
 * three groups: ".resources" entries that have a matching compiled type, those without one, and
 * all other names, which are treated as Win32 resources. The Win32 namespaces are reduced to a
 * single root, and one manager is kept per namespace. Managers for typed entries exist only while
 * ManageTypedResources is on, and rescanning adds or releases them. Objects are looked up in all
 * managers and strings only in the .NET ones.
 */
namespace Calbelia.Resources.Core {
	using System;
	using System.Text;
	using System.Reflection;
	using System.Resources;
	using System.Collections;
	using System.Globalization;
	using System.Collections.Specialized;
	using Calbelia.Globalization;
	using Calbelia.Collections;
	using Calbelia.Text;
	using Calbelia.Diagnostics.DesignByContract;


	internal class RealEmbeddedResources : RealResources {

		/// <summary>
		/// The tables must exist before UpdateResourceManagers, which reads and fills them.
		/// win32RootNameSpace is the preferred Win32 root.
		/// </summary>
		internal RealEmbeddedResources( string win32RootNameSpace, Assembly assembly, bool manageTypedResources, bool ignoreCase )
 		:	base( manageTypedResources, ignoreCase ) {
			m_mainAssembly = assembly;
			m_netManagers = new Hashtable();
			m_w32Managers = new Hashtable();
			m_managers = new ArrayList();
			UpdateResourceManagers( win32RootNameSpace );
		}
		
		public override string Name { get { return GetName( MainAssembly ); } }

		protected override void DoSetIgnoreCase( bool ignoreCase ) {
			foreach( ResourceManager manager in GetResourceManagers() ) {
				manager.IgnoreCase = ignoreCase;
			}
		}
		protected override void DoSetManageTypedResources( bool manageTypedResources ) {
			// Rescans with the current Win32 root, so toggling typed resources keeps the same
			// root.
			UpdateResourceManagers( Win32RootNameSpace );
		}

		protected override object DoGetObject( string namespaceSuffix, string name, CultureInfo culture, bool ignoreCase ) {
			return GetObject( GetResourceManagers( namespaceSuffix ), name, culture );
		}

		protected override string DoGetString( string namespaceSuffix, string name, CultureInfo culture ) {
			// Strings are searched only in m_netManagers. Win32 managers never supply strings
			// here.
			return GetString( GetResourceManagers( m_netManagers, namespaceSuffix ), name, culture );
		}

		/// <summary>
		/// m_managers holds the same instances as the two tables, so only the tables are released.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				ReleaseAllResources( m_netManagers.Values );
				ReleaseAllResources( m_w32Managers.Values );
				m_netManagers = null;
				m_w32Managers = null;
				m_managers = null;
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

		internal Assembly MainAssembly {
			get {
				return m_mainAssembly;
			}
		}

		/// <summary>
		/// Returns null when there are no Win32 managers, otherwise the first key in enumeration
		/// order. That key is the only one when the table holds a single manager.
		/// </summary>
		internal string Win32RootNameSpace {
			get {
				if( m_w32Managers.Count == 0 ) {
					return null;
				}
				IDictionaryEnumerator enumerator = m_w32Managers.GetEnumerator();
				enumerator.MoveNext();
				return (string)enumerator.Key;
			}
		}

		internal static string GetName( Assembly assembly ) {
			return assembly.GetName().Name;
		}

		/// <summary>
		/// Can run again after construction. Existing managers are reused, so their loaded sets
		/// survive a rescan.
		/// </summary>
		protected void UpdateResourceManagers( string baseWin32Namespace ) {
			Hashtable nets = new Hashtable();
			Hashtable res = new Hashtable();
			Hashtable w32s = new Hashtable();
			CompareInfo ci = CultureInfo.InvariantCulture.CompareInfo;

			// collecting namespaces of resx files:
			string[] names = MainAssembly.GetManifestResourceNames();
			string nameSpace;
			string className;
			foreach( string name in names ) {
				// A trailing "resources" part, in any case, marks a compiled .NET resource.
				// Whether it is typed depends on finding a type with the remaining name.
				name.SplitLastDot( out nameSpace, out className );
				if( ci.Compare( className, "resources", CompareOptions.IgnoreCase ) == 0 ) {
					// With false, GetType returns null rather than throwing when no such type
					// exists.
					Type t = MainAssembly.GetType( nameSpace , false );

					if( t == null ) {
						// there are no corresponding compiled type either so
						// it is supposed to be a pure resource file
						res[nameSpace] = null;
					}
					else {
						// there is a compiled type so the resource file is supposed
						// to be assiciated with that type
						nets[nameSpace] = null;
					}
				}
				else {
					// Any other name loses one more trailing dotted part, and what remains is
					// recorded as a Win32 namespace.
					nameSpace = nameSpace.SplitLastDotGetHead();
					w32s[nameSpace] = null;
				}
			}

			// processing collected namespaces of resx files:
			if( w32s.Keys.Count > 1 ) {
				// delete lager namespaces:
				string rootW32 = baseWin32Namespace;
				// The preferred root wins only if it was found and no found namespace is shorter.
				// For example, {"App", "App.Forms"} with no preference picks "App" with length 3.
				// Every longer namespace must start with the root and is then removed, so only the
				// root gets a manager.
				int minSize = rootW32 == null || w32s.ContainsKey( rootW32 ) == false ? int.MaxValue : rootW32.Length;
				foreach( string ns in w32s.Keys ) {
					if( ns.Length < minSize ) {
						minSize = ns.Length;
						rootW32 = ns;
					}
				}
				StringCollection keysToRemove = new StringCollection();
				foreach( string ns in w32s.Keys ) {
					if( ns.Length > minSize ) {
						// make sure the resx resources not in the rootWin32 or
						// not referenced by the rootWin32 are sub namespaces of the rootWin32:
						Require.IsTrue( ci.IsPrefix( ns, rootW32 ), "multiple Win32 resources namespaces not allowed" );
						keysToRemove.Add( ns );
					}
				}
				foreach( string key in keysToRemove ) {
					w32s.Remove( key );
				}
			}
			foreach( string ns in w32s.Keys ) {
				// Existing managers are kept; only new namespaces get one.
				if( m_w32Managers.ContainsKey( ns ) == false ) {
					m_w32Managers[ns] = new Win32ResourceManager( ns, MainAssembly );
				}
			}
			foreach( string ns in res.Keys ) {
				if( m_netManagers.ContainsKey( ns ) == false ) {
					// found new resource manager:
					m_netManagers[ns] = new ResourceManager( ns, MainAssembly );
				}
			}
			// When typed resources are turned off, their managers are released and removed. Plain
			// resource managers stay.
			if( ManageTypedResources ) {
				foreach( string ns in nets.Keys ) {
					if( m_netManagers.ContainsKey( ns ) == false ) {
						// found new resource manager:
						m_netManagers[ns] = new ResourceManager( ns, MainAssembly );
					}
				}
			}
			else {
				foreach( string ns in nets.Keys ) {
					if( m_netManagers.ContainsKey( ns ) ) {
						// release resources
						((ResourceManager)m_netManagers[ns]).ReleaseAllResources();
						m_netManagers.Remove( ns );
					}
				}
			}
			// Rebuilt with the Win32 managers first, so GetObject asks them before any .NET
			// manager. The current IgnoreCase is applied to new and old managers alike.
			m_managers.Clear();
			m_managers.AddRange( m_w32Managers.Values );
			m_managers.AddRange( m_netManagers.Values );
			foreach( ResourceManager manager in m_managers ) {
				manager.IgnoreCase = IgnoreCase;
			}
		}

		private static void ReleaseAllResources( ICollection managers ) {
			foreach( ResourceManager manager in managers ) {
				manager.ReleaseAllResources();
			}
		}

		protected ICollection GetResourceManagers() {
			return m_managers;
		}
		/// <summary>
		/// A non-empty suffix filters the Win32 table first, then the .NET table, keeping that same
		/// search order.
		/// </summary>
		protected ICollection GetResourceManagers( string namespaceSuffix ) {
			if( namespaceSuffix == null || namespaceSuffix.Length == 0 ) {
				return m_managers;
			}

			ArrayList managers = new ArrayList();
			GetResourceManagers( m_w32Managers, namespaceSuffix, ref managers );
			GetResourceManagers( m_netManagers, namespaceSuffix, ref managers );

			return managers;
		}

		private static ICollection GetResourceManagers( Hashtable managers, string namespaceSuffix ) {
			if( namespaceSuffix == null || namespaceSuffix.Length == 0 ) {
				return managers.Values;
			}
			ArrayList outManagers = new ArrayList();
			GetResourceManagers( managers, namespaceSuffix, ref outManagers );
			return outManagers;
		}

		/// <summary>
		/// A namespace is kept only when EndsWith reports a match index of zero or one following a
		/// dot. A match must start a dot-separated segment.
		/// </summary>
		private static void GetResourceManagers( Hashtable managers, string namespaceSuffix, ref ArrayList outManagers ) {
			if( namespaceSuffix == null || namespaceSuffix.Length == 0 ) {
				outManagers.AddRange( managers.Values );
				return;
			}
			CompareInfo ci = CultureInfo.InvariantCulture.CompareInfo;
			int index = -1;
			foreach( string nameSpace in managers.Keys ) {
				if( ci.EndsWith( nameSpace, namespaceSuffix, out index ) ) {
					if( index == 0 || nameSpace[index - 1] == '.' ) {
						outManagers.Add( managers[nameSpace] );
					}
				}
			}
		}

		private static ICollection GetKeys( ICollection managers, bool fullName ) {
			Set set = new Set();
			foreach( ResourceManager manager in managers ) {
				GetKeys( manager, fullName, ref set );
			}
			return set;
		}
		/// <summary>
		/// Reads only the invariant set, creating it if needed and not falling back to parents. A
		/// full name is BaseName, a dot and the key, with no root prefix added.
		/// </summary>
		private static void GetKeys( ResourceManager manager, bool fullName, ref Set keys ) {
			ResourceSet rs = manager.GetResourceSet( CultureInfo.InvariantCulture, true, false );
			IDictionaryEnumerator enumerator = rs.GetEnumerator();
			while( enumerator.MoveNext() ) {
				if( fullName ) {
					keys.Add( manager.BaseName + '.' + enumerator.Key );
				}
				else {
					keys.Add( enumerator.Key );
				}
			}
		}

		/// <summary>
		/// Returns the first non-null value in the order of the managers given.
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

		/// <summary>
		/// Keyed by namespace. Holds plain resource managers, plus typed ones while
		/// ManageTypedResources is on.
		/// </summary>
		private Hashtable m_netManagers;
		/// <summary>
		/// Keyed by Win32 namespace. Nothing is ever removed from this table.
		/// </summary>
		private Hashtable m_w32Managers;
		/// <summary>
		/// The combined list that UpdateResourceManagers rebuilds: Win32 managers first, then .NET
		/// ones.
		/// </summary>
		private ArrayList m_managers;
		private Assembly m_mainAssembly;

	} // class RealEmbeddedResources
}
