using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// List view that keeps a sort column and order. Clicking the header of the sort column
	/// reverses the order; clicking another header makes it the sort column with its default
	/// order. The items are then sorted by the text of that column, before ColumnClick
	/// subscribers run, so they can sort again with their own comparer, which reads Sorting.
	/// </summary>
	public partial class SortableListView : System.Windows.Forms.ListView
	{
		#region Nested types
		/// <summary>
		/// Default sort order per column index; a column without an entry sorts ascending.
		/// </summary>
		public class ColumnSortings
		{
			private Hashtable m_sortings = new Hashtable();

			public SortOrder this[int column]
			{
				get
				{
					object sorting = m_sortings[column];
					return (sorting == null) ? SortOrder.Ascending : (SortOrder)sorting;
				}
				set { m_sortings[column] = value; }
			}
		}

		/// <summary>
		/// Compares two items by the culture-aware text of one column; a missing sub-item counts
		/// as empty text.
		/// </summary>
		private class ColumnTextComparer : IComparer
		{
			private int m_column;
			private SortOrder m_order;

			public ColumnTextComparer(int column, SortOrder order)
			{
				m_column = column;
				m_order = order;
			}

			public int Compare(object x, object y)
			{
				int result = String.Compare(GetText((ListViewItem)x), GetText((ListViewItem)y), true, CultureInfo.CurrentCulture);
				return (m_order == SortOrder.Descending) ? -result : result;
			}

			private string GetText(ListViewItem item)
			{
				return (m_column < item.SubItems.Count) ? item.SubItems[m_column].Text : String.Empty;
			}
		}
		#endregion

		#region Private members
		private ColumnSortings m_defaultColumnSortings = new ColumnSortings();
		private int m_sortColumnIndex = 0;
		#endregion

		public SortableListView()
		{
		}

		#region Properties
		/// <summary>
		/// Order a column takes when it becomes the sort column.
		/// </summary>
		[Browsable(false)]
		public ColumnSortings DefaultColumnSortings
		{
			get { return m_defaultColumnSortings; }
		}

		/// <summary>
		/// Column the items are sorted by. Setting it also sets Sorting to the column's default
		/// order.
		/// </summary>
		[DefaultValue(0)]
		public int SortColumnIndex
		{
			get { return m_sortColumnIndex; }
			set
			{
				m_sortColumnIndex = value;
				Sorting = m_defaultColumnSortings[value];
			}
		}
		#endregion

		#region Event handlers
		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			if (e.Column == m_sortColumnIndex)
			{
				Sorting = (Sorting == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
			}
			else
			{
				SortColumnIndex = e.Column;
			}

			ListViewItemSorter = new ColumnTextComparer(m_sortColumnIndex, Sorting);
			Sort();

			base.OnColumnClick(e);
		}
		#endregion
	}
}
