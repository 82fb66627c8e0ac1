/*
 * Lets the user browse for a pen document, reads it through the controller's persistence with
 * signature and stroke data, and lists its pages as checkboxes, all checked at first. The browse
 * handler calls LoadFile, and on an IOException it clears the source and the list. The OK handler
 * stores clones of the checked pages in Pages and then closes the dialog, so the caller reads
 * Pages only after an OK result.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// Lets the user pick a pen document and the pages of it to insert into the edited document
	/// (CommandAddPagesFromFile). Pages holds copies of the checked pages once the dialog closes
	/// with OK.
	/// </summary>
	public class AddPageFromFileDialog : IoDialog
	{
		private DocumentEditorController m_controller;
		private IDocument m_sourceDocument = null;
		/// <summary>
		/// Starts as an empty array and is only ever replaced by the array SelectedPages returns,
		/// so Pages is never null, even when the dialog is cancelled.
		/// </summary>
		private IPage[] m_pages = new IPage[0];

		protected System.Windows.Forms.TextBox textBoxFile;
		protected System.Windows.Forms.Button buttonBrowse;
		protected System.Windows.Forms.Label labelPages;
		protected System.Windows.Forms.CheckedListBox checkedListBoxPages;
		protected System.Windows.Forms.Button buttonOk;
		protected System.Windows.Forms.Button buttonCancel;

		public AddPageFromFileDialog(DocumentEditorController controller)
		{
			m_controller = controller;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.textBoxFile = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.labelPages = new System.Windows.Forms.Label();
			this.checkedListBoxPages = new System.Windows.Forms.CheckedListBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxFile
			// 
			this.textBoxFile.Location = new System.Drawing.Point(12, 12);
			this.textBoxFile.Size = new System.Drawing.Size(268, 20);
			this.textBoxFile.ReadOnly = true;
			this.textBoxFile.Name = "textBoxFile";
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(288, 10);
			this.buttonBrowse.Size = new System.Drawing.Size(80, 24);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Text = Resources.Manager.GetString("AddPageFromFileBrowse");
			this.buttonBrowse.Click += new System.EventHandler(this.OnBrowseButtonClick);
			// 
			// labelPages
			// 
			this.labelPages.Location = new System.Drawing.Point(12, 44);
			this.labelPages.Size = new System.Drawing.Size(356, 16);
			this.labelPages.Name = "labelPages";
			this.labelPages.Text = Resources.Manager.GetString("AddPageFromFilePages");
			// 
			// checkedListBoxPages
			// 
			this.checkedListBoxPages.Location = new System.Drawing.Point(12, 62);
			this.checkedListBoxPages.Size = new System.Drawing.Size(356, 150);
			this.checkedListBoxPages.CheckOnClick = true;
			this.checkedListBoxPages.Name = "checkedListBoxPages";
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(196, 222);
			this.buttonOk.Size = new System.Drawing.Size(80, 24);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Text = Resources.Manager.GetString("AddPageFromFileOk");
			this.buttonOk.Click += new System.EventHandler(this.OnOkButtonClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(288, 222);
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Text = Resources.Manager.GetString("AddPageFromFileCancel");
			// 
			// AddPageFromFileDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(380, 258);
			this.Controls.Add(this.textBoxFile);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.labelPages);
			this.Controls.Add(this.checkedListBoxPages);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "AddPageFromFileDialog";
			this.Text = Resources.Manager.GetString("AddPageFromFileTitle");
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The pages chosen, copied from the source document, in their order.
		/// </summary>
		public IPage[] Pages
		{
			get { return m_pages; }
		}

		/// <summary>
		/// The chosen document is read through the editor's persistence, then its pages are listed,
		/// all checked.
		/// </summary>
		public void LoadFile(string path)
		{
			IDocument document = Factory.CreateDocument(path);
			m_controller.Persistence.LoadDocument(document, ModelType.SignatureAndStrokes);

			// Set only after the load returns, so within LoadFile a load that throws leaves the
			// earlier document and list as they were.
			m_sourceDocument = document;
			textBoxFile.Text = path;
			checkedListBoxPages.Items.Clear();
			for (int i = 0; i < document.Pages.Count; i++)
			{
				// Item i stands for page i of the document, and SelectedPages relies on that. The
				// label is one-based, so the first page reads as Page 1.
				checkedListBoxPages.Items.Add(Resources.Manager.GetString("Page") + " " + (i + 1), true);
			}
		}

		private void OnBrowseButtonClick(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = Resources.Manager.GetString("AddPageFromFileTitle");
			openFileDialog.Filter = Calbelia.Pen.Resources.PenFileFilter;
			openFileDialog.CheckFileExists = true;
			openFileDialog.Multiselect = false;
			if (openFileDialog.ShowDialog(this) != DialogResult.OK)
				return;

			try
			{
				LoadFile(openFileDialog.FileName);
			}
			catch (IOException)
			{
				// Only IOException is caught. After it no source document remains, so OK yields an
				// empty Pages array.
				m_sourceDocument = null;
				checkedListBoxPages.Items.Clear();
				MessageBox.Show(this, string.Format(Resources.Manager.GetString("AddPageFromFileError"), openFileDialog.FileName),
					Resources.Manager.GetString("AddPageFromFileTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void OnOkButtonClick(object sender, System.EventArgs e)
		{
			m_pages = SelectedPages();
			// The OK button has no DialogResult of its own, so Pages is filled before this
			// assignment closes the dialog.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Copies of the checked pages, so the inserted pages do not belong to the source document.
		/// </summary>
		public IPage[] SelectedPages()
		{
			ArrayList pages = new ArrayList();
			if (m_sourceDocument != null)
			{
				foreach (int index in checkedListBoxPages.CheckedIndices)
				{
					pages.Add((IPage)m_sourceDocument.Pages[index].Clone());
				}
			}
			return (IPage[])pages.ToArray(typeof(IPage));
		}
	}
}
