/*
 * Wraps a late-bound COM database object, reading its properties and calling its methods by name
 * through Type.InvokeMember. Server, FilePath and FileName are fetched once, trimmed and cached,
 * while IsOpen is asked afresh each time. GetView opens the database when needed and wraps the
 * returned view in a View that keeps this instance as its owner. On any failure GetView sets
 * IsSkipped, logs under the file path and returns null. Dispose releases the COM object, and the
 * members must not be used after that.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
	/// <summary>
	/// Summary description for Database.
	/// </summary>
	internal sealed class Database : IDatabase
	{
		#region Methods
		#region Constructors
		public Database( object database )
		{
			m_database = database;
			m_isSkipped = false;
			m_isAlreadySkipped = false;
			// Empty strings mark the three cached properties as not yet read; Server, FilePath and
			// FileName fill them on first access.
			m_server = String.Empty;
			m_fileName = String.Empty;
			m_filePath = String.Empty;
		}
		#endregion

		#region Destructor
		~Database()
		{
			Dispose( false );
		}

		#endregion
		
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Releases the COM object whether reached from Dispose or from the finalizer; nulling the
		/// field turns any later call into a no-op, so the release happens at most once per
		/// instance.
		/// </summary>
		private void Dispose( bool disposing )
		{
			if( m_database != null )
			{
				ComObjects.ReleaseComObject( m_database );
				m_database = null;
			}
		}
		#endregion

		#region IDatabase Members

		public IDocument CreateDocument()
		{
			Type databaseType = m_database.GetType();

			return new Document( databaseType.InvokeMember(
				CreateDocumentMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_database, 
				new object[] {} ) );
		}

		public string Server
		{
			get 
			{
				// An empty cache means not yet read, so a property that comes back empty or all
				// spaces is fetched again on every access.
				if( m_server.Length == 0 )
				{
					Type databaseType = m_database.GetType();

					m_server = ((string)databaseType.InvokeMember( 			
						ServerPropertyName, 
						BindingFlags.GetProperty, 
						null, 
						m_database, 
						null )).Trim();
				}
				return m_server;
			}
		}

		public string FilePath
		{
			get	
			{
				if( m_filePath.Length == 0 )
				{
					Type databaseType = m_database.GetType();

					m_filePath = ((string)databaseType.InvokeMember( 			
						FilePathPropertyName, 
						BindingFlags.GetProperty, 
						null, 
						m_database, 
						null )).Trim();
				}
				return m_filePath; 
			}
		}

		public string FileName
		{
			get	
			{
				if( m_fileName.Length == 0 )
				{
					Type databaseType = m_database.GetType();

					m_fileName = ((string)databaseType.InvokeMember( 			
						FileNamePropertyName, 
						BindingFlags.GetProperty, 
						null, 
						m_database, 
						null )).Trim();
				}
				return m_fileName; 
			}
		}

		public bool IsSkipped
		{
			get	{ return m_isSkipped; }
			set { m_isSkipped = value; }
		}

		public bool IsAlreadySkipped
		{
			get { return m_isAlreadySkipped; }
			set { m_isAlreadySkipped = value; }
		}

		public bool IsOpen
		{
			get	
			{ 
				// Not cached: the open state is asked of the COM object on every read, since Open
				// can change it.
				Type databaseType = m_database.GetType();
				Require.IsTrue( databaseType != null );

				return (bool)databaseType.InvokeMember(
					IsOpenPropertyName, 
					BindingFlags.GetProperty, 
					null, 
					m_database, 
					null ); 
			}
		}

		public void Open()
		{
			Type databaseType = m_database.GetType();

			// Server and FilePath are read through their caching getters before the call, so Open
			// fetches them from the same object it then opens.
			databaseType.InvokeMember(
				OpenMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_database, 
				new object[] { Server, FilePath } );
		}

		public IView GetView( string viewName )
		{
			try 
			{
				if( !IsOpen )
				{
					Open();
				}

				// Checked again because Open may return without opening the database; throwing
				// here sends that case into the catch below like any other failure.
				if( !IsOpen )
				{
					throw new Exception( String.Format( "Database '{0}' can not be opened.", FilePath ) );
				}

				Type databaseType = m_database.GetType();

				return new View 
					(
					 databaseType.InvokeMember( 
						GetViewMethodName, 
						BindingFlags.InvokeMethod, 
						null, 
						m_database, 
						new object[] { viewName } ), 
					 this 
					);
			}
			catch( Exception exception )
			{
				// Marks the database skipped, the same flag View.DocumentsCount sets through its
				// owner, and then falls through to return null instead of rethrowing.
				m_isSkipped = true;
				Log.ErrorId( FilePath, "The database '{0}' can not be opened with the view '{1}'.", FilePath, viewName );
				Log.ErrorId( FilePath, exception );
			}

			return null;
		}
		#endregion

		#region Fields
		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		private const string CreateDocumentMethodName = "CreateDocument";

		private const string ServerPropertyName = "SERVER";
		private const string FileNamePropertyName = "FILENAME";
		private const string FilePathPropertyName = "FILEPATH";
		private const string IsOpenPropertyName = "ISOPEN";

		private const string OpenMethodName = "OPEN";
		private const string GetViewMethodName = "GETVIEW";
		private object m_database;

		private bool m_isSkipped;
		private bool m_isAlreadySkipped;

		private string m_server;
		private string m_fileName;
		private string m_filePath; 
		#endregion
	}
}
