using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Rows of shortcut pairs: what is written on paper (index 0 of each collection) and the text
	/// it stands for (index 1). Shortcuts gives back only the rows whose shortcut is filled in; a
	/// null entry set in shows as an empty row. SettingsChanged is raised on every edit.
	/// </summary>
	public class ShortcutControl : System.Windows.Forms.UserControl
	{
		private const int MinimumRowCount = 6;
		private const int RowHeight = 24;

		private System.Windows.Forms.Label m_labelShortcut;
		private System.Windows.Forms.Label m_labelReplacement;
		private TextBox[] m_shortcutBoxes = new TextBox[0];
		private TextBox[] m_replacementBoxes = new TextBox[0];
		private bool m_filling;

		public ShortcutControl()
		{
			m_labelShortcut = new System.Windows.Forms.Label();
			m_labelShortcut.Text = "Shortcut";
			m_labelShortcut.Location = new Point(0, 0);
			m_labelShortcut.Size = new Size(120, 18);
			m_labelReplacement = new System.Windows.Forms.Label();
			m_labelReplacement.Text = "Replaced by";
			m_labelReplacement.Location = new Point(126, 0);
			m_labelReplacement.Size = new Size(200, 18);
			Controls.Add(m_labelShortcut);
			Controls.Add(m_labelReplacement);
			AutoScroll = true;
			SetRowCount(MinimumRowCount);
		}

		public event EventHandler SettingsChanged;

		public StringCollection[] Shortcuts
		{
			get
			{
				System.Collections.ArrayList shortcuts = new System.Collections.ArrayList();
				for (int i = 0; i < m_shortcutBoxes.Length; i++)
				{
					string shortcut = m_shortcutBoxes[i].Text.Trim();
					if (shortcut.Length > 0)
					{
						StringCollection pair = new StringCollection();
						pair.Add(shortcut);
						pair.Add(m_replacementBoxes[i].Text);
						shortcuts.Add(pair);
					}
				}
				return (StringCollection[])shortcuts.ToArray(typeof(StringCollection));
			}
			set
			{
				// Filling the rows is not an edit: no SettingsChanged while they are set.
				m_filling = true;
				int count = value == null ? 0 : value.Length;
				SetRowCount(Math.Max(MinimumRowCount, count));
				for (int i = 0; i < m_shortcutBoxes.Length; i++)
				{
					StringCollection pair = i < count ? value[i] : null;
					m_shortcutBoxes[i].Text = pair != null && pair.Count > 0 ? pair[0] : string.Empty;
					m_replacementBoxes[i].Text = pair != null && pair.Count > 1 ? pair[1] : string.Empty;
				}
				m_filling = false;
			}
		}

		private void SetRowCount(int count)
		{
			if (count == m_shortcutBoxes.Length)
			{
				return;
			}
			SuspendLayout();
			foreach (TextBox box in m_shortcutBoxes) { Controls.Remove(box); box.Dispose(); }
			foreach (TextBox box in m_replacementBoxes) { Controls.Remove(box); box.Dispose(); }
			m_shortcutBoxes = new TextBox[count];
			m_replacementBoxes = new TextBox[count];
			for (int i = 0; i < count; i++)
			{
				m_shortcutBoxes[i] = NewBox(new Point(0, 20 + i * RowHeight), 120);
				m_replacementBoxes[i] = NewBox(new Point(126, 20 + i * RowHeight), 200);
				m_replacementBoxes[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			}
			ResumeLayout(true);
		}

		private TextBox NewBox(Point location, int width)
		{
			TextBox box = new TextBox();
			box.Location = location;
			box.Width = width;
			box.TextChanged += new EventHandler(OnTextChanged);
			Controls.Add(box);
			return box;
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			if (!m_filling && SettingsChanged != null)
			{
				SettingsChanged(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// Shown in the activity editor's settings box for an action that has no settings.
	/// </summary>
	public class NoSettingsControl : System.Windows.Forms.UserControl
	{
		public NoSettingsControl()
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = "This action has no settings.";
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(label);
		}
	}
}
