using System;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Keeps a set of characters out of a text field: typed ones are dropped, and pasted or
	/// assigned text has them removed, the caret staying where it was.
	/// </summary>
	public class TextFieldCharacterFilter
	{
		private TextBoxBase m_textField;
		private char[] m_filteredCharacters;
		private bool m_filtering = false;

		/// <param name="textField">Field to filter.</param>
		/// <param name="filteredCharacters">Characters the field must not hold.</param>
		public TextFieldCharacterFilter(TextBoxBase textField, char[] filteredCharacters)
		{
			m_textField = textField;
			m_filteredCharacters = filteredCharacters;
			m_textField.KeyPress += new KeyPressEventHandler(OnTextFieldKeyPress);
			m_textField.TextChanged += new EventHandler(OnTextFieldTextChanged);
			RemoveFilteredCharacters();
		}

		private void OnTextFieldKeyPress(object sender, KeyPressEventArgs e)
		{
			if (Array.IndexOf(m_filteredCharacters, e.KeyChar) >= 0)
			{
				e.Handled = true;
			}
		}

		private void OnTextFieldTextChanged(object sender, EventArgs e)
		{
			RemoveFilteredCharacters();
		}

		private void RemoveFilteredCharacters()
		{
			string text = m_textField.Text;
			if (m_filtering || text.IndexOfAny(m_filteredCharacters) < 0)
			{
				return;
			}
			m_filtering = true;
			try
			{
				int caret = m_textField.SelectionStart;
				int removedBeforeCaret = 0;
				System.Text.StringBuilder filtered = new System.Text.StringBuilder(text.Length);
				for (int i = 0; i < text.Length; i++)
				{
					if (Array.IndexOf(m_filteredCharacters, text[i]) >= 0)
					{
						if (i < caret)
						{
							removedBeforeCaret++;
						}
						continue;
					}
					filtered.Append(text[i]);
				}
				m_textField.Text = filtered.ToString();
				m_textField.SelectionStart = Math.Max(0, caret - removedBeforeCaret);
			}
			finally
			{
				m_filtering = false;
			}
		}
	}
}
