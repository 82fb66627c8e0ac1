using System;
using System.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// List of <c>Page</c> objects.
	/// Allows to handle any combination of lists, like groups of pages, search result lists
	/// Accepts methods to manipulate the collection
	/// </summary>
	[Serializable()]
	internal sealed class PageList : AdaptableObject, IPageList, IEnumerable, ICloneable
	{
		#region Fields

		/// <summary>
		/// Initial capacity set to 3 to limit memory consumption but improve
		/// performance while Inserting RangeDatabase
		/// </summary>
		private const int InitialCapacity = 3;

		/// <summary>
		/// Underlying array list
		/// </summary>
		private ArrayList m_pages;

		/// <summary>
		/// Document that contains this page list
		/// </summary>
		private Document m_document;
		#endregion

		#region Static constructor
		/// <summary>
		/// Static constructor.
		/// </summary>
		static PageList()
		{
			// Adapters are registered for this list type and the SDK page list type, so both
			// resolve through the same factory.
			IAdapterManager instAdapterManager = Platform.AdapterManager;
			IAdapterFactory adapterFactory = new PageListAdapterFactory();
			instAdapterManager.RegisterAdapters(adapterFactory, typeof(PageList));
			instAdapterManager.RegisterAdapters(adapterFactory, typeof(Pen.Ink.Sdk.PageList));
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		private PageList()
		{
			// Array list initial storage
			m_pages = new ArrayList(InitialCapacity);
		}

		/// <summary>
		/// Creates a PageList and give its containing document if praameter is not null
		/// </summary>
		/// <param name="parentDocument">Containing document</param>
		public PageList(Document parentDocument)
			: this()
		{
			// The document may be null, but every insert, remove and replace dereferences it, so a
			// list without a document fails on those calls.
			m_document = parentDocument;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Convenient method to make a down cast from ICloneable to PageList 
		/// </summary>
		/// <returns>a clone of the instance as a PageList</returns>
		public PageList Clone()
		{
			return (PageList)((ICloneable)this).Clone();
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// ICloneable implementation
		/// </summary>
		/// <returns>A deep copy clone of the instance</returns>
		object System.ICloneable.Clone()
		{
			// clone document reference
			PageList newPL = new PageList(this.Document);
			// clone separately containers
			newPL.m_pages = new ArrayList(Pages.Capacity);
			// The pages are cloned and then re-parented to the new list, so each clone's
			// ContainingList and Index refer to the copy and not the source.
			foreach (Page c in Pages)
			{
				// Clone deeply the page
				Page newPage = c.Clone();
				// Add it on new page list
				newPL.Pages.Add(newPage);
				// re-establish containment
				newPage.ContainingList = newPL;
			}
			return newPL;
		}
		#endregion

		#region Private properties
		/// <summary>
		/// Gets the underlying collection of pages
		/// </summary>
		private ArrayList Pages
		{
			get
			{
				return m_pages;
			}
		}

		#endregion
		#region Public properties

		/// <summary>
		/// Gets and sets the containing document
		/// </summary>
		public Document Document
		{
			get
			{
				return m_document;
			}
			set
			{
				m_document = value;
			}
		}
		#endregion

		#region IEnumerable Members
		/// <summary>
		/// Implements IEnumerable.GetEnumerator() to make the page list usable as a collection that can be iterated
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return Pages.GetEnumerator();
		}
		#endregion

		#region IPageList Members

		/// <summary>
		/// Implements pages count query
		/// </summary>
		public int Count
		{
			get
			{
				return Pages.Count;
			}
		}

		/// <summary>
		/// Implements retrieval of a contained page by index
		/// </summary>
		public IPage this[int index]
		{
			get
			{
				return (IPage)Pages[index];
			}
		}

		/// <summary>
		/// Converts the list of pages to a T[] and returns it
		/// </summary>
		/// <returns></returns>
		public IPage[] ToArray()
		{
			return (IPage[])Pages.ToArray(typeof(IPage));
		}

		/// <summary>
		/// Tests if a given page already exists
		/// </summary>
		public bool Contains(IPage page)
		{
			return Pages.Contains(page);
		}

		/// <summary>
		/// Gets the index of the page
		/// </summary>
		public int IndexOf(IPage page)
		{
			return Pages.IndexOf(page);
		}

		/// <summary>
		/// Inserts a page at the end of the list
		/// </summary>
		public void Add(IPage page)
		{
			// Add goes through Insert, so appending also flags the document and updates its
			// history.
			Insert(Count, page);
		}

		/// <summary>
		/// Inserts a page in the list at a given position
		/// </summary>
		public void Insert(int index, IPage page)
		{
			// The check runs before the change; it has an empty body here and so rejects nothing.
			CanInsert(index, page);
			DoInsert(index, page);
		}

		/// <summary>
		/// Removes a given page from the list the page is already at the list
		/// </summary>
		public void Remove(IPage page)
		{
			CanRemove(page);
			DoRemove(page);
		}

		/// <summary>
		/// Removes the page at the given position in the list
		/// </summary>
		public void RemoveAt(int index)
		{
			CanRemoveAt(index);
			DoRemoveAt(index);
		}

		/// <summary>
		/// Replaces page at 'index' position by paramater page
		/// </summary>
		/// <param name="index">Position of page replacement</param>
		/// <param name="page">Page to replace with</param>
		public void Replace(int index, IPage page)
		{
			// The document is flagged before the change and its history is updated after it, the
			// same order as the other mutators.
			this.Document.Fault = true;
			((Page)page).ContainingList = this;
			// The page that is replaced keeps its ContainingList pointing at this list.
			Pages[index] = page;
			this.Document.UpdateHistory();
		}

		/// <summary>
		/// Clears the underlying array list
		/// </summary>
		public void Clear()
		{
			// Unlike the other mutators, clearing neither flags the document nor updates its
			// history, and the removed pages keep their ContainingList.
			Pages.Clear();
		}

		/// <summary>
		/// Inserts page as index position 
		/// </summary>
		/// <param name="index">Position where to insert</param>
		/// <param name="page">Page to insert</param>
		private void DoInsert(int index, IPage page)
		{
			this.Document.Fault = true;
			((Page)page).ContainingList = this;
			// ContainingList is set before insertion, and the page stays linked to any other list
			// it is still in.
			Pages.Insert(index, page);
			this.Document.UpdateHistory();
		}

		/// <summary>
		/// Removes page at index position
		/// </summary>
		/// <param name="index">Position of page to remove</param>
		private void DoRemoveAt(int index)
		{
			this.Document.Fault = true;
			// The removed page keeps its ContainingList reference.
			Pages.RemoveAt(index);
			this.Document.UpdateHistory();
		}

		/// <summary>
		/// Removes page in list
		/// </summary>
		/// <param name="page">Page to remove</param>
		private void DoRemove(IPage page)
		{
			this.Document.Fault = true;
			Pages.Remove(page);
			this.Document.UpdateHistory();
		}

		/// <summary>
		/// Tests if we can insert page
		/// </summary>
		private void CanInsert(int index, IPage page)
		{

		}
		/// <summary>
		/// Tests if we can remove page at index position
		/// </summary>
		/// <param name="index"></param>
		private void CanRemoveAt(int index)
		{

		}
		/// <summary>
		/// Tests if we can remove page
		/// </summary>
		/// <param name="page"></param>
		private void CanRemove(IPage page)
		{

		}
		#endregion
	}
}
