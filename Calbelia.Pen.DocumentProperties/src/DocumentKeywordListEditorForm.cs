/*
 * A dialog that shows a document's keywords in a sorted list and, while editable, lets the user
 * add typed keywords and remove the selected one. The caller fills it through DocumentKeywords,
 * shows it, and on OK reads DocumentKeywords back as a new set built from the list; the dialog
 * keeps no reference to the set it was given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Collections;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>
	/// Edits a document's keywords: a list of the keywords, a box to type a new one with Add,
	/// and Remove for the selected one. DocumentKeywords gives a new set on OK, so the caller's
	/// set is changed only by the caller. A read-only dialog (Editable false) only shows them.
	/// </summary>
	public class DocumentKeywordListEditorForm : IoDialog
	{
		private ListBox m_list = new ListBox();
		private TextBox m_keyword = new TextBox();
		private Button m_add = new Button();
		private Button m_remove = new Button();
		private Button m_ok = new Button();
		private Button m_cancel = new Button();
		private bool m_editable = true;

		public DocumentKeywordListEditorForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 260);
			m_keyword.SetBounds(8, 8, 200, 21);
			m_keyword.Name = "m_keyword";
			m_add.SetBounds(216, 7, 75, 23);
			m_add.Text = Resources.Manager.GetString("KeywordsEditorAdd");
			m_add.Name = "m_add";
			m_add.Click += new EventHandler(OnAdd);
			m_list.SetBounds(8, 38, 200, 180);
			// Sorted keeps the list alphabetical, so keywords are not shown in the order they were
			// added.
			m_list.Sorted = true;
			m_remove.SetBounds(216, 38, 75, 23);
			m_remove.Text = Resources.Manager.GetString("KeywordsEditorRemove");
			m_remove.Click += new EventHandler(OnRemove);
			m_ok.SetBounds(136, 228, 75, 23);
			m_ok.Text = Resources.Manager.GetString("KeywordsEditorOk");
			m_ok.DialogResult = DialogResult.OK;
			m_cancel.SetBounds(216, 228, 75, 23);
			m_cancel.Text = Resources.Manager.GetString("KeywordsEditorCancel");
			m_cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { m_keyword, m_add, m_list, m_remove, m_ok, m_cancel });
			// Enter presses OK and closes the dialog even while typing in the keyword box, so a
			// keyword is added only through the Add button.
			AcceptButton = m_ok;
			CancelButton = m_cancel;
		}

		public StringSet DocumentKeywords
		{
			get
			{
				// A fresh set is built on every read, so reading it after Cancel still returns
				// whatever the list holds.
				StringSet keywords = new StringSet();
				foreach (string keyword in m_list.Items)
					keywords.Add(keyword);
				return keywords;
			}
			set
			{
				m_list.Items.Clear();
				// A null set leaves the list empty.
				if (value != null)
					m_list.Items.AddRange(value.ToArray());
			}
		}

		public bool Editable
		{
			get { return m_editable; }
			set
			{
				// OK and Cancel stay enabled, so a read-only dialog can still be closed.
				m_editable = value;
				m_keyword.Enabled = value;
				m_add.Enabled = value;
				m_remove.Enabled = value;
			}
		}

		private void OnAdd(object sender, EventArgs e)
		{
			// Surrounding spaces are trimmed, so "  ink " adds "ink"; an empty result or an exact,
			// case-sensitive duplicate is skipped, and the box is cleared either way.
			string keyword = m_keyword.Text.Trim();
			if (keyword.Length > 0 && !m_list.Items.Contains(keyword))
				m_list.Items.Add(keyword);
			m_keyword.Text = string.Empty;
		}

		private void OnRemove(object sender, EventArgs e)
		{
			if (m_list.SelectedItem != null)
				m_list.Items.Remove(m_list.SelectedItem);
		}
	}
}
