/*
 * Asks, before a save, what to do about edited pages. The dialog result alone cannot tell Save As
 * from Cancel, so the Save As and Cancel buttons set or clear m_saveAs, which the caller reads
 * afterwards through SaveAs.
 */
#region using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// Warns, before a save, that pages of the document were edited. "Save" returns OK (the save
	/// goes on); "Save As" and "Cancel" both return Cancel, and SaveAs tells them apart.
	/// </summary>
	public class WarningPagesModified : IoDialog, IWarningPagesModified
	{
		protected System.Windows.Forms.Label label;
		protected System.Windows.Forms.Button buttonSave;
		protected System.Windows.Forms.Button buttonSaveAs;
		protected System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Only the Save As button sets it.
		/// </summary>
		protected bool m_saveAs = false;

		public WarningPagesModified()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label = new System.Windows.Forms.Label();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonSaveAs = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Location = new System.Drawing.Point(12, 12);
			this.label.Size = new System.Drawing.Size(376, 64);
			this.label.Name = "label";
			this.label.Text = Resources.Manager.GetString("WarningPagesModifiedMessage");
			// 
			// buttonSave
			// 
			this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSave.Location = new System.Drawing.Point(90, 88);
			this.buttonSave.Size = new System.Drawing.Size(92, 24);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Text = Resources.Manager.GetString("WarningPagesModifiedSave");
			// 
			// buttonSaveAs
			// 
			this.buttonSaveAs.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonSaveAs.Location = new System.Drawing.Point(192, 88);
			this.buttonSaveAs.Size = new System.Drawing.Size(92, 24);
			this.buttonSaveAs.Name = "buttonSaveAs";
			this.buttonSaveAs.Text = Resources.Manager.GetString("WarningPagesModifiedSaveAs");
			this.buttonSaveAs.Click += new System.EventHandler(this.OnSaveAsButtonClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(294, 88);
			this.buttonCancel.Size = new System.Drawing.Size(92, 24);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Text = Resources.Manager.GetString("WarningPagesModifiedCancel");
			this.buttonCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
			// 
			// WarningPagesModified
			// 
			this.AcceptButton = this.buttonSave;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(400, 124);
			this.Controls.Add(this.label);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonSaveAs);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "WarningPagesModified";
			this.Text = Resources.Manager.GetString("WarningPagesModifiedTitle");
			this.ResumeLayout(false);
		}

		public bool SaveAs
		{
			get { return m_saveAs; }
			set { m_saveAs = value; }
		}

		private void OnSaveAsButtonClick(object sender, System.EventArgs e)
		{
			m_saveAs = true;
		}

		private void OnCancelButtonClick(object sender, System.EventArgs e)
		{
			m_saveAs = false;
		}

		/// <summary>
		/// Explicit implementation that shows the form modally through Form.ShowDialog and hands
		/// the OK or Cancel result to the interface's caller.
		/// </summary>
		System.Windows.Forms.DialogResult IWarningPagesModified.ShowDialog(System.Windows.Forms.IWin32Window owner)
		{
			return base.ShowDialog(owner);
		}
	}
}
