/*
 * Shows a set of words as a sorted checked list, all checked at first, and after the dialog closes
 * returns the words still checked as a new StringSet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Collections;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Lists the words of the text that are in no lexicon, all checked; OK keeps the checked ones
	/// in SelectedWords, which the controller adds to the user's lexicon.
	/// </summary>
	public class AddWordsToLexiconDialog : IoDialog
	{
		private Label m_label;
		private CheckedListBox m_wordsListBox;
		private Button m_okButton;
		private Button m_cancelButton;

		public AddWordsToLexiconDialog(StringSet words)
		{
			InitializeComponent();

			// Copies the set to an array and sorts it with the default string comparer so the list
			// appears in a stable order; an empty set yields an empty list.
			string[] sortedWords = words.ToArray();
			Array.Sort(sortedWords);
			foreach (string word in sortedWords)
			{
				m_wordsListBox.Items.Add(word, true);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_label = new Label();
			this.m_wordsListBox = new CheckedListBox();
			this.m_okButton = new Button();
			this.m_cancelButton = new Button();
			this.SuspendLayout();
			// 
			// m_label
			// 
			this.m_label.Location = new Point(8, 8);
			this.m_label.Name = "m_label";
			this.m_label.Size = new Size(272, 32);
			this.m_label.Text = "These words are in no lexicon. Check the words to add to your lexicon:";
			// 
			// m_wordsListBox
			// 
			this.m_wordsListBox.CheckOnClick = true;
			this.m_wordsListBox.Location = new Point(8, 44);
			this.m_wordsListBox.Name = "m_wordsListBox";
			this.m_wordsListBox.Size = new Size(272, 184);
			this.m_wordsListBox.TabIndex = 0;
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = DialogResult.OK;
			this.m_okButton.Location = new Point(120, 236);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new Size(76, 24);
			this.m_okButton.TabIndex = 1;
			this.m_okButton.Text = "Add";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = DialogResult.Cancel;
			this.m_cancelButton.Location = new Point(204, 236);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new Size(76, 24);
			this.m_cancelButton.TabIndex = 2;
			this.m_cancelButton.Text = "Cancel";
			// 
			// AddWordsToLexiconDialog
			// 
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new Size(288, 268);
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_wordsListBox);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddWordsToLexiconDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Add words to the lexicon";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The words left checked.
		/// </summary>
		public StringSet SelectedWords
		{
			get
			{
				StringSet selectedWords = new StringSet();
				foreach (object word in m_wordsListBox.CheckedItems)
				{
					selectedWords.Add((string)word);
				}
				return selectedWords;
			}
		}
	}
}
