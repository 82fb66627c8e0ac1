using System;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Represents an entry within a combobox
	/// </summary>
	public class ComboBoxItem
	{
		/// <param name="val">Value associated with the combobox item</param>
		/// <param name="text">Description of the item</param>
		public ComboBoxItem(uint val, string text) : this(val, text, false)
		{
		}

		private uint m_val = 0;
		private string m_text = null;
		private bool m_defaultItem = false;

		/// <param name="val">Value associated with the combobox item</param>
		/// <param name="text">Description of the item</param>
		/// <param name="defaultItem">Flags the combobox item as default item.</param>
		public ComboBoxItem(uint val, string text, bool defaultItem)
		{
			m_val = val;
			m_text = text;
			m_defaultItem = defaultItem;
		}

		/// <summary>
		/// Value and Text are fixed at construction. Only the default flag can change later.
		/// </summary>
		public uint Value{ get { return m_val; } }

		public string Text{ get { return m_text; } }

		public bool IsDefaultItem
		{
			get { return m_defaultItem; }
			set { m_defaultItem = value; }
		}

		/// <summary>
		/// A combobox displays ToString(), so the entry shows Text rather than the type name.
		/// </summary>
		public override string ToString()
		{
			return m_text;
		}
	}
}
