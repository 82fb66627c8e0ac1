namespace Calbelia.Pen.Ink.HandwrittenData
{
	using Calbelia.ExtensionInterface;
	using Calbelia.Diagnostics.DesignByContract;

	/// <summary>
	/// A folder view is helpful to group setsof Document without copying them
	/// </summary>
	internal class FolderView : DocumentContainer, IFolderView
	{
		#region Instance variables

		/// <summary>
		/// Search generation; Clear bumps it, and documents added to the search view are stamped
		/// with it.
		/// </summary>
		private int m_session;

		// Documents with SearchSession == FistSearchSession are always considered as in the folder view result from the latest search
		private const int FirstSearchSession = 0;
		#endregion

		#region Constructor

		protected FolderView() : this("Unknown")
		{
		}

		public FolderView(string folderViewName) : base(folderViewName)
		{
			m_session = FirstSearchSession;
		}
        
		#endregion

		#region Accessors and Mutators

		///<class>FolderView</class>
		///<method>Name <m>(to override)</m> <p>get</p> <p>set</p></method>
		///<description>The name of this folder view.</description>
		///<param name="nameValue">Value being set</param>
		///<returns>Nothing</returns>
		///<throws><c>BusinessRuleException</c> when the parent folder is not already set</throws>
		public override string Name 
		{
			get
			{
				return m_name;
			}

			set 
			{
				Require.IsNotEmpty(value, "Name", 
					string.Format("Name {0} is invalid", value), typeof(BusinessRuleException));

				Fault = true;
				// The first assignment, from the base constructor, only stores the name without a
				// rename.
				if (m_name == null) 
				{
					// First case is the classic one: folder is attached to a folder which by default sets the name before
					// Second one is the single case when there is no parent (for e.g. during CSV Migration)
					m_fullName = m_name = value;
					return; 
				}

				// First case is the classic one: folder is attached to a folder
				// Second one is the single case when there is no parent (for e.g. during CSV Migration)
				if (Parent == null) 
				{
					m_fullName = m_name = value;
					return; 
				}

				// An attached, already named view is renamed through its Repository so its key
				// there follows.
				DoRename(value);
			}
		}

		public override string FullName 
		{
			set 
			{
				Require.IsNotEmpty(value, "FullName", 
					string.Format("FullName {0} is invalid", value), typeof(BusinessRuleException));
				// Name and FullName are always the same value for a view.
				m_fullName = m_name = value; 
			}

			// Can't do much more, Name is useless here and FolderView are always located in the root
			get { return m_fullName; }
		}

		public int Session
		{
			get
			{
				return m_session;
			}

			set
			{
				m_session = value;
			}
		}
		#endregion

		#region Public methods
		///<class>FolderView</class>
		///<method>AllDocuments <m>(to override)</m></method>
		///<description>Returns all documents in this folder view.</description>
		///<returns>Returns a <c>IDocument[]</c> with all documents</returns>
		public override IDocument[] AllDocuments
		{
			get
			{
				// A view has no subfolders, so all documents are just its own.
				return ((IDocumentContainer) this).Documents;
			}
		}

		///<class>FolderView</class>
		///<method>Clear <m>(to override)</m></method>
		public override void Clear()
		{
			base.Clear();

			// Clear() increments Session number
			Session++;
		}

		///<class>FolderView</class>
		///<method>DoAddDocument <m>(to override)</m></method>
		public override void DoAddDocument(IDocument document) 
		{
			Fault = true;
			// Keyed by FullName rather than Name, since documents from different folders may share
			// a name.
			Documents.Add(FolderItem.KeyFor(document.FullName), document);
			// Requires Repository to be set; only the search view stamps documents with its
			// session.
			if (Repository.IsSearchFolderView(this))
			{
				document.SearchSession = Session;
			}
		}

		///<class>FolderView</class>
		///<method>DoRemoveDocument <m>(to override)</m></method>
		public override void DoRemoveDocument(IDocument document) 
		{
			Fault = true;
			Documents.Remove(FolderItem.KeyFor(document.FullName));
		}

		///<class>FolderView</class>
		///<method>DoRename <m>(to override)</m></method>
		public override void DoRename(string newName)
		{
			Repository parent = (Repository) Parent;
			// The parent must be a Repository; remove and re-add refreshes its key under the new
			// name.
			parent.RemoveFolderView(this);			
			
			m_fullName = m_name = newName;
			parent.AddFolderView(this);
		}
		#endregion

		#region Document methods precondition
		///<class>FolderView</class>
		///<method>CanAddDocument <m>(to override)</m></method>
		public override void CanAddDocument(IDocument document) 
		{
			Require.IsNotNull(document, "document");
			Require.IsNotEmpty(document.Name, "document.Name");
			// A document appears at most once per view, by FullName.
			Require.IsTrue(!ContainsDocument(document.FullName), "Add existing document:" + document.FullName, typeof(BusinessRuleException));
		}

		///<class>FolderView</class>
		///<method>CanRemoveDocument <m>(to override)</m></method>
		public override void CanRemoveDocument(IDocument document) 
		{
			Require.IsNotNull(document, "document");
			Require.IsNotEmpty(document.Name, "document.Name");
			Require.IsTrue(ContainsDocument(document.FullName), "Remove absent document:" + document.FullName, typeof(BusinessRuleException));
		}
		#endregion
	}
}
