using System;
using System.IO;
using System.Windows.Forms;


using Calbelia.Pen.Ink;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// The displayer class to display search result
	/// </summary>
	public class SearchNavigationPaneDisplayer : AbstractNavigationPaneDisplayer
	{
		/// <summary>
		/// Constructs a <see cref="SearchNavigationPaneDisplayer"/> for the specified 
		/// <see cref="ListView"/>.
		/// </summary>
		/// <param name="navigationPane">The parent list view.</param>
		public SearchNavigationPaneDisplayer(ListView navigationPane) : base(navigationPane)
		{
			//Nothing to do
		}

		/// <summary>
		/// Adds a document to the display.
		/// </summary>
		/// <param name="document">The document to add.</param>
		public override void AddDocument( IDocument document)
		{
			ListViewItem item = new ListViewItem(document.Name);
			FileInfo fileInfo = new FileInfo( document.FullName);
			// Only this displayer stores the search score in the tag, letting the score column be
			// sorted by its number rather than its text.
			item.Tag = new DocumentTag(document, fileInfo.LastWriteTime, document.SearchScore);
			item.ImageIndex = GetImageIndex( document);
			// Sub-item order must match the column order of the list view; this view has an extra
			// score column after the activity.
			item.SubItems.Add(Calbelia.Pen.Ink.HandwrittenData.Resources.GetString(document.Properties.Activity));
			// The "P" format multiplies by 100 and uses the current culture, so a score of 0.875
			// shows as about 87.50 %.
			item.SubItems.Add(document.SearchScore.ToString("P"));
			item.SubItems.Add(Convert.ToString(document.Pages.Count));
			item.SubItems.Add("" + fileInfo.LastWriteTime);
			// The parent folder path is shown because results can come from several folders.
			item.SubItems.Add(document.Parent.FullName);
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
				// A missing container shows a count of 0, for example "Search (0)".
				return string.Format(FolderViews.SearchName + string.Format(" ({0})", m_documentContainer == null ? 0 : m_documentContainer.Documents.Length));
			}
		}

		/// <summary>
		/// Icon for this displayer.
		/// </summary>
		public override System.Drawing.Icon Icon
		{
			get
			{
				return Calbelia.Pen.Resources.SearchResultsIcon;
			}
		}
	}
}
