/*
 * Index keeps entry-to-reference links in a MultipleHashtable for lookups, and mirrors them as an
 * array of Entry objects, each holding Reference objects, for XML serialization. HashtableToArray
 * copies the table into Entries before saving. ArrayToHashtable rebuilds the table from Entries
 * after loading, passing each stored string through ReferenceProvider to turn it back into an
 * object. The two forms are not kept in step: AddReference and RemoveReference change only the
 * table until HashtableToArray runs again.
 */
using System;
using System.Xml.Serialization;

namespace Calbelia.Collections
{
	/// <summary>
	/// Index associating entries with references.
	/// </summary>
	[Serializable]
	[XmlRoot( Namespace = Constants.NameSpace, ElementName = Constants.IndexElementName )]
	public class Index
	{
		/// <summary>
		/// Live lookup table; ArrayToHashtable replaces it wholesale.
		/// </summary>
		private MultipleHashtable	m_index;
		/// <summary>
		/// Serialized form; it can lag behind m_index until HashtableToArray or the setter
		/// refreshes it.
		/// </summary>
		private Entry[]				m_entries;
		private IIndexReferenceProvider m_referenceProvider;

		public Index()
		{
			m_index							= new MultipleHashtable();
			m_referenceProvider				= new DefaultIndexReferenceProvider();
		}

		[XmlElement( Namespace = Constants.NameSpace, ElementName = Constants.EntryElementName )]
		public Entry[] Entries
		{
			get
			{
				// An empty array instead of null lets ArrayToHashtable and XML writing loop
				// without a null check.
				if ( m_entries != null )
				{
					return m_entries;
				}
				else 
				{
					return new Entry[0];
				}
			}

			set
			{
				m_entries				= value;
			}
		}

		/// <summary>
		/// Not serialized, so a loaded index starts with the default provider; a custom one must be
		/// set before ArrayToHashtable runs.
		/// </summary>
		[XmlIgnore]
		public IIndexReferenceProvider ReferenceProvider
		{
			get { return m_referenceProvider; }
			set { m_referenceProvider = value; }
		}

		public bool Contains( object entry, object reference )
		{
			return m_index.ContainsValueForKey( reference, entry );
		}

		public object[] GetReferenceValues( object entry )
		{
			object[] references = new object[ m_index[ entry ].Length ];
			m_index[ entry ].CopyTo( references, 0 );
			if ( references != null )
				return references;
			else
				return new object[ 0 ];
		}

		public void Clear()
		{
			m_index.Clear();
		}

		public void AddReference( object entry, object reference )
		{
			if ( !m_index.ContainsValueForKey( reference, entry ) )
			{
				m_index.Add( entry, reference );
			}
		}

		public void RemoveReference( object entry, object reference )
		{
			m_index.Remove( entry, reference );
		}

		/// <summary>
		/// Will affect Entries
		/// </summary>
		public void ArrayToHashtable()
		{
			// Starts from a fresh table, so anything added through AddReference before this call
			// is dropped.
			m_index = new MultipleHashtable();
			foreach( Entry entry in Entries )
			{
				foreach( Reference reference in entry.References )
				{
					// For example, Entry "a" with References "x" and "y" adds two values under key
					// "a"; the default provider keeps them as the strings "x" and "y".
					m_index.Add( entry.Id, ReferenceProvider.GetReferenceObject( reference.Value ) );
				}
			}
		}

		/// <summary>
		/// Will NOT affect Entries
		/// </summary>
		internal void HashtableToArray()
		{
			// Each key is cast to string in the loop below, so a non-string entry key throws
			// InvalidCastException here.
			Entries = new Entry[ m_index.Keys.Count ];
			int i = 0;
			foreach( string key in m_index.Keys )
			{
				Entry entry = new Entry( key );
				Reference[] references = new Reference[ m_index[ key ].Length ];
				int j = 0;
				foreach ( object reference in m_index[ key ] )
				{
					// References are saved through ToString(), so a round trip needs a provider
					// whose GetReferenceObject maps that string back to an equivalent object.
					references[ j ] = new Reference( reference.ToString() );
					j++;
				}
				entry.References = references;
				Entries[ i ] = entry;
				i++;
			}
		}
	}

	/// <summary>
	/// Summary description for Entry.
	/// </summary>
	[Serializable]
	[XmlRoot( Namespace = Constants.NameSpace, ElementName = Constants.EntryElementName )]
	public class Entry
	{
		private string m_id;

		/// <summary>
		/// XmlSerializer needs this parameterless constructor; the id stays Unknown until the Id
		/// attribute is read.
		/// </summary>
		public Entry() : this( Constants.Unknown )
		{}

		private Reference[] m_references				= null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id">Entry Id</param>
		public Entry( string id )
		{
			m_id									= id;
		}

		[XmlAttribute( Namespace = Constants.NameSpace, AttributeName = Constants.IdAttributeName )]
		public string Id
		{
			get{ return m_id; }
			set{ m_id = value; }
		}

		[XmlElement( Namespace = Constants.NameSpace, ElementName = Constants.ReferenceElementName )]
		public Reference[] References
		{
			get
			{
				if ( m_references != null )
				{
					return m_references;
				}
				else 
				{
					return new Reference[0];
				}
			}
			set
			{
				m_references				= value;
			}
		}
	}

	/// <summary>
	/// Summary description for Reference.
	/// </summary>
	[Serializable]
	[XmlRoot( Namespace = Constants.NameSpace, ElementName = Constants.ReferenceElementName )]
	public class Reference
	{
		private string m_value;

		public Reference() : this( Constants.Unknown ) 
		{
		}

		public Reference( string val )
		{
			m_value = val;
		}

		[XmlAttribute( Namespace = Constants.NameSpace, AttributeName = Constants.ValueAttributeName )]
		public string Value
		{
			get{ return m_value; }
			set{ m_value = value; }
		}
	}
}
