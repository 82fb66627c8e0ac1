namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Collections;

	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.ExtensionInterface;

	/// <summary>
	/// Shared container feature for documents.
	/// </summary>
	internal abstract class DocumentContainer : FolderItem, IDocumentContainer 
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		protected DocumentContainer() : this("Unknown")
		{}
		
		/// <summary>
		/// Constructor - Initialise a named document container.
		/// </summary>
		public DocumentContainer(string path): base(path)
		{
			m_documents = new Hashtable();
		}
				
		/// <summary>
		/// IDocumentsContainer.
		/// </summary>
		IDocument[] IDocumentContainer.Documents
		{
			get 
			{
				// Copies the values into a new array, so changing the array does not change the
				// container. Hashtable order is unspecified.
				IDocument[] result = new IDocument[Documents.Values.Count];
				Documents.Values.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Flatten all documents (and unique forms) from the container.
		/// </summary>
		public abstract IDocument[] AllDocuments { get; }

		/// <summary>
		/// Document container.
		/// </summary>
		protected Hashtable Documents { get { return m_documents; } }

		///<inheritdoc cref="IDocumentContainer.ContainsDocument"/>
		public virtual bool ContainsDocument(string documentName)
		{
			Require.IsNotNull(documentName, "documentName");
			Require.IsNotEmpty(documentName, "documentName");			
			// Lookups go through KeyFor, so names are compared in whatever form KeyFor produces.
			return Documents.Contains(KeyFor(documentName));
		}
		
		///<inheritdoc cref="IDocumentContainer.GetDocument"/>
		public virtual IDocument GetDocument(string documentName)
		{
            // Throws ArgumentException for a missing name before the Hashtable lookup is made.
            Require.IsTrue(ContainsDocument(documentName), "Inexistent document:" + documentName,typeof(ArgumentException));
            return (IDocument) Documents[KeyFor(documentName)];
		}

		///<inheritdoc cref="IDocumentContainer.Clear"/>
		public virtual void Clear()
		{
			// Marks the container as changed only if there was something to clear.
			Fault = Documents.Count > 0;
			Documents.Clear();
		}
		
		///<inheritdoc cref="IDocumentContainer.AddDocument"/>
		public virtual void AddDocument(IDocument document)
		{
			CanAddDocument(document);
			DoAddDocument(document);
		}

		/// <summary>
		/// Adds without checking, so callers must run CanAddDocument first, or Hashtable.Add throws
		/// on a duplicate key. The document is also registered in Repository.All and, for forms,
		/// Repository.Forms, except when it is added to the trash folder.
		/// </summary>
		public virtual void DoAddDocument(IDocument document)
		{
			Fault = true;
			Documents.Add(KeyFor(document.Name), document);
			document.Parent = this;
			document.Repository = Repository;
			if (Repository != null && this != Repository.TrashFolder)
			{
				Repository.All.AddDocument(document);
				if (document.Properties.IsForm)
				{
					Repository.Forms.AddDocument(document);
				}
			}
		}

		///<inheritdoc cref="IDocumentContainer.RemoveDocument"/>
		public virtual void RemoveDocument(IDocument document)
		{
			CanRemoveDocument(document);
			DoRemoveDocument(document);
		}
		
		/// <summary>
		/// The document is first removed from every folder view that holds its full name, and only
		/// then from this container, and its Parent and Repository are cleared. Removal from the
		/// trash folder skips the views.
		/// </summary>
		public virtual void DoRemoveDocument(IDocument document)
		{
			Fault = true;
			
			if (Repository != null && this != Repository.TrashFolder)
			{
				foreach (IFolderView folder in Repository.FolderViews)
				{
					if (folder.ContainsDocument(document.FullName))
					{
						folder.RemoveDocument(document);
					}
				}
			}
			Documents.Remove(KeyFor(document.Name));
			
			document.Parent = null;
			document.Repository = null;
		}

		/// <summary>
		/// Verifies the preconditions for adding a document to the container.
		/// </summary>
		/// <exception cref="BusinessRuleException"> see message </exception>
		public virtual void CanAddDocument(IDocument document)
		{
			Require.IsNotNull(document,"document");
			Require.IsNotEmpty(document.Name,"document.Name");
			Require.IsTrue(!ContainsDocument(document.Name), "Add existing document:" + document.Name, typeof(BusinessRuleException));
		}
		
		/// <summary>
		/// Verifies the preconditions for removing a document from the container.
		/// </summary>
		/// <exception cref="BusinessRuleException"> see message </exception>
		public virtual void CanRemoveDocument(IDocument document)
		{
			Require.IsNotNull(document,"document");
			Require.IsNotEmpty(document.Name,"document.Name");
			Require.IsTrue(ContainsDocument(document.Name), "Remove absent document:" + document.Name, typeof(BusinessRuleException));
		}

		private Hashtable m_documents = null;
	}
}
