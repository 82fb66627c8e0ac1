using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Justified columns: the last column stretches over the width the others leave free.
	/// </summary>
	public partial class SortableListView
	{
		private bool m_justified = false;

		/// <summary>
		/// Whether the last column fills the rest of the list's width (kept when the list is resized).
		/// </summary>
		[DefaultValue(false)]
		public bool Justified
		{
			get { return m_justified; }
			set
			{
				m_justified = value;
				JustifyColumns();
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			JustifyColumns();
		}

		private void JustifyColumns()
		{
			if (!m_justified || Columns.Count == 0)
				return;
			int used = 0;
			for (int i = 0; i < Columns.Count - 1; ++i)
				used += Columns[i].Width;
			int rest = ClientSize.Width - used;
			if (rest > 0)
				Columns[Columns.Count - 1].Width = rest;
		}
	}
}
