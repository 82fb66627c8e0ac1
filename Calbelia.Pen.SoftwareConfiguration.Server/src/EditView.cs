/*
 * Edit page of the configuration: exposes its settings as IEditSoftwareConfiguration properties.
 * Most properties read and write their control directly. The comment font, comment colour and line
 * colour live in fields and are only mirrored on their buttons; those three change only through a
 * dialog, and only when it closes with OK. Setting a property from code goes through the same
 * controls, so the check box, radio and combo setters can raise SettingsChanged as well.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Edit tab: comment font and colour, pages shown in edit mode, film strip, pen line width and
	/// colour, grouping and saving prompts. LoadConfig is raised once the controls exist; every
	/// edit raises SettingsChanged.
	/// </summary>
	public class EditView : System.Windows.Forms.UserControl, IEditSoftwareConfiguration, IConfigurationModuleView
	{
		private System.Windows.Forms.GroupBox m_groupBoxComment;
		private System.Windows.Forms.Label m_labelCommentFont;
		private System.Windows.Forms.Button m_buttonCommentFont;
		private System.Windows.Forms.Label m_labelCommentColor;
		private System.Windows.Forms.Button m_buttonCommentColor;
		private System.Windows.Forms.GroupBox m_groupBoxPen;
		private System.Windows.Forms.Label m_labelLineWidth;
		private System.Windows.Forms.ComboBox m_comboBoxLineWidth;
		private System.Windows.Forms.Label m_labelLineColor;
		private System.Windows.Forms.Button m_buttonLineColor;
		private System.Windows.Forms.GroupBox m_groupBoxDisplay;
		private System.Windows.Forms.RadioButton m_radioButtonOnePage;
		private System.Windows.Forms.RadioButton m_radioButtonTwoPages;
		private System.Windows.Forms.CheckBox m_checkBoxShowFilmstrip;
		private System.Windows.Forms.CheckBox m_checkBoxAskGroupRecipient;
		private System.Windows.Forms.CheckBox m_checkBoxShowWarningMessage;

		private Font m_commentFont;
		private Color m_commentColor;
		private Color m_lineColor;
		private string m_title = null;

		private System.ComponentModel.Container components = null;

		public EditView()
		{
			InitializeComponent();
			// Widths are added as boxed ints, which LineWidth casts back and matches by value when
			// it sets the selection.
			foreach (int width in Calbelia.Pen.Editor.Constants.LineWidths)
			{
				m_comboBoxLineWidth.Items.Add(width);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (LoadConfig != null)
			{
				LoadConfig(this, EventArgs.Empty);
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditView));
			this.m_groupBoxComment = new System.Windows.Forms.GroupBox();
			this.m_labelCommentFont = new System.Windows.Forms.Label();
			this.m_buttonCommentFont = new System.Windows.Forms.Button();
			this.m_labelCommentColor = new System.Windows.Forms.Label();
			this.m_buttonCommentColor = new System.Windows.Forms.Button();
			this.m_groupBoxPen = new System.Windows.Forms.GroupBox();
			this.m_labelLineWidth = new System.Windows.Forms.Label();
			this.m_comboBoxLineWidth = new System.Windows.Forms.ComboBox();
			this.m_labelLineColor = new System.Windows.Forms.Label();
			this.m_buttonLineColor = new System.Windows.Forms.Button();
			this.m_groupBoxDisplay = new System.Windows.Forms.GroupBox();
			this.m_radioButtonOnePage = new System.Windows.Forms.RadioButton();
			this.m_radioButtonTwoPages = new System.Windows.Forms.RadioButton();
			this.m_checkBoxShowFilmstrip = new System.Windows.Forms.CheckBox();
			this.m_checkBoxAskGroupRecipient = new System.Windows.Forms.CheckBox();
			this.m_checkBoxShowWarningMessage = new System.Windows.Forms.CheckBox();
			this.m_groupBoxComment.SuspendLayout();
			this.m_groupBoxPen.SuspendLayout();
			this.m_groupBoxDisplay.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_groupBoxComment
			// 
			resources.ApplyResources(this.m_groupBoxComment, "m_groupBoxComment");
			this.m_groupBoxComment.Controls.Add(this.m_labelCommentFont);
			this.m_groupBoxComment.Controls.Add(this.m_buttonCommentFont);
			this.m_groupBoxComment.Controls.Add(this.m_labelCommentColor);
			this.m_groupBoxComment.Controls.Add(this.m_buttonCommentColor);
			this.m_groupBoxComment.Name = "m_groupBoxComment";
			this.m_groupBoxComment.TabStop = false;
			resources.ApplyResources(this.m_labelCommentFont, "m_labelCommentFont");
			this.m_labelCommentFont.Name = "m_labelCommentFont";
			resources.ApplyResources(this.m_buttonCommentFont, "m_buttonCommentFont");
			this.m_buttonCommentFont.Name = "m_buttonCommentFont";
			this.m_buttonCommentFont.Click += new System.EventHandler(this.OnButtonCommentFontClick);
			resources.ApplyResources(this.m_labelCommentColor, "m_labelCommentColor");
			this.m_labelCommentColor.Name = "m_labelCommentColor";
			resources.ApplyResources(this.m_buttonCommentColor, "m_buttonCommentColor");
			this.m_buttonCommentColor.Name = "m_buttonCommentColor";
			this.m_buttonCommentColor.Click += new System.EventHandler(this.OnButtonCommentColorClick);
			// 
			// m_groupBoxPen
			// 
			resources.ApplyResources(this.m_groupBoxPen, "m_groupBoxPen");
			this.m_groupBoxPen.Controls.Add(this.m_labelLineWidth);
			this.m_groupBoxPen.Controls.Add(this.m_comboBoxLineWidth);
			this.m_groupBoxPen.Controls.Add(this.m_labelLineColor);
			this.m_groupBoxPen.Controls.Add(this.m_buttonLineColor);
			this.m_groupBoxPen.Name = "m_groupBoxPen";
			this.m_groupBoxPen.TabStop = false;
			resources.ApplyResources(this.m_labelLineWidth, "m_labelLineWidth");
			this.m_labelLineWidth.Name = "m_labelLineWidth";
			resources.ApplyResources(this.m_comboBoxLineWidth, "m_comboBoxLineWidth");
			this.m_comboBoxLineWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxLineWidth.Name = "m_comboBoxLineWidth";
			this.m_comboBoxLineWidth.SelectedIndexChanged += new System.EventHandler(this.OnValueChanged);
			resources.ApplyResources(this.m_labelLineColor, "m_labelLineColor");
			this.m_labelLineColor.Name = "m_labelLineColor";
			resources.ApplyResources(this.m_buttonLineColor, "m_buttonLineColor");
			this.m_buttonLineColor.Name = "m_buttonLineColor";
			this.m_buttonLineColor.Click += new System.EventHandler(this.OnButtonLineColorClick);
			// 
			// m_groupBoxDisplay
			// 
			resources.ApplyResources(this.m_groupBoxDisplay, "m_groupBoxDisplay");
			this.m_groupBoxDisplay.Controls.Add(this.m_radioButtonOnePage);
			this.m_groupBoxDisplay.Controls.Add(this.m_radioButtonTwoPages);
			this.m_groupBoxDisplay.Controls.Add(this.m_checkBoxShowFilmstrip);
			this.m_groupBoxDisplay.Controls.Add(this.m_checkBoxAskGroupRecipient);
			this.m_groupBoxDisplay.Controls.Add(this.m_checkBoxShowWarningMessage);
			this.m_groupBoxDisplay.Name = "m_groupBoxDisplay";
			this.m_groupBoxDisplay.TabStop = false;
			resources.ApplyResources(this.m_radioButtonOnePage, "m_radioButtonOnePage");
			this.m_radioButtonOnePage.Name = "m_radioButtonOnePage";
			this.m_radioButtonOnePage.CheckedChanged += new System.EventHandler(this.OnValueChanged);
			resources.ApplyResources(this.m_radioButtonTwoPages, "m_radioButtonTwoPages");
			this.m_radioButtonTwoPages.Name = "m_radioButtonTwoPages";
			resources.ApplyResources(this.m_checkBoxShowFilmstrip, "m_checkBoxShowFilmstrip");
			this.m_checkBoxShowFilmstrip.Name = "m_checkBoxShowFilmstrip";
			this.m_checkBoxShowFilmstrip.CheckedChanged += new System.EventHandler(this.OnValueChanged);
			resources.ApplyResources(this.m_checkBoxAskGroupRecipient, "m_checkBoxAskGroupRecipient");
			this.m_checkBoxAskGroupRecipient.Name = "m_checkBoxAskGroupRecipient";
			this.m_checkBoxAskGroupRecipient.CheckedChanged += new System.EventHandler(this.OnValueChanged);
			resources.ApplyResources(this.m_checkBoxShowWarningMessage, "m_checkBoxShowWarningMessage");
			this.m_checkBoxShowWarningMessage.Name = "m_checkBoxShowWarningMessage";
			this.m_checkBoxShowWarningMessage.CheckedChanged += new System.EventHandler(this.OnValueChanged);
			// 
			// EditView
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_groupBoxComment);
			this.Controls.Add(this.m_groupBoxPen);
			this.Controls.Add(this.m_groupBoxDisplay);
			this.Name = "EditView";
			this.m_groupBoxComment.ResumeLayout(false);
			this.m_groupBoxPen.ResumeLayout(false);
			this.m_groupBoxDisplay.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region IConfigurationModuleView Members

		public string Title
		{
			get { return m_title; }
			set { m_title = value; }
		}

		public UserControl Control
		{
			get { return this; }
		}

		public event EventHandler SettingsChanged;

		public event EventHandler LoadConfig;

		#endregion

		#region IEditSoftwareConfiguration Members

		public Font CommentFont
		{
			get { return m_commentFont; }
			set
			{
				m_commentFont = value;
				// The button shows the font's name and point size, e.g. "Arial, 10"; a null font
				// clears the text.
				m_buttonCommentFont.Text = value == null ? string.Empty : string.Format("{0}, {1}", value.Name, value.SizeInPoints);
			}
		}

		public Color CommentColor
		{
			get { return m_commentColor; }
			set
			{
				m_commentColor = value;
				m_buttonCommentColor.BackColor = value;
			}
		}

		public int NumberOfPage
		{
			// Any value other than 2 means one page: setting 3 checks the one-page button and
			// reads back as 1.
			get { return m_radioButtonTwoPages.Checked ? 2 : 1; }
			set
			{
				m_radioButtonTwoPages.Checked = value == 2;
				m_radioButtonOnePage.Checked = value != 2;
			}
		}

		public bool ShowFilmstripInEditMode
		{
			get { return m_checkBoxShowFilmstrip.Checked; }
			set { m_checkBoxShowFilmstrip.Checked = value; }
		}

		public int LineWidth
		{
			// With no width selected, 1 is returned.
			get { return m_comboBoxLineWidth.SelectedItem == null ? 1 : (int)m_comboBoxLineWidth.SelectedItem; }
			set { m_comboBoxLineWidth.SelectedItem = value; }
		}

		public int LineColor
		{
			// The int keeps the stored alpha, but the button always shows the colour opaque:
			// 0x80FF0000 is returned as it is, while the button shows opaque red.
			get { return m_lineColor.ToArgb(); }
			set
			{
				m_lineColor = Color.FromArgb(value);
				m_buttonLineColor.BackColor = Color.FromArgb(255, m_lineColor);
			}
		}

		public bool AskEachTimeGroupRecipientFilename
		{
			get { return m_checkBoxAskGroupRecipient.Checked; }
			set { m_checkBoxAskGroupRecipient.Checked = value; }
		}

		public bool ShowWarningMessage
		{
			get { return m_checkBoxShowWarningMessage.Checked; }
			set { m_checkBoxShowWarningMessage.Checked = value; }
		}

		#endregion

		#region Events Handling

		private void OnButtonCommentFontClick(object sender, EventArgs e)
		{
			using (FontDialog dialog = new FontDialog())
			{
				dialog.Font = m_commentFont;
				// Cancel leaves the font as it was and raises nothing.
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					CommentFont = dialog.Font;
					NotifySettingsChanged();
				}
			}
		}

		private void OnButtonCommentColorClick(object sender, EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = m_commentColor;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					CommentColor = dialog.Color;
					NotifySettingsChanged();
				}
			}
		}

		private void OnButtonLineColorClick(object sender, EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				// The dialog opens on the opaque form of the colour; the picked colour then
				// replaces the stored one, alpha included.
				dialog.Color = Color.FromArgb(255, m_lineColor);
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					LineColor = dialog.Color.ToArgb();
					NotifySettingsChanged();
				}
			}
		}

		/// <summary>
		/// Shared by the combo, the check boxes and the one-page radio. One radio is enough because
		/// switching pages changes the Checked state of both radios in the group.
		/// </summary>
		private void OnValueChanged(object sender, EventArgs e)
		{
			NotifySettingsChanged();
		}

		#endregion

		private void NotifySettingsChanged()
		{
			if (SettingsChanged != null)
			{
				SettingsChanged(this, EventArgs.Empty);
			}
		}
	}
}
