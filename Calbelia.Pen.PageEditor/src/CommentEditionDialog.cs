/*
 * A resizable modal editor for a comment's text. Assigning Comment copies the comment's text and
 * font into the box. Pressing OK copies the box back into that comment before the dialog closes,
 * while Cancel writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Edits the text of a page comment (PageControl.EditComment). OK writes the text into the
	/// comment; Cancel leaves it as it was.
	/// </summary>
	public class CommentEditionDialog : Form
	{
		private TextBox m_textBox;
		private Button m_okButton;
		private Button m_cancelButton;
		private IComment m_comment;

		public CommentEditionDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			m_textBox = new TextBox();
			m_okButton = new Button();
			m_cancelButton = new Button();
			SuspendLayout();

			m_textBox.Multiline = true;
			m_textBox.AcceptsReturn = true;
			m_textBox.ScrollBars = ScrollBars.Vertical;
			m_textBox.Location = new Point(8, 8);
			m_textBox.Size = new Size(336, 120);
			m_textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_textBox.Name = "m_textBox";

			m_okButton.Text = Resources.Manager.GetString("CommentEditionDialogOk");
			m_okButton.DialogResult = DialogResult.OK;
			m_okButton.Location = new Point(188, 136);
			m_okButton.Size = new Size(75, 23);
			m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_okButton.Name = "m_okButton";
			m_okButton.Click += new EventHandler(OkButton_Click);

			m_cancelButton.Text = Resources.Manager.GetString("CommentEditionDialogCancel");
			m_cancelButton.DialogResult = DialogResult.Cancel;
			m_cancelButton.Location = new Point(269, 136);
			m_cancelButton.Size = new Size(75, 23);
			m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_cancelButton.Name = "m_cancelButton";

			AcceptButton = m_okButton;
			CancelButton = m_cancelButton;
			ClientSize = new Size(352, 167);
			Controls.Add(m_textBox);
			Controls.Add(m_okButton);
			Controls.Add(m_cancelButton);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Resources.Manager.GetString("CommentEditionDialogTitle");
			Name = "CommentEditionDialog";
			ResumeLayout(false);
		}

		/// <summary>The comment edited; its text fills the box.</summary>
		public IComment Comment
		{
			get { return m_comment; }
			set
			{
				m_comment = value;
				// A null comment leaves the box empty; a comment without a font leaves the box's
				// current font in place.
				m_textBox.Text = value != null ? value.Text : string.Empty;
				if (value != null && value.Font != null)
					m_textBox.Font = value.Font;
			}
		}

		/// <summary>
		/// Reads and writes only the box, never the comment, so text set here reaches the comment
		/// only when OK is pressed.
		/// </summary>
		public string CommentText
		{
			get { return m_textBox.Text; }
			set { m_textBox.Text = value; }
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// With no comment assigned, OK just closes the dialog.
			if (m_comment != null)
				m_comment.Text = m_textBox.Text;
		}
	}
}
