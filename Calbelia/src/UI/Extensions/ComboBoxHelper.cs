using System;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Fills a combobox with <see cref="ComboBoxItem"/> entries for a set of numeric values and
	/// maps the selection back to its value. Derived helpers override Fill to give each value
	/// its localized text.
	/// </summary>
	public class ComboBoxHelper
	{
		protected ComboBox m_comboBox = null;

		public ComboBoxHelper(ComboBox comboBox)
		{
			m_comboBox = comboBox;
		}

		/// <summary>
		/// Appends one item per value, showing the number itself.
		/// </summary>
		public virtual void Fill(uint[] values)
		{
			if (m_comboBox != null)
			{
				foreach (uint value in values)
				{
					m_comboBox.Items.Add(new ComboBoxItem(value, value.ToString()));
				}
			}
		}

		/// <summary>
		/// Value of the selected item; an item must be selected.
		/// </summary>
		public uint GetSelectedValue()
		{
			return ((ComboBoxItem)m_comboBox.SelectedItem).Value;
		}

		/// <summary>
		/// Selects the first item holding the value; selects nothing when no item holds it.
		/// </summary>
		public void SetSelectedValue(uint value)
		{
			for (int i = 0; i < m_comboBox.Items.Count; i++)
			{
				ComboBoxItem item = m_comboBox.Items[i] as ComboBoxItem;
				if (item != null && item.Value == value)
				{
					m_comboBox.SelectedIndex = i;
					return;
				}
			}
			m_comboBox.SelectedIndex = -1;
		}
	}
}
