/*
 * A modal form that asks whether an export should cover only the pages selected in the host or the
 * whole document. The caller sets SelectedPageIndexes before showing the form, and that rewrites
 * the first option's label. After the form closes with OK, UseDocument tells which option the user
 * chose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen
{
	/// <summary>
	/// Asks, before an export, whether to export only the pages selected in the host or the whole
	/// document. Shown by Calbelia.Pen.Ink.PlugIns.Utilities.SelectionHelper.
	/// </summary>
	public class ExportDataDialog : Form, Calbelia.Pen.Ink.PlugIns.Utilities.ISelectionDialog
	{
		private Label m_labelQuestion;
		private RadioButton m_radioButtonSelectedPages;
		private RadioButton m_radioButtonDocument;
		private Button m_buttonOk;
		private Button m_buttonCancel;

		/// <summary>
		/// Starts as an empty array rather than null, so the getter never returns null; the setter
		/// keeps that rule.
		/// </summary>
		private int[] m_selectedPageIndexes = new int[0];

		public ExportDataDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.m_labelQuestion = new Label();
			this.m_radioButtonSelectedPages = new RadioButton();
			this.m_radioButtonDocument = new RadioButton();
			this.m_buttonOk = new Button();
			this.m_buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// m_labelQuestion
			// 
			this.m_labelQuestion.Location = new Point(12, 12);
			this.m_labelQuestion.Name = "m_labelQuestion";
			this.m_labelQuestion.Size = new Size(300, 32);
			this.m_labelQuestion.Text = "Some pages of the document are selected. What do you want to export?";
			// 
			// m_radioButtonSelectedPages
			// 
			this.m_radioButtonSelectedPages.Checked = true;
			this.m_radioButtonSelectedPages.Location = new Point(24, 50);
			this.m_radioButtonSelectedPages.Name = "m_radioButtonSelectedPages";
			this.m_radioButtonSelectedPages.Size = new Size(288, 20);
			this.m_radioButtonSelectedPages.Text = "The selected pages";
			// 
			// m_radioButtonDocument
			// 
			this.m_radioButtonDocument.Location = new Point(24, 74);
			this.m_radioButtonDocument.Name = "m_radioButtonDocument";
			this.m_radioButtonDocument.Size = new Size(288, 20);
			this.m_radioButtonDocument.Text = "The whole document";
			// 
			// m_buttonOk
			// 
			this.m_buttonOk.DialogResult = DialogResult.OK;
			this.m_buttonOk.Location = new Point(156, 108);
			this.m_buttonOk.Name = "m_buttonOk";
			this.m_buttonOk.Size = new Size(75, 23);
			this.m_buttonOk.Text = "OK";
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = DialogResult.Cancel;
			this.m_buttonCancel.Location = new Point(237, 108);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new Size(75, 23);
			this.m_buttonCancel.Text = "Cancel";
			// 
			// ExportDataDialog
			// 
			this.AcceptButton = this.m_buttonOk;
			this.CancelButton = this.m_buttonCancel;
			this.ClientSize = new Size(324, 143);
			this.Controls.Add(this.m_labelQuestion);
			this.Controls.Add(this.m_radioButtonSelectedPages);
			this.Controls.Add(this.m_radioButtonDocument);
			this.Controls.Add(this.m_buttonOk);
			this.Controls.Add(this.m_buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportDataDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Export";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// True when the user confirmed the dialog.
		/// </summary>
		bool IExportDataDialog.ShowDialog()
		{
			return ShowDialog() == DialogResult.OK;
		}

		/// <summary>
		/// Zero-based indexes of the pages selected in the host; shown one-based.
		/// </summary>
		public int[] SelectedPageIndexes
		{
			get { return m_selectedPageIndexes; }
			set
			{
				m_selectedPageIndexes = value == null ? new int[0] : value;
				string[] pages = new string[m_selectedPageIndexes.Length];
				for (int i = 0; i < pages.Length; i++)
				{
					// Indexes are stored zero-based but shown one-based, so {0, 2} labels the
					// option "The selected pages (1, 3)".
					pages[i] = (m_selectedPageIndexes[i] + 1).ToString();
				}
				m_radioButtonSelectedPages.Text = string.Format("The selected pages ({0})", string.Join(", ", pages));
			}
		}

		/// <summary>
		/// True when the user chose to export the whole document.
		/// </summary>
		public bool UseDocument
		{
			// Reads the radio button directly, so it only means something after the dialog has
			// closed. The selected-pages option is checked by default, so this is false unless the
			// user switched.
			get { return m_radioButtonDocument.Checked; }
		}
	}
}
