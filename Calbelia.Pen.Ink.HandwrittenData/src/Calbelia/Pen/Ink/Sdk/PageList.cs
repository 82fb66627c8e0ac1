/*
 * Exposes a handwritten-data page list through the Sdk IPageList interface by passing every member
 * on to the wrapped base list. Pages read from the base list are wrapped in new Sdk Page objects
 * on each access, so two reads of the same index give distinct wrappers. Lookups go the other way:
 * Contains and IndexOf turn the Sdk page back into a handwritten-data IPage through GetAdapter
 * before asking the base list.
 */
using System;
using System.Collections;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Diagnostics.Trace;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.Sdk
{
	/// <summary>
	/// Represents a list of pages.
	/// </summary>
	/// <remarks>
	/// A book is a list of pages. The list of pages gives access to each page
	/// in the book.
	/// </remarks>
	[Serializable]
	sealed class PageList : ExtensionInterface.AdaptableObject, IPageList
	{
		#region Dynamic object handling
		Calbelia.Pen.Ink.HandwrittenData.PageList m_basePageList = null;
		#endregion

		#region Constructors

		// Hide default constructor.
		PageList()
			: base()
		{
		}

		/// <summary>
		/// Every member dereferences basePageList, so it must be non-null. The private
		/// parameterless constructor leaves the field null and is reached only through this one.
		/// </summary>
		public PageList(Calbelia.Pen.Ink.HandwrittenData.PageList basePageList)
			: this()
		{
			m_basePageList = basePageList;
		}
		#endregion

		#region Base classes members accessors

		public Calbelia.Pen.Ink.HandwrittenData.PageList BasePageList
		{
			get
			{
				return m_basePageList;
			}
		}

		#endregion

		#region Collection implementation

		public IEnumerator GetEnumerator()
		{
			return new PageList.Enumerator(this);
		}

		private class Enumerator : IEnumerator
		{
			PageList m_pageList = null;
			IEnumerator m_baseEnumerator = null;

			internal Enumerator(PageList pageList)
			{
				m_pageList = pageList;
				m_baseEnumerator = m_pageList.BasePageList.GetEnumerator();
			}

			#region IEnumerator Members

			public object Current
			{
				get
				{
					// A null base element stays null instead of being wrapped. Any other element
					// gets a new Page wrapper on each read of Current.
					if (m_baseEnumerator.Current == null)
						return null;

					return new Page((Calbelia.Pen.Ink.HandwrittenData.Page)m_baseEnumerator.Current);
				}
			}

			public bool MoveNext()
			{
				return m_baseEnumerator.MoveNext();
			}

			public void Reset()
			{
				m_baseEnumerator.Reset();
			}
			#endregion
		}

		#endregion

		public int Count
		{
			get
			{
				return BasePageList.Count;
			}
		}

		public IPage this[int index]
		{
			get
			{
				// Valid indices run from 0 to Count - 1, so zero passes. With Count 3, index 3
				// fails the second check.
				Require.IsTrue(index >= 0,
					 string.Format("index {0} must be positive", index), typeof(ArgumentOutOfRangeException));
				Require.IsTrue(index < Count,
					 string.Format("index {0} must be less than Count {1}", index, Count), typeof(ArgumentOutOfRangeException));
				return new Page((Calbelia.Pen.Ink.HandwrittenData.Page)BasePageList[index]);
			}
		}

		public IPage[] ToArray()
		{
			IPage[] collection = new IPage[Count];
			for (int c = 0; c < Count; c++)
			{
				collection[c] = new Page((Calbelia.Pen.Ink.HandwrittenData.Page)BasePageList[c]);
			}
			return collection;
		}

		public bool Contains(IPage page)
		{
			Require.IsNotNull(page, "page");
			// Matching runs on the handwritten-data IPage that GetAdapter returns, not on the Sdk
			// wrapper itself. A page that is not IAdaptable makes the cast throw
			// InvalidCastException.
			return BasePageList.Contains((Calbelia.Pen.Ink.HandwrittenData.IPage)((IAdaptable)page).GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IPage)));
		}

		public int IndexOf(IPage page)
		{
			Require.IsNotNull(page, "page");
			return BasePageList.IndexOf((Calbelia.Pen.Ink.HandwrittenData.IPage)page.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IPage)));
		}
	}
}
