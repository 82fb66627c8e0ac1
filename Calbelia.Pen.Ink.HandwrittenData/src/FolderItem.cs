/*
 * Abstract base for repository items that tracks a name, full path, parent container and
 * repository. Setting Name, Parent or Repository sets Fault to true, and the constructor starts
 * with it true. Subclasses supply FullName storage and DoRename. Renaming depends on state: the
 * first name is stored as given, an item without a parent recomputes its own full path, and a
 * parented item hands off to DoRename. NestedInTrash walks up the parent chain until it reaches
 * the repository's trash folder.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.IO;
	using Calbelia.Extensibility;
	using Calbelia.ExtensionInterface;

	internal abstract class FolderItem: AdaptableObject, IFolderItem
	{
		protected string	m_name;
		protected string	m_fullName;
		bool				m_fault;
		IDocumentContainer	m_parent;
		IRepository			m_repository;

		protected FolderItem():
			this("Unknown")
		{}

		/// <summary>
		/// Parent and Repository are null when the subclass's FullName override runs, and that
		/// override runs before the subclass constructor body.
		/// </summary>
		public FolderItem(string path)
		{
			Fault		= true;
			Repository	= null;
			Parent		= null;
			FullName	= path;
		}

		public bool Fault {
			get {
				return m_fault;
			}
			set {
				m_fault = value;
			}
		}

		public virtual string Name {
			get {
				return m_name;
			}
			set {
				// The trimmed name must be valid or the value must be a logical drive root;
				// otherwise Require fails, with BusinessRuleException as the exception type.
				Require.IsTrue(PathServices.IsNameValid(value.Trim()) || DirectoryServices.IsLogicalDriveRoot(value), string.Format("Name {0} is invalid", value), typeof(BusinessRuleException));
				Fault = true;

				if (m_name == null)
					m_name = value;
				else if (Parent == null) {
					m_name = value;
					// A drive root becomes its own full path, and any other name is appended to
					// the directory part of the current full path.
					m_fullName = DirectoryServices.IsLogicalDriveRoot(m_name)? value: (PathServices.GetDirectoryName(PathServices.MakeNiceDirectoryName(m_fullName)) + m_name);
				}
				else
					DoRename(value);
			}
		}

		public abstract string FullName { get; set; }
		public abstract void DoRename(string newName);

		public virtual IDocumentContainer Parent {
			get {
				return m_parent;
			}
			set {
				Fault = true;
				m_parent = value;
			}
		}

		public virtual IRepository Repository {
			get {
				return m_repository;
			}
			set {
				Fault = true;
				m_repository = value;
			}
		}

		/// <summary>
		/// Returns false as soon as the parent, the repository or its trash folder is missing;
		/// otherwise it recurses through each parent until it finds the trash folder.
		/// </summary>
		public bool NestedInTrash {
			get {
				if (Parent == null || Repository == null || Repository.TrashFolder == null) 
					return false;
				else if (Parent == Repository.TrashFolder)
					return true;
				else
					return Parent.NestedInTrash;
			}
		}

		/// <summary>
		/// The path must not be empty. Unlike the other names in this code, which are lowered with
		/// the invariant culture, this uses the current culture.
		/// </summary>
		internal static string KeyFor(string path)
		{
			Require.IsNotEmpty(path, "path");
			// pre: Nice name
			return path.ToLower();
		}
	}
}
