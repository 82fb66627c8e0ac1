/*
 * Wraps a late-bound COM view, reading its entry count and fetching documents by index through
 * reflection while counting how many were imported or skipped. It keeps the database that created
 * it as its owner, so a failure to read the count can mark that database skipped. Dispose or the
 * finalizer releases the COM object once.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Calbelia.Diagnostics.Log;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
	internal sealed class View : IView
	{
		#region Constructor
		public View( object view, IDatabase owner )
		{
			m_view = view;
			m_owner = owner;
			m_documentsCount = 0;
			m_nbImportedDocuments = 0;
			m_nbSkippedDocuments = 0;
		}
		#endregion

		#region Fields
		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		private const string GetDocumentMethodName = "GETNTHDOCUMENT";
		private const string EntryCountPropertyName = "ENTRYCOUNT";
		private object m_view;
		private IDatabase m_owner;
		private int m_documentsCount;
		private int m_nbImportedDocuments;
		private int m_nbSkippedDocuments;
		#endregion

		#region Destructor
		~View()
		{
			Dispose( false );
		}
		#endregion

		#region Methods
		#region Private Methods
		private void Dispose( bool disposing )
		{
			if( m_view != null )
			{
				ComObjects.ReleaseComObject( m_view );
				m_view = null;
			}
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

		#region IView Members

		public int NbImportedDocuments { get { return m_nbImportedDocuments; } }
		public int NbSkippedDocuments { get { return m_nbSkippedDocuments; } }
		public int DocumentsCount
		{
			get	
			{
				try 
				{
					// Zero means not yet read, so an empty view, or one whose count read failed,
					// is queried again on every access; after an exception the getter returns 0.
					if( m_documentsCount == 0 )
					{
						m_documentsCount = (int) m_view.GetType().InvokeMember( 
							EntryCountPropertyName, 
							BindingFlags.GetProperty, 
							null, 
							m_view, 
							null );
					}
				}
				catch( Exception exception ) 
				{
					if (m_owner != null)
					{
						m_owner.IsSkipped = true;
						Log.ErrorId( m_owner.FilePath, "The database '{0}' can not be opened.", m_owner.FilePath );
						Log.ErrorId( m_owner.FilePath, exception );
					}
					else
					{
						Log.Error( exception );				
					}
				}
				return m_documentsCount;
			}
		}

		public IDocument GetDocument( int index )
		{
			try 
			{
				object document = m_view.GetType().InvokeMember(
					GetDocumentMethodName,
					BindingFlags.InvokeMethod,
					null,
					m_view,
					new object[] { index } );

				// A null result returns null without changing either counter; only a wrapped
				// document counts as imported.
				if ( document != null )
				{
					Document documentObject = new Document( document );
					m_nbImportedDocuments++;
					return documentObject;
				}
			}
			catch
			{
				// Any exception from the call counts the document as skipped and is neither logged
				// nor rethrown.
				m_nbSkippedDocuments++;
			}

			return null;
		}
		#endregion
	}
}
