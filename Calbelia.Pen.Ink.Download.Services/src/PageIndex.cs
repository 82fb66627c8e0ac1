/*
 * Builds a lookup from each page's Id to the documents that contain that page, starting from a
 * folder of ".pen" files loaded as storage-model documents. The constructor scans the folder,
 * optionally with its subfolders, and then indexes the documents it finds. After that, callers can
 * query, add or remove page-to-document links, clear them, and save or restore the whole index
 * through a file.
 */
using System ;
using System.IO ;

using Calbelia.Collections ;
using Calbelia.Diagnostics ;
using Calbelia.Globalization ;
using Calbelia.IO ;
using Calbelia.Text ;
using Calbelia.Diagnostics.DesignByContract ;
using Calbelia.Pen.Ink.HandwrittenData ;


namespace Calbelia.Pen.Ink.Download.Services
{
	public class PageIndex
	{
		private Calbelia.Collections.Index m_index ;
		private bool m_includeSubfolders ;

		protected PageIndex()
		{
		}

		public PageIndex( string repositoryPath ) : this( repositoryPath, true )
		{
		}

		public PageIndex( string repositoryPath, bool includeSubfolders )
		{
			m_index = new Index() ;
			m_includeSubfolders = includeSubfolders ;
			
			// The provider is set before Fill so that the documents added during construction go
			// through it.
			m_index.ReferenceProvider = new DocumentIndexReferenceProvider() ;

			IDocument[] documents = LoadRepository( repositoryPath, includeSubfolders ) ;
			Fill( documents ) ;
		}

		#region IncludeSubfolders
		public bool IncludeSubfolders
		{
			get { return m_includeSubfolders; }
		}
		#endregion

		public bool ContainsDocument( IPage page, IDocument document )
		{
			return m_index.Contains( page.Id, document ) ;
		}
		
		public IDocument[] GetDocuments( IPage page )
		{
			// The index returns an untyped Array, so it is copied into a typed IDocument array for
			// callers.
			Array documents = m_index.GetReferenceValues( page.Id ) ;
			IDocument[] result = new IDocument[documents.Length] ;
			documents.CopyTo( result, 0 ) ;

			if ( result != null )
			{
				return result ;
			}
			else
			{
				return new IDocument[0] ;
			}
		}
		
		public void Clear()
		{
			m_index.Clear() ;
		}
		
		public void AddDocument( IPage page, IDocument document )
		{			
			m_index.AddReference( page.Id, document ) ;
		}
		
		public void RemoveDocument( IPage page, IDocument document )
		{		
			m_index.RemoveReference( page.Id, document ) ;
		}
		
		public void Load( string pageIndexPath )
		{
			// Load replaces the index instead of merging into it, so the existing provider is
			// reattached to the deserialized index before ArrayToHashtable runs.
			IIndexReferenceProvider referenceProvider = m_index.ReferenceProvider ;
			m_index = IndexSerializer.LoadOnly( pageIndexPath ) ;
			m_index.ReferenceProvider = referenceProvider ;

			m_index.ArrayToHashtable() ;
		}
		
		public void Save( string pageIndexPath )
		{
			IndexSerializer.Save( m_index, pageIndexPath ) ;
		}

		private IDocument[] LoadRepository( string repositoryPath, bool includeSubfolders )
		{
			// Both preconditions must hold: the path must not be empty and the directory must
			// already exist.
			Require.IsNotEmpty( repositoryPath, "repositoryPath" ) ;
			Require.IsTrue( Directory.Exists( repositoryPath ) ) ;

			RepositorySerializer repositorySerializer = new RepositorySerializer( ".pen", repositoryPath ) ;
			return repositorySerializer.LoadDocuments( ModelType.StorageModel, includeSubfolders ) ;
		}
		
		private void Fill( IDocument[] documents )
		{
			foreach ( IDocument document in documents )
			{
				// Read-only files are never indexed, and neither are pages whose Synchronizable is
				// false. A document with two synchronizable pages is added under both page Ids.
				if ( !FileServices.IsReadOnly( document.FullName ) )
				{
					foreach ( IPage page in document.Pages )
					{
						if ( page.Synchronizable )
						{
							AddDocument( page, document ) ;
						}
					}
				}				
			}
		}
	}
}
