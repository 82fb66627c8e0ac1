using System.Windows.Forms;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Fills a combo box with one item per value; the derived helpers give each value its text.
	/// </summary>
	public class ComboBoxHelper
	{
		protected ComboBox m_comboBox;

		public ComboBoxHelper(ComboBox comboBox)
		{
			m_comboBox = comboBox;
		}

		public virtual void Fill(uint[] values)
		{
			if (m_comboBox != null)
			{
				foreach (uint value in values)
				{
					m_comboBox.Items.Add(new Calbelia.UI.Extensions.ComboBoxItem(value, value.ToString()));
				}
			}
		}
	}
}
