namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Collections;
	using System.IO;

	using Calbelia.ExtensionInterface;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.IO;

	/// <summary>
	/// A folder contains documents
	/// </summary>
	internal class Folder : DocumentContainer, IFolder
	{
		#region Instance variables

		/// <summary>
		/// Subfolders keyed by FolderItem.KeyFor(Name), so lookups, adds and removes must all pass
		/// the same name through KeyFor to hit the same entry.
		/// </summary>
		protected Hashtable m_folders;

		/// <summary>
		/// Read-only flag
		/// </summary>
		private bool m_readOnly;

		/// <summary>
		/// Hidden state
		/// </summary>
		private bool m_hidden;

		/// <summary>
		/// Parent folder
		/// </summary>
		private IDocumentContainer m_parent;
        
		#endregion

		#region Constructor

		/// <summary>
		/// Placeholder path so FullName's setter still runs; a parameterless construction gets the
		/// name "Unknown".
		/// </summary>
		protected Folder() : this("Unknown")
		{
		}

		/// <summary>
		/// The path goes through the FullName setter, which also derives Name, so it must not be
		/// null or empty.
		/// </summary>
		public Folder(string path)
		{
			m_folders = new Hashtable();
			FullName = path;
		}
        
		#endregion

		#region Accessors and Mutators
		///<class>Folder</class>
		///<method>FullName <m>(to override)</m> <p>get</p> <p>set</p></method>
		///<description>FullName is the concatenation of parent folder FullName and Name</description>
		public override string FullName
		{
			// With a parent the stored m_fullName is ignored and the path is rebuilt from the
			// parent chain, so moving a folder changes FullName without touching m_fullName.
			get
			{
				// First case is the classic one: FolderItem is attached to a Folder
				// Second one is the single case when there is no parent (for e.g. during CSV Migration)
				return 
					PathServices.ForceDirectory(Parent != null ?
					PathServices.ForceDirectory(Parent.FullName) + Name :
					m_fullName);
			}

			set
			{
				// Checked before anything is stored, so a rejected value leaves m_fullName and
				// Name unchanged.
				Require.IsNotEmpty(value, "FullName", 
					string.Format("FullName {0} is invalid", value), typeof(BusinessRuleException));
				// Only a detached folder may take an explicit path; once attached, FullName always
				// comes from the parent.
				Require.IsNull(Parent, "Parent", 
					string.Format("FullName can only be set if FolderItem is used in isolation", value), typeof(BusinessRuleException));
				
				m_fullName = value;
				// A drive root keeps the whole path as its name; otherwise the last segment is
				// used after trailing separators are normalised, so "C:\a\b\" yields "b".
				string name = 
					DirectoryServices.IsLogicalDriveRoot(m_fullName) ?
					m_fullName :
					Path.GetFileName(PathServices.MakeNiceDirectoryName(m_fullName));
				Name = name;
			}
		}

		///<class>Folder</class>
		///<method>ReadOnly</method>
		///<description>Gets or sets the read-only flag</description>
		public bool ReadOnly
		{
			get
			{
				return m_readOnly;
			}

			set
			{
				// Any change to the flag marks the folder as needing to be saved, even when the
				// value is the same.
				Fault = true;
				m_readOnly = value;
			}
		}

		///<class>Folder</class>
		///<method>Hidden</method>
		///<description>Gets or sets the hidden state</description>
		public bool Hidden
		{
			get
			{
				return m_hidden;
			}

			set
			{
				Fault = true;
				m_hidden = value;
			}
		}

		///<class>Folder</class>
		///<method>Parent <m>(to override)</m></method>
		///<description>Gets or sets the value of parent folder</description>
		///<returns>The parent folder, a <c>IDocumentContainer</c> type</returns>
		public override IDocumentContainer Parent
		{
			get { return m_parent; }
			set
			{
				// Only marks Fault and stores the reference; it does not add this folder to the
				// new parent's collection.
				Fault = true;
				m_parent = value;
			}
		}
		#endregion

		#region Public methods

		///<class>Folder</class>
		///<method>GetFolderItem(string)</method>
		///<description>Gets the folder item situated at the given path relative to the folder itself. 
		///<para>This item can be a folder, a document or null if no folder item is found for this path.</para>
		///</description>
		///<param name="path">The relative path to search the folder item at</param>
		///<returns>The folder item found, or null.</returns>

		// Notes:
		// - For internal use: only made public to resolve special cases where this object is not accessible

		public IFolderItem GetFolderItem(string path) 
		{
			// Direct child keys are tried first, with no path conversion, before falling back to a
			// relative-path search.
			Require.IsNotEmpty(path, "path");

			// Classic cases cases: do not try to convert in a relative path
			if (ContainsDocument(path)) 
			{
				return GetDocument(path);
			}

			if (ContainsFolder(path))
			{
				return GetFolder(path);
			}

			// Make path relative
			// Exit if path is not in the folder
			string relativePath = PathServices.RelativePath(NameForGetFolderItem, path);
			// A null result means the path lies outside this folder; an empty string means it is
			// this folder.
			if (relativePath == null) 
			{
				// path is not in folder
				return null;
			}

			// Is it FullName for folder itself ?
			if (relativePath.Length == 0) 
			{
				// Yes !
				return this;
			}

			// This is the last resort. Used typically for dealing with path on CD-ROM, where \foo and \foo\ are both correct. 
			// One can add a document with path \foo (no ending path separator)
			// Or one can add a new folder for path \foo (no other chance offered by the system)
			// These objects will have a different FullName property, though they both represent the same path

			// One therefore needs to handle such cases by recognizing that a Document with path \foo\ does exist.
			// Since the path method is on folder, we need to check both the RelativePath without a leading \ 
			// and if path is a directory, ending in a path separator.

			string currentRelativePath = PathServices.MakeNiceDirectoryName(path);
			// Splits the path into its parent directory and last segment so the parent can be
			// resolved first and then asked for the child.
			string parentDirectoryName = Path.GetDirectoryName(currentRelativePath);
			string fileName = Path.GetFileName(currentRelativePath);
			
			// Recursion walks one level up per call until a direct child match or an empty
			// relative path ends it.
			IFolder parent = (IFolder) GetFolderItem(parentDirectoryName);
			if (parent == null) 
			{
				// True only if parentDirectoryName was empty which is not supposed to be possible here
				return null;
			}

			// Notice the recursion
			return parent.GetFolderItem(fileName);
		}

		///<class>Folder</class>
		///<method>NameForGetFolderItem <m>(hook method to override)</m></method>
		///<description>
		///This method is used when an abstract path is to be interpreted relative to the current instance.
		///All paths start at the <c>Repository</c> level, so its good enough to return <c>Name</c> to handle Document and Folder.
		///Subclassing Repository should be done with care.
		///</description>
		///<returns>The name used for getting folder item</returns>
		protected virtual string NameForGetFolderItem 
		{
			get
			{
				// Repository may override this; paths are interpreted relative to the value
				// returned here.
				return Name;
			}
		}

		///<class>Folder</class>
		///<method>Folders Members <p>and</p> Methods</method>
		///<description>Defines the collection of Documents in this folder</description>

		#region Public IFolder methods

		#region Folders Membership

		IFolder[] IFolder.Folders
		{
			get
			{
				// A copy sorted by name, so callers may add or remove folders while iterating it.
				IFolder[] array = new IFolder[m_folders.Values.Count];
				m_folders.Values.CopyTo(array, 0);
				Array.Sort(array, new FolderComparer());

				return array;
			}
		}

		public virtual bool ContainsFolder(string fullName)
		{
			Require.IsNotNull(fullName, "fullName");
			Require.IsNotEmpty(fullName, "fullName");
			// A null or empty name fails the preconditions above rather than returning false.
			return m_folders.Contains(FolderItem.KeyFor(fullName));
		}

		public virtual IFolder GetFolder(string fullName)
		{
			Require.IsNotNull(fullName, "fullName");
			Require.IsNotEmpty(fullName, "fullName");
			// Throws ArgumentException for a missing folder, so callers should test ContainsFolder
			// first.
			Require.IsTrue(ContainsFolder(fullName), "Inexistent folder:" + fullName, typeof(ArgumentException));

			return (IFolder) m_folders[FolderItem.KeyFor(fullName)];
		}

		///<class>Folder</class>
		///<method><m>(to override)</m>AllDocuments</method>
		///<description>Returns all documents in this folder and all of its subfolders.</description>
		///<returns>Returns a <c>IDocument[]</c> with all documents</returns>
		public override IDocument[] AllDocuments
		{
			get
			{
				return SubFoldersDocuments(this);
			}
		}

		// Created to optimize count query
		protected static IDocument[] SubFoldersDocuments(Folder folder)
		{
			ArrayList list = new ArrayList();
                
			// Collects direct documents plus those of all subfolders, at every level, through each
			// subfolder's AllDocuments.
			list.AddRange(folder.Documents.Values);
			foreach (IFolder subFolder in ((IFolder) folder).Folders)
			{	
				list.AddRange(subFolder.AllDocuments);
			}
            
			
			{
				IDocument[] array = new IDocument[list.Count];
				list.CopyTo(array, 0);

				return array;
			}
		}
        
		/// <summary>
		/// Returns a new name for a folder located in that folder.
		/// <para>Basically uses <c>tentativeFolderName</c> but if a folder of the same name
		/// already exists, a new name is returned.  The new name returned is the original name
		/// in addition to a number between parenthesis in the form <c>name (#)</c> where # is a
		/// number automatically assigned so that there is no other folder with the same name.</para>
		/// </summary>
		/// <param name="tentativeFolderName">Name of folder</param>
		///<returns>The new folder name, a <c>String</c></returns>
		public string NewFolderName(string tentativeFolderName)
		{
			string resultName = tentativeFolderName;
			// Numbering starts at 2, so clashing names become "name (2)", "name (3)" and so on, in
			// the localized format.
			int occurence = 2;
			while (ContainsFolder(resultName))
			{
				// The suffix is applied to the previous result, so the format output feeds the
				// next iteration; the loop ends only once the name is free.
				resultName = string.Format(Resources.Manager.GetString("NewFileNameFormat"), resultName, occurence);
				occurence += 1;
			}

			return resultName;
		}

		public string NewFolderFullName(string tentativeFolderName)
		{
			return FullName + NewFolderName(tentativeFolderName);
		}
        
		/// <summary>
		/// Returns a new name for a document located in that folder.
		/// <para>Basically uses <c>tentativeDocumentName</c> but if a document of the same name
		/// already exists, a new name is returned.  The new name returned is the original name (without
		/// its extension) in addition to a number between parenthesis in the form <c>name (#)</c> where
		/// # is a number automatically assigned so that there is no other document with the same name.
		/// The original extension is added at the end.</para>
		/// </summary>
		/// <param name="tentativeDocumentName">Name of document</param>
		///<returns>The new document name, a <c>String</c></returns>
		public string NewDocumentName(string tentativeDocumentName)
		{
			string resultName = tentativeDocumentName;
			int occurence = 2;
			while (ContainsDocument(resultName))
			{
				// The extension is taken off before numbering and put back after, e.g. "a.pen"
				// clashing gives "a (2).pen" under the default format.
				resultName = string.Format(Resources.Manager.GetString("NewFileNameFormat"), Path.GetFileNameWithoutExtension(resultName), occurence) + Path.GetExtension(resultName);
				occurence += 1;
			}

			return resultName;
		}

		public string NewDocumentFullName(string tentativeDocumentName)
		{
			return FullName + NewDocumentName(tentativeDocumentName);
		}

		///<class>Folder</class>
		///<method>AddFolder(IFolder folder)</method>
		///<description>
		///<p>Add the <c>folder</c> argument.</p>
		///</description>
		///<param name="folder">The folder to add, a <c>IFolder</c> type</param>
		public virtual void AddFolder(IFolder folder)
		{
			CanAddFolder(folder);

			DoAddFolder(folder);
		}

		///<class>Folder</class>
		///<method>DoAddFolder(IFolder folder)</method>
		///<description>
		///<p>Add the <c>folder</c> argument.</p>
		///</description>
		///<param name="folder">The folder to add, a <c>IFolder</c> type</param>
		public virtual void DoAddFolder(IFolder folder)
		{
			// Mark this folder as Fault
			Fault = true;

			// Throws if the key already exists; CanAddFolder is the guard against that.
			m_folders.Add(FolderItem.KeyFor(folder.Name), folder);
			folder.Parent = this;
			// The Repository is set before the All sync below; the sync is skipped when Repository
			// is null.
			folder.Repository = Repository;

			// If that folder is not the Trash get all the documents of the added folder and add them to the AllDocuments folder
			if (Repository != null && folder != this.Repository.TrashFolder)
			{
				// The trash is excluded so trashed documents never appear in the All view.
				foreach (Document doc in folder.AllDocuments)
				{
					Repository.All.AddDocument(doc);
				}
			}
		}
		///<class>Folder</class>
		///<method>RemoveFolder(IFolder folder)</method>
		///<description><p>Remove the <c>folder</c> argument.</p></description>
		///<param name="folder">The folder to remove, a <c>IFolder</c> type</param>
		///<returns>Nothing</returns>
		public virtual void RemoveFolder(IFolder folder)
		{
			CanRemoveFolder(folder);

			DoRemoveFolder(folder);
		}

		///<class>Folder</class>
		///<method>DoRemoveFolder(IFolder folder)</method>
		///<description><p>Remove the <c>folder</c> argument.</p></description>
		///<param name="folder">The folder to remove, a <c>IFolder</c> type</param>
		///<returns>Nothing</returns>
		public virtual void DoRemoveFolder(IFolder folder)
		{
			// Mark this folder as Fault
			Fault = true;

			// If that folder is not the Trash get all the documents of the removed folder and remove them from the AllDocuments folder
			if (Repository != null && folder != this.Repository.TrashFolder)
			{
				// Documents leave the All view before the folder is detached, while Repository is
				// still set.
				foreach (Document doc in folder.AllDocuments)
				{
					Repository.All.RemoveDocument(doc);
				}
			}

			m_folders.Remove(FolderItem.KeyFor(folder.Name));
			folder.Parent = null;
			// Parent and Repository are cleared last so the All sync above can still reach the
			// repository.
			folder.Repository = null;
		}

		/// <summary>
		/// Add a document to the repository
		/// </summary>
		/// <param name="document">The document to add</param>
		public virtual void BeginAddNewDocument(IDocument document)
		{
			CanBeginAddNewDocument(document);

			DoBeginAddNewDocument(document);
		}

		/// <summary>
		/// Add a document to the repository
		/// </summary>
		/// <param name="document">The document to add</param>
		public virtual void DoBeginAddNewDocument(IDocument document)
		{
			// This call will mark the document hierarchy structure as Fault
			base.DoAddDocument(document);

			// Mark some folders as Fault
			document.Fault = this.Fault = Repository.All.Fault = true;

			// Only valid method to write a document to the repository
			Repository.Inbox.AddDocument(document);
			// The inbox is always marked Fault here, even if AddDocument had already set it.
			Repository.Inbox.Fault = true;

			// Set DownloadStatus to Creating since DoAddDocument set it to Ready
			document.DownloadStatus = DownloadStatusType.Creating;
		}

		public override void DoRename(string newName)
		{
			Folder parent = (Folder) Parent;
			// Removing and re-adding under the new name rebuilds the parent's key and the All
			// view; it requires a Folder parent.
			parent.RemoveFolder(this);			
			m_name = newName;
			parent.AddFolder(this);
		}
		#endregion
		#endregion
		#endregion

		#region Folder methods precondition

		///<class>Folder</class>
		///<method>CanAddFolder(IFolder folder)</method>
		public virtual void CanAddFolder(IFolder folder)
		{
			Require.IsNotNull(folder, "folder");
			Require.IsNotEmpty(folder.Name, "folder.Name");
			// Duplicate folder names are rejected as a business rule, not left to the hashtable.
			Require.IsTrue(!ContainsFolder(folder.Name), "Add existing folder:" + folder.Name, typeof(BusinessRuleException));
		}

		///<class>Folder</class>
		///<method>CanRemoveFolder(IFolder folder)</method>
		public virtual void CanRemoveFolder(IFolder folder)
		{
			Require.IsNotNull(folder, "folder");
			Require.IsNotEmpty(folder.Name, "folder.Name");
			Require.IsTrue(ContainsFolder(folder.Name), "Remove absent folder:" + folder.Name, typeof(BusinessRuleException));
		}
		#endregion

		#region Document methods precondition

		///<class>Folder</class>
		///<method>CanBeginAddNewDocument(IDocument document)</method>
		public virtual void CanBeginAddNewDocument(IDocument document)
		{
			Require.IsNotNull(document, "document");
			Require.IsNotEmpty(document.Name, "document.Name");
			// DoBeginAddNewDocument uses Repository without a check, so this precondition is
			// required.
			Require.IsNotNull(Repository, "Repository");
			// Uniqueness is checked against the whole repository, not just this folder.
			Require.IsTrue(!Repository.All.ContainsDocument(document.FullName), 
				string.Format("Adding existing document {0}", document.FullName), typeof(BusinessRuleException));
		}
		#endregion

		#region IVisitable
		
		void IVisitable.Accept(IRepositoryItemVisitor visitor) 
		{
			// First visit subfolders one by one (avoiding modification while iterating through collection)
			if (visitor.IsRecursive)
			{
				// Iterates a sorted copy, so visitors may change subfolders; children are visited
				// before their parent.
				foreach (IFolder folder in ((IFolder) this).Folders)
				{
					// Stop is requested, break loop and get out of here
					if (visitor.StopIsRequested) 
					{
						break;
					}

					folder.Accept(visitor);
				}
			}
                

			// If the loop above has not been aborted because the visitor required a stop, proceed with this visitor on documents
			foreach (IDocument document in Documents.Values)
			{
				// Stop is requested, break loop and get out of here
				if (visitor.StopIsRequested) 
				{
					break;
				}

				document.Accept(visitor);
			}

			if (!visitor.StopIsRequested)
			{
				// The folder itself is visited last, only if no stop was requested during children
				// or documents.
				visitor.VisitFolder(this);
			}
		}
		#endregion

		#region Nested public class
		internal class FolderComparer : IComparer 
		{
			public int Compare(object folder1, object folder2)
			{
				// Ordinal culture-sensitive comparison of names; throws InvalidCastException for
				// non-Folder items.
				return string.Compare(((Folder) folder1).Name, ((Folder) folder2).Name);
			}
		}
		#endregion
	}
}
