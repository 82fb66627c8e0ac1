/*
 * Represents a handwritten document as a folder item that holds a page list, editable document
 * information, private data, and download and search bookkeeping. Its path is either stored
 * directly while it stands alone, or built from its parent folder's path plus its name. Changes to
 * the stored path raise LocationChanged. Move and rename detach the document from its container
 * and add it back. They then re-add it to the repository's search view or inbox when it was listed
 * there, so those checks must run before detaching. UpdateHistory folds the pages' download and
 * first-stroke dates into the document's own.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Calbelia.Collections;
using Calbelia.ExtensionInterface;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.IO;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Win32.Graphics.Services;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// The class implements IProperties, ILssProperties and IHistory itself, but the public
	/// Properties, LssProperties and History accessors fetch them through GetAdapter.
	/// </summary>
	internal sealed class Document : FolderItem, IDocument, IProperties, ILssProperties, IHistory
	{
		#region Members

		// Members
		private Calbelia.IO.FileVersion m_version;
		private const int ZeroPercent = 0;
		private ModelType m_model;
		private PageList m_pages;
		private EditableDocumentInformation m_editableDocumentInformation;
		/// <summary>
		/// Both dates stay at MinValue until they are set or until UpdateHistory finds page dates;
		/// MinValue serves as the no-date marker throughout.
		/// </summary>
		private DateTime m_lastDownloaded;
		private DateTime m_firstStroke;
		private PrivateDataSet m_privateDataSet;
		private DownloadStatusType m_downloadStatus;
		private float m_searchScore;
		/// <summary>
		/// -1 means the document belongs to no search; DocumentWillBeAddedToSearchViewAfterMove
		/// compares this value with the repository's current search session.
		/// </summary>
		private int m_searchSession;

		#endregion Members

		#region Accessors

		private EditableDocumentInformation EditableDocumentInformation
		{
			get
			{
				return m_editableDocumentInformation;
			}
			set
			{
				m_editableDocumentInformation = value;
			}
		}

		#endregion Accessors

		#region Constructors

		/// <summary>
		/// Runs once before the first use of the type and registers one factory for both this
		/// internal Document and the SDK Document, so GetAdapter on either resolves through it.
		/// </summary>
		static Document()
		{
			// Register adapters
			IAdapterManager adaptMan = Platform.AdapterManager;
			IAdapterFactory fact = new DocumentAdapterFactory();
			adaptMan.RegisterAdapters(fact, typeof(Document));
			adaptMan.RegisterAdapters(fact, typeof(Calbelia.Pen.Ink.Sdk.Document));
		}

		// Constructors
		public Document()
		{
			// New documents start with the newest file version, the All model, an empty page list,
			// and the no-date and no-search markers.
			m_version = VersionManager.MostRecentFileVersion;
			m_model = ModelType.All;
			m_pages = new PageList(this);
			m_editableDocumentInformation = new EditableDocumentInformation();
			m_privateDataSet = new PrivateDataSet();
			m_lastDownloaded = DateTime.MinValue;
			m_firstStroke = DateTime.MinValue;
			m_downloadStatus = DownloadStatusType.Old;
			m_searchScore = 0;
			m_searchSession = -1;
		}

		/// <summary>
		/// Goes through the FullName setter, so the path must be non-empty and Name becomes its
		/// file-name part.
		/// </summary>
		public Document(String path) :
			this()
		{
			FullName = path;
		}

		public Document(String path, ModelType model) :
			this(path)
		{
			m_model = model;
		}

		/// <summary>
		/// Chaining passes the source's FullName, which is computed from its parent when it has
		/// one, through the setter, so the copy stores that path directly and the source's FullName
		/// must not be empty.
		/// </summary>
		public Document(Document doc) : this(doc.FullName, doc.Model)
		{
			Version = doc.Version.Clone();
			m_model = doc.Model;
			m_pages = (PageList) doc.Pages.Clone();
			// Reassigned so the cloned page list reports this copy, not the source, as its
			// document.
			m_pages.Document = this;
			EditableDocumentInformation = doc.EditableDocumentInformation.Clone();
			m_privateDataSet = (PrivateDataSet) doc.PrivateDataSet.Clone();
			LastDownloaded = doc.LastDownloaded;
			FirstStrokeDate = doc.FirstStrokeDate;
			m_downloadStatus = doc.DownloadStatus;
			m_searchScore = doc.SearchScore;
			m_searchSession = doc.SearchSession;
		}

		#endregion Constructors

		#region Operations

		// Operations
		public Document Clone()
		{
			// Routes through ICloneable.Clone, which uses the copy constructor.
			return (Document) ((System.ICloneable) this).Clone();
		}

		object ICloneable.Clone()
		{
			return new Document(this);
		}

		public override String ToString()
		{
			return Name;
		}

		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}

		public override bool Equals(Object obj)
		{
			// The contract requires a non-null argument to be a Document; equality is then decided
			// by FullName alone, and null gives false.
			Require.Implies(!ReferenceEquals(obj, null), obj is Document);

			Document doc = obj as Document;
			return (!ReferenceEquals(obj, null) && FullName.Equals(doc.FullName));
		}
	
		// Events
		public event EventHandler LocationChanged;

		#endregion Operations

		#region IDocument implementation (spirited from IFolderItem)

		// Accessors
		public override String FullName
		{
			get
			{
				// A standalone document returns the stored path; inside a folder the path is the
				// parent's path forced into directory form, followed by Name.
				return (Parent == null) ? m_fullName : PathServices.ForceDirectory(this.Parent.FullName) + Name;
			}

			set
			{
				Require.IsNotEmpty(value, "FullName", String.Format("FullName {0} is invalid", value),
					typeof(BusinessRuleException));
				// Setting is allowed only with no parent, because a parented document's FullName
				// is derived and a stored value would be ignored by the getter.
				Require.IsNull(Parent, "Parent", String.Format(
					"FullName can only be set if FolderItem is used in isolation"), typeof(BusinessRuleException));

				String oldFullName = m_fullName;	// Required for LocationChanged event

				m_fullName = value;
				// Name follows the last path segment, for example C:\Notes\memo.txt gives
				// memo.txt.
				this.Name = Path.GetFileName(m_fullName);

				// The event fires only on an actual change and only when there are subscribers.
				if (oldFullName != m_fullName && LocationChanged != null)
				{
					LocationChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Sets Fault, empties the page list, then recomputes history, which with no pages resets
		/// LastDownloaded and FirstStrokeDate to MinValue.
		/// </summary>
		public void Clear()
		{
			this.Fault = true;

			((PageList) this.Pages).Clear();
			this.UpdateHistory();
		}

		// Accessors
		public int MajorVersion
		{
			get
			{
				return this.Version.Major;
			}
		}

		// Accessors
		public int MinorVersion
		{
			get
			{
				return this.Version.Minor;
			}
		}

		public FileVersion Version
		{
			get
			{
				return m_version;
			}

			set
			{
				m_version = value;
			}
		}

		/// <summary>
		/// CanMove throws a BusinessRuleException when the document already sits in the target
		/// folder, so DoMove runs only for a real change of folder.
		/// </summary>
		public void Move(IFolder folder)
		{
			CanMove(folder);
			DoMove(folder);
		}

		public void CanMove(IFolder folder)
		{
			Require.Implies(Parent != null, Parent != folder,
					String.Format("Moving document {0} in same folder", FullName),
					typeof(BusinessRuleException));
		}

		public void DoMove(IFolder folder)
		{
			this.Fault = true;

			// The check reads FullName, which is derived from the current parent, so it must run
			// before the document is removed from that parent.
			bool docInSearchPane = DocumentWillBeAddedToSearchViewAfterMove(folder);

			if (this.Parent != null)
			{
				this.Parent.RemoveDocument(this);
			}
			// The name is replaced by whatever the destination folder returns for it, before the
			// document is added there.
			this.Name = folder.NewDocumentName(this.Name);
			folder.AddDocument(this);

			if (docInSearchPane)
			{
				this.Repository.Search.AddDocument(this);
			}
		}

		/// <summary>
		/// Checks run in this order: no repository gives false; listed in search and not going to
		/// trash gives true; going to trash gives false; otherwise the result is true only when
		/// SearchSession is set and equals the repository's session. For example, a document
		/// missing from the view but with the current session number is added unless it goes to
		/// trash.
		/// </summary>
		private bool DocumentWillBeAddedToSearchViewAfterMove(IFolder destinationFolder)
		{
			// If document is not in repository, then no need to add it to search view
			if (this.Repository == null)
			{
				return false;
			}

			// If document is present in search view and not moved to trash folder, then it must be added again
			if (this.Repository.Search.ContainsDocument(this.FullName) && (destinationFolder != this.Repository.TrashFolder))
			{
				return true;
			}

			// Documents moved to trash should not be added to search view
			if (destinationFolder == this.Repository.TrashFolder)
			{
				return false;
			}

			// Return true if the document belongs to the last search
			return (this.SearchSession != -1) && (this.SearchSession == this.Repository.Search.Session);
		}

		public ModelType Model
		{
			get
			{
				return m_model;
			}

			set
			{
				m_model = value;
			}
		}

		public bool IncludesStrokes
		{
			get
			{
				// True only for ModelType.All, which is the model a new document starts with.
				return Model == ModelType.All;
			}
		}

		public void ChangeTo(ModelType newModel)
		{
			Require.IsTrue(CanChangeTo(newModel));
		}

		public bool CanChangeTo(ModelType newModel)
		{
			return CanChangeFromTo(Model, newModel);
		}

		public static bool CanChangeFromTo(ModelType oldModel, ModelType newModel)
		{
			// Looks up the matrix by the integer values of both models; a value outside 0 to 5
			// throws an index exception.
			return ModelChangeIsAllowed[(int) oldModel][(int) newModel];
		}

		private void ClearStrokes()
		{
			foreach(Page page in this.Pages)
			{
				page.ClearStrokes();
			}
		}

		private void ClearProperties()
		{
			EditableDocumentInformation.Clear();
		}

		/// <summary>
		/// Resets both dates to the MinValue marker, the same result UpdateHistory gives when no
		/// page has dates.
		/// </summary>
		private void ClearHistory()
		{
			this.LastDownloaded = DateTime.MinValue;
			this.FirstStrokeDate = DateTime.MinValue;
		}

		/// <summary>
		/// Rows are indexed by the old model and columns by the new one. Every row allows a change
		/// to value 0 and to itself; row 0 allows nothing else, and among rows 3 to 5 only the
		/// change from 4 to 5 is refused.
		/// </summary>
		private static readonly bool[][] ModelChangeIsAllowed =
			new bool[][]
			{
				new bool[] { true, false, false, false,  false, false },
				new bool[] { true,  true, false, false,  false, false },
				new bool[] { true, false,  true, false,  false, false },
				new bool[] { true,  true,   true, true,  true,  true },
				new bool[] { true,  true,   true, true,  true,  false },
				new bool[] { true,  true,   true, true,  true,  true }
			};

		public DownloadStatusType DownloadStatus
		{
			get
			{
				return m_downloadStatus;
			}

			set
			{
				m_downloadStatus = value;
			}
		}

		public float SearchScore
		{
			get
			{
				return m_searchScore;
			}

			set
			{
				m_searchScore = value;
			}
		}

		public int SearchSession
		{
			get
			{
				return m_searchSession;
			}

			set
			{
				m_searchSession = value;
			}
		}

		public IPageList Pages
		{
			get
			{
				return m_pages;
			}
		}

		public IPrivateDataSet PrivateDataSet
		{
			get
			{
				return m_privateDataSet;
			}
		}

		public IProperties Properties
		{
			get
			{
				// Served by the adapter factory registered in the static constructor, not by
				// returning this directly.
				return (IProperties) GetAdapter(typeof(IProperties));
			}
		}

		public ILssProperties LssProperties
		{
			get
			{
				return (ILssProperties) GetAdapter(typeof(ILssProperties));
			}
		}

		/// <summary>
		/// Alias of LssProperties.
		/// </summary>
		public ILssProperties Lss
		{
			get
			{
				return LssProperties;
			}
		}

		public IHistory History
		{
			get
			{
				return (IHistory) GetAdapter(typeof(IHistory));
			}
		}

		/// <summary>
		/// This and the following document-information properties read and write the current
		/// EditableDocumentInformation object, so after Edit swaps that object they all reflect its
		/// values.
		/// </summary>
		public ActivityType Activity
		{
			get
			{
				return m_editableDocumentInformation.Activity;
			}

			set
			{
				m_editableDocumentInformation.Activity = value;
			}
		}

		public bool IsForm
		{
			get
			{
				return m_editableDocumentInformation.Activity == ActivityType.Form;
			}
		}

		public StringSet Keywords
		{
			get
			{
				return m_editableDocumentInformation.Keywords;
			}

			set
			{
				m_editableDocumentInformation.Keywords = value;
			}
		}

		public String IsoLanguage
		{
			get
			{
				return m_editableDocumentInformation.IsoLanguage;
			}

			set
			{
				m_editableDocumentInformation.IsoLanguage = value;
			}
		}

		public OrientationType Orientation
		{
			get
			{
				return m_editableDocumentInformation.Orientation;
			}

			set
			{
				m_editableDocumentInformation.Orientation = value;
			}
		}

		public String Author
		{
			get
			{
				return m_editableDocumentInformation.Author;
			}

			set
			{
				m_editableDocumentInformation.Author = value;
			}
		}

		public String Company
		{
			get
			{
				return m_editableDocumentInformation.Company;
			}

			set
			{
				m_editableDocumentInformation.Company = value;
			}
		}

		public String Comment
		{
			get
			{
				return m_editableDocumentInformation.Comment;
			}

			set
			{
				m_editableDocumentInformation.Comment = value;
			}
		}

		/// <summary>
		/// Only Document and Page sources are copied, each through a Clone of its information; any
		/// other IProperties implementation leaves this document unchanged.
		/// </summary>
		public void Edit(IProperties newProperties)
		{
			if (newProperties is Document)
			{
				EditableDocumentInformation = ((Document) newProperties).EditableDocumentInformation.Clone();
			}
			else if (newProperties is Page)
			{
				EditableDocumentInformation = ((Page) newProperties).EditableDocumentInformation.Clone();
			}
		}

		public bool IsDone
		{
			get
			{
				return m_editableDocumentInformation.IsDone;
			}

			set
			{
				m_editableDocumentInformation.IsDone = value;
			}
		}

		public String Subject
		{
			get
			{
				return m_editableDocumentInformation.Subject;
			}

			set
			{
				m_editableDocumentInformation.Subject = value;
			}
		}

		public String To
		{
			get
			{
				return m_editableDocumentInformation.To;
			}

			set
			{
				m_editableDocumentInformation.To = value;
			}
		}

		public String Cc
		{
			get
			{
				return m_editableDocumentInformation.Cc;
			}

			set
			{
				m_editableDocumentInformation.Cc = value;
			}
		}

		public String Bcc
		{
			get
			{
				return m_editableDocumentInformation.Bcc;
			}

			set
			{
				m_editableDocumentInformation.Bcc = value;
			}
		}

		public bool Reminder
		{
			get
			{
				return m_editableDocumentInformation.Reminder;
			}

			set
			{
				m_editableDocumentInformation.Reminder = value;
			}
		}

		public DateTime ToDoDueDate
		{
			get
			{
				return m_editableDocumentInformation.ToDoDueDate;
			}

			set
			{
				m_editableDocumentInformation.ToDoDueDate = value;
			}
		}

		public DateTime CalendarDate
		{
			get
			{
				return m_editableDocumentInformation.CalendarDate;
			}

			set
			{
				m_editableDocumentInformation.CalendarDate = value;
			}
		}

		public TimeSpan CalendarStartTime
		{
			get
			{
				return m_editableDocumentInformation.CalendarStartTime;
			}

			set
			{
				m_editableDocumentInformation.CalendarStartTime = value;
			}
		}

		public DateTime CalendarStartDateTime
		{
			get
			{
				return m_editableDocumentInformation.CalendarStartDateTime;
			}
		}

		public TimeSpan CalendarEndTime
		{
			get
			{
				return m_editableDocumentInformation.CalendarEndTime;
			}

			set
			{
				m_editableDocumentInformation.CalendarEndTime = value;
			}
		}

		public DateTime CalendarEndDateTime
		{
			get
			{
				return m_editableDocumentInformation.CalendarEndDateTime;
			}
		}

		public DateTime LastDownloaded
		{
			get
			{
				return m_lastDownloaded;
			}

			set
			{
				m_lastDownloaded = value;
			}
		}

		public DateTime FirstStrokeDate
		{
			get
			{
				return m_firstStroke;
			}

			set
			{
				m_firstStroke = value;
			}
		}


		/// <summary>
		/// LastDownloaded becomes the latest page download, and MinValue when no page has one.
		/// FirstStrokeDate becomes the earliest page date that is not MinValue. If no page has such
		/// a date, it becomes MinValue.
		/// </summary>
		public void UpdateHistory()
		{
			// MinValue starts the maximum search so any real download date wins; MaxValue starts
			// the minimum search as a sentinel that the last line turns back into MinValue.
			DateTime lastDownloaded = DateTime.MinValue;
			DateTime firstStroke = DateTime.MaxValue;

			foreach (Page page in this.Pages)
			{
				if (page.LastDownloaded > lastDownloaded)
				{
					lastDownloaded = page.LastDownloaded;
				}
				// Pages with a MinValue date are skipped so they cannot pull the minimum down;
				// page dates MinValue, d2 and d1, with d1 earliest, give d1.
				if (page.FirstStrokeDate != DateTime.MinValue)
				{
					if (page.FirstStrokeDate < firstStroke)
					{
						firstStroke = page.FirstStrokeDate;
					}
				}
			}

			this.LastDownloaded = lastDownloaded;
			this.FirstStrokeDate = (firstStroke == DateTime.MaxValue) ? DateTime.MinValue : firstStroke;
		}

		#endregion IDocument implementation (spirited from IFolderItem)

		#region IVisitable implementation

		// IVisitable implementation
		void IVisitable.Accept(IRepositoryItemVisitor visitor)
		{
			visitor.VisitDocument(this);
		}

		#endregion IVisitable implementation

		/// <summary>
		/// Renames a document file
		/// </summary>
		/// <param name="newName">Document new name</param>
		public override void DoRename(string newName)
		{
			// Both flags test FullName, which still carries the old name here, so they are
			// computed before the name changes.
			bool inbox0Includes = DocumentWillBeAddedToInboxAfterRename();
			bool includesSearchView = DocumentWillBeAddedToSearchViewAfterRename();

			// The parent is kept in a local because the document goes back into this same
			// container after removal; a document without a parent fails at the removal.
			IDocumentContainer container = this.Parent;
			container.RemoveDocument(this);

			// Assigned between removal and re-adding, so the container only ever receives the
			// document under its new name.
			m_name = newName;

			// Inbox documents go back through the repository's Begin/EndAddNewDocument pair
			// instead of the container, after Repository is taken from the container.
			if (inbox0Includes)
			{
				Repository = container.Repository;
				Repository.BeginAddNewDocument(this);
				Repository.EndAddNewDocument(this, true);
			}
			else 
			{
				container.AddDocument(this);
			}

			// Adding it again refreshes the search result under the new name.
			if (includesSearchView)
			{
				Repository.Search.AddDocument(this);
			}
		}

		private bool DocumentWillBeAddedToInboxAfterRename()
		{
			// If document is not in a repository, then there is no Inbox
			if (this.Repository == null)
			{
				return false;
			}

			// If document already in Inbox which, we first remove it then we add it so that the UI is refreshed
			if (this.Repository.Inbox.ContainsDocument(this.FullName))
			{
				return true;
			}

			return false;
		}

		private bool DocumentWillBeAddedToSearchViewAfterRename()
		{
			// If document is not in a repository, then no need to add it to search view
			if (this.Repository == null)
			{
				return false;
			}

			// If document already in search view, then readd it so that the result is refreshed
			if (this.Repository.Search.ContainsDocument(this.FullName))
			{
				return true;
			}

			return false;
		}
	}
}
