using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Converts the pages of a document (all of them, or the given page indexes) with a
	/// DocumentConverter while it shows; it closes by itself with OK once every page is converted,
	/// or with Cancel when the user cancelled or the conversion failed. The document is converted
	/// in place: callers pass a clone.
	/// </summary>
	public class ConversionDialog : IoDialog
	{
		private Label m_label;
		private ProgressBar m_progressBar;
		private Button m_cancelButton;

		private DocumentConverter m_converter;
		private int[] m_pageIndexes;
		private bool m_done = false;

		public ConversionDialog(IDocument document) : this(null, document)
		{
		}

		public ConversionDialog(int[] pageIndexes, IDocument document)
		{
			InitializeComponent();
			m_pageIndexes = pageIndexes;
			m_converter = new DocumentConverter(document);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_label = new Label();
			this.m_progressBar = new ProgressBar();
			this.m_cancelButton = new Button();
			this.SuspendLayout();
			// 
			// m_label
			// 
			this.m_label.Location = new Point(8, 12);
			this.m_label.Name = "m_label";
			this.m_label.Size = new Size(272, 20);
			this.m_label.Text = "Converting the handwriting to text...";
			// 
			// m_progressBar
			// 
			this.m_progressBar.Location = new Point(8, 36);
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Size = new Size(272, 16);
			this.m_progressBar.Style = ProgressBarStyle.Marquee;
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Location = new Point(204, 62);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new Size(76, 24);
			this.m_cancelButton.TabIndex = 0;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.Click += new EventHandler(this.OnCancelClick);
			// 
			// ConversionDialog
			// 
			this.ClientSize = new Size(288, 94);
			this.ControlBox = false;
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_progressBar);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConversionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Convert";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The conversion starts once the dialog shows, so that its end can close it.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (m_pageIndexes == null)
			{
				m_converter.BeginConvert(new DocumentConverter.ConversionDoneHandler(OnConversionDone));
			}
			else
			{
				m_converter.BeginConvert(m_pageIndexes, new DocumentConverter.ConversionDoneHandler(OnConversionDone));
			}
		}

		/// <summary>
		/// The page being converted still finishes; the dialog closes when the converter reports.
		/// </summary>
		private void OnCancelClick(object sender, EventArgs e)
		{
			m_cancelButton.Enabled = false;
			m_converter.AbortConversion();
		}

		/// <summary>
		/// Runs on the converter's thread: the dialog is closed on its own thread.
		/// </summary>
		private void OnConversionDone(bool aborted)
		{
			BeginInvoke(new DocumentConverter.ConversionDoneHandler(Close), new object[] { aborted });
		}

		private void Close(bool aborted)
		{
			m_done = true;
			DialogResult = aborted ? DialogResult.Cancel : DialogResult.OK;
		}

		/// <summary>
		/// The dialog does not close while pages are being converted into the document.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (!m_done)
			{
				e.Cancel = true;
				OnCancelClick(this, EventArgs.Empty);
			}
			base.OnClosing(e);
		}
	}
}
