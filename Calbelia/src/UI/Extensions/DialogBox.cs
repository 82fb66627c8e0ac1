using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Message box that offers the answers the system one lacks (Yes to all) and reports the
	/// pressed button as a <see cref="DialogBoxResult"/>. Closing it without a button answers
	/// Cancel, or No when there is no Cancel button, or Ok for a lone OK button.
	/// </summary>
	public class DialogBox : System.Windows.Forms.Form, IDialogBox
	{
		#region Private members
		private const int BoxMargin = 12;
		private const int ButtonGap = 6;
		private const int MaxMessageWidth = 420;
		private static readonly Size ButtonSize = new Size(88, 25);

		private System.Windows.Forms.PictureBox m_pictureBox;
		private System.Windows.Forms.Label m_messageLabel;
		private System.Windows.Forms.Button m_ok;
		private System.Windows.Forms.Button m_yes;
		private System.Windows.Forms.Button m_yesToAll;
		private System.Windows.Forms.Button m_no;
		private System.Windows.Forms.Button m_cancel;
		private DialogBoxResult m_result = DialogBoxResult.None;
		private DialogBoxResult m_closeResult = DialogBoxResult.Cancel;
		private ArrayList m_shownButtons = new ArrayList();
		#endregion

		public DialogBox() : this(null)
		{
		}

		/// <param name="icon">Window icon of the box; the form's default when null.</param>
		public DialogBox(Icon icon)
		{
			InitializeComponent();
			if (icon != null)
			{
				Icon = icon;
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_pictureBox = new System.Windows.Forms.PictureBox();
			this.m_messageLabel = new System.Windows.Forms.Label();
			this.m_ok = new System.Windows.Forms.Button();
			this.m_yes = new System.Windows.Forms.Button();
			this.m_yesToAll = new System.Windows.Forms.Button();
			this.m_no = new System.Windows.Forms.Button();
			this.m_cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_pictureBox
			// 
			this.m_pictureBox.Location = new System.Drawing.Point(BoxMargin, BoxMargin);
			this.m_pictureBox.Name = "m_pictureBox";
			this.m_pictureBox.Size = new System.Drawing.Size(32, 32);
			this.m_pictureBox.TabStop = false;
			// 
			// m_messageLabel
			// 
			this.m_messageLabel.Location = new System.Drawing.Point(2 * BoxMargin + 32, BoxMargin);
			this.m_messageLabel.Name = "m_messageLabel";
			this.m_messageLabel.UseMnemonic = false;
			// 
			// buttons
			// 
			InitializeButton(this.m_ok, "m_ok", "OK", 0, new EventHandler(this.OnOkClick));
			InitializeButton(this.m_yes, "m_yes", "&Yes", 1, new EventHandler(this.OnYesClick));
			InitializeButton(this.m_yesToAll, "m_yesToAll", "Yes to &all", 2, new EventHandler(this.OnYesToAllClick));
			InitializeButton(this.m_no, "m_no", "&No", 3, new EventHandler(this.OnNoClick));
			InitializeButton(this.m_cancel, "m_cancel", "Cancel", 4, new EventHandler(this.OnCancelClick));
			// 
			// DialogBox
			// 
			this.Controls.Add(this.m_pictureBox);
			this.Controls.Add(this.m_messageLabel);
			this.Controls.Add(this.m_ok);
			this.Controls.Add(this.m_yes);
			this.Controls.Add(this.m_yesToAll);
			this.Controls.Add(this.m_no);
			this.Controls.Add(this.m_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		private void InitializeButton(Button button, string name, string text, int tabIndex, EventHandler onClick)
		{
			button.Name = name;
			button.Size = ButtonSize;
			button.TabIndex = tabIndex;
			button.Text = text;
			button.Visible = false;
			button.Click += onClick;
		}
		#endregion

		#region IDialogBox Members
		/// <summary>
		/// Caption of the box.
		/// </summary>
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>
		/// Text of the question.
		/// </summary>
		public string Message
		{
			get { return m_messageLabel.Text; }
			set { m_messageLabel.Text = value; }
		}

		/// <summary>
		/// The Yes button, for callers that want another text on it.
		/// </summary>
		public Button Yes
		{
			get { return m_yes; }
		}

		/// <summary>
		/// Shows the box modal to owner and returns the answer.
		/// </summary>
		public DialogBoxResult Show(IWin32Window owner, string text, string caption, DialogBoxButtons buttons)
		{
			Message = text;
			Title = caption;
			SetButtons(buttons);
			LayoutBox();
			m_result = DialogBoxResult.None;
			if (owner != null)
			{
				ShowDialog(owner);
			}
			else
			{
				StartPosition = FormStartPosition.CenterScreen;
				ShowDialog();
			}
			return (m_result == DialogBoxResult.None) ? m_closeResult : m_result;
		}

		/// <summary>
		/// Shows the box modal to the active window and returns the answer.
		/// </summary>
		public DialogBoxResult Show(string text, string caption, DialogBoxButtons buttons)
		{
			return Show(null, text, caption, buttons);
		}
		#endregion

		#region Layout
		/// <summary>
		/// Shows the buttons of the set, picks the icon, the default button (the first one), the
		/// Escape button and the answer given when the box is closed without a button.
		/// </summary>
		private void SetButtons(DialogBoxButtons buttons)
		{
			// Visible reads false until the box shows, so the set is kept apart.
			bool ok = (buttons == DialogBoxButtons.Ok || buttons == DialogBoxButtons.OkCancel);
			bool cancel = (buttons != DialogBoxButtons.Ok && buttons != DialogBoxButtons.YesNo);
			bool yesToAll = (buttons == DialogBoxButtons.YesYesToAllNoCancel);
			m_shownButtons = new ArrayList();
			foreach (Button button in new Button[] { m_ok, m_yes, m_yesToAll, m_no, m_cancel })
			{
				bool shown = (button == m_ok) ? ok : (button == m_cancel) ? cancel : (button == m_yesToAll) ? yesToAll : !ok;
				button.Visible = shown;
				if (shown)
				{
					m_shownButtons.Add(button);
				}
			}

			AcceptButton = ok ? m_ok : m_yes;
			CancelButton = cancel ? m_cancel : null;
			if (cancel)
			{
				m_closeResult = DialogBoxResult.Cancel;
			}
			else if (!ok)
			{
				m_closeResult = DialogBoxResult.No;
			}
			else
			{
				m_closeResult = DialogBoxResult.Ok;
			}
			m_pictureBox.Image = (ok ? SystemIcons.Information : SystemIcons.Question).ToBitmap();
		}

		/// <summary>
		/// Sizes the box to its message (wrapped at MaxMessageWidth) and lines the shown buttons
		/// up at the bottom right.
		/// </summary>
		private void LayoutBox()
		{
			Size textSize = TextRenderer.MeasureText(m_messageLabel.Text, m_messageLabel.Font,
				new Size(MaxMessageWidth, 0), TextFormatFlags.WordBreak);
			m_messageLabel.Size = new Size(textSize.Width + 4, textSize.Height + 2);

			int count = m_shownButtons.Count;
			int buttonsWidth = count * ButtonSize.Width + (count - 1) * ButtonGap;
			int width = Math.Max(m_messageLabel.Right + BoxMargin, buttonsWidth + 2 * BoxMargin);
			int buttonsTop = Math.Max(m_pictureBox.Bottom, m_messageLabel.Bottom) + BoxMargin;
			ClientSize = new Size(width, buttonsTop + ButtonSize.Height + BoxMargin);

			int left = width - BoxMargin - buttonsWidth;
			foreach (Button button in m_shownButtons)
			{
				button.Location = new Point(left, buttonsTop);
				left += ButtonSize.Width + ButtonGap;
			}
		}
		#endregion

		#region Event handlers
		private void Answer(DialogBoxResult result)
		{
			m_result = result;
			DialogResult = (result == DialogBoxResult.Cancel) ? DialogResult.Cancel : DialogResult.OK;
		}

		private void OnOkClick(object sender, EventArgs e) { Answer(DialogBoxResult.Ok); }
		private void OnYesClick(object sender, EventArgs e) { Answer(DialogBoxResult.Yes); }
		private void OnYesToAllClick(object sender, EventArgs e) { Answer(DialogBoxResult.YesToAll); }
		private void OnNoClick(object sender, EventArgs e) { Answer(DialogBoxResult.No); }
		private void OnCancelClick(object sender, EventArgs e) { Answer(DialogBoxResult.Cancel); }
		#endregion
	}
}
