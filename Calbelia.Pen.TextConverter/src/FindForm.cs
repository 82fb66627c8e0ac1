/*
 * Collects a search string and two match options, keeping Find disabled while the search text is
 * empty; the caller reads TextToSearch, MatchCase and MatchWholeWord after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Asks for the text to find in the converted text, and whether the case and whole words must
	/// match. Find closes it with OK, Cancel with Cancel (TextConverterController.Find).
	/// </summary>
	public class FindForm : IoDialog
	{
		private Label m_label;
		private TextBox m_textToSearchTextBox;
		private CheckBox m_matchCaseCheckBox;
		private CheckBox m_matchWholeWordCheckBox;
		private Button m_findButton;
		private Button m_cancelButton;

		public FindForm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_label = new Label();
			this.m_textToSearchTextBox = new TextBox();
			this.m_matchCaseCheckBox = new CheckBox();
			this.m_matchWholeWordCheckBox = new CheckBox();
			this.m_findButton = new Button();
			this.m_cancelButton = new Button();
			this.SuspendLayout();
			// 
			// m_label
			// 
			this.m_label.Location = new Point(8, 12);
			this.m_label.Name = "m_label";
			this.m_label.Size = new Size(64, 20);
			this.m_label.Text = "Find what:";
			// 
			// m_textToSearchTextBox
			// 
			this.m_textToSearchTextBox.Location = new Point(76, 10);
			this.m_textToSearchTextBox.Name = "m_textToSearchTextBox";
			this.m_textToSearchTextBox.Size = new Size(200, 20);
			this.m_textToSearchTextBox.TabIndex = 0;
			this.m_textToSearchTextBox.TextChanged += new EventHandler(this.OnTextToSearchChanged);
			// 
			// m_matchWholeWordCheckBox
			// 
			this.m_matchWholeWordCheckBox.Location = new Point(8, 40);
			this.m_matchWholeWordCheckBox.Name = "m_matchWholeWordCheckBox";
			this.m_matchWholeWordCheckBox.Size = new Size(200, 20);
			this.m_matchWholeWordCheckBox.TabIndex = 1;
			this.m_matchWholeWordCheckBox.Text = "Match whole word only";
			// 
			// m_matchCaseCheckBox
			// 
			this.m_matchCaseCheckBox.Location = new Point(8, 64);
			this.m_matchCaseCheckBox.Name = "m_matchCaseCheckBox";
			this.m_matchCaseCheckBox.Size = new Size(200, 20);
			this.m_matchCaseCheckBox.TabIndex = 2;
			this.m_matchCaseCheckBox.Text = "Match case";
			// 
			// m_findButton
			// 
			this.m_findButton.DialogResult = DialogResult.OK;
			this.m_findButton.Enabled = false;
			this.m_findButton.Location = new Point(288, 8);
			this.m_findButton.Name = "m_findButton";
			this.m_findButton.Size = new Size(80, 24);
			this.m_findButton.TabIndex = 3;
			this.m_findButton.Text = "Find";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = DialogResult.Cancel;
			this.m_cancelButton.Location = new Point(288, 38);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new Size(80, 24);
			this.m_cancelButton.TabIndex = 4;
			this.m_cancelButton.Text = "Cancel";
			// 
			// FindForm
			// 
			this.AcceptButton = this.m_findButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new Size(376, 92);
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_textToSearchTextBox);
			this.Controls.Add(this.m_matchWholeWordCheckBox);
			this.Controls.Add(this.m_matchCaseCheckBox);
			this.Controls.Add(this.m_findButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Find";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Nothing to find in an empty text: Find stays disabled.
		/// </summary>
		private void OnTextToSearchChanged(object sender, EventArgs e)
		{
			// Runs on every text change, so Find is enabled exactly when there is at least one
			// character; a single space counts.
			m_findButton.Enabled = m_textToSearchTextBox.Text.Length > 0;
		}

		public string TextToSearch
		{
			get { return m_textToSearchTextBox.Text; }
			// Setting a different non-empty value raises TextChanged and so enables Find, even
			// before the dialog is shown.
			set { m_textToSearchTextBox.Text = value; }
		}

		public bool MatchCase
		{
			get { return m_matchCaseCheckBox.Checked; }
			set { m_matchCaseCheckBox.Checked = value; }
		}

		public bool MatchWholeWord
		{
			get { return m_matchWholeWordCheckBox.Checked; }
			set { m_matchWholeWordCheckBox.Checked = value; }
		}
	}
}
