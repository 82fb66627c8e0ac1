/*
 * Resolves lookups by asking each table in Tables, in order, through that table's public GetObject
 * and GetString. Each inner table therefore applies its own cache and flags before this chain
 * caches the result. Flag changes are pushed down to every table, keys from all tables are merged
 * into a Set, and disposal disposes the tables and empties the list. Subclasses fill Tables, and
 * the order in which they add tables sets priority.
 */
namespace Calbelia.Resources.Core {
	using System.Collections;
	using System.Globalization;
	using Calbelia.Collections;


	/// <summary>
	/// Tables consulted in order: a lookup returns the first table's answer that is not null.
	/// Base of ResourceStack and ResourceStacks.
	/// </summary>
	public abstract class ChainedResources : AbstractResources {

		protected ChainedResources( bool manageTypedResources, bool ignoreCase )
			: base( manageTypedResources, ignoreCase ) {
		}

		/// <summary>The tables, the first consulted first.</summary>
		protected ArrayList Tables { get { return m_tables; } }

		protected override void DoSetIgnoreCase( bool ignoreCase ) {
			foreach( AbstractResources table in m_tables ) {
				table.IgnoreCase = ignoreCase;
			}
		}

		protected override void DoSetManageTypedResources( bool manageTypedResources ) {
			foreach( AbstractResources table in m_tables ) {
				table.ManageTypedResources = manageTypedResources;
			}
		}

		/// <summary>
		/// A table that answers null falls through to the next one; with no tables the result is
		/// null.
		/// </summary>
		protected override object DoGetObject( string namespaceSuffix, string name, CultureInfo culture, bool ignoreCase ) {
			foreach( AbstractResources table in m_tables ) {
				object obj = table.GetObject( namespaceSuffix, name, culture );
				if( obj != null ) return obj;
			}
			return null;
		}

		/// <summary>
		/// An empty string counts as an answer and stops the search; only null falls through.
		/// </summary>
		protected override string DoGetString( string namespaceSuffix, string name, CultureInfo culture ) {
			foreach( AbstractResources table in m_tables ) {
				string sz = table.GetString( namespaceSuffix, name, culture );
				if( sz != null ) return sz;
			}
			return null;
		}

		public override ICollection GetKeys() { return GetKeys( null, false ); }
		public override ICollection GetKeys( bool fullName ) { return GetKeys( null, fullName ); }
		public override ICollection GetKeys( string namespaceSuffix ) { return GetKeys( namespaceSuffix, false ); }

		/// <summary>The keys of all the tables, each once.</summary>
		public override ICollection GetKeys( string namespaceSuffix, bool fullName ) {
			Set set = new Set();
			foreach( AbstractResources table in m_tables ) {
				foreach( object key in table.GetKeys( namespaceSuffix, fullName ) ) {
					set.Add( key );
				}
			}
			return set;
		}

		/// <summary>
		/// The tables are disposed before the list is cleared, so later lookups on a disposed chain
		/// find no tables and return null.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				foreach( AbstractResources table in m_tables ) {
					table.Dispose();
				}
				m_tables.Clear();
			}
			base.Dispose( disposing );
		}

		private readonly ArrayList m_tables = new ArrayList();

	} // class ChainedResources
}
