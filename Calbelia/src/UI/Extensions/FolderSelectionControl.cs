using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// A caption, a text box holding a folder path and a browse button that opens a folder
	/// browser. FolderChanged is raised whenever the path changes, typed or browsed.
	/// </summary>
	public class FolderSelectionControl : System.Windows.Forms.UserControl
	{
		#region Private members
		private System.Windows.Forms.Label m_label;
		private System.Windows.Forms.TextBox m_textBox;
		private System.Windows.Forms.Button m_browseButton;
		private string m_initialFolder = String.Empty;
		#endregion

		/// <summary>
		/// Raised when Folder changes.
		/// </summary>
		public event EventHandler FolderChanged;

		public FolderSelectionControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.m_label = new System.Windows.Forms.Label();
			this.m_textBox = new System.Windows.Forms.TextBox();
			this.m_browseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_label
			// 
			this.m_label.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_label.Location = new System.Drawing.Point(0, 0);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(320, 18);
			this.m_label.TabIndex = 0;
			this.m_label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_textBox
			// 
			this.m_textBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_textBox.Location = new System.Drawing.Point(0, 21);
			this.m_textBox.Name = "m_textBox";
			this.m_textBox.Size = new System.Drawing.Size(284, 20);
			this.m_textBox.TabIndex = 1;
			this.m_textBox.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
			// 
			// m_browseButton
			// 
			this.m_browseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.m_browseButton.Location = new System.Drawing.Point(290, 20);
			this.m_browseButton.Name = "m_browseButton";
			this.m_browseButton.Size = new System.Drawing.Size(30, 22);
			this.m_browseButton.TabIndex = 2;
			this.m_browseButton.Text = "...";
			this.m_browseButton.Click += new System.EventHandler(this.OnBrowseButtonClick);
			// 
			// FolderSelectionControl
			// 
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_textBox);
			this.Controls.Add(this.m_browseButton);
			this.Name = "FolderSelectionControl";
			this.Size = new System.Drawing.Size(320, 44);
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		/// <summary>
		/// The selected folder.
		/// </summary>
		[DefaultValue("")]
		public string Folder
		{
			get { return m_textBox.Text; }
			set { m_textBox.Text = (value == null) ? String.Empty : value; }
		}

		/// <summary>
		/// Folder the browser opens at while Folder is empty; owners also keep the last accepted
		/// folder here to go back to it.
		/// </summary>
		[DefaultValue("")]
		public string InitialFolder
		{
			get { return m_initialFolder; }
			set { m_initialFolder = (value == null) ? String.Empty : value; }
		}

		/// <summary>
		/// When true the path cannot be typed, only chosen with the browse button.
		/// </summary>
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return m_textBox.ReadOnly; }
			set { m_textBox.ReadOnly = value; }
		}

		/// <summary>
		/// Caption above the path.
		/// </summary>
		[Localizable(true)]
		public string LabelText
		{
			get { return m_label.Text; }
			set { m_label.Text = value; }
		}
		#endregion

		#region Event handlers
		protected virtual void OnFolderChanged(EventArgs e)
		{
			if (FolderChanged != null)
			{
				FolderChanged(this, e);
			}
		}

		private void OnTextBoxTextChanged(object sender, EventArgs e)
		{
			OnFolderChanged(EventArgs.Empty);
		}

		private void OnBrowseButtonClick(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = LabelText;
				dialog.SelectedPath = (Folder.Length > 0) ? Folder : m_initialFolder;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
				{
					Folder = dialog.SelectedPath;
				}
			}
		}
		#endregion
	}
}
