using System;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.UI.Extensions;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// An item of <see cref="ComboBoxWithText"/>: a value, the text shown in the list and a sample
	/// shown under the list while the item is selected.
	/// </summary>
	public class ComboBoxWithSampleItem : ComboBoxItem
	{
		private string m_sample;

		public ComboBoxWithSampleItem(uint val, string text, string sample) : base(val, text)
		{
			m_sample = sample;
		}

		public string Sample
		{
			get { return m_sample; }
		}
	}

	/// <summary>
	/// A drop-down list of <see cref="ComboBoxWithSampleItem"/> with the sample of the selected
	/// item written below it. SelectionChanged is raised whenever the selection changes.
	/// </summary>
	public class ComboBoxWithText : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ComboBox m_comboBox;
		private System.Windows.Forms.Label m_labelSample;

		public ComboBoxWithText()
		{
			m_comboBox = new System.Windows.Forms.ComboBox();
			m_labelSample = new System.Windows.Forms.Label();
			SuspendLayout();
			m_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			m_comboBox.Dock = DockStyle.Top;
			m_comboBox.Name = "m_comboBox";
			m_comboBox.SelectedIndexChanged += new EventHandler(OnComboBoxSelectedIndexChanged);
			m_labelSample.Dock = DockStyle.Fill;
			m_labelSample.Name = "m_labelSample";
			m_labelSample.ForeColor = SystemColors.GrayText;
			Controls.Add(m_labelSample);
			Controls.Add(m_comboBox);
			Size = new Size(300, 40);
			ResumeLayout(false);
		}

		public event EventHandler SelectionChanged;

		public void Add(ComboBoxWithSampleItem item)
		{
			m_comboBox.Items.Add(item);
		}

		/// <summary>
		/// Value of the selected item (0 when nothing is selected); setting a value no item has
		/// leaves the selection unchanged.
		/// </summary>
		public uint SelectedValue
		{
			get
			{
				ComboBoxWithSampleItem item = m_comboBox.SelectedItem as ComboBoxWithSampleItem;
				return item == null ? 0 : item.Value;
			}
			set
			{
				foreach (ComboBoxWithSampleItem item in m_comboBox.Items)
				{
					if (item.Value == value)
					{
						m_comboBox.SelectedItem = item;
						return;
					}
				}
			}
		}

		private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBoxWithSampleItem item = m_comboBox.SelectedItem as ComboBoxWithSampleItem;
			m_labelSample.Text = item == null ? string.Empty : item.Sample;
			if (SelectionChanged != null)
			{
				SelectionChanged(this, EventArgs.Empty);
			}
		}
	}
}
