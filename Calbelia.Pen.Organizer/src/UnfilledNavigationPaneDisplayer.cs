using System;
using System.IO;
using System.Windows.Forms;


using Calbelia.Pen.Ink;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// The displayer class to display the default folder in the pen.
	/// </summary>
	public class UnfilledNavigationPaneDisplayer : AbstractNavigationPaneDisplayer
	{
		/// <summary>
		/// Constructs a <see cref="UnfilledNavigationPaneDisplayer"/> for the specified 
		/// <see cref="ListView"/>.
		/// </summary>
		/// <param name="navigationPane">The parent list view.</param>
		public UnfilledNavigationPaneDisplayer(ListView navigationPane) : base(navigationPane)
		{
			//Nothing to do
		}

		/// <summary>
		/// Adds a document to the display.
		/// </summary>
		/// <param name="document">The document to add.</param>
		public override void AddDocument(Calbelia.Pen.Ink.HandwrittenData.IDocument document)
		{
			ListViewItem item = new ListViewItem(document.Name);
			FileInfo fileInfo = new FileInfo( document.FullName);
			// The write time is kept in the tag so the date column can be sorted by value rather
			// than by its text.
			item.Tag = new DocumentTag(document, fileInfo.LastWriteTime);
			item.ImageIndex = GetImageIndex( document);
			// Sub-item order must match the column order: activity, pages, date, subject,
			// recipient.
			item.SubItems.Add(Calbelia.Pen.Ink.HandwrittenData.Resources.GetString(document.Properties.Activity));
			item.SubItems.Add(Convert.ToString(document.Pages.Count));
			// The date uses the current culture's default format.
			item.SubItems.Add("" + fileInfo.LastWriteTime);
			item.SubItems.Add(document.Properties.Lss.Subject);
			item.SubItems.Add(document.Properties.Lss.To);
			m_navigationPane.Items.Add(item);
		}
		
		/// <summary>
		/// Title of the displayer.
		/// </summary>
		public override string Title
		{
			get
			{
				string fileName = m_documentContainer == null ? string.Empty : Path.GetFileName(m_documentContainer.Name);
				// The title is the last path segment followed by the document count, for example
				// "Inbox (5)".
				return string.Format(fileName + string.Format(" ({0})", m_documentContainer == null ? 0 : m_documentContainer.Documents.Length));
			}
		}

		/// <summary>
		/// Icon for this displayer.
		/// </summary>
		public override System.Drawing.Icon Icon
		{
			get 
			{ 
				return Calbelia.Pen.Resources.DocumentIcon;
			}
		}
	}
}
